/*
 * Turns Ctrl+C in this DataGrid into ProcessCtrlCEvent when a handler is attached; otherwise the
 * key goes to the base grid.
 */
using System;
using System.Windows.Forms;

namespace DraroNo
{
	/// <summary>
	/// SQLシート（frmDraroNoDataSheet2）の結果グリッドです。
	/// Ctrl+C で ProcessCtrlCEvent を発生させます（コピーの処理は受け側が行います）。
	/// </summary>
	public class SqlDataSheetDataGrid : DataGrid
	{
		public delegate void EventHandler(object sender, System.EventArgs e);

		/// <summary>
		/// Ctrl+C が押された
		/// </summary>
		public event EventHandler ProcessCtrlCEvent;

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == (Keys.Control | Keys.C) && ProcessCtrlCEvent != null)
			{
				ProcessCtrlCEvent(this, System.EventArgs.Empty);
				// Returning true stops the base grid from also handling the key.
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
