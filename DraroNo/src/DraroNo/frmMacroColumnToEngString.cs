namespace DraroNo
{
	/// <summary>
	/// マクロ 指定列英文字変換の列指定画面（マクロ編集のコマンド 10016）。
	/// 英字項目名を作る列を、各行の項目の位置（1 から数える）で一つ指定します（出力列指定画面 frmMacroShiteiColumns の一列版）。
	/// 戻り値 ReturnString = 列番号1つの数字（例 "2"）。手順は「指定列英文字変換[2]」として保存されます。
	/// </summary>
	internal class frmMacroColumnToEngString : frmMacroShiteiColumns
	{
		public frmMacroColumnToEngString()
		{
			mblnSingleColumn = true;
			this.Controls["label1"].Text = "英字項目名を作る列の番号（1から）";
			this.Name = "frmMacroColumnToEngString";
			this.Text = "英字項目名の列指定";
		}
	}
}
