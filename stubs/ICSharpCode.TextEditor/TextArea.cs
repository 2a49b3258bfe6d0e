// ICSharpCode.TextEditor（エディタ部品）の代用品（スタンドイン）: 編集領域。複数行の TextBox に、キャレット・選択・クリップボード・元に戻す／やり直しの履歴を付ける。
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
	/// <summary>打たれた文字の通知。true を返すとその文字は入力されない。</summary>
	public delegate bool KeyEventHandler(char ch);

	/// <summary>エディタの設定</summary>
	public interface ITextEditorProperties
	{
		/// <summary>
		/// The flag is only stored in this stub: Caret.Position goes through PositionToOffset,
		/// which clamps the column to the line length whatever the flag says, whereas the library
		/// lets the caret sit past the end of a line when it is true.
		/// </summary>
		bool AllowCaretBeyondEOL { get; set; }
	}

	/// <summary>編集領域（TextBox）。Text は文書の文字列そのもの。</summary>
	public class TextArea : TextBox
	{
		private TextEditorControl mobjEditor;
		private TextAreaDocument mobjDocument;
		private Caret mobjCaret;
		private SelectionManager mobjSelection;
		private TextAreaClipboardHandler mobjClipboard;
		private ITextEditorProperties mobjProperties = new EditorProperties();

		// 元に戻す／やり直しの履歴（Edit の積み重ね）と、直前の文字列
		private ArrayList mobjUndo = new ArrayList();
		private ArrayList mobjRedo = new ArrayList();
		private string mstrLastText = "";
		private bool mblnReplaying = false;
		private bool mblnCtrlSpace = false;

		/// <summary>打たれた文字ごとに呼ばれる（true で入力を取り消す）</summary>
		public event KeyEventHandler KeyEventHandler;

		internal TextArea(TextEditorControl editor)
		{
			mobjEditor = editor;
			Multiline = true;
			WordWrap = false;
			AcceptsTab = true;
			AcceptsReturn = true;
			ScrollBars = ScrollBars.Both;
			HideSelection = false;
			AllowDrop = true;
			BorderStyle = BorderStyle.None;
			BackColor = SystemColors.Window;
			// TextBox 自身の右クリックメニューは出さない（メニューは呼び出し側が MouseUp で出す）
			ContextMenu = new ContextMenu();
			mobjDocument = new TextAreaDocument(this);
			mobjCaret = new Caret(this);
			mobjSelection = new SelectionManager(this);
			mobjClipboard = new TextAreaClipboardHandler(this);
		}

		public IDocument Document { get { return mobjDocument; } }
		public Caret Caret { get { return mobjCaret; } }
		public SelectionManager SelectionManager { get { return mobjSelection; } }
		public TextAreaClipboardHandler ClipboardHandler { get { return mobjClipboard; } }
		public ITextEditorProperties TextEditorProperties { get { return mobjProperties; } }

		/// <summary>選択の長さ（Mono の SelectionLength は改行をまたぐと実際より大きくなるので、SelectedText から取る）</summary>
		internal int SelectedLength { get { return SelectedText.Length; } }

		/// <summary>選択範囲を s で置き換え、キャレットをその後ろに置く（読み取り専用なら何もしない）</summary>
		public void InsertString(string s)
		{
			if (!ReadOnly) SelectedText = s;
		}

		/// <summary>Ctrl+除算キー（Ctrl+/）で選択行（なければキャレット行）の行頭 "--" コメントを付け外しする。処理したキーなら true。</summary>
		public bool ExecuteDialogKey(Keys keyData)
		{
			// Only Ctrl+Divide is handled here and every other key gives false; the library's
			// ExecuteDialogKey runs whatever edit action its key table binds to the key, such as
			// caret movement or deletion.
			if (keyData != (Keys.Control | Keys.Divide) || ReadOnly) return false;
			IList lines = mobjDocument.LineSegmentCollection;
			int first = mobjDocument.OffsetToPosition(SelectionStart).Y;
			int last = mobjDocument.OffsetToPosition(SelectionStart + SelectedLength).Y;
			if (last > first && mobjDocument.OffsetToPosition(SelectionStart + SelectedLength).X == 0) last--;
			int start = ((LineSegment)lines[first]).Offset;
			LineSegment lastLine = (LineSegment)lines[last];
			string[] block = Text.Substring(start, lastLine.Offset + lastLine.Length - start).Split('\n');
			bool remove = true;
			foreach (string line in block) if (!line.StartsWith("--")) remove = false;
			for (int i = 0; i < block.Length; i++) block[i] = remove ? block[i].Substring(2) : "--" + block[i];
			string result = string.Join("\n", block);
			Select(start, lastLine.Offset + lastLine.Length - start);
			SelectedText = result;
			Select(start, result.Length);
			return true;
		}

		/// <summary>直前の変更を元に戻す</summary>
		public new void Undo()
		{
			Replay(mobjUndo, mobjRedo);
		}

		/// <summary>元に戻した変更をやり直す</summary>
		public void Redo()
		{
			Replay(mobjRedo, mobjUndo);
		}

		// from の最後の変更を逆にして当て、to に積む
		private void Replay(ArrayList from, ArrayList to)
		{
			if (from.Count == 0) return;
			Edit edit = (Edit)from[from.Count - 1];
			from.RemoveAt(from.Count - 1);
			mblnReplaying = true;
			try
			{
				Select(edit.Offset, edit.Inserted.Length);
				SelectedText = edit.Removed;
			}
			finally
			{
				mblnReplaying = false;
			}
			to.Add(new Edit(edit.Offset, edit.Inserted, edit.Removed));
			Select(edit.Offset + edit.Removed.Length, 0);
			ScrollToCaret();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			string text = Text;
			if (!mblnReplaying) Record(mstrLastText, text);
			mstrLastText = text;
			base.OnTextChanged(e);
			mobjDocument.RaiseChanged();
		}

		// 前後の共通部分を除いた差分を履歴に積む。続けて打った文字は一つにまとめる。
		private void Record(string before, string after)
		{
			int head = 0;
			while (head < before.Length && head < after.Length && before[head] == after[head]) head++;
			int tail = 0;
			while (tail < before.Length - head && tail < after.Length - head && before[before.Length - 1 - tail] == after[after.Length - 1 - tail]) tail++;
			Edit edit = new Edit(head, before.Substring(head, before.Length - head - tail), after.Substring(head, after.Length - head - tail));
			if (edit.Removed.Length == 0 && edit.Inserted.Length == 0) return;
			mobjRedo.Clear();
			Edit previous = mobjUndo.Count > 0 ? (Edit)mobjUndo[mobjUndo.Count - 1] : null;
			if (previous != null && previous.Removed.Length == 0 && edit.Removed.Length == 0 && edit.Inserted.Length == 1
				&& edit.Inserted != "\n" && !previous.Inserted.EndsWith("\n") && previous.Offset + previous.Inserted.Length == edit.Offset)
			{
				previous.Inserted += edit.Inserted;
				return;
			}
			mobjUndo.Add(edit);
		}

		// Ctrl+Space は文字（KeyPress）が来ない環境（Mono）があるので、ここで ' ' として通知する。
		// ConvertTabsToSpaces なら Tab キーで TabIndent 個の空白を入れる。
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyData == Keys.Tab && mobjEditor.ConvertTabsToSpaces && !ReadOnly)
			{
				SelectedText = new string(' ', mobjEditor.TabIndent);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			mblnCtrlSpace = e.KeyData == (Keys.Control | Keys.Space);
			if (mblnCtrlSpace && KeyEventHandler != null && KeyEventHandler(' ')) e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (mblnCtrlSpace && e.KeyChar == ' ')
			{
				// OnKeyDown で通知済み
				mblnCtrlSpace = false;
				e.Handled = true;
				return;
			}
			if (!char.IsControl(e.KeyChar) && KeyEventHandler != null && KeyEventHandler(e.KeyChar))
			{
				e.Handled = true;
				return;
			}
			base.OnKeyPress(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Control | Keys.Z:
					Undo();
					return true;
				case Keys.Control | Keys.Y:
					Redo();
					return true;
				case Keys.Control | Keys.OemQuestion:
				case Keys.Control | Keys.Divide:
					return ExecuteDialogKey(Keys.Control | Keys.Divide);
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			TextAreaControl owner = Parent as TextAreaControl;
			if (owner != null) owner.RaiseMouseWheel(e);
		}

		/// <summary>一つの変更: Offset の Removed を Inserted に置き換えた</summary>
		private class Edit
		{
			public int Offset;
			public string Removed;
			public string Inserted;

			public Edit(int offset, string removed, string inserted)
			{
				Offset = offset;
				Removed = removed;
				Inserted = inserted;
			}
		}

		private class EditorProperties : ITextEditorProperties
		{
			private bool mblnAllowCaretBeyondEOL;

			public bool AllowCaretBeyondEOL
			{
				get { return mblnAllowCaretBeyondEOL; }
				set { mblnAllowCaretBeyondEOL = value; }
			}
		}
	}

	/// <summary>キャレット。Position は Point（X = 桁、Y = 行、0 始まり）。動かすと選択は外れる（選択の先頭へ動かすときは残す）。</summary>
	public class Caret
	{
		private TextArea mobjTextArea;

		internal Caret(TextArea textArea)
		{
			mobjTextArea = textArea;
		}

		/// <summary>
		/// Because the caret and the selection are both the TextBox selection in this stub, setting
		/// Offset, Position, Line or Column drops any selection unless the new offset is the
		/// selection start; in the library the caret and the SelectionManager are separate, so
		/// moving the caret leaves the selection as it was.
		/// </summary>
		public int Offset
		{
			get { return mobjTextArea.SelectionStart; }
			set
			{
				int offset = Math.Max(0, Math.Min(value, mobjTextArea.TextLength));
				if (mobjTextArea.SelectedLength == 0 || mobjTextArea.SelectionStart != offset) mobjTextArea.Select(offset, 0);
				mobjTextArea.ScrollToCaret();
			}
		}

		public Point Position
		{
			get { return mobjTextArea.Document.OffsetToPosition(Offset); }
			set { Offset = mobjTextArea.Document.PositionToOffset(value); }
		}

		public int Line
		{
			get { return Position.Y; }
			set { Position = new Point(Column, value); }
		}

		public int Column
		{
			get { return Position.X; }
			set { Position = new Point(value, Line); }
		}
	}

	/// <summary>切り取り・コピー・貼り付け（Windows.Forms のクリップボード）</summary>
	public class TextAreaClipboardHandler
	{
		private TextArea mobjTextArea;

		internal TextAreaClipboardHandler(TextArea textArea)
		{
			mobjTextArea = textArea;
		}

		public void Cut(object sender, EventArgs e)
		{
			if (!mobjTextArea.ReadOnly) mobjTextArea.Cut();
		}

		public void Copy(object sender, EventArgs e)
		{
			mobjTextArea.Copy();
		}

		public void Paste(object sender, EventArgs e)
		{
			if (!mobjTextArea.ReadOnly) mobjTextArea.Paste();
		}
	}
}
