/*
 * Extends DataGrid so that Ctrl+V raises ProcessCtrlVEvent when a handler is attached, and Ctrl+C
 * copies the selected rows as tab-separated text. Each Ctrl+C sets LineCopyFlg: true when rows
 * were copied, false when none were. When no rows are copied, the key falls through to the base
 * grid. Code that reads LineCopyFlg can also reset it through the setter.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace component.control
{
	/// <summary>
	/// データ編集グリッド（frmListView2）です。Ctrl+V で ProcessCtrlVEvent を発生させます。
	/// Ctrl+C は選択行があればその行をクリップボードへコピーし、LineCopyFlg（行コピー）を立てます。
	/// </summary>
	public class SEDataGrid : DataGrid
	{
		public delegate void EventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// Ctrl+V が押された
		/// </summary>
		public event EventHandler ProcessCtrlVEvent;

		/// <summary>
		/// 行コピーフラグ
		/// </summary>
		private bool mblnLineCopyFlg = false;

		/// <summary>
		/// 行単位でコピーされたかどうか（貼付時、クリップボードを行データとして読む）
		/// </summary>
		public bool LineCopyFlg
		{
			get
			{
				return mblnLineCopyFlg;
			}
			set
			{
				mblnLineCopyFlg = value;
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// With no handler attached, Ctrl+V goes to the base grid instead.
			if (keyData == (Keys.Control | Keys.V) && ProcessCtrlVEvent != null)
			{
				ProcessCtrlVEvent(this, System.EventArgs.Empty);
				return true;
			}
			if (keyData == (Keys.Control | Keys.C))
			{
				// The flag is overwritten on every Ctrl+C, so a plain cell copy after a row copy
				// clears it.
				mblnLineCopyFlg = CopySelectedRows();
				if (mblnLineCopyFlg)
				{
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// 選択行をクリップボードへ置く。列はタブ、行は改行で区切り（最終行の後に改行なし）、NULL は (NULL)
		/// </summary>
		/// <returns>選択行があってコピーしたかどうか</returns>
		private bool CopySelectedRows()
		{
			if (this.DataSource == null)
			{
				return false;
			}
			CurrencyManager cm = (CurrencyManager)this.BindingContext[this.DataSource, this.DataMember];
			PropertyDescriptorCollection props = cm.GetItemProperties();
			StringBuilder buf = new StringBuilder();
			int count = 0;
			for (int i = 0; i < cm.Count; i++)
			{
				if (!this.IsSelected(i))
				{
					continue;
				}
				// The separator goes before every row after the first, so two rows give
				// "a\tb\r\nc\td" with no trailing newline.
				if (count++ > 0)
				{
					buf.Append("\r\n");
				}
				for (int k = 0; k < props.Count; k++)
				{
					object val = props[k].GetValue(cm.List[i]);
					if (k > 0)
					{
						buf.Append("\t");
					}
					// Both DBNull and a plain null print as (NULL).
					buf.Append((val == null || val is DBNull) ? "(NULL)" : val.ToString());
				}
			}
			if (count == 0)
			{
				return false;
			}
			// Passing true keeps the text on the clipboard after the application exits.
			Clipboard.SetDataObject(buf.ToString(), true);
			return true;
		}
	}
}
