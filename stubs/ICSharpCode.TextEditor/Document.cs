// ICSharpCode.TextEditor（エディタ部品）の代用品（スタンドイン）: 文書・選択・強調表示の型。文書は TextArea（TextBox）の生きた文字列をそのまま見る。
using System;
using System.Collections;
using System.Drawing;

namespace ICSharpCode.TextEditor.Document
{
	/// <summary>行の強調表示の仕方（代用品では保持のみ）</summary>
	public enum LineViewerStyle
	{
		None,
		FullRow
	}

	/// <summary>文字列中の範囲</summary>
	public interface ISegment
	{
		int Offset { get; }
		int Length { get; }
	}

	/// <summary>選択範囲</summary>
	public interface ISelection : ISegment
	{
	}

	/// <summary>構文強調の方式。代用品は名前だけを持ち、色付けはしない。</summary>
	public interface IHighlightingStrategy
	{
		string Name { get; }
	}

	/// <summary>文書の変更通知の引数</summary>
	public class DocumentEventArgs : EventArgs
	{
		/// <summary>
		/// The args here carry only the document and are raised after every text change; the
		/// library's DocumentEventArgs also give the offset, length and text of the change.
		/// </summary>
		private IDocument mobjDocument;

		public DocumentEventArgs(IDocument document)
		{
			mobjDocument = document;
		}

		public IDocument Document { get { return mobjDocument; } }
	}

	public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

	/// <summary>エディタの文書。位置は Point（X = 桁、Y = 行、どちらも 0 始まり）。</summary>
	public interface IDocument
	{
		bool ReadOnly { get; set; }
		IHighlightingStrategy HighlightingStrategy { get; set; }
		/// <summary>LineSegment の一覧（1 行ごと）</summary>
		IList LineSegmentCollection { get; }
		LineSegment GetLineSegment(int lineNumber);
		string GetText(ISegment segment);
		/// <summary>offset に text を入れる（読み取り専用なら何もしない）。キャレットの位置（オフセット）は変えない。</summary>
		void Insert(int offset, string text);
		Point OffsetToPosition(int offset);
		int PositionToOffset(Point position);
		event DocumentEventHandler DocumentChanged;
	}

	/// <summary>1 行（改行文字を含まない）</summary>
	public class LineSegment : ISegment
	{
		private int mintOffset;
		private int mintLength;

		internal LineSegment(int offset, int length)
		{
			mintOffset = offset;
			mintLength = length;
		}

		public int Offset { get { return mintOffset; } }
		public int Length { get { return mintLength; } }
	}

	/// <summary>二つの位置の間の選択</summary>
	public class DefaultSelection : ISelection
	{
		private int mintOffset;
		private int mintLength;

		public DefaultSelection(IDocument document, Point startPosition, Point endPosition)
		{
			int s = document.PositionToOffset(startPosition);
			int e = document.PositionToOffset(endPosition);
			mintOffset = Math.Min(s, e);
			mintLength = Math.Abs(e - s);
		}

		public int Offset { get { return mintOffset; } }
		public int Length { get { return mintLength; } }
	}

	/// <summary>TextArea の選択を扱う</summary>
	public class SelectionManager
	{
		private TextArea mobjTextArea;

		internal SelectionManager(TextArea textArea)
		{
			mobjTextArea = textArea;
		}

		public void SetSelection(ISelection selection)
		{
			mobjTextArea.Select(selection.Offset, selection.Length);
		}

		public void ClearSelection()
		{
			mobjTextArea.Select(mobjTextArea.SelectionStart, 0);
		}

		public string SelectedText { get { return mobjTextArea.SelectedText; } }
	}

	/// <summary>名前から強調表示の方式を作る</summary>
	public class HighlightingStrategyFactory
	{
		public static IHighlightingStrategy CreateHighlightingStrategy(string name)
		{
			return new NamedHighlightingStrategy(name == null ? "Default" : name);
		}

		private class NamedHighlightingStrategy : IHighlightingStrategy
		{
			private string mstrName;

			public NamedHighlightingStrategy(string name)
			{
				mstrName = name;
			}

			public string Name { get { return mstrName; } }
		}
	}

	/// <summary>TextArea の文字列を文書として見せる。行は "\n"（"\r\n" も）で区切る。</summary>
	internal class TextAreaDocument : IDocument
	{
		private TextArea mobjTextArea;
		private IHighlightingStrategy mobjStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("Default");

		public event DocumentEventHandler DocumentChanged;

		internal TextAreaDocument(TextArea textArea)
		{
			mobjTextArea = textArea;
		}

		internal void RaiseChanged()
		{
			if (DocumentChanged != null) DocumentChanged(this, new DocumentEventArgs(this));
		}

		public bool ReadOnly
		{
			get { return mobjTextArea.ReadOnly; }
			set { mobjTextArea.ReadOnly = value; }
		}

		public IHighlightingStrategy HighlightingStrategy
		{
			get { return mobjStrategy; }
			set { mobjStrategy = value; }
		}

		public IList LineSegmentCollection
		{
			// Each get scans the whole current text and builds a new list, so the result is a
			// snapshot that later edits do not update, and GetLineSegment, OffsetToPosition and
			// PositionToOffset each pay for a full scan; the library keeps one line list that it
			// updates as the document changes.
			get
			{
				string text = mobjTextArea.Text;
				ArrayList lines = new ArrayList();
				int start = 0;
				for (int i = 0; i <= text.Length; i++)
				{
					if (i == text.Length || text[i] == '\n')
					{
						int end = (i > start && text[i - 1] == '\r') ? i - 1 : i;
						lines.Add(new LineSegment(start, end - start));
						start = i + 1;
					}
				}
				return lines;
			}
		}

		public LineSegment GetLineSegment(int lineNumber)
		{
			return (LineSegment)LineSegmentCollection[lineNumber];
		}

		public string GetText(ISegment segment)
		{
			return mobjTextArea.Text.Substring(segment.Offset, segment.Length);
		}

		public void Insert(int offset, string text)
		{
			if (ReadOnly) return;
			int start = mobjTextArea.SelectionStart;
			int length = mobjTextArea.SelectedLength;
			mobjTextArea.Select(offset, 0);
			mobjTextArea.SelectedText = text;
			mobjTextArea.Select(start, length);
		}

		public Point OffsetToPosition(int offset)
		{
			IList lines = LineSegmentCollection;
			int line = lines.Count - 1;
			while (line > 0 && ((LineSegment)lines[line]).Offset > offset) line--;
			return new Point(offset - ((LineSegment)lines[line]).Offset, line);
		}

		public int PositionToOffset(Point position)
		{
			IList lines = LineSegmentCollection;
			LineSegment line = (LineSegment)lines[Math.Max(0, Math.Min(position.Y, lines.Count - 1))];
			return line.Offset + Math.Max(0, Math.Min(position.X, line.Length));
		}
	}
}
