using System;
using System.Windows.Forms;

using com.drarono.util;

namespace DraroNo.common
{
	/// <summary>
	/// DraroNo の各画面の基底フォームです。
	/// 画面の戻り値（OKFlg / ReturnString / ReturnString01）、ActionN の呼出（Gen_Act_Cmd）と
	/// 設定値の読み書き（GetKeyValueByAdd / SetKeyValue）を提供します。
	/// </summary>
	public class frmBaseForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 実行中フラグ（二重実行対策）
		/// </summary>
		private bool mblnRunFlg = false;

		/// <summary>
		/// 決定されたかどうか
		/// </summary>
		public bool OKFlg = false;

		/// <summary>
		/// 戻り値
		/// </summary>
		public string ReturnString = "";

		/// <summary>
		/// 戻り値その二
		/// </summary>
		public string ReturnString01 = "";

		/// <summary>
		/// Actionメソッド単独呼先を制御する。番号 n で派生フォームの private な「Action」+n を呼び出します。
		/// </summary>
		/// <param name="pintCmdIndex">コマンド番号</param>
		public void Gen_Act_Cmd(int pintCmdIndex)
		{
			//実行中の二重実行対策
			if (mblnRunFlg)
			{
				return;
			}
			try
			{
				mblnRunFlg = true;
				System.Reflection.MethodInfo mi = this.GetType().GetMethod("Action" + pintCmdIndex,
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public,
					null,
					new System.Type[]{},
					null);
				mi.Invoke(this, null);
			}
			catch (System.Exception ex)
			{
				// Invoke wraps the action's own exception, so its message is the inner one.
				Exception lex = ex.InnerException != null ? ex.InnerException : ex;
				MessageBox.Show(lex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				mblnRunFlg = false;
			}
		}

		/// <summary>
		/// 設定値を取得します。キーが無い時は空値で追加します。
		/// </summary>
		/// <param name="section">セクション</param>
		/// <param name="key">キー</param>
		/// <returns>設定値（無ければ空文字）</returns>
		public string GetKeyValueByAdd(string section, string key)
		{
			try
			{
				return SystemUtil.FindKeyValue(section, key);
			}
			catch
			{
				SystemUtil.AddKeyValue(section, key, "");
				return "";
			}
		}

		/// <summary>
		/// 設定値を保存します。
		/// </summary>
		/// <param name="section">セクション</param>
		/// <param name="key">キー</param>
		/// <param name="value">設定値</param>
		public void SetKeyValue(string section, string key, string value)
		{
			SystemUtil.SetKeyValue(section, key, value);
		}
	}
}
