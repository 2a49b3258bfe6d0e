using System;

namespace DraroNo
{
	/// <summary>
	/// テンプレート名称の入力画面です（frmTemplateTool2 の追加ボタン）。
	/// データ辞書名称の入力画面（frmDataDicNMAdd）と同じで、重複を調べるのは「Template」セクションです。
	/// Enter で確定すると RET_NM に名称が入り、Esc で閉じた時は RET_NM が空のままです。
	/// </summary>
	internal class frmTemplateNMAdd : frmDataDicNMAdd
	{
		public frmTemplateNMAdd()
		{
			mstrSection = "Template";
			this.Name = "frmTemplateNMAdd";
			this.Text = "テンプレート名称";
		}
	}
}
