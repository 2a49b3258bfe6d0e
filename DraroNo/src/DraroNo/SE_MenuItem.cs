namespace DraroNo
{
	using System.Windows.Forms;

	/// <summary>
	///		菜单类是为了扩展菜单项
	/// </summary>
	class SE_MenuItem: MenuItem
	{
		/// <summary>
		/// InsertFlg is a public field that starts false.
		/// </summary>
		public SE_MenuItem()
		{
		}

		/// <summary> －－－－－－－－－－－－－－－－－－－－－－－－－－－－
		///	Public Value：挿入flg
		/// </summary>
		public bool InsertFlg	= false;
	}
}
