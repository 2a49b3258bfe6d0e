using System;
using System.IO;
namespace DraroNo.ShellLink
{
	/// <summary>
	/// デスクトップに DraroNo のショートカットを作る（COM の無い環境なので freedesktop の DraroNo.desktop ファイル）
	/// </summary>
	public class SystemShortcut
	{
		/// <summary>
		/// デスクトップフォルダ（無ければ作成）に「mono 実行中の exe」を起動する DraroNo.desktop を書く
		/// </summary>
		public static void CreateShortcut()
		{
			string exe = typeof(SystemShortcut).Assembly.Location;
			string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			Directory.CreateDirectory(desktop);
			File.WriteAllText(Path.Combine(desktop, "DraroNo.desktop"),
				"[Desktop Entry]\n" +
				"Type=Application\n" +
				"Name=DraroNo\n" +
				"Exec=mono \"" + exe + "\"\n" +
				"Path=" + Path.GetDirectoryName(exe) + "\n" +
				"Terminal=false\n");
		}
	}
}
