/*
 * Builds PostgreSQL-specific SQL text for the metadata layer by overriding DBMetaImpl:
 * system-catalog queries for tables and columns, a count wrapper around any SELECT, and a
 * row-limited SELECT. Each method only returns a string and keeps no state.
 */
using System;
using System.Text;
using System.Collections;
using com.drarono.util;

namespace component.dbmeta
{
	/// <summary>
	/// DbMetaImplPostgreSQL の概要の説明です。
	/// </summary>
	internal class DBMetaImplPostgreSQL:DBMetaImpl
	{
		/// <summary>
		/// DBMetaImplPostgreSQL の インスタンスを初期化します。
		/// </summary>
		public DBMetaImplPostgreSQL()
		{
		}

		public override string GETSCHEMA_VIEWS()
		{
			return base.GETSCHEMA_VIEWS();
		}

		public override string GETSCHEMA_COLUMNS(string tablename)
		{
			StringBuilder bufsql=new StringBuilder ();
			// Single quotes are doubled for the literal below, so O'Brien becomes O''Brien; a null
			// name concatenates as an empty literal.
			string quotedname = (tablename == null) ? null : tablename.Replace("'", "''");
			//指定したﾃｰﾌﾞﾙ / ビューの項目のスキーマ情報を取得する

			bufsql.Append(" select  pg_attribute.* from  pg_attribute  ,pg_class where  pg_attribute.attrelid = pg_class.oid  and pg_attribute.attnum > -  1  and pg_class.relname = '"+quotedname+"' ");

			bufsql.Append(" ");

			return bufsql.ToString ();
		}




		/// <summary>
		/// Only the public schema is listed, and tablename is aliased to TABLE_NAME, the column the
		/// MySQL and SQL Server INFORMATION_SCHEMA queries return.
		/// </summary>
		public override string GETSCHEMA_TABLES() 
		{
			StringBuilder bufsql=new StringBuilder ();
			//テーブルのスキーマ情報を取得する
			bufsql.Append(" SELECT tablename AS TABLE_NAME,* FROM pg_tables WHERE schemaname = 'public' \r\n");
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
				// PostgreSQL needs an alias on the subquery; the AS keyword is optional.
				bufsql.Append("SELECT COUNT(*) AS CNT FROM ("+select_sqlcontent+") TMP_CNT_TABLE ");
			}

			// A null or empty SELECT yields an empty string.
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
			//指定したﾃｰﾌﾞﾙ / ビューの指定された件数を取得するSELECT文を作成する（条件と件数は MySQL と同じく付ける）
			bufsql.Append("SELECT * FROM "+tablename);
			if (!StringUtil.IsNullOrZeroLengthString(where))
			{
				bufsql.Append(" WHERE "+where);
			}
			// With table t, condition a=1 and topcount 10 this gives SELECT * FROM t WHERE a=1
			// LIMIT 10.
			bufsql.Append(" LIMIT "+topcount);

			return bufsql.ToString ();
		}


	}
}
