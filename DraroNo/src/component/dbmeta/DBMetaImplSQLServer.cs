/*
 * Generates SQL Server SQL text for the metadata layer and is the base that DBMetaImplAccessDB
 * narrows. Schema queries read INFORMATION_SCHEMA. The column query also joins extended properties
 * to return table and column comments, and picks the catalog by the server type that DraroNo.GCom
 * reports. GetCountBySelect rewrites its input through InsertTop before wrapping it, and the count
 * and first-N queries put the table name in square brackets.
 */
using System;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;
using com.drarono.util;

namespace component.dbmeta
{
	/// <summary>
	/// DbMetaImplSQLServer の概要の説明です。
	/// </summary>
	internal class DBMetaImplSQLServer:DBMetaImpl
	{
		/// <summary>
		/// DBMetaImplSQLServer の インスタンスを初期化します。
		/// </summary>
		public DBMetaImplSQLServer()
		{
		}

		public override string GetCREATE_FUNCTION()
		{
			StringBuilder bufsql = new StringBuilder();

			bufsql.Append("CREATE FUNCTION [OWNER].[FUNCTION_NAME] (PARAMETER_LIST)\r\n");
			bufsql.Append("RETURNS (return_type_spec) AS\r\n");
			bufsql.Append("BEGIN\r\n");
			bufsql.Append("(FUNCTION BODY)\r\n");
			bufsql.Append("END\r\n");

			return bufsql.ToString ();
		}

		public override string GetCREATE_PROCEDURE()
		{
			StringBuilder bufsql = new StringBuilder();

			bufsql.Append("CREATE PROCEDURE [OWNER].[PROCEDURE_NAME]\r\n");
			bufsql.Append("AS\r\n");
			bufsql.Append("    SELECT 100\r\n");
			bufsql.Append("GO\r\n");

			return bufsql.ToString ();
		}

		public override ArrayList GetShowItemList()
		{
			ArrayList objList=new ArrayList ();

			objList.Add (new CTreeNode("テーブル",0,0));
			objList.Add (new CTreeNode("ビュー",1,1));

			return objList;
		}

		public override string  GETSCHEMA_TABLES()
		{
			StringBuilder bufsql=new StringBuilder ();
			//テーブルのスキーマ情報を取得する
			bufsql.Append(" SELECT * FROM INFORMATION_SCHEMA.TABLES \r\n");
			bufsql.Append(" WHERE \r\n");
			bufsql.Append("     TABLE_TYPE='BASE TABLE' \r\n");
			// The dtproperties table is excluded by name, both here and in the view query below.
			bufsql.Append(" AND TABLE_NAME<>'dtproperties' \r\n");
			return bufsql.ToString ();
		}

		public override string  GETSCHEMA_VIEWS()
		{
			StringBuilder bufsql=new StringBuilder ();
			//ビューのスキーマ情報を取得する
			bufsql.Append(" SELECT * FROM INFORMATION_SCHEMA.TABLES \r\n");
			bufsql.Append(" WHERE \r\n");
			bufsql.Append("     TABLE_TYPE='VIEW' \r\n");
			bufsql.Append(" AND TABLE_NAME<>'dtproperties' \r\n");
			return bufsql.ToString ();
		}

		public override string  GETSCHEMA_COLUMNS(string tablename)
		{
			StringBuilder bufsql=new StringBuilder ();
			// Single quotes are doubled because the name goes inside a quoted literal, so O'Brien
			// becomes O''Brien. A null name stays null and concatenates as empty, which gives
			// TABLE_NAME=''.
			string quotedname = (tablename == null) ? null : tablename.Replace("'", "''");
			//指定したﾃｰﾌﾞﾙ / ビューの項目のスキーマ情報を取得する
			if (DraroNo.GCom.GetSQLServerType() == "SQLServer2005")
			{
				// SQL Server 2005 keeps comments in sys.extended_properties. The row whose
				// minor_id equals the column's ordinal position supplies COMMENTS, and the
				// minor_id 0 row for the same object supplies TABLECOMMENT. Left joins keep
				// columns that have no comment.
				bufsql.Append(" SELECT P1.value AS TABLECOMMENT,P.value AS COMMENTS,I.* ");
				bufsql.Append(" FROM INFORMATION_SCHEMA.COLUMNS as I ");
				bufsql.Append(" 	left join sysobjects as O on I.TABLE_NAME = O.NAME");
				bufsql.Append(" 	left join sys.extended_properties as P on I.ORDINAL_POSITION = P.minor_id and P.major_id = O.id");
				bufsql.Append("  left join sys.extended_properties as P1 on P1.minor_id = 0 and P1.major_id = O.id");
				bufsql.Append(" WHERE I.TABLE_NAME='"+ quotedname+"'");
				bufsql.Append(" ORDER BY ORDINAL_POSITION ASC");
				bufsql.Append(" ");
			}
			else
			{
				// Any other server type uses the older sysproperties table, with smallid and id in
				// place of minor_id and major_id. The result columns are the same.
				bufsql.Append(" SELECT P1.value AS TABLECOMMENT,P.value AS COMMENTS,I.* ");
				bufsql.Append(" FROM INFORMATION_SCHEMA.COLUMNS as I ");
				bufsql.Append(" 	left join sysobjects as O on I.TABLE_NAME = O.NAME");
				bufsql.Append(" 	left join sysproperties as P on I.ORDINAL_POSITION = P.smallid and P.id = O.id");
				bufsql.Append("  left join sysproperties as P1 on P1.smallid = 0 and P1.id = O.id");
				bufsql.Append(" WHERE I.TABLE_NAME='"+ quotedname+"'");
				bufsql.Append(" ORDER BY ORDINAL_POSITION ASC");
				bufsql.Append(" ");
			}

			return bufsql.ToString ();
		}

