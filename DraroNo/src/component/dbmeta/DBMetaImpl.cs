/*
 * Supplies the default SQL text and tree entries for the database-information screen: standard SQL
 * where a common form exists, and an exception with NOT_SUPPORTED for features that have none.
 * Every member only builds and returns a string or list; nothing here runs SQL or keeps state, so
 * calls are independent and may come in any order.
 */
using System;
using System.Text;
using System.Collections;
using com.drarono.util;

namespace component.dbmeta
{
	/// <summary>
	/// DBMeta の既定実装です。標準SQL（INFORMATION_SCHEMA 等）を返し、
	/// 標準の無い機能は NOT_SUPPORTED の例外を投げます。DB別の DBMetaImpl* が必要な分だけ上書きします。
	/// </summary>
	internal class DBMetaImpl:DBMeta
	{
		/// <summary>
		/// Shared message for every member of this class that has no standard SQL, so all such
		/// failures carry the same text.
		/// </summary>
		internal const string NOT_SUPPORTED = "当機能はまだ提供されていません。";

		/// <summary>
		/// DBMetaImpl の インスタンスを初期化します。
		/// </summary>
		public DBMetaImpl()
		{
		}

		/// <summary>
		/// Builds new node objects on each call, since a WinForms TreeNode can sit in only one tree
		/// at a time; the two numbers are the image and selected-image indexes, 0 for tables and 1
		/// for views.
		/// </summary>
		public virtual ArrayList GetShowItemList()
		{
			ArrayList objList=new ArrayList ();

			objList.Add (new CTreeNode("テーブル",0,0));
			objList.Add (new CTreeNode("ビュー",1,1));

			return objList;
		}

		/// <summary>
		/// 指定されたﾃｰﾌﾞﾙのレコード件数を取得する
		/// </summary>
		public virtual string GetRecordCount(string tablename)
		{
			// The name is appended as given, so any quoting or schema prefix must already be part
			// of tablename.
			return "SELECT COUNT(*) FROM "+tablename;
		}

		/// <summary>
		/// 指定されたテーブルの指定されたレコード件数を取得する（件数を絞る標準構文が無いので、条件だけ付けます）
		/// </summary>
		public virtual string GetSelectTop(string tablename,string where,int topcount)
		{
			// topcount is not used in this default; a null or empty where returns the whole table,
			// otherwise the where text is appended unchanged after WHERE.
			if (StringUtil.IsNullOrZeroLengthString(where))
			{
				return "SELECT * FROM "+tablename;
			}
			return "SELECT * FROM "+tablename+" WHERE "+where;
		}

		/// <summary>
		/// 指定されたSELECT文のレコード件数を取得する
		/// </summary>
		public virtual string GetCountBySelect(string select_sqlcontent)
		{
			// A null or empty select gives an empty string. Example: "SELECT A FROM T" becomes
			// SELECT COUNT(*) AS CNT FROM (SELECT A FROM T) AS TMP_CNT_TABLE, so the input must be
			// valid as a derived table, with no trailing semicolon.
			if (StringUtil.IsNullOrZeroLengthString(select_sqlcontent))
			{
				return "";
			}
			return "SELECT COUNT(*) AS CNT FROM ("+select_sqlcontent+") AS TMP_CNT_TABLE ";
		}

		/// <summary>
		/// テーブル作成テンプレートを返す
		/// </summary>
		public virtual string GetCREATE_TABLE()
		{
			StringBuilder bufsql = new StringBuilder ();

			// A sample statement with placeholder names; lines end in CR LF so it shows as
			// separate lines in a Windows text box.
			bufsql.Append("CREATE TABLE TABLE_NAME\r\n");
			bufsql.Append("(\r\n");
			bufsql.Append("    ID                       VARCHAR(2) NOT NULL,\r\n");
			bufsql.Append("    NM1                      VARCHAR(20),\r\n");
			bufsql.Append("    ADDDATE                  DATE\r\n");
			bufsql.Append(")");
			return bufsql.ToString ();
		}

		/// <summary>
		/// ビュー作成テンプレートを返す
		/// </summary>
		public virtual string GetCREATE_VIEW()
		{
			StringBuilder bufsql = new StringBuilder ();

			bufsql.Append("CREATE VIEW VIEW_NAME\r\n");
			bufsql.Append("AS\r\n");
			bufsql.Append("SELECT * FROM TABLE_NAME\r\n");
			return bufsql.ToString ();
		}

		public virtual string GetCREATE_PROCEDURE()
		{
			throw new Exception(NOT_SUPPORTED);
		}

		public virtual string GetCREATE_FUNCTION()
		{
			throw new Exception(NOT_SUPPORTED);
		}

		public virtual string GetCREATE_SEQUENCE()
		{
			throw new Exception(NOT_SUPPORTED);
		}

		public virtual string GetCREATE_SYNONYM()
		{
			throw new Exception(NOT_SUPPORTED);
		}

		public virtual string GETSCHEMA_TABLES()
		{
			StringBuilder bufsql=new StringBuilder ();
			//テーブルのスキーマ情報を取得する
			bufsql.Append(" SELECT * FROM INFORMATION_SCHEMA.TABLES \r\n");
			// TABLE_TYPE 'BASE TABLE' keeps tables and drops views, which GETSCHEMA_VIEWS selects
			// with 'VIEW'; both queries drop the two catalog schemas named here.
			bufsql.Append(" WHERE TABLE_TYPE='BASE TABLE' \r\n");
			bufsql.Append(" AND TABLE_SCHEMA NOT IN ('pg_catalog','information_schema') \r\n");
			return bufsql.ToString ();
		}

		public virtual string GETSCHEMA_VIEWS()
		{
			StringBuilder bufsql=new StringBuilder ();
			//ビューのスキーマ情報を取得する
			bufsql.Append(" SELECT * FROM INFORMATION_SCHEMA.TABLES \r\n");
			bufsql.Append(" WHERE TABLE_TYPE='VIEW' \r\n");
			bufsql.Append(" AND TABLE_SCHEMA NOT IN ('pg_catalog','information_schema') \r\n");
			return bufsql.ToString ();
		}

		/// <summary>
		/// Unfiltered and unordered: every column of every table and view visible through
		/// INFORMATION_SCHEMA.
		/// </summary>
		public virtual string GETSCHEMA_COLUMNS()
		{
			return " SELECT * FROM INFORMATION_SCHEMA.COLUMNS \r\n";
		}

		/// <summary>
		/// The name passes through DBUtil.FixupQuote before being placed in the comparison; ORDER
		/// BY ORDINAL_POSITION lists columns in their definition order.
		/// </summary>
		public virtual string GETSCHEMA_COLUMNS(string tablename)
		{
			//指定したﾃｰﾌﾞﾙ / ビューの項目のスキーマ情報を取得する
			return " SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = "+DBUtil.FixupQuote(tablename)+" ORDER BY ORDINAL_POSITION \r\n";
		}

		public virtual string GETSCHEMA_SEQUENCES()
		{
			return " SELECT * FROM INFORMATION_SCHEMA.SEQUENCES \r\n";
		}

		public virtual string GETSCHEMA_SYNONYMS()
		{
			throw new Exception(NOT_SUPPORTED);
		}

		public virtual string GETDB_MATOME_INFO()
		{
			throw new Exception(NOT_SUPPORTED);
		}
	}
}
