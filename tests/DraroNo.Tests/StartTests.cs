// 主画面の起動とコマンドの呼出（frmMain3.Gen_Act_Cmd）、Mono での画面（ボタンの配置、閉じた画面の後始末）
using System;
using System.Windows.Forms;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>
	/// The tests share the main window from Ui.Main and call commands through Gen_Act_Cmd.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void MainWindowStartsWithASheetAndRunsSqlFormatThroughGenActCmd()
		{
			Assert.NotNull(Ui.Main.ActiveMdiChild);
			string formatted = Ui.Run(28, "select a,b from t where a=1");
			Assert.StartsWith("select\r\n    a\r\n    ,b\r\nfrom\r\n    t\r\nwhere", formatted);
			// Command 29 folds the formatted SQL back onto one line, adding spaces around "=".
			string oneLine = Ui.Run(29, formatted);
			Assert.Equal("select a ,b from t where a = 1", oneLine.Trim());
		}

		// GMain と同じ起動（frmBaseForm.InitForms）で、どの画面のボタンも表示域の中にあり、下端のステータスバーなどと重ならない
		[Fact]
		public void DialogsShowAllTheirButtons()
		{
			Assert.NotNull(Ui.Main);
			// Each dialog is shown and its layout processed by DoEvents before Hidden checks it.
			// It is then disposed.
			foreach (Form f in new Form[] { new frmDB(), new frmDNS(), new frmTemplateTool2(), new frmLanguageTool(),
				new frmDataDicColumnAdd(), new DraroNo.form.ifunc.frmFolderSouji() })
			{
				f.Show();
				Application.DoEvents();
				// Both sides carry the form name, so a failure shows the form together with the
				// names of its hidden buttons.
				Assert.Equal(f.Name + "：", f.Name + "：" + Hidden(f));
				f.Dispose();
			}
		}

		// 親の表示域からはみ出すか、下端にドッキングしたものと重なるボタンの名前
		private static string Hidden(Control parent)
		{
			string names = "";
			foreach (Control c in parent.Controls)
			{
				bool covered = !parent.ClientRectangle.Contains(c.Bounds);
				// A button also counts as covered when it overlaps any bottom-docked sibling other
				// than itself.
				foreach (Control d in parent.Controls) covered |= d.Dock == DockStyle.Bottom && d != c && d.Bounds.IntersectsWith(c.Bounds);
				if (c is Button && covered) names += c.Name + " ";
				// The check recurses into every child control, not only buttons, so nested panels
				// are checked too.
				names += Hidden(c);
			}
			return names;
		}

		// 画面の中で出たメッセージボックスは画面が持ち主になる。閉じた画面を何度集めても、Mono のファイナライザが
		// UI スレッドの外で持ち主をレイアウトしてプロセスを落とすことはない。
		[Fact]
		public void ClosedDialogsAreCollectedWithoutEndingTheProgram()
		{
			for (int i = 0; i < 5; i++)
			{
				Ui.Reset();
				// BeginInvoke returns a non-null result, so the handler claims frmFileList and
				// defers the click until the dialog is running. Deleting with nothing selected
				// raises the message asserted below.
				Ui.OnModal(f => f is frmFileList && f.BeginInvoke(new MethodInvoker(delegate
				{
					Ui.Field<Button>(f, "btnFileDelete").PerformClick();
					f.Close();
				})) != null);
				Ui.Main.Gen_Act_Cmd(90);
				// Forcing collection and waiting for finalizers in each of the five rounds lets
				// the closed dialogs and their message-box owners be finalized while the test is
				// still running.
				GC.Collect();
				GC.WaitForPendingFinalizers();
				Assert.Contains("削除リスト項目を選択してください。", string.Join("\n", Ui.Messages));
			}
		}
	}
}
