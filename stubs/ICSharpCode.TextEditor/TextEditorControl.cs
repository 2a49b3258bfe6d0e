// ICSharpCode.TextEditor（エディタ部品）の代用品（スタンドイン）: エディタ本体。TextAreaControl（パネル）の中の TextArea（TextBox）で実際に編集する。構文の色付けはしない。
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
	/// <summary>テキストエディタ。Text／SelectedText／Document／Caret はどれも同じ TextArea の文字列を見る。</summary>
	public class TextEditorControl : UserControl
	{
		private TextAreaControl mobjAreaControl;
		private Encoding mobjEncoding = Encoding.Default;
		private PrintDocument mobjPrintDocument;
		private int mintPrintLine;
		private bool mblnConvertTabsToSpaces = false;
		private int mintTabIndent = 4;
		// 表示の設定（代用品では保持のみ）
		private bool mblnShowEOLMarkers, mblnShowSpaces, mblnShowTabs, mblnShowVRuler, mblnShowHRuler, mblnShowInvalidLines, mblnShowMatchingBracket;
		private bool mblnShowLineNumbers = true;
		private bool mblnIsIconBarVisible = false;
		private LineViewerStyle mLineViewerStyle = LineViewerStyle.None;

		public TextEditorControl()
		{
			mobjAreaControl = new TextAreaControl(this);
			mobjAreaControl.Dock = DockStyle.Fill;
			Controls.Add(mobjAreaControl);
		}

		/// <summary>
		/// This stub has a single TextAreaControl, so this always returns the same one; the library
		/// can split the view into two text areas and returns whichever is active.
		/// </summary>
		[Browsable(false)]
		public TextAreaControl ActiveTextAreaControl { get { return mobjAreaControl; } }

		[Browsable(false)]
		public IDocument Document { get { return mobjAreaControl.TextArea.Document; } }

		public override string Text
		{
			get { return mobjAreaControl == null ? base.Text : mobjAreaControl.TextArea.Text; }
			set
			{
				if (mobjAreaControl == null) base.Text = value;
				else mobjAreaControl.TextArea.Text = value == null ? "" : value;
			}
		}

		/// <summary>選択中の文字列。設定すると選択範囲（なければキャレット位置）を置き換える。</summary>
		[Browsable(false)]
		public string SelectedText
		{
			get { return mobjAreaControl.TextArea.SelectedText; }
			set { mobjAreaControl.TextArea.SelectedText = value == null ? "" : value; }
		}

		/// <summary>ファイルの文字コード（呼び出し側が読み書きに使う）。null は無視する。</summary>
		public Encoding Encoding
		{
			get { return mobjEncoding; }
			set { if (value != null) mobjEncoding = value; }
		}

		/// <summary>Tab キーで TabIndent 個の空白を入れる</summary>
		public bool ConvertTabsToSpaces
		{
			get { return mblnConvertTabsToSpaces; }
			set { mblnConvertTabsToSpaces = value; }
		}

		public int TabIndent
		{
			get { return mintTabIndent; }
			set { mintTabIndent = value; }
		}

		public void Undo()
		{
			mobjAreaControl.TextArea.Undo();
		}

		public void Redo()
		{
			mobjAreaControl.TextArea.Redo();
		}

		/// <summary>文字列を 1 ページずつ印刷する PrintDocument（いつも同じもの）</summary>
		[Browsable(false)]
		public PrintDocument PrintDocument
		{
			get
			{
				if (mobjPrintDocument == null)
				{
					mobjPrintDocument = new PrintDocument();
					mobjPrintDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);
					mobjPrintDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
				}
				return mobjPrintDocument;
			}
		}

		private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			mintPrintLine = 0;
		}

		// 余白の内側に入るだけの行を描き、残りがあれば次のページへ
		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			string[] lines = Text.Replace("\r", "").Replace("\t", new string(' ', mintTabIndent)).Split('\n');
			float height = Font.GetHeight(e.Graphics);
			float y = e.MarginBounds.Top;
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			while (mintPrintLine < lines.Length && y + height <= e.MarginBounds.Bottom)
			{
				e.Graphics.DrawString(lines[mintPrintLine], Font, Brushes.Black, new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, height), format);
				mintPrintLine++;
				y += height;
			}
			e.HasMorePages = mintPrintLine < lines.Length;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			mobjAreaControl.TextArea.Focus();
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			mobjAreaControl.TextArea.BackColor = BackColor;
		}

		public bool ShowEOLMarkers { get { return mblnShowEOLMarkers; } set { mblnShowEOLMarkers = value; } }
		public bool ShowSpaces { get { return mblnShowSpaces; } set { mblnShowSpaces = value; } }
		public bool ShowTabs { get { return mblnShowTabs; } set { mblnShowTabs = value; } }
		public bool ShowVRuler { get { return mblnShowVRuler; } set { mblnShowVRuler = value; } }
		public bool ShowHRuler { get { return mblnShowHRuler; } set { mblnShowHRuler = value; } }
		public bool ShowInvalidLines { get { return mblnShowInvalidLines; } set { mblnShowInvalidLines = value; } }
		public bool ShowMatchingBracket { get { return mblnShowMatchingBracket; } set { mblnShowMatchingBracket = value; } }
		public bool ShowLineNumbers { get { return mblnShowLineNumbers; } set { mblnShowLineNumbers = value; } }
		public bool IsIconBarVisible { get { return mblnIsIconBarVisible; } set { mblnIsIconBarVisible = value; } }
		public LineViewerStyle LineViewerStyle { get { return mLineViewerStyle; } set { mLineViewerStyle = value; } }
	}

	/// <summary>TextArea を入れるパネル。TextArea のホイール操作は MouseWheel として通知する。</summary>
	public class TextAreaControl : Panel
	{
		private TextArea mobjTextArea;
		private bool mblnDoHandleMousewheel = true;

		internal TextAreaControl(TextEditorControl editor)
		{
			mobjTextArea = new TextArea(editor);
			mobjTextArea.Dock = DockStyle.Fill;
			Controls.Add(mobjTextArea);
		}

		public TextArea TextArea { get { return mobjTextArea; } }
		public IDocument Document { get { return mobjTextArea.Document; } }

		/// <summary>代用品では保持のみ（スクロールはいつも TextBox 自身がする）</summary>
		public bool DoHandleMousewheel
		{
			get { return mblnDoHandleMousewheel; }
			set { mblnDoHandleMousewheel = value; }
		}

		/// <summary>ホイールでのスクロール。TextBox がすでに自分でスクロールしているので何もしない。</summary>
		public void HandleMouseWheel(MouseEventArgs e)
		{
		}

		// TextArea から回されたホイールだけを MouseWheel として通知する（Mono は同じホイールをこのパネルにも直接送るので、そちらは捨てる）
		protected override void OnMouseWheel(MouseEventArgs e)
		{
		}

		internal void RaiseMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
		}
	}
}
