// ICSharpCode.TextEditor（エディタ部品）の代用品（スタンドイン）: 入力補完の一覧ウインドウと、候補を渡すインターフェース。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Gui.CompletionWindow
{
	/// <summary>補完の候補を渡す側（プログラムが実装する）</summary>
	public interface ICompletionDataProvider
	{
		/// <summary>一覧に出す候補（表示する文字列、出す順）</summary>
		string[] GetItems();

		/// <summary>候補 item が選ばれたときに挿入する文字列</summary>
		string GetInsertText(string item);
	}

	/// <summary>
	/// キャレットの下に出る候補一覧。Enter・ダブルクリックで選んだ候補を挿入し、Esc かフォーカスを失うと閉じる。
	/// キャレット直前の単語（英数字と _）は挿入する文字列の先頭と合えば置き換える。
	/// </summary>
	public class CodeCompletionWindow : Form
	{
		private TextEditorControl mobjControl;
		private ICompletionDataProvider mobjProvider;
		private ListBox mobjList = new ListBox();
		private bool mblnClosing = false;

		private CodeCompletionWindow(TextEditorControl control, ICompletionDataProvider provider, string[] items)
		{
			mobjControl = control;
			mobjProvider = provider;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			mobjList.Dock = DockStyle.Fill;
			mobjList.IntegralHeight = false;
			mobjList.Font = control.Font;
			mobjList.Items.AddRange(items);
			mobjList.KeyDown += new System.Windows.Forms.KeyEventHandler(List_KeyDown);
			mobjList.DoubleClick += new EventHandler(List_DoubleClick);
			Controls.Add(mobjList);
			Size = new Size(250, Math.Min(items.Length, 10) * mobjList.ItemHeight + 4);

			// キャレット直前の単語に合う最初の候補を選んでおく
			string word = WordBeforeCaret();
			mobjList.SelectedIndex = 0;
			for (int i = 0; i < items.Length; i++)
			{
				if (word.Length > 0 && items[i].StartsWith(word, StringComparison.OrdinalIgnoreCase))
				{
					mobjList.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>候補があれば一覧を出して返す。候補がなければ null。</summary>
		public static CodeCompletionWindow ShowCompletionWindow(Form parent, TextEditorControl control, string fileName, ICompletionDataProvider provider, char firstChar)
		{
			// The fileName and firstChar arguments are ignored in this stub, which also asks the
			// provider only for a flat list of strings; the library hands fileName, the text area
			// and firstChar to the provider when it asks for completion data.
			string[] items = provider.GetItems();
			if (items == null || items.Length == 0) return null;
			CodeCompletionWindow window = new CodeCompletionWindow(control, provider, items);
			TextArea area = control.ActiveTextAreaControl.TextArea;
			Point caret = area.GetPositionFromCharIndex(area.SelectionStart);
			window.Location = area.PointToScreen(new Point(caret.X, caret.Y + area.Font.Height + 2));
			Form owner = parent != null && parent.MdiParent != null ? parent.MdiParent : parent;
			if (owner != null) window.Owner = owner;
			window.Show();
			window.mobjList.Focus();
			return window;
		}

		/// <summary>ホイールで一覧をスクロールする</summary>
		public void HandleMouseWheel(MouseEventArgs e)
		{
			int top = mobjList.TopIndex - e.Delta / 120 * SystemInformation.MouseWheelScrollLines;
			mobjList.TopIndex = Math.Max(0, Math.Min(top, mobjList.Items.Count - 1));
		}

		// キャレット直前の英数字と _ の並び
		private string WordBeforeCaret()
		{
			TextArea area = mobjControl.ActiveTextAreaControl.TextArea;
			string text = area.Text;
			int start = area.SelectionStart;
			while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_')) start--;
			return text.Substring(start, area.SelectionStart - start);
		}

		private void InsertSelected()
		{
			if (mobjList.SelectedItem == null) return;
			string insert = mobjProvider.GetInsertText((string)mobjList.SelectedItem);
			TextArea area = mobjControl.ActiveTextAreaControl.TextArea;
			string word = WordBeforeCaret();
			if (area.SelectedLength == 0 && word.Length > 0 && insert.StartsWith(word, StringComparison.OrdinalIgnoreCase))
			{
				area.Select(area.SelectionStart - word.Length, word.Length);
			}
			area.InsertString(insert);
			CloseWindow();
		}

		private void CloseWindow()
		{
			if (mblnClosing) return;
			mblnClosing = true;
			Close();
			mobjControl.ActiveTextAreaControl.TextArea.Focus();
		}

		private void List_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				InsertSelected();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CloseWindow();
				e.Handled = true;
			}
		}

		private void List_DoubleClick(object sender, EventArgs e)
		{
			InsertSelected();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			CloseWindow();
		}
	}
}
