/*
 * Contract for a database-specific source of metadata queries. Most members return SQL text rather
 * than results; ShowEditTables runs these through GCom.GetDataSet and reads GetRecordCount's count
 * from the first cell. GETSCHEMA_COLUMNS is overloaded for all columns or one table's.
 */
using System.Collections;

namespace component.dbmeta
{
	/// <summary>
	/// DBMeta Interface
	/// </summary>
	internal interface DBMeta
	{
		ArrayList GetShowItemList();

		string GetRecordCount(string tablename);

		string GetSelectTop(string tablename,string where,int topcount);

		string GetCountBySelect(string select_sqlcontent);

		string GetCREATE_TABLE();

		string GetCREATE_VIEW();

		string GetCREATE_PROCEDURE();

		string GetCREATE_FUNCTION();

		string GetCREATE_SEQUENCE();

		string GetCREATE_SYNONYM();

		string GETSCHEMA_TABLES();

		string GETSCHEMA_VIEWS();

		string GETSCHEMA_COLUMNS();

		string GETSCHEMA_COLUMNS(string tablename);

		string GETSCHEMA_SEQUENCES();

		string GETSCHEMA_SYNONYMS();

		string GETDB_MATOME_INFO();
	}
}
