/*
 * Starts the program: runs InitForms, loads the server core from setup/drarono.xml under the
 * current working directory, then runs frmMain, showing a caught exception's message in an error
 * box.
 */
using System;
using System.Windows.Forms;

using com.drarono.server;

namespace TemotoStartUp
{
	/// <summary>
	/// Summary description for G.
	/// </summary>
	public class GMain
	{
		public		GMain		(){}
		#region メイン処理

		[STAThread]
		static void Main()
		{
			// This call sits outside the try, so an exception from it skips the error box.
			DraroNo.common.frmBaseForm.InitForms();
			try
			{
				//アプリケーションコア初期化処理
				com.drarono.server.Application.startInit(Environment.CurrentDirectory+"/setup/drarono.xml");
				//Main画面表示
				System.Windows.Forms.Application.Run(new frmMain());
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion		
	}
}
