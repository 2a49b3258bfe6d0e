/*
 * Chooses the DBRun implementation for the current connection from the global settings in
 * DraroNo.GVals. When IsDBValid is false it returns null without checking the type. Otherwise
 * DBType must exactly match one of six names, each of which builds its class from DBString, and
 * any other value throws.
 */
using System;

namespace component.dbrun
{
	/// <summary>
	/// DBRunFactory の概要の説明です。
	/// </summary>
	internal class DBRunFactory
	{
		/// <summary>
		/// DBRunFactory の インスタンスを初期化します。
		/// </summary>
		public DBRunFactory()
		{
		}

		/// <summary>
		/// 現在のDB接続情報からDBの種類を判別しに対応したDBRunオブジェクトを返す
		/// </summary>
		/// <returns></returns>
		static public DBRun GetDBRun()
		{

			DBRun objDBRun=null ;

			if ( DraroNo.GVals.IsDBValid )
			{
				switch(DraroNo.GVals.DBType)
				{
					case("SQLServer") :
						objDBRun = new DBRunImplSQLServer (DraroNo.GVals.DBString);
						break;

					case("Oracle") :
						objDBRun = new DBRunImplOracle (DraroNo.GVals.DBString);
						break;

					case("MySQL") :
						objDBRun = new DBRunImplMySQL (DraroNo.GVals.DBString);
						break;

					case("PostgreSQL") :
						objDBRun = new DBRunImplPostgreSQL (DraroNo.GVals.DBString);
						break;

					case("ODBC") :
						objDBRun = new DBRunImplODBC (DraroNo.GVals.DBString);
						break;
					
					case("AccessDB") :
						objDBRun = new DBRunImplAccessDB (DraroNo.GVals.DBString);
						break;

					default:
						// Type names are compared case-sensitively, so a value such as "sqlserver"
						// ends up here.
						throw new Exception ("サポートできないDBタイプです。");					
				}
			}

			return objDBRun;
		}
	
	}
}
