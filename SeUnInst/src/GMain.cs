/*
 * Asks the user to confirm, then removes the current user's Software\DraroNo registry key tree and
 * tells them to delete the program folder themselves; exceptions are caught and only their message
 * is printed.
 */
using System;
using System.Windows.Forms;

using com.drarono.util;

namespace SeUnInst
{
	class GMain
    {
        /// <summary>
        /// Windows Forms message boxes need a single-threaded apartment.
        /// </summary>
        [STAThread]
		static void Main(string[] args)
		{
            // Answering No skips everything, so nothing is deleted.
            try
            {
                //ユーザ確認
                if( MessageBox.Show(
                    "DraroNoレジストリ情報を削除してよろしいでしょうか？",
                    "アンインストール",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question ) == DialogResult.Yes )
                {
                    Console.WriteLine("DraroNoレジストリ情報を削除しています。");

                    //レジストリ初期化
                    RegistryUtil.CurrentUserDeleteSubKeyTree("Software\\DraroNo");

                    Console.WriteLine("DraroNoレジストリ情報を削除しました。");

                    //案内
                    MessageBox.Show(
                        "DraroNo所在フォルダを削除してください。",
                        "完成処理",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information ); //案内
                }
            }
            catch(Exception ex)
            {
                // The exception is not rethrown, so the program still ends normally.
                Console.WriteLine("-----処理異常発生しました。-----");
                Console.WriteLine(ex.Message);
            }
        }
    }
}
