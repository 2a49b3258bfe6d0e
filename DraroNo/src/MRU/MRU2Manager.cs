using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using com.drarono.util;

namespace MRU
{
	/// <summary>
	/// 最近使ったファイルのメニュー。一覧はレジストリ（registryPath\MRU の File1～File10）に保存する。
	/// メニューを選ぶと主画面（frmMain3）はドロップと同じ処理で開き、その他の owner は IMRUClient（または IMRU2Client）.OpenMRUFile を呼ぶ。
	/// </summary>
	internal class MRU2Manager
	{
		private const int MAX_COUNT = 10;
		private Form mobjOwner;
		private MenuItem mobjRecentFiles;
		private string mstrRegistryPath;
		private ArrayList mobjFiles = new ArrayList();

		/// <summary>
		/// レジストリから一覧を読み込み、サブメニューを作成する（file は親メニューで、使わない）
		/// </summary>
		public void Initialize(Form owner, MenuItem recentFiles, MenuItem file, string registryPath)
		{
			mobjOwner = owner;
			mobjRecentFiles = recentFiles;
			mstrRegistryPath = registryPath + "\\MRU";
			for (int i = 1; i <= MAX_COUNT; i++)
			{
				string path = null;
				try
				{
					object value = RegistryUtil.CurrentUserGet(mstrRegistryPath, "File" + i);
					path = (value == null) ? null : value.ToString();
				}
				catch (Exception)
				{
					// No MRU key yet (first run).
					break;
				}
				if (!StringUtil.IsNullOrZeroLengthString(path) && !mobjFiles.Contains(path))
				{
					mobjFiles.Add(path);
				}
			}
			RefreshMenu();
		}

		/// <summary>
		/// ファイルを一覧の先頭に入れる（重複なし、最大 MAX_COUNT 件）
		/// </summary>
		public void Add(string file)
		{
			if (StringUtil.IsNullOrZeroLengthString(file))
			{
				return;
			}
			mobjFiles.Remove(file);
			mobjFiles.Insert(0, file);
			if (mobjFiles.Count > MAX_COUNT)
			{
				mobjFiles.RemoveRange(MAX_COUNT, mobjFiles.Count - MAX_COUNT);
			}
			RefreshMenu();
		}

		/// <summary>
		/// ファイルを一覧から外す
		/// </summary>
		public void Remove(string file)
		{
			mobjFiles.Remove(file);
			RefreshMenu();
		}

		/// <summary>
		/// 一覧をレジストリに保存する（空き番号は空文字で上書き）
		/// </summary>
		public void OnOwnerClosing(object sender, CancelEventArgs e)
		{
			try
			{
				for (int i = 0; i < MAX_COUNT; i++)
				{
					RegistryUtil.CurrentUserWrite(mstrRegistryPath, "File" + (i + 1),
						i < mobjFiles.Count ? mobjFiles[i].ToString() : "");
				}
			}
			catch (Exception)
			{
				// Closing must not fail because the list could not be saved.
			}
		}

		private void RefreshMenu()
		{
			mobjRecentFiles.MenuItems.Clear();
			for (int i = 0; i < mobjFiles.Count; i++)
			{
				string text = (i < 9 ? "&" + (i + 1) : (i + 1).ToString()) + " " + mobjFiles[i].ToString();
				mobjRecentFiles.MenuItems.Add(new MenuItem(text, new EventHandler(RecentFile_Click)));
			}
			// The recent-files item is greyed while the list is empty.
			mobjRecentFiles.Enabled = mobjFiles.Count > 0;
		}

		private void RecentFile_Click(object sender, EventArgs e)
		{
			string file = mobjFiles[((MenuItem)sender).Index].ToString();
			// frmMain3.OpenMRUFile only loads the file into the active sheet (its callers prepare the
			// sheet first), so the main window opens a recent file like a dropped one: own sheet, file name, title.
			if (mobjOwner is DraroNo.frmMain3)
			{
				((DraroNo.frmMain3)mobjOwner).Call_frmMain3_DragDrop(mobjOwner, new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
			}
			else if (mobjOwner is IMRUClient)
			{
				((IMRUClient)mobjOwner).OpenMRUFile(file);
			}
			else if (mobjOwner is IMRU2Client)
			{
				((IMRU2Client)mobjOwner).OpenMRUFile(file);
			}
		}
	}
}
