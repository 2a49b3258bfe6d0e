// 小さな仕事：アンインストール（SeUnInst）、オプションの保存と次回起動時の読込、初回起動のショートカット、
// 更新チェック、Windows API の代わり（stubs/Win32Native）を通した INI の読み書きと かな変換（メニュー）
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using com.drarono.util;
using Microsoft.Win32;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>
	/// Several tests start the program again inside this process, write registry values under KEY,
	/// or run a local HTTP server.
	/// </summary>
	public class SmallProgramTests
	{
		private const string KEY = "Software\\DraroNo";

		/// <summary>
		/// GMain.Main で新しく起動し、画面が出たら whileOpen を行ってウィンドウを閉じる。同じプロセスでの二度目の
		/// startInit になるので先に destroy し、後で使用中の設定（TestEnv.Config）に戻す。
		/// </summary>
		private static void Start(Action<frmMain3> whileOpen)
		{
			// The current main form is remembered so that the Idle handler can skip it and pick
			// the newly started one.
			frmMain3 ui = Ui.Main;
			string config = TestEnv.Config;
			EventHandler idle = null;
			// The handler unsubscribes before calling whileOpen, so it acts only once. Closing the
			// new main form lets GMain.Main return.
			idle = delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f is frmMain3 && f != ui && f.Visible)
					{
						Application.Idle -= idle;
						whileOpen((frmMain3)f);
						f.Close();
						return;
					}
				}
			};
			Application.Idle += idle;
			com.drarono.server.Application.destroy();
			GMain.Main(new string[0]);
			TestEnv.StartWith(config);
		}

		[Fact]
		public void UninstallDeletesTheRegistryKeyOnlyAfterYes()
		{
			Ui.Reset();
			RegistryUtil.CurrentUserWrite(KEY, "ver", "2.5");
			// SeUnInst.exe is loaded and its entry point is invoked in this process, so its
			// message boxes reach Ui.OnModal.
			MethodInfo main = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../bin/SeUnInst.exe")).EntryPoint;
			// Answering No leaves the key in place, while Yes (below) deletes it.
			Ui.OnModal(f => { Ui.Close(f, DialogResult.No); return true; });
			main.Invoke(null, new object[] { new string[0] });
			Assert.NotNull(Registry.CurrentUser.OpenSubKey(KEY));
			Ui.OnModal(f => { Ui.Close(f, DialogResult.Yes); return true; });
			main.Invoke(null, new object[] { new string[0] });
			Assert.Null(Registry.CurrentUser.OpenSubKey(KEY));
			Assert.Equal("完成処理：DraroNo所在フォルダを削除してください。", Ui.Messages[Ui.Messages.Count - 1]);
		}

		[Fact]
		public void FirstStartMakesTheDesktopShortcutOnce()
		{
			string link = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "DraroNo.desktop");
			File.Delete(link);
			// Passing false makes DeleteValue quiet when the flag is already absent.
			Registry.CurrentUser.CreateSubKey(KEY).DeleteValue("iscreateshortcut", false);
			Start(f => { });
			Assert.Contains("Exec=mono \"", File.ReadAllText(link));
			Assert.Equal("1", RegistryUtil.CurrentUserGet(KEY, "iscreateshortcut"));
			File.Delete(link);
			// Once iscreateshortcut is "1", a second start makes no shortcut.
			Start(f => { });
			Assert.False(File.Exists(link));
		}

		[Fact]
		public void OptionsAreSavedOnCloseAndReadBackAtTheNextStart()
		{
			Ui.Reset();
			Ui.OnModal<frmOption>(f =>
			{
				((CheckBox)f.Controls["chkUpdateCheck"]).Checked = false;
				((NumericUpDown)f.Controls["numMaxKensakuCount"]).Value = 123;
				((Button)f.Controls["btnOK"]).PerformClick();
			});
			// Command 43 opens frmOption in the new instance, and the handler above answers it.
			// The registry values are checked after that instance closes.
			Start(f => f.Gen_Act_Cmd(43));
			Assert.Equal("False", RegistryUtil.CurrentUserGet(KEY, "updatecheck"));
			Assert.Equal(123, RegistryUtil.CurrentUserGet(KEY, "maxsearchcount"));
			// The globals are overwritten so that the next start must read them back from the
			// registry.
			GVals.UpdateCheck = true;
			GVals.MAX_KENSAKU_COUNT = 500;
			Start(f => { });
			bool updateCheck = GVals.UpdateCheck;
			int max = GVals.MAX_KENSAKU_COUNT;
			// The globals are put back before the asserts, so a failure does not leak 123 or false
			// into other tests.
			GVals.UpdateCheck = true;
			GVals.MAX_KENSAKU_COUNT = 500;
			Assert.False(updateCheck);
			Assert.Equal(123, max);
			Assert.Empty(Ui.Messages);
		}

		[Fact]
		public void UpdateCheckComparesTheServedVersionAndIsSilentAtStartUnlessNewer()
		{
			// Port 0 obtains a free port, which is released and then reused by HttpListener.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			string version = "9.9";
			HttpListener server = new HttpListener();
			server.Prefixes.Add(url);
			server.Start();
			// The background thread answers every request with the current version text.
			// GetContext throws once the server stops, which ends the loop.
			new Thread(delegate()
			{
				try
				{
					while (true)
					{
						HttpListenerContext c = server.GetContext();
						byte[] body = Encoding.ASCII.GetBytes(version);
						c.Response.OutputStream.Write(body, 0, body.Length);
						c.Response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true }.Start();
			Ui.Reset();
			SystemUtil.SetKeyValue("updatecheckurl", url + "version.txt");
			Ui.Main.Gen_Act_Cmd(45);
			// Six calls produce four messages: 45 always reports, while CheckNewVersion reports
			// only when the served version is newer. It stays silent when the version matches and
			// when the server is unreachable.
			new UpdCheck().CheckNewVersion();
			version = GMain.VERSION;
			Ui.Main.Gen_Act_Cmd(45);
			new UpdCheck().CheckNewVersion();
			server.Stop();
			Ui.Main.Gen_Act_Cmd(45);
			new UpdCheck().CheckNewVersion();
			Assert.Equal(new string[] {
				"提示：新しいバージョン(9.9)があります。\r\n現在のバージョンは2.5です。",
				"提示：新しいバージョン(9.9)があります。\r\n現在のバージョンは2.5です。",
				"提示：お使いのバージョン(2.5)は最新です。",
				"提示：更新情報を取得できませんでした。\r\n[" + url + "version.txt]" }, Ui.Messages.ToArray());
		}

		[Fact]
		public void INIUtilReadsWhatTheWin32StandInWrote()
		{
			string ini = Path.Combine(TestEnv.NewDir(), "w.ini");
			File.WriteAllText(ini, "[Main]\r\nName=old\r\n");
			// The private static WritePrivateProfileString is called through reflection. The
			// second write adds a section that is not yet in the file.
			MethodInfo write = typeof(INIUtil).GetMethod("WritePrivateProfileString", BindingFlags.NonPublic | BindingFlags.Static);
			Assert.True((bool)write.Invoke(null, new object[] { "Main", "Name", "new", ini }));
			Assert.True((bool)write.Invoke(null, new object[] { "Other", "Path", "C:\\tools", ini }));
			INIUtil util = new INIUtil(ini);
			Assert.Equal("new", util.ReadString("Main", "Name"));
			Assert.Equal("C:\\tools", util.ReadString("Other", "Path"));
		}

		[Fact]
		public void KanaMenusTurnHiraganaToKatakanaAndRomaji()
		{
			// 全角カタカナは全角のまま（ローマ字へはカタカナもローマ字に）
			Assert.Equal("トウキョウカタカナテスト", Ui.Run(53, "とうきょうカタカナテスト"));
			// Command 51 converts both hiragana and katakana to romaji, and command 52 turns the
			// katakana into hiragana.
			Assert.Equal("toukyoukatakanatesuto", Ui.Run(51, "とうきょうカタカナテスト"));
			Assert.Equal("とうきょうかたかなてすと", Ui.Run(52, "とうきょうカタカナテスト"));
		}
	}
}
