/*
 * Static fields shared by the join-building code: the chosen tables, the join type (0 inner, 1
 * outer), the selected fields and conditions, and a quit status of -1, 0 or 1 that starts at 0.
 */
using com.drarono.util;
namespace DraroNo
{
	/// <summary>
	/// 設定
	/// </summary>
	class GJoin
	{

		public const string VAR = "@変数";

		public static string LastMainTable= "";

		/// <summary>
		/// These lists live for the whole process, so each use sees what earlier uses left unless
		/// the caller clears them.
		/// </summary>
		public static System.Collections.ArrayList LastSelectTables= new System.Collections.ArrayList();

		public static int LastJoinType= JoinType_INNER;

		public const int JoinType_INNER= 0;

		public const int JoinType_OUTTER= 1;

		public static int JoinType= JoinType_INNER;

		public const int QuitSTS_BATSU= -1;

		public const int QuitSTS_Modoru= 0;

		public const int QuitSTS_KAKUTEI= 1;

		public static int QuitSTS= QuitSTS_Modoru;
		
		public static string OUTTER_JOIN_MainTable= "";
		public static string OUTTER_JOIN_JoinTable= "";

		public static string INNER_JOIN_Table1= "";
		public static string INNER_JOIN_Table2= "";

		public static System.Collections.ArrayList SelectFields= new System.Collections.ArrayList();

		public static System.Collections.ArrayList SelectJyoken= new System.Collections.ArrayList();

	}
}
