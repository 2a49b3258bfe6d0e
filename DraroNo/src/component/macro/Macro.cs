/*
 * Holds the macro command table and drives a macro run from outside the main form. A progress
 * dialog is opened with a maximum, updated step by step and then closed, while RunMacro reaches
 * into the main form by reflection to call one of its parameterless Action methods. The main form
 * reference and the ten-slot variable array are static, so every Macro instance shares them.
 * CommandList pairs a numeric code with the label that stored macro definitions are matched
 * against; rows with an empty code carry only a line of marks.
 */
using component.vbstring;
namespace component.macro {

	/// <summary>
	/// マクロクラス
	/// </summary>
	public class Macro {
		/// <summary>
		/// Ten shared slots, each starting as an empty string rather than null.
		/// </summary>
		public static string[] MacroVariantArray = new string[10]{"","","","","","","","","",""};
		/// <summary>
		/// マクロの処理開始前に実行されるマクロ名を返す
		/// </summary>
		public string BeforeRunMacroContent {
			get{return mstrBeforeRunMacroContent;}
			set{mstrBeforeRunMacroContent = value;}
		}
		protected string mstrBeforeRunMacroContent = "";

		/// <summary>
		/// マクロの処理終了後に実行されるマクロ名を返す
		/// </summary>
		[System.Obsolete("1.8以後からMacroVariantArray[]に引き換える")]

			
		public string AfterRunMacroContent {
			get{return mstrAfterRunMacroContent;}
			set{mstrAfterRunMacroContent = value;}
		}
		protected string mstrAfterRunMacroContent = "";

		/// <summary>
		/// マクロのコマンド一覧
		/// </summary>
		public static readonly string[,] CommandList =	{
						{"39","両側スペース削除"}
						,{"58","全角への変換"}
						,{"59","半角への変換"}
						,{"57","頭文字を大文字に変換"}
						,{"51","ローマ字への変換"}
						,{"52","ひらがなへの変換"}
						,{"53","カタカナへの変換"}
						,{"30","表示内容クリア(設定必要)"}
						,{"10014","表示内容クリア(設定なし)"}

						,{"500","文字列変換"}
						,{"56","文字列DISTINCT"}
						,{"63","Sql切り出し"}
						,{"69","空行削除"}
						,{"","※※※※※※※※※※※※※※※※※※※※※※※"}
						,{"10013","範囲行抽出"}
						,{"10015","指定列抽出"}
						,{"10016","指定列英文字変換"}
						,{"","※※※※※※※※※※※※※※※※※※※※※※※"}

						,{"997","データ辞書応用"}
						,{"998","テンプレート応用"}
						,{"999","言語作成応用"}
						,{"996","別マクロ呼び出し"}
						,{"","※※※※※※※※※※※※※※※※※※※※※※※"}

						,{"10003","開始文字列リセット"}
						,{"10000","結果変数保存"}
						,{"10005","結果追加保存"}
						,{"10002","結果列追加保存"}
						,{"10010","結果変数クリア"}

						,{"","※※※※※※※※※※※※※※※※※※※※※※※"}
						,{"10004","保存内容コンソール出力"}
						,{"10001","保存内容出力(主フォーム)"}
						,{"10007","保存内容出力(出力フォーム)"}
						,{"10008","表示内容出力(出力フォーム)"}
						,{"10011","保存内容出力(ファイル)"}
						,{"10012","表示内容出力(ファイル)"}
						,{"10006","コンソールメッセージクリア"}
						,{"","※※※※※※※※※※※※※※※※※※※※※※※"}
						,{"10009","●●●●●マクロ処理はここまで終了します●●●●●"}
					};


		/// <summary>
		/// 処理中ダイアログ
		/// </summary>
		protected frmMacroProgress mobjfrmMacroProgress = null;

		/// <summary>
		/// メインフォームクラス
		/// </summary>
		protected static DraroNo.frmMain3 mobjfrmMain3 = null;

		public Macro(DraroNo.frmMain3 pobjfrmMain3) {
			// The form goes into a static field, so the most recently constructed Macro decides
			// which form RunMacro targets for every instance.
			mobjfrmMain3 = pobjfrmMain3;
		}

		/// <summary>
		/// 処理中ダイアログを見せます
		/// </summary>
		public void ShowMacroProgress(int progressmaxvalue){
			// A new dialog is made on every call; Show is modeless, so control comes back at once
			// while the dialog stays up.
			mobjfrmMacroProgress = new frmMacroProgress();
			mobjfrmMacroProgress.SetProgressMaxValue(progressmaxvalue);
			mobjfrmMacroProgress.Show();
		}

		/// <summary>
		/// 処理中ダイアログのタイトルとプログレスを設定します
		/// </summary>
		public void SetMacroProgress(string title, int progressvalue){
			if(mobjfrmMacroProgress != null){
				try {
					mobjfrmMacroProgress.SetMacroProgress(title, progressvalue);
					mobjfrmMacroProgress.Refresh();
				}catch{
					mobjfrmMacroProgress.Close();
					throw;
				}
			}
		}


		/// <summary>
		/// 処理中ダイアログを終了させます
		/// </summary>
		public void CloseMacroProgress(){
			if(mobjfrmMacroProgress != null){
				mobjfrmMacroProgress.Close();
			}
		}

		/// <summary>
		/// パラメータのマクロを呼び出します
		/// </summary>
		public void RunMacro(string macroid){
			System.Type typ = mobjfrmMain3.GetType();
			System.Reflection.BindingFlags fl = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			System.Type[] paramTypes = System.Type.EmptyTypes;
			// Looks up a non-public, parameterless instance method named Action plus the id, so
			// "60" gives Action60. When no such method exists m is null and the Invoke call
			// throws; exceptions raised by the method itself arrive wrapped in
			// TargetInvocationException.
			System.Reflection.MethodInfo m = typ.GetMethod("Action" + macroid,
				fl,
				null,
				paramTypes,
				null);
			m.Invoke(mobjfrmMain3, null);
		}
	}
}
