namespace DraroNo
{
	/// <summary>
	/// 表ビューテーブル情報クラス
	/// </summary>
	internal class frmShowEditTablesInfo
	{
		/// <summary>
		/// テーブル件数
		/// </summary>
		public string NO = "";
		/// <summary>
		/// テーブル名
		/// </summary>
		public string TABLENAME = "";
		/// <summary>
		/// 項目件数
		/// </summary>
		public string COLUMNCOUNT = "";
		/// <summary>
		/// 件数
		/// </summary>
		public string RECORDCOUNT = "";
		/// <summary>
		/// 行数
		/// </summary>
		public string COUNT = "";

		public frmShowEditTablesInfo()
		{
		}
	}
}
