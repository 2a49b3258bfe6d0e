/*
 * Builds MySQL-specific SQL text for the metadata layer: schema queries, the object-tree item
 * list, record counts, a first-N rows query and a table template. Every method only returns a
 * string and nothing here runs it.
 */
using System.Text;
using System.Collections;
using com.drarono.util;

namespace component.dbmeta
{
	/// <summary>
	/// DbMetaImplMySQL の概要の説明です。
	/// </summary>
	internal class DBMetaImplMySQL:DBMetaImpl
	{  
		/// <summary>
		/// DBMetaImplMySQL の インスタンスを初期化します。
		/// </summary>
		public DBMetaImplMySQL()
		{
		}

		public override string GETSCHEMA_VIEWS()
		{
			// Views use the query from the DBMetaImpl base class rather than a MySQL-specific one.
			return base.GETSCHEMA_VIEWS();
		}

		public override string GETSCHEMA_COLUMNS(string tablename)
		{
			// The table name is placed after SHOW COLUMNS FROM exactly as given, with no quoting,
			// so the caller must pass a name MySQL accepts as written.
			StringBuilder bufsql=new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューの項目のスキーマ情報を取得する

			bufsql.Append(" SHOW COLUMNS FROM "+tablename);
			bufsql.Append(" ");

			return bufsql.ToString ();
		}

		public override string GETSCHEMA_TABLES() 
		{
			StringBuilder bufsql=new StringBuilder ();
			//テーブルのスキーマ情報を取得する（DB別情報は TABLE_NAME 列からテーブル名を取るので、SHOW TABLES ではなく INFORMATION_SCHEMA）
			bufsql.Append(" SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE' \r\n");
			return bufsql.ToString ();
		}


		public override ArrayList GetShowItemList()
		{
			ArrayList objList=new ArrayList ();

			objList.Add (new CTreeNode("テーブル",0,0));

			return objList;
		}

		public override string  GetCountBySelect(string select_sqlcontent)
		{
			StringBuilder bufsql=new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューのレコードの件数を取得する

			if (!StringUtil.IsNullOrZeroLengthString(select_sqlcontent))
			{
				// MySQL needs an alias on a derived table, hence AS TMP_CNT_TABLE. A null or empty
				// input skips this step and returns an empty string.
				bufsql.Append("SELECT COUNT(*) AS CNT FROM ("+select_sqlcontent+") AS TMP_CNT_TABLE ");
			}

			return bufsql.ToString ();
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
				// LIMIT 0,n takes n rows starting at offset 0. For tablename T and topcount 100
				// this gives SELECT * FROM T limit 0,100.
				bufsql.Append("SELECT * FROM "+tablename+" limit 0,"+topcount);
			}
			else
			{
				bufsql.Append("SELECT * FROM "+tablename+" WHERE "+where+" limit 0,"+topcount);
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
			bufsql.Append("    ADDDATE                  DATE\r\n");
			bufsql.Append(")");
			return bufsql.ToString ();
		}

	}
}
