// GlacialList（GlacialComponents.Controls）の代用品（スタンドイン）: 呼び出し側が使う API だけを持つ、自前描画の一覧コントロール。
// セルに置いた Control（GLSubItem.Control）は子コントロールとしてセルの位置に重ねて表示する（幅はセル幅、高さは Control のまま）。
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
	public enum GLControlStyles { Normal = 0 }
	public enum GLGridLines { gridBoth = 0 }
	public enum GLGridLineStyles { gridSolid = 0 }
	public enum GLGridTypes { gridOnExists = 0 }
	public enum SortTypes { MergeSort = 0 }

	/// <summary>列</summary>
	public class GLColumn
	{
		internal GlacialList mobjList;
		private int mintWidth = 100;
		private string mstrText = "";

		public string Name { get; set; }
		public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;
		public bool NumericSort { get; set; }
		public string Text { get { return mstrText; } set { mstrText = value; if (mobjList != null) mobjList.Invalidate(); } }
		public int Width { get { return mintWidth; } set { mintWidth = value; if (mobjList != null) mobjList.Relayout(true); } }
	}

	/// <summary>列の並び</summary>
	public class GLColumnCollection : CollectionBase
	{
		private GlacialList mobjList;
		internal GLColumnCollection(GlacialList list) { mobjList = list; }

		public GLColumn this[int index] { get { return (GLColumn)List[index]; } }
		public void Add(GLColumn c)
		{
			c.mobjList = mobjList;
			List.Add(c);
			mobjList.Relayout(true);
		}
	}

	/// <summary>セル。Text を変えると表示も変わる。Control を置くとセルにその Control を表示する。</summary>
	public class GLSubItem
	{
		private GLItem mobjItem;
		private string mstrText = "";
		private Control mobjControl;
		internal GLSubItem(GLItem item) { mobjItem = item; }

		public string Text
		{
			get { return mstrText; }
			set { mstrText = value == null ? "" : value; if (mobjItem.mobjList != null) mobjItem.mobjList.Invalidate(); }
		}

		public Control Control
		{
			get { return mobjControl; }
			set
			{
				GlacialList list = mobjItem.mobjList;
				if (list != null && mobjControl != null && mobjControl.Parent == list) list.Controls.Remove(mobjControl);
				mobjControl = value;
				if (list != null && value != null)
				{
					int row = list.Items.IndexOf(mobjItem);
					if (row >= 0) list.PlaceRow(row);
				}
			}
		}
	}

	/// <summary>行のセルの並び。足りない番号を読むとセルを足す。</summary>
	public class GLSubItemCollection : CollectionBase
	{
		private GLItem mobjItem;
		internal GLSubItemCollection(GLItem item) { mobjItem = item; }

		public GLSubItem this[int index]
		{
			get
			{
				while (List.Count <= index) List.Add(new GLSubItem(mobjItem));
				return (GLSubItem)List[index];
			}
		}
	}

	/// <summary>行。Text は先頭セルの文字。</summary>
	public class GLItem
	{
		internal GlacialList mobjList;
		private GLSubItemCollection mobjSubItems;
		private bool mblnSelected;

		public GLItem() { mobjSubItems = new GLSubItemCollection(this); }

		public GLSubItemCollection SubItems { get { return mobjSubItems; } }
		public string Text { get { return mobjSubItems[0].Text; } set { mobjSubItems[0].Text = value; } }

		/// <summary>選択状態。複数選択でない一覧では他の行の選択を外す。</summary>
		public bool Selected
		{
			get { return mblnSelected; }
			set
			{
				if (value && mobjList != null && !mobjList.AllowMultiselect)
				{
					foreach (GLItem item in mobjList.Items) item.mblnSelected = false;
				}
				mblnSelected = value;
				if (mobjList != null) mobjList.Invalidate();
			}
		}
	}

	/// <summary>行の並び</summary>
	public class GLItemCollection : CollectionBase
	{
		private GlacialList mobjList;
		internal GLItemCollection(GlacialList list) { mobjList = list; }

		public GLItem this[int index] { get { return (GLItem)List[index]; } }
		internal int IndexOf(GLItem item) { return List.IndexOf(item); }

		/// <summary>先頭セルが text の行を足す（セルは列の数だけ作る）</summary>
		public GLItem Add(string text)
		{
			GLItem item = new GLItem();
			item.mobjList = mobjList;
			item.SubItems[Math.Max(mobjList.Columns.Count, 1) - 1].Text = "";
			item.Text = text;
			List.Add(item);
			mobjList.Relayout(false);
			return item;
		}

		/// <summary>全行を消す時、セルに置いた Control も外して破棄する</summary>
		protected override void OnClear()
		{
			mobjList.SuspendLayout();
			foreach (GLItem item in List)
			{
				foreach (GLSubItem sub in item.SubItems)
				{
					if (sub.Control == null) continue;
					Control ctl = sub.Control;
					sub.Control = null;
					ctl.Dispose();
				}
				item.mobjList = null;
			}
			mobjList.ResumeLayout(false);
		}

		protected override void OnClearComplete() { mobjList.Relayout(false); }
	}

	/// <summary>
	/// 一覧コントロール。見出しと行を自分で描き、縦は行単位、横は画素単位でスクロールする。
	/// クリック・上下キーで行を選択し、見出しの列の境をドラッグすると列幅を変えられる（AllowColumnResize）。
	/// </summary>
	public class GlacialList : Control
	{
		private GLColumnCollection mobjColumns;
		private GLItemCollection mobjItems;
		private VScrollBar mobjVScroll = new VScrollBar();
		private HScrollBar mobjHScroll = new HScrollBar();
		private int mintItemHeight = 18;
		private int mintHeaderHeight = 20;
		private bool mblnHeaderVisible = true;
		private GLColumn mobjResizeColumn;
		private int mintResizeStartX;
		private int mintResizeStartWidth;
		private int mintPlacedFirst;
		private int mintPlacedRows;
		private int mintPlacedX;

		public bool AllowColumnResize { get; set; } = true;
		public bool AllowMultiselect { get; set; }
		public Color AlternateBackground { get; set; } = Color.WhiteSmoke;
		public bool AlternatingColors { get; set; }
		/// <summary>
		/// AutoHeight, BackgroundStretchToFit, ControlStyle, FullRowSelect, GridLines,
		/// GridLineStyle, GridTypes, the hot-tracking and hover settings, ImageList, ShowFocusRect,
		/// SortType and SuperFlatHeaderColor are only stored and never read in this stub, so
		/// setting them changes nothing here, unlike GlacialList, where settings such as ImageList
		/// and SortType affect drawing and sorting.
		/// </summary>
		public bool AutoHeight { get; set; }
		public bool BackgroundStretchToFit { get; set; }
		public GLControlStyles ControlStyle { get; set; }
		public bool FullRowSelect { get; set; } = true;
		public Color GridColor { get; set; } = Color.LightGray;
		public GLGridLines GridLines { get; set; }
		public GLGridLineStyles GridLineStyle { get; set; }
		public GLGridTypes GridTypes { get; set; }
		public bool HeaderWordWrap { get; set; }
		public bool HotColumnTracking { get; set; }
		public bool HotItemTracking { get; set; }
		public Color HotTrackingColor { get; set; }
		public bool HoverEvents { get; set; }
		public int HoverTime { get; set; }
		public ImageList ImageList { get; set; }
		public bool ItemWordWrap { get; set; }
		public bool Selectable { get; set; } = true;
		public Color SelectedTextColor { get; set; } = SystemColors.HighlightText;
		public Color SelectionColor { get; set; } = SystemColors.Highlight;
		public bool ShowBorder { get; set; } = true;
		public bool ShowFocusRect { get; set; }
		public SortTypes SortType { get; set; }
		public Color SuperFlatHeaderColor { get; set; }

		public GlacialList()
		{
			mobjColumns = new GLColumnCollection(this);
			mobjItems = new GLItemCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			mobjVScroll.Visible = false;
			mobjHScroll.Visible = false;
			mobjHScroll.SmallChange = 20;
			mobjVScroll.ValueChanged += new EventHandler(Scroll_ValueChanged);
			mobjHScroll.ValueChanged += new EventHandler(Scroll_ValueChanged);
			Controls.Add(mobjVScroll);
			Controls.Add(mobjHScroll);
		}

		public GLColumnCollection Columns { get { return mobjColumns; } }
		public GLItemCollection Items { get { return mobjItems; } }
		public int ItemHeight { get { return mintItemHeight; } set { mintItemHeight = Math.Max(value, 1); Relayout(true); } }
		public int HeaderHeight { get { return mintHeaderHeight; } set { mintHeaderHeight = value; Relayout(true); } }
		public bool HeaderVisible { get { return mblnHeaderVisible; } set { mblnHeaderVisible = value; Relayout(true); } }

		/// <summary>選択中の行（GLItem）の一覧（毎回作り直す）</summary>
		public ArrayList SelectedItems
		{
			get
			{
				ArrayList list = new ArrayList();
				foreach (GLItem item in mobjItems) if (item.Selected) list.Add(item);
				return list;
			}
		}

		#region 配置
		private int Border { get { return ShowBorder ? 1 : 0; } }
		private int RowsTop { get { return Border + (mblnHeaderVisible ? mintHeaderHeight : 0); } }
		private int FirstRow { get { return mobjVScroll.Visible ? mobjVScroll.Value : 0; } }
		private int ScrollX { get { return mobjHScroll.Visible ? mobjHScroll.Value : 0; } }

		/// <summary>全部見える行の数</summary>
		private int VisibleRows { get { return RowsFit(mobjHScroll.Visible); } }

		/// <summary>横スクロールバーの有無が pblnHScroll の時に全部見える行の数</summary>
		private int RowsFit(bool pblnHScroll)
		{
			int h = ClientSize.Height - RowsTop - Border - (pblnHScroll ? mobjHScroll.Height : 0);
			return Math.Max(h / mintItemHeight, 1);
		}

		private int TotalWidth
		{
			get
			{
				int w = 0;
				foreach (GLColumn col in mobjColumns) w += col.Width;
				return w;
			}
		}

		/// <summary>
		/// スクロールバーを置き直して再描画する。セルの Control は pblnPlaceAll の時か、
		/// 見える範囲が変わった時だけ置き直す（行を足すたびに全行を回らないため）。
		/// </summary>
		internal void Relayout(bool pblnPlaceAll)
		{
			int b = Border;
			int width = Math.Max(ClientSize.Width - 2 * b, 0);
			bool hs = TotalWidth > width;
			bool vs = mobjItems.Count > RowsFit(hs);
			if (vs)
			{
				width = Math.Max(width - mobjVScroll.Width, 0);
				hs = TotalWidth > width;
			}
			// ScrollBar は値を入れるたびに描き直すので、変わった時だけ入れる
			if (mobjHScroll.Visible != hs) mobjHScroll.Visible = hs;
			if (mobjVScroll.Visible != vs) mobjVScroll.Visible = vs;
			int bottom = ClientSize.Height - b - (hs ? mobjHScroll.Height : 0);
			mobjVScroll.SetBounds(ClientSize.Width - b - mobjVScroll.Width, b, mobjVScroll.Width, Math.Max(bottom - b, 0));
			mobjHScroll.SetBounds(b, bottom, width, mobjHScroll.Height);
			// 隠れたスクロールバーは先頭に戻す（Items.Clear の後は一番上から表示する）
			if (vs) SetScroll(mobjVScroll, mobjItems.Count - 1, RowsFit(hs));
			else if (mobjVScroll.Value != 0) mobjVScroll.Value = 0;
			if (hs) SetScroll(mobjHScroll, TotalWidth - 1, Math.Max(width, 1));
			else if (mobjHScroll.Value != 0) mobjHScroll.Value = 0;
			if (pblnPlaceAll || FirstRow != mintPlacedFirst || VisibleRows != mintPlacedRows || ScrollX != mintPlacedX) PlaceControls();
			Invalidate();
		}

		private static void SetScroll(ScrollBar sb, int max, int large)
		{
			if (sb.Maximum != max) sb.Maximum = max;
			if (sb.LargeChange != large) sb.LargeChange = large;
			if (sb.Value > max - large + 1) sb.Value = max - large + 1;
		}

		/// <summary>
		/// 見える行のセルの Control だけを子にしてセルに重ね、見えない行のものは子から外す
		/// （Mono では子が多いと追加が遅くなるため、子は見える分だけにする）
		/// </summary>
		internal void PlaceControls()
		{
			mintPlacedFirst = FirstRow;
			mintPlacedRows = VisibleRows;
			mintPlacedX = ScrollX;
			SuspendLayout();
			for (int i = 0; i < mobjItems.Count; i++) PlaceRow(i);
			ResumeLayout(false);
		}

		/// <summary>row 行目のセルの Control を置く</summary>
		internal void PlaceRow(int row)
		{
			bool show = row >= FirstRow && row < FirstRow + VisibleRows;
			int x = Border - ScrollX;
			int y = RowsTop + (row - FirstRow) * mintItemHeight;
			GLSubItemCollection subs = mobjItems[row].SubItems;
			for (int c = 0; c < subs.Count; c++)
			{
				int w = c < mobjColumns.Count ? mobjColumns[c].Width : 0;
				Control ctl = subs[c].Control;
				if (ctl != null)
				{
					// 高さは Control 自身のものを使い、セルの縦中央に置く
					if (show && w > 2)
					{
						ctl.SetBounds(x + 1, y + (mintItemHeight - ctl.Height) / 2, w - 2, ctl.Height);
						if (ctl.Parent != this) Controls.Add(ctl);
					}
					else if (ctl.Parent == this) Controls.Remove(ctl);
				}
				x += w;
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			Relayout(false);
		}

		private void Scroll_ValueChanged(object sender, EventArgs e)
		{
			PlaceControls();
			Invalidate();
		}

		/// <summary>row 行目が見えるように縦にスクロールする</summary>
		private void EnsureVisible(int row)
		{
			if (!mobjVScroll.Visible) return;
			if (row < mobjVScroll.Value) mobjVScroll.Value = row;
			else if (row >= mobjVScroll.Value + VisibleRows) mobjVScroll.Value = Math.Min(row - VisibleRows + 1, mobjVScroll.Maximum);
		}
		#endregion

		#region 描画
		private static StringFormat MakeFormat(ContentAlignment a, bool wrap)
		{
			StringFormat sf = new StringFormat();
			int v = (int)a;
			sf.Alignment = (v & 0x111) != 0 ? StringAlignment.Near : (v & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
			sf.LineAlignment = (v & 0x7) != 0 ? StringAlignment.Near : (v & 0x70) != 0 ? StringAlignment.Center : StringAlignment.Far;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			if (!wrap) sf.FormatFlags = StringFormatFlags.NoWrap;
			return sf;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int b = Border;
			int right = ClientSize.Width - b - (mobjVScroll.Visible ? mobjVScroll.Width : 0);
			int bottom = ClientSize.Height - b - (mobjHScroll.Visible ? mobjHScroll.Height : 0);
			g.SetClip(new Rectangle(b, b, Math.Max(right - b, 0), Math.Max(bottom - b, 0)));
			int first = FirstRow;
			int rowEnd = Math.Min(mobjItems.Count, first + VisibleRows + 1);
			using (Pen grid = new Pen(GridColor))
			using (SolidBrush fore = new SolidBrush(ForeColor))
			using (SolidBrush selFore = new SolidBrush(SelectedTextColor))
			using (SolidBrush selBack = new SolidBrush(SelectionColor))
			using (SolidBrush altBack = new SolidBrush(AlternateBackground))
			{
				for (int i = first; i < rowEnd; i++)
				{
					GLItem item = mobjItems[i];
					int y = RowsTop + (i - first) * mintItemHeight;
					Rectangle row = new Rectangle(b, y, right - b, mintItemHeight);
					if (item.Selected) g.FillRectangle(selBack, row);
					else if (AlternatingColors && i % 2 == 1) g.FillRectangle(altBack, row);
					int x = b - ScrollX;
					for (int c = 0; c < mobjColumns.Count; c++)
					{
						GLColumn col = mobjColumns[c];
						if (c < item.SubItems.Count && item.SubItems[c].Control == null)
						{
							using (StringFormat sf = MakeFormat(col.TextAlignment, ItemWordWrap))
								g.DrawString(item.SubItems[c].Text, Font, item.Selected ? selFore : fore, new RectangleF(x + 2, y, col.Width - 4, mintItemHeight), sf);
						}
						x += col.Width;
						g.DrawLine(grid, x - 1, y, x - 1, y + mintItemHeight - 1);
					}
					g.DrawLine(grid, b, y + mintItemHeight - 1, right, y + mintItemHeight - 1);
				}
				if (mblnHeaderVisible)
				{
					int x = b - ScrollX;
					g.FillRectangle(SystemBrushes.Control, b, b, right - b, mintHeaderHeight);
					foreach (GLColumn col in mobjColumns)
					{
						Rectangle r = new Rectangle(x, b, col.Width, mintHeaderHeight);
						ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
						using (StringFormat sf = MakeFormat(col.TextAlignment, HeaderWordWrap))
						using (SolidBrush hf = new SolidBrush(SystemColors.ControlText))
							g.DrawString(col.Text, Font, hf, new RectangleF(x + 2, b, col.Width - 4, mintHeaderHeight), sf);
						x += col.Width;
					}
				}
			}
			g.ResetClip();
			if (ShowBorder) ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
		#endregion

		#region マウス・キー
		/// <summary>見出しで x が列の右端の近くならその列</summary>
		private GLColumn ColumnEdgeAt(int x, int y)
		{
			if (!AllowColumnResize || !mblnHeaderVisible || y >= RowsTop) return null;
			int edge = Border - ScrollX;
			foreach (GLColumn col in mobjColumns)
			{
				edge += col.Width;
				if (Math.Abs(x - edge) <= 3) return col;
			}
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			mobjResizeColumn = ColumnEdgeAt(e.X, e.Y);
			if (mobjResizeColumn != null)
			{
				mintResizeStartX = e.X;
				mintResizeStartWidth = mobjResizeColumn.Width;
				return;
			}
			if (e.Y < RowsTop || !Selectable) return;
			int row = FirstRow + (e.Y - RowsTop) / mintItemHeight;
			if (row >= mobjItems.Count) return;
			if (AllowMultiselect && (ModifierKeys & Keys.Control) != 0) mobjItems[row].Selected = !mobjItems[row].Selected;
			else mobjItems[row].Selected = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (mobjResizeColumn != null && e.Button == MouseButtons.Left)
				mobjResizeColumn.Width = Math.Max(mintResizeStartWidth + e.X - mintResizeStartX, 8);
			Cursor = mobjResizeColumn != null || ColumnEdgeAt(e.X, e.Y) != null ? Cursors.VSplit : Cursors.Default;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			mobjResizeColumn = null;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (!mobjVScroll.Visible) return;
			int max = Math.Max(mobjItems.Count - VisibleRows, 0);
			mobjVScroll.Value = Math.Max(0, Math.Min(max, mobjVScroll.Value - e.Delta / 40));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End: case Keys.Enter:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>上下キー等で選択行を動かす</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!Selectable || mobjItems.Count == 0) return;
			int cur = -1;
			for (int i = 0; i < mobjItems.Count && cur < 0; i++) if (mobjItems[i].Selected) cur = i;
			int row;
			switch (e.KeyCode)
			{
				case Keys.Up: row = cur - 1; break;
				case Keys.Down: row = cur + 1; break;
				case Keys.PageUp: row = cur - VisibleRows; break;
				case Keys.PageDown: row = cur + VisibleRows; break;
				case Keys.Home: row = 0; break;
				case Keys.End: row = mobjItems.Count - 1; break;
				default: return;
			}
			row = Math.Max(0, Math.Min(mobjItems.Count - 1, row));
			mobjItems[row].Selected = true;
			EnsureVisible(row);
		}
		#endregion
	}
}
