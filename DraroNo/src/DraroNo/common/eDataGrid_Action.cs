namespace DraroNo.common
{
	/// <summary>
	/// frmBaseForm.Gen_Act_Cmd に渡すコマンド番号（番号 n は Action n を呼び出します）
	/// </summary>
	public class eDataGrid_Action
	{
		/// <summary>
		/// 初期化（Action0）
		/// </summary>
		public const int _Init = 0;

		/// <summary>
		/// 決定（Action1）
		/// </summary>
		public const int _LineEdit1 = 1;
	}
}
