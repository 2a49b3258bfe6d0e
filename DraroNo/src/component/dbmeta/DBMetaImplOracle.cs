/*
 * Produces Oracle SQL for the metadata layer: dictionary queries for tables, views, columns,
 * sequences and synonyms, PL/SQL and DDL templates, a four-item object tree, and count and first-N
 * queries using ROWNUM. GETDB_MATOME_INFO joins the parameterless schema queries into one
 * commented script, so changing any of those methods also changes that script.
 */
using System.Text;
using System.Collections;
using com.drarono.util;

namespace component.dbmeta
{
	/// <summary>
	/// DbMetaImplOracle の概要の説明です。
	/// </summary>
	internal class DBMetaImplOracle:DBMetaImpl
	{
		/// <summary>
		/// DBMetaImplOracle の インスタンスを初期化します。
		/// </summary>
		public DBMetaImplOracle()
		{
		}

		#region SCHEMA情報
		public override string  GETSCHEMA_TABLES()
		{
			// TABS, COLS, SEQ and SYN are Oracle's short public synonyms for the current user's
			// tables, table columns, sequences and synonyms, so these queries stay within the
			// connected schema.
			StringBuilder bufsql=new StringBuilder ();
			//テーブルのスキーマ情報を取得する
			bufsql.Append("SELECT * FROM TABS\r\n");
			return bufsql.ToString ();
		}

		public override string  GETSCHEMA_COLUMNS( )
		{
			StringBuilder bufsql=new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューの項目のスキーマ情報を取得する
			bufsql.Append("SELECT * FROM COLS \r\n");

			return bufsql.ToString ();
		}

		public override string  GETSCHEMA_COLUMNS( string tablename )
		{
			// The name goes through DBUtil.FixupQuote before it is compared with TABLE_NAME. The
			// parameterless overload above has no filter and returns every column of every table.
			StringBuilder bufsql=new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューの項目のスキーマ情報を取得する
			bufsql.Append("SELECT * FROM COLS WHERE TABLE_NAME = "+DBUtil.FixupQuote(tablename)+"\r\n");

			return bufsql.ToString ();
		}

		public override string  GETSCHEMA_VIEWS()
		{
			// USER_OBJECTS filtered on OBJECT_TYPE 'VIEW' lists the views owned by the current
			// user.
			StringBuilder bufsql=new StringBuilder ();
			//ビューのスキーマ情報を取得する
			bufsql.Append("SELECT * FROM USER_OBJECTS WHERE OBJECT_TYPE = 'VIEW'\r\n");
			return bufsql.ToString ();
		}

		public override string GETDB_MATOME_INFO()
		{

			StringBuilder bufsql=new StringBuilder ();
			// Each section is a -- header line followed by the query text and an extra line break.
			// The sections run in order: tables, views, columns, sequences, synonyms.
			bufsql.Append("----------------------------------- DB別情報 -----------------------------------\r\n");
			bufsql.Append("------------------------------------[Oracle]------------------------------------\r\n");

			bufsql.Append("-- テーブル一覧\r\n");
			bufsql.Append(this.GETSCHEMA_TABLES()+"\r\n");

			bufsql.Append("-- ビュー一覧\r\n");
			bufsql.Append(this.GETSCHEMA_VIEWS()+"\r\n");

			bufsql.Append("-- 列項目一覧\r\n");
			// The parameterless overload is used here, so the script lists the columns of all
			// tables rather than of one.
			bufsql.Append(this.GETSCHEMA_COLUMNS()+"\r\n");

			bufsql.Append("-- シーケンス一覧\r\n");
			bufsql.Append(this.GETSCHEMA_SEQUENCES()+"\r\n");

			bufsql.Append("-- シノニム一覧\r\n");
			bufsql.Append(this.GETSCHEMA_SYNONYMS()+"\r\n");

			return bufsql.ToString ();
		}

		public override string  GETSCHEMA_SEQUENCES()
		{
			StringBuilder bufsql = new StringBuilder ();
			bufsql.Append("SELECT * FROM SEQ\r\n");
			return bufsql.ToString ();
		}

		public override string GETSCHEMA_SYNONYMS()
		{
			StringBuilder bufsql=new StringBuilder ();
			bufsql.Append("SELECT * FROM SYN\r\n");
			return bufsql.ToString ();
		}
		#endregion

