using System;
using System.Collections.Generic;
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
		/// 画面を出す前に各プログラムの Main で一度呼びます（Mono で Windows と同じ画面にするため）。
		/// Mono はフォントの違いから AutoScaleBaseSize の画面を約 1.25 倍に広げますが、Resize 処理のずれや
		/// ドッキングしたステータスバーはそのままなので、拡大を止めてデザイナの大きさのままにします。
		/// また ShowDialog した画面（とその中で出たメッセージボックス）は Dispose されず、Mono のファイナライザが
		/// UI スレッドの外の Dispose(false) で持ち主の画面をレイアウトしてプロセスごと落ちるので、閉じた画面の
		/// ファイナライザは止めます。
		/// </summary>
		public static void InitForms()
		{
			Environment.SetEnvironmentVariable("MONO_MWF_SCALING", "disable");
			List<Form> watched = new List<Form>();
			System.Windows.Forms.Application.Idle += delegate
			{
				foreach (Form f in System.Windows.Forms.Application.OpenForms)
				{
					if (watched.Contains(f)) continue;
					watched.Add(f);
					f.FormClosed += delegate { watched.Remove(f); GC.SuppressFinalize(f); };
				}
			};
		}

		/// <summary>
		/// ウィンドウを作った後もデザイナの ClientSize を保ちます。ControlBox = false の後で Text を設定すると、
		/// Mono はタイトルバーの分だけ ClientSize を縮めます（Windows は保ちます）。
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			System.Drawing.Size size = this.ClientSize;
			base.OnHandleCreated(e);
			this.ClientSize = size;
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
