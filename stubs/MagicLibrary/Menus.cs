// Crownwood Magic Library（Crownwood.Magic.Menus）の代用品（スタンドイン）: 呼び出し側が使う API だけを WinForms の MenuStrip・ContextMenu で実装する。
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Menus
{
	/// <summary>メニューの選択・選択解除の通知</summary>
	public delegate void CommandHandler(MenuCommand item);

	/// <summary>メニュー項目。Text が "-" なら区切り線。同じインスタンスを複数の場所に追加してよい。</summary>
	public class MenuCommand : Component
	{
		/// <summary>
		/// Only the text, the shortcut, the child commands and Click are kept; the library's
		/// MenuCommand also has properties such as Enabled, Checked, Visible and an image, none of
		/// which exist in this stub.
		/// </summary>
		private string mstrText;
		private Shortcut mShortcut = Shortcut.None;
		private MenuCommandCollection mobjCommands = new MenuCommandCollection();

		/// <summary>クリック時（sender はこの MenuCommand）</summary>
		public event EventHandler Click;

		public MenuCommand(string text) { mstrText = text; }
		public MenuCommand(string text, EventHandler click) : this(text) { Click += click; }
		public MenuCommand(string text, Shortcut shortcut, EventHandler click) : this(text, click) { mShortcut = shortcut; }
		/// <summary>画像付きの項目（この代用品では画像は表示しない）</summary>
		public MenuCommand(string text, ImageList il, int index, EventHandler click) : this(text, click) { }

		public string Text { get { return mstrText; } set { mstrText = value; } }
		public MenuCommandCollection MenuCommands { get { return mobjCommands; } }

		/// <summary>Click を発生させる</summary>
		public void PerformClick()
		{
			if (Click != null) Click(this, EventArgs.Empty);
		}

		/// <summary>表示用の ToolStrip 項目を子も含めて新しく作る（表示のたびに作るので共有インスタンスでもよい）</summary>
		internal ToolStripItem CreateItem()
		{
			if (mstrText == "-") return new ToolStripSeparator();
			ToolStripMenuItem item = new ToolStripMenuItem(mstrText);
			if (mShortcut != Shortcut.None)
			{
				// 数字キーは "Ctrl+D1" ではなく "Ctrl+1" と表示する
				Keys code = (Keys)mShortcut & Keys.KeyCode;
				string keys = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)mShortcut);
				if (code >= Keys.D0 && code <= Keys.D9) keys = keys.Substring(0, keys.Length - 2) + (code - Keys.D0);
				item.ShortcutKeyDisplayString = keys;
			}
			if (mobjCommands.Count == 0) item.Click += new EventHandler(Item_Click);
			foreach (MenuCommand mc in mobjCommands) item.DropDownItems.Add(mc.CreateItem());
			return item;
		}

		private void Item_Click(object sender, EventArgs e)
		{
			PerformClick();
		}

		/// <summary>PopupMenu 用の MenuItem を子も含めて新しく作る。選ばれると popup にこのコマンドを知らせる。</summary>
		internal MenuItem CreateMenuItem(PopupMenu popup)
		{
			MenuItem item = new MenuItem(mstrText);
			if (mobjCommands.Count == 0) item.Click += delegate { popup.mobjChosen = this; };
			foreach (MenuCommand mc in mobjCommands) item.MenuItems.Add(mc.CreateMenuItem(popup));
			return item;
		}

		/// <summary>このコマンドと子孫から、ショートカットが keys の最初のコマンドを探す</summary>
		internal MenuCommand FindShortcut(Keys keys)
		{
			if (mShortcut != Shortcut.None && (Keys)mShortcut == keys) return this;
			return mobjCommands.FindShortcut(keys);
		}
	}

	/// <summary>MenuCommand の並び</summary>
	public class MenuCommandCollection : CollectionBase
	{
		internal event EventHandler Changed;

		public MenuCommand this[int index] { get { return (MenuCommand)List[index]; } }
		public void Add(MenuCommand c) { List.Add(c); }
		public void AddRange(MenuCommand[] c) { foreach (MenuCommand mc in c) List.Add(mc); }

		protected override void OnInsertComplete(int index, object value) { if (Changed != null) Changed(this, EventArgs.Empty); }
		protected override void OnRemoveComplete(int index, object value) { if (Changed != null) Changed(this, EventArgs.Empty); }
		protected override void OnClearComplete() { if (Changed != null) Changed(this, EventArgs.Empty); }

		internal MenuCommand FindShortcut(Keys keys)
		{
			foreach (MenuCommand mc in List)
			{
				MenuCommand found = mc.FindShortcut(keys);
				if (found != null) return found;
			}
			return null;
		}
	}

	/// <summary>
	/// メニューバー。トップ項目を開くたびに子を MenuCommand から作り直す。
	/// ショートカットはこのバーのあるフォームにフォーカスがある間、メッセージフィルタで処理する。
	/// </summary>
	public class MenuControl : MenuStrip, IMessageFilter
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_SYSKEYDOWN = 0x104;
		private MenuCommandCollection mobjCommands = new MenuCommandCollection();
		private bool mblnFilter = false;

		/// <summary>トップ項目が開いた時</summary>
		public event CommandHandler Selected;
		/// <summary>トップ項目が閉じた時</summary>
		public event CommandHandler Deselected;

		public MenuControl()
		{
			mobjCommands.Changed += new EventHandler(Commands_Changed);
		}

		public MenuCommandCollection MenuCommands { get { return mobjCommands; } }

		private void Commands_Changed(object sender, EventArgs e)
		{
			Items.Clear();
			foreach (MenuCommand mc in mobjCommands)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(mc.Text);
				item.Tag = mc;
				// ドロップダウンの矢印と開閉のため仮の子を一つ置き、開く直前に本物に差し替える
				item.DropDownItems.Add(new ToolStripSeparator());
				item.DropDownOpening += new EventHandler(Item_DropDownOpening);
				item.DropDownOpened += new EventHandler(Item_DropDownOpened);
				item.DropDownClosed += new EventHandler(Item_DropDownClosed);
				Items.Add(item);
			}
		}

		private void Item_DropDownOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			item.DropDownItems.Clear();
			foreach (MenuCommand mc in ((MenuCommand)item.Tag).MenuCommands) item.DropDownItems.Add(mc.CreateItem());
		}

		private void Item_DropDownOpened(object sender, EventArgs e)
		{
			if (Selected != null) Selected((MenuCommand)((ToolStripItem)sender).Tag);
		}

		private void Item_DropDownClosed(object sender, EventArgs e)
		{
			if (Deselected != null) Deselected((MenuCommand)((ToolStripItem)sender).Tag);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!mblnFilter) Application.AddMessageFilter(this);
			mblnFilter = true;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (mblnFilter) Application.RemoveMessageFilter(this);
			mblnFilter = false;
			base.OnHandleDestroyed(e);
		}

		/// <summary>キーを受けたコントロールがこのバーと同じフォームにある時、ショートカットのコマンドを実行する</summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) return false;
			Control target = Control.FromChildHandle(m.HWnd);
			if (target == null || !Visible || target.FindForm() != FindForm()) return false;
			Keys keys = (Keys)((int)(long)m.WParam & 0xFFFF) | Control.ModifierKeys;
			MenuCommand mc = mobjCommands.FindShortcut(keys);
			if (mc == null) return false;
			mc.PerformClick();
			return true;
		}
	}

	/// <summary>
	/// コンテキストメニュー。TrackPopup は ContextMenu を表示して閉じるまで待ち（Mono では選択まで戻らない）、
	/// 選ばれたコマンドの Click を発生させて返す。
	/// </summary>
	public class PopupMenu
	{
		private MenuCommandCollection mobjCommands = new MenuCommandCollection();
		internal MenuCommand mobjChosen;

		public MenuCommandCollection MenuCommands { get { return mobjCommands; } }

		/// <summary>画面座標 screenPos に表示し、選ばれたコマンド（取り消しなら null）を返す</summary>
		public MenuCommand TrackPopup(Point screenPos)
		{
			// 表示の基準にするフォーム: アクティブなフォーム、無ければ screenPos を含む表示中のフォーム
			Form src = Form.ActiveForm;
			foreach (Form f in Application.OpenForms)
			{
				if (src == null && f.Visible && !f.IsMdiChild && f.Bounds.Contains(screenPos)) src = f;
			}
			if (src == null) return null;
			mobjChosen = null;
			using (ContextMenu menu = new ContextMenu())
			{
				foreach (MenuCommand mc in mobjCommands) menu.MenuItems.Add(mc.CreateMenuItem(this));
				menu.Show(src, src.PointToClient(screenPos));
			}
			if (mobjChosen != null) mobjChosen.PerformClick();
			return mobjChosen;
		}
	}
}
