/*
 * Picks the DBMeta implementation that matches the current connection's database type, so callers
 * get dialect-specific metadata SQL through a single static call.
 */
using System;

namespace component.dbmeta
{
	/// <summary>
	/// DBMetaFactory：現在のDB接続情報から DBMeta を作ります（DBRunFactory の対）。
	/// </summary>
	internal class DBMetaFactory
	{
		/// <summary>
		/// DBMetaFactory の インスタンスを初期化します。
		/// </summary>
		public DBMetaFactory()
		{
		}

		/// <summary>
		/// 現在のDB接続情報からDBの種類を判別しに対応したDBMetaオブジェクトを返す
		/// </summary>
		/// <returns>DB接続が無効な時は null</returns>
		static public DBMeta GetDBMeta()
		{
			DBMeta objDBMeta=null ;

			// When the connection is not valid the switch is skipped and null is returned, so
			// every caller must check for null before use.
			if ( DraroNo.GVals.IsDBValid )
			{
				switch(DraroNo.GVals.DBType)
				{
					case("SQLServer") :
						objDBMeta = new DBMetaImplSQLServer ();
						break;

					case("Oracle") :
						objDBMeta = new DBMetaImplOracle ();
						break;

					case("MySQL") :
						objDBMeta = new DBMetaImplMySQL ();
						break;

					case("PostgreSQL") :
						objDBMeta = new DBMetaImplPostgreSQL ();
						break;

					case("ODBC") :
						objDBMeta = new DBMetaImplODBC ();
						break;

					case("AccessDB") :
						objDBMeta = new DBMetaImplAccessDB ();
						break;

					// String cases match exactly, so any other spelling, even a different letter
					// case such as "sqlserver", throws here instead of returning null.
					default:
						throw new Exception ("サポートできないDBタイプです。");
				}
			}

			return objDBMeta;
		}
	}
}
