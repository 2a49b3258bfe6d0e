/*
 * Supplies Access metadata by reusing the SQL Server generator and narrowing it. The object tree
 * offers only tables. The schema queries and the procedure and function templates throw
 * NOT_SUPPORTED. Counting, first-N selection and the table template come unchanged from
 * DBMetaImplSQLServer.
 */
using System;
using System.Collections;
using com.drarono.util;
using System.Windows.Forms;

namespace component.dbmeta
{
	/// <summary>
	/// DbMetaImplAccessDBの概要の説明です。
	/// </summary>
	internal class DBMetaImplAccessDB:DBMetaImplSQLServer
	{
		/// <summary>
		/// DBMetaImplAccessDB の インスタンスを初期化します。
		/// </summary>
		public DBMetaImplAccessDB()
		{
		}

		public override ArrayList GetShowItemList()
		{
			ArrayList objList=new ArrayList ();

			// Only a table entry is offered here, where the base class offers both tables and
			// views.
			objList.Add (new CTreeNode("テーブル",0,0));

			return objList;
		}

		public override string  GetCREATE_PROCEDURE()
		{
			throw new Exception(NOT_SUPPORTED); 
		}

		public override string  GetCREATE_FUNCTION()
		{
			throw new Exception(NOT_SUPPORTED); 
		}

		public override string  GETSCHEMA_COLUMNS( )
		{
			throw new Exception(NOT_SUPPORTED); 
		}

		public override string  GETSCHEMA_COLUMNS( string tablename )
		{
			throw new Exception(NOT_SUPPORTED); 
		}

		public override string  GETSCHEMA_TABLES()
		{
			throw new Exception(NOT_SUPPORTED); 
		}

		public override string  GETSCHEMA_VIEWS()
		{
			throw new Exception(NOT_SUPPORTED); 
		}
	}
}
