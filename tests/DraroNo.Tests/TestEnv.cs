// テスト共通：出荷する setup/ を一時フォルダに複写し、そこをカレントにして一度だけ起動する。
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraroNo.Tests
{
	public static class TestEnv
	{
		/// <summary>
		/// Lock object shared by `Init`, so `root` and `config` are set up only once even if
		/// several callers arrive together.
		/// </summary>
		private static readonly object Lock = new object();
		/// <summary>
		/// Stays null until `startInit` has returned. After that, each `Init` only makes this
		/// folder the current directory again.
		/// </summary>
		private static string root;

		/// <summary>setup/ の複写を持つ作業フォルダ（カレントディレクトリ）</summary>
		public static string Root { get { Init(); return root; } }

		/// <summary>Application.startInit を一度だけ、複写した setup で行う。</summary>
		public static void Init()
		{
			lock (Lock)
			{
				// The current directory is restored on every call, because a test may have changed
				// it after the first start.
				if (root != null) { Environment.CurrentDirectory = root; return; }
				string dir = Path.Combine(Path.GetTempPath(), "drarono-test-" + Guid.NewGuid().ToString("N"));
				// The source is the `setup` folder beside the test assembly. The copy lets tests
				// change settings and files without touching that folder.
				CopyDir(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup"), Path.Combine(dir, "setup"));
				Environment.CurrentDirectory = dir;
				config = dir + "/setup/drarono.xml";
				com.drarono.server.Application.startInit(config);
				// Set last, so if `startInit` throws, `root` stays null and the next `Init` starts
				// over in a new folder.
				root = dir;
			}
		}

		/// <summary>使用中の設定ファイル（drarono.xml のパス）</summary>
		public static string Config { get { Init(); return config; } }
		private static string config;

		/// <summary>設定ファイル drarono を読み直して起動し直す（Application.destroy の後 startInit）。</summary>
		public static void StartWith(string drarono)
		{
			Init();
			// The `Init` just before this ensures there is a started application to destroy.
			// `config` is changed only after the restart succeeds.
			com.drarono.server.Application.destroy();
			com.drarono.server.Application.startInit(drarono);
			config = drarono;
		}

		/// <summary>空の一時フォルダを作る。</summary>
		public static string NewDir()
		{
			string dir = Path.Combine(Root, "work-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Recursive copy in which existing target files are overwritten. Nothing is deleted from
		/// the target.
		/// </summary>
		private static void CopyDir(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
			foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
		}
	}
}