		public override string GetCREATE_FUNCTION()
		{
			StringBuilder bufsql = new StringBuilder ();

			// The function template takes two NUMBER parameters and returns a fixed 999 through a
			// local variable.
			bufsql.Append("CREATE OR REPLACE FUNCTION FUNCTION_NAME\r\n");
			bufsql.Append("(\r\n");
			bufsql.Append("    numX NUMBER,\r\n");
			bufsql.Append("    numY NUMBER\r\n");
    
			bufsql.Append(")\r\n");
			bufsql.Append("RETURN  NUMBER\r\n");
			bufsql.Append("IS\r\n");
			bufsql.Append("    RetNUM NUMBER;\r\n");
			bufsql.Append("BEGIN\r\n");
			bufsql.Append("    RetNUM := 999;\r\n");
 
			bufsql.Append("    RETURN RetNUM;\r\n");

			bufsql.Append("END;\r\n"); 

			return bufsql.ToString ();
		}

		public override string GetCREATE_PROCEDURE()
		{
			StringBuilder bufsql = new StringBuilder ();

			// The template declares two IN and two OUT VARCHAR2 parameters. The body only assigns
			// a local string and leaves the OUT parameters unset.
			bufsql.Append("CREATE OR REPLACE PROCEDURE PROCEDURE_NAME\r\n");
			bufsql.Append("(\r\n");
			bufsql.Append("    PARAM1    IN  VARCHAR2,\r\n");
			bufsql.Append("    PARAM2    IN  VARCHAR2,\r\n");
			bufsql.Append("    RETPARAM1 OUT VARCHAR2,\r\n");
			bufsql.Append("    RETPARAM2 OUT VARCHAR2\r\n");
			bufsql.Append(")\r\n");
			bufsql.Append("IS\r\n");
			bufsql.Append("STRVAR VARCHAR2(20);\r\n");
			bufsql.Append("NUMSUM NUMBER;\r\n");
			bufsql.Append("BEGIN    \r\n");
			bufsql.Append("    STRVAR := 'hello';\r\n");
			bufsql.Append("END;\r\n"); 

			return bufsql.ToString ();
		}

		public override string GetCREATE_SEQUENCE()
		{
			StringBuilder bufsql = new StringBuilder ();

			// Sequence template: it starts at 1, steps by 1, has no upper or lower bound, does not
			// cycle, caches 20 values and gives no ordering guarantee.
			bufsql.Append("CREATE SEQUENCE SEQUENCE_NAME\r\n");
			bufsql.Append("INCREMENT BY 1\r\n");
			bufsql.Append("START WITH 1\r\n");
			bufsql.Append("NOMAXVALUE\r\n");
			bufsql.Append("NOMINVALUE\r\n");
			bufsql.Append("NOCYCLE\r\n");
			bufsql.Append("CACHE 20\r\n");
			bufsql.Append("NOORDER\r\n"); 

			return bufsql.ToString ();
		}

		public override string GetCREATE_SYNONYM()
		{
			StringBuilder bufsql = new StringBuilder ();

			bufsql.Append("CREATE SYNONYM SYNONYM_NAME\r\n");
			bufsql.Append("FOR SCHEMA1.TABLE_NAME\r\n"); 

			return bufsql.ToString ();
		}


		public override ArrayList GetShowItemList()
		{
			ArrayList objList=new ArrayList ();

			// Each entry's two numbers equal its position in the list, from 0 for tables through 3
			// for synonyms.
			objList.Add (new CTreeNode("テーブル",0,0));
			objList.Add (new CTreeNode("ビュー",1,1));
			objList.Add (new CTreeNode("シーケンス",2,2));
			objList.Add (new CTreeNode("シノニム",3,3));

			return objList;
		}

		public override string  GetCountBySelect(string select_sqlcontent)
		{
			StringBuilder bufsql=new StringBuilder ();
			//指定したﾃｰﾌﾞﾙ / ビューのレコードの件数を取得する

			if (!StringUtil.IsNullOrZeroLengthString(select_sqlcontent))
			{	
				// Oracle rejects AS before a table alias, and here the derived table gets no alias
				// at all. Null or empty input returns an empty string.
				bufsql.Append("SELECT COUNT(*) AS CNT FROM ("+select_sqlcontent+")");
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
				// ROWNUM <= n limits the number of rows. When a filter is given, the caller's text
				// is joined with AND: for where "A=1" and topcount 10 the result is SELECT * FROM
				// T WHERE A=1 AND ROWNUM <= 10.
				bufsql.Append("SELECT * FROM "+tablename+"  WHERE ROWNUM <= "+topcount );
			}
			else
			{
				bufsql.Append("SELECT * FROM "+tablename+" WHERE "+where+" AND ROWNUM <= "+topcount);
			}

			return bufsql.ToString ();
		}

	}
}