		/// <summary>
		/// 指定されたﾃｰﾌﾞﾙのレコード件数を取得する
		/// </summary>
		/// <param name="tablename"></param>
		/// <returns></returns>
		public override  string  GetRecordCount(string tablename)
		{
			// The name is wrapped in square brackets, so names with spaces or reserved words can
			// be used.
			StringBuilder bufsql=new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューのレコードの件数を取得する
			bufsql.Append("SELECT COUNT(*) FROM ["+tablename+"]");

			return bufsql.ToString ();
		}

		/// <summary>
		/// 指定されたSELECT文のレコード件数を取得する
		/// </summary>
		/// <param name="select_sqlcontent"></param>
		/// <returns></returns>
		public override  string GetCountBySelect(string select_sqlcontent)
		{
			StringBuilder bufsql=new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューのレコードの件数を取得する

			if (!StringUtil.IsNullOrZeroLengthString(select_sqlcontent))
			{	
				// Inserting TOP into the leading SELECT lets an ORDER BY stay legal inside the derived
				// table. The rest of the text is kept as written.
				select_sqlcontent = InsertTop(select_sqlcontent);

				bufsql.Append("SELECT COUNT(*) AS CNT FROM ("+select_sqlcontent+") AS TMP_CNT_TABLE ");
			}

			return bufsql.ToString ();
		}

		private static string InsertTop(string sql)
		{
			// The match covers leading whitespace, SELECT, an optional DISTINCT or ALL, and the
			// whitespace after them, so m.Length marks where the select list begins.
			Match m = Regex.Match(sql, @"^\s*SELECT\b(\s+(DISTINCT|ALL)\b)?\s*", RegexOptions.IgnoreCase);
			// Input that does not start with SELECT, or that already has TOP at that point, is
			// returned unchanged.
			if (!m.Success || Regex.IsMatch(sql.Substring(m.Length), @"^TOP\b", RegexOptions.IgnoreCase))
			{
				return sql;
			}
			// For "select distinct a from t order by a" the match is "select distinct " and the
			// result is "select distinct  TOP 999999999 a from t order by a".
			return sql.Substring(0, m.Length) + " TOP " + 999999999 + " " + sql.Substring(m.Length);
		}

		/// <summary>
		/// 指定されたテーブルの指定されたレコード件数を取得する
		/// </summary>
		/// <param name="tablename"></param>
		/// <param name="topcount"></param>
		/// <returns></returns>
		public override  string GetSelectTop(string tablename,string where , int topcount)
		{
			StringBuilder bufsql = new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューの指定された件数を取得するSELECT文を作成する
			
	
			if (StringUtil.IsNullOrZeroLengthString(where))
			{	
				// For tablename T and topcount 50 this gives SELECT TOP 50 * FROM [T]. A filter is
				// appended after WHERE exactly as written.
				bufsql.Append("SELECT TOP "+topcount+" * FROM ["+tablename+"] ");
			}
			else
			{
				bufsql.Append("SELECT TOP "+topcount+" * FROM ["+tablename+"] WHERE "+where);
			}

			return bufsql.ToString ();
		}

		/// <summary>
		/// テーブル作成テンプレートを返す
		/// </summary>
		/// <returns></returns>
		public override string GetCREATE_TABLE()
		{
			StringBuilder bufsql = new StringBuilder ();

			bufsql.Append("CREATE TABLE TABLE_NAME\r\n");
			bufsql.Append("(\r\n");
			bufsql.Append("    ID                       VARCHAR(2) NOT NULL,\r\n");
			bufsql.Append("    NM1                      VARCHAR(20),\r\n");
			// This template uses DATETIME, where the MySQL template uses DATE.
			bufsql.Append("    ADDDATE                  DATETIME\r\n");
			bufsql.Append(")");
			return bufsql.ToString ();
		}

	}
}
