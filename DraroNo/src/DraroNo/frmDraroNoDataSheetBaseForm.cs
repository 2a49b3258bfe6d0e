/*
 * Base form for the SQL sheet. It creates an empty 16x16 image list and a Copy/Clear context menu
 * for derived forms to use. Both menu handlers act on the TextBox the menu was opened over
 * (SourceControl). If that control is not a TextBox, they do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// SQLシート（frmDraroNoDataSheet2）の基底フォームです。
	/// ソース部ポップアップメニューのイメージと、メッセージ欄のコンテキストメニューを提供します。
	/// </summary>
	public class frmDraroNoDataSheetBaseForm : Form
	{
		/// <summary>
		/// ポップアップメニューのイメージ（0:ロック 1:ロック解除 2:コピー 3:切取 4:貼付）。イメージファイルは無いので空です。
		/// </summary>
		protected ImageList Base_CtxImgLst;

		/// <summary>
		/// メッセージ欄のコンテキストメニュー（コピー／クリア）
		/// </summary>
		protected ContextMenu CtxMenuMsg;

		/// <summary>
		/// frmDraroNoDataSheetBaseForm の インスタンスを初期化します。
		/// </summary>
		public frmDraroNoDataSheetBaseForm()
		{
			this.Base_CtxImgLst = new ImageList();
			this.Base_CtxImgLst.ImageSize = new Size(16, 16);
			this.CtxMenuMsg = new ContextMenu(new MenuItem[] {
				new MenuItem("コピー(&C)", new EventHandler(this.CtxMenuMsgCopy_Click)),
				new MenuItem("クリア(&R)", new EventHandler(this.CtxMenuMsgClear_Click))});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// These two objects are not in a components container, so they are disposed here.
				this.Base_CtxImgLst.Dispose();
				this.CtxMenuMsg.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 選択中の文字列（選択が無ければ全文）をクリップボードへコピーする
		/// </summary>
		private void CtxMenuMsgCopy_Click(object sender, EventArgs e)
		{
			TextBox txt = this.CtxMenuMsg.SourceControl as TextBox;
			if (txt == null)
			{
				return;
			}
			// Uses the selected text if there is any, otherwise the whole box. For example,
			// selecting "abc" out of "abcdef" copies only "abc".
			string content = (txt.SelectionLength > 0) ? txt.SelectedText : txt.Text;
			// An empty box leaves the clipboard as it was.
			if (content.Length > 0)
			{
				// true keeps the data on the clipboard after the application exits.
				Clipboard.SetDataObject(content, true);
			}
		}

		/// <summary>
		/// メッセージ欄の表示をクリアする
		/// </summary>
		private void CtxMenuMsgClear_Click(object sender, EventArgs e)
		{
			TextBox txt = this.CtxMenuMsg.SourceControl as TextBox;
			if (txt != null)
			{
				txt.Clear();
			}
		}
	}
}
