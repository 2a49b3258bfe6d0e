/*
 * Gives ODBC sources a record-count query that wraps any SELECT as an aliased derived table, and
 * returns an empty string for null or empty input. All other SQL comes from DBMetaImpl.
 */
using System.Text;
using com.drarono.util;

namespace component.dbmeta
{
	/// <summary>
	/// DbMetaImplODBC の概要の説明です。
	/// </summary>
	internal class DBMetaImplODBC:DBMetaImpl
	{
		/// <summary>
		/// DBMetaImplODBC の インスタンスを初期化します。
		/// </summary>
		public DBMetaImplODBC()
		{
		}

		public override  string  GetCountBySelect(string select_sqlcontent)
		{
			StringBuilder bufsql=new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューのレコードの件数を取得する

			if (!StringUtil.IsNullOrZeroLengthString(select_sqlcontent))
			{
				bufsql.Append("SELECT COUNT(*) AS CNT FROM ("+select_sqlcontent+") AS TMP_CNT_TABLE ");
			}

			return bufsql.ToString ();
		}

	}
}
