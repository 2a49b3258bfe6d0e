/*
 * A static helper class for a multi-database SQL tool. Most query methods switch on GVals.DBType
 * and build a connection from GVals.DBString only when GVals.IsDBValid is true, so those three
 * shared settings govern every database call. GetDataSet is the central reader: GetAllTables,
 * GetAllColumns, GetRecordCount, GetSQLServerType and ConvertInsertToSelect all send their SQL
 * through it, while ExecuteSQL runs changing statements inside a transaction that it commits or
 * rolls back. GetTableItemsInfo turns the provider schema rows from GetSchemaTable into CTableItem
 * objects, and GetDefaultValue reads the Hashtable it returns, so that call must come first. The
 * remaining members rewrite SQL text, fill list boxes, list views and data grids, set up the text
 * editor, write setup.ini and append to a dated log file.
 */
using System;
using System.Web;
using System.Text;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;

using com.drarono.util;
using com.drarono.util.sql;
using com.drarono.io.file;

using ICSharpCode.TextEditor.Document;
using ICSharpCode.TextEditor;

using Oracle.DataAccess.Client;
using Npgsql;
using MySql.Data.MySqlClient;

namespace DraroNo
{
    /// <summary>
    /// 工具类
    /// </summary>
	public class GCom
    {
        /// <summary>
        /// Every member shown is static, so an instance of this class carries no state of its own.
        /// </summary>
        public GCom()
        {
        }

        /// <summary>
        /// データベースへの接続をテストする
        /// </summary>
        public static void TestDBConnection(string pstrDBString, string pstrDBType)
        {
            // Success means only that Open did not throw. No SQL is sent, and each connection is
            // closed right after it opens.
            try
            {
                // The type string is matched exactly, case included, so "sqlserver" in lower case
                // reaches the default branch and is rejected.
                switch (pstrDBType)
                {
                    case "SQLServer":
                        SqlConnection cnSQLServer = new SqlConnection(pstrDBString);
                        cnSQLServer.Open();
                        cnSQLServer.Close();
                        break;
                    case "Oracle":{

                        // Same provider split as ExecuteSQL and GetDataSet: MSDAORA.1 strings are
                        // opened through OLE DB.
                        if (pstrDBString.IndexOf("Provider=MSDAORA.1") < 0)
                        {
                            OracleConnection cnOracle = new OracleConnection(pstrDBString);
                            cnOracle.Open();
                            cnOracle.Close();
                        }
                        else
                        {
                            OleDbConnection cnOracleOleDb = new OleDbConnection(pstrDBString);
                            cnOracleOleDb.Open();
                            cnOracleOleDb.Close();
                        }
                        break;
                    }
                    case "ODBC":{

                        OdbcConnection cnODBC = new OdbcConnection(pstrDBString);
                        cnODBC.Open();
                        cnODBC.Close();
                        break;
                    }
                    case "MySQL":{

                        MySqlConnection cnMySql = new MySqlConnection(pstrDBString);
                        cnMySql.Open();
                        cnMySql.Close();
                        break;
                    }
                    case "PostgreSQL":{

                        NpgsqlConnection cnPostgreSQL = new NpgsqlConnection(pstrDBString);
                        cnPostgreSQL.Open();
                        cnPostgreSQL.Close();
                        break;
                    }
                    case "AccessDB":{

                        OleDbConnection cnAccess = new OleDbConnection(pstrDBString);
                        cnAccess.Open();
                        cnAccess.Close();
                        break;
                    }
                    default:
                        // This exception is raised inside the try, so it is caught below, written
                        // to the log and thrown again like any connection failure.
                        throw new System.NotSupportedException("[" + pstrDBType + "]該当データベースタイプはサポートされていません。");
                }
            }
            catch (Exception err)
            {
                // Uses the same file-name pattern as WriteLog: four-digit year, two-digit month
                // and two-digit day, then ".log". Unlike WriteLog, there is no try around the
                // write, so an exception from OStringFileDefault escapes in place of the original
                // error.
                FileIO objFileIO = new FileIO();
                // The log file is named by the current date in the working directory, for example
                // 20240105.log. The error is logged and then thrown again.
                string logFileName = DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + ".log";
                objFileIO.OStringFileDefault(logFileName, err.ToString() + "\r\n", FileMode.Append);
                // "throw err" resets the stack trace to this line. The full trace still survives
                // in the log text written above.
                throw err;
            }
        }

        /// <summary>
        /// ArrayListには同じ値がないように追加
        /// </summary>
        public static void AddArrayListByString(ArrayList pobjArrayList, string pstrValue)
        {
            // A linear scan over the list. The value is added only when no item has the same
            // ToString text, and the caller is not told whether it was added.
            bool isInsert = true;
            for (int i = 0; i < pobjArrayList.Count; i++)
            {
                // Compares ToString values, so a duplicate check also holds between a non-string
                // item and a string with the same text.
                if (pobjArrayList[i].ToString() == pstrValue)
                {
                    isInsert = false;
                    break;
                }
            }
            if (isInsert)
                pobjArrayList.Add(pstrValue);
        }

        /// <summary>
        /// ListBoxには同じ値がないように追加
        /// </summary>
        public static void AddListBoxByString(ListBox lstColumns, string tablenamecolumn)
        {
            // Same duplicate rule as AddArrayListByString, applied to the list box items. The
            // comparison is ordinal and case-sensitive, so "Col" and "COL" are both kept.
            bool isInsert = true;
            for (int i = 0; i < lstColumns.Items.Count; i++)
            {
                if (lstColumns.Items[i].ToString() == tablenamecolumn)
                {
                    isInsert = false;
                    break;
                }
            }
            if (isInsert)
                lstColumns.Items.Add(tablenamecolumn);
        }

        /// <summary>
        /// 指定テーブルのカラム情報をListBoxに入れる
        /// </summary>
        public static void SetListBoxByColumns(ListBox lstColumns, string tablename, bool ascshowflg)
        {
            // GetAllColumns renames its name column to COLUMN_NAME for every database type and
            // quotes multi-byte names, so the list box shows names ready to paste into SQL.
            DataSet objDataSet = GetAllColumns(tablename);
            if (objDataSet != null)
            {
                // Sorting the DefaultView changes only the display order. The rows keep their
                // ordinal order.
                if (ascshowflg) objDataSet.Tables[0].DefaultView.Sort = "COLUMN_NAME ASC";
                // The list is cleared only when a DataSet came back, so a null result leaves the
                // old items on screen.
                lstColumns.Items.Clear();
                // Iterating the DefaultView applies the sort. When ascshowflg is false, the rows
                // keep the order of the catalog query, for example ORDER BY ORDINAL_POSITION on
                // SQL Server.
                foreach (DataRowView objDataRowView in objDataSet.Tables[0].DefaultView)
                {
                    lstColumns.Items.Add(objDataRowView.Row["COLUMN_NAME"].ToString());
                }
            }
        }


		/// <summary>
		/// SqlDataReader.GetSchemaTableを使ったスキーマ取得 
		/// </summary>
		/// <param name="tablename">テーブル名</param>
		private static DataSet GetSchemaTable(string tablename) 
		{
            // The table name goes into the SQL text as is. The reader is opened only to call
            // GetSchemaTable, and no rows are read.
            string strSQL = "SELECT * FROM " + tablename;
			// When the database is not valid, no connection is made and the method falls through
			// to return null.
			if(GVals.IsDBValid)
			{
				// Every branch follows the same steps: build the connection and command, open, run
				// ExecuteReader, add the reader's schema table to a new DataSet, and close the
				// connection in finally.
				switch(GVals.DBType)
				{
					case "SQLServer":
						SqlConnection objSqlConnection = new SqlConnection(GVals.DBString);
						SqlCommand objSqlCommand = new SqlCommand(strSQL);
						DataSet objDataSet = new DataSet();
						try
						{
							objSqlCommand.Connection = objSqlConnection;
							objSqlCommand.CommandType = CommandType.Text;
							// A 7200-second timeout, which is two hours. The MySQL branches leave
							// the provider's default in place.
							objSqlCommand.CommandTimeout = 7200;
							objSqlConnection.Open();

							SqlDataReader objSqlDataReader = objSqlCommand.ExecuteReader();
							// GetSchemaTable gives one row per result column, with fields such as
							// ColumnName, ColumnSize, DataType and AllowDBNull. GetTableItemsInfo
							// reads these fields by name.
							objDataSet.Tables.Add(objSqlDataReader.GetSchemaTable());
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							// The connection is reached through the command's Connection property,
							// which is the same object assigned above. The finally block also runs
							// when Open or ExecuteReader throws.
							objSqlCommand.Connection.Close();
						}
						return objDataSet;

					case "Oracle":
						OracleConnection objOracleConnection = new OracleConnection(GVals.DBString);
						OracleCommand objOracleCommand = new OracleCommand(strSQL);
						// objDataSet is assigned here and not declared, because all sections of a
						// C# switch share one scope with the variable declared in the SQL Server
						// case.
						objDataSet = new DataSet();
						try
						{
							objOracleCommand.Connection = objOracleConnection;
							objOracleCommand.CommandType = CommandType.Text;
							objOracleCommand.CommandTimeout = 7200;
							objOracleConnection.Open();

							OracleDataReader objOracleDataReader = objOracleCommand.ExecuteReader();
							// The Oracle provider's schema table has its own column set, which is
							// why GetTableItemsInfo reads an Oracle-specific list of fields.
							objDataSet.Tables.Add(objOracleDataReader.GetSchemaTable());
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							objOracleCommand.Connection.Close();
						}
						return objDataSet;

					case "ODBC":
						OdbcConnection objOdbcConnection = new OdbcConnection(GVals.DBString);
						OdbcCommand objOdbcCommand = new OdbcCommand(strSQL);
						objDataSet = new DataSet();
						try
						{
							objOdbcCommand.Connection = objOdbcConnection;
							objOdbcCommand.CommandType = CommandType.Text;
							objOdbcCommand.CommandTimeout = 7200;
							objOdbcConnection.Open();

							OdbcDataReader objOdbcDataReader = objOdbcCommand.ExecuteReader();
							objDataSet.Tables.Add(objOdbcDataReader.GetSchemaTable());
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							objOdbcCommand.Connection.Close();
						}
						return objDataSet;

					case "MySQL":
						MySqlConnection objMySqlConnection = new MySqlConnection(GVals.DBString);
						MySqlCommand objMySqlCommand = new MySqlCommand(strSQL);
						objDataSet = new DataSet();
						try
						{
							objMySqlCommand.Connection = objMySqlConnection;
							objMySqlCommand.CommandType = CommandType.Text;
							// Only the MySQL branch leaves CommandTimeout unset.
							objMySqlConnection.Open();

							MySqlDataReader objMySqlDataReader = objMySqlCommand.ExecuteReader();
							objDataSet.Tables.Add(objMySqlDataReader.GetSchemaTable());
						}
						catch(System.Exception err)
						{
                            throw err;
						}
						finally
						{
							objMySqlCommand.Connection.Close();
						}
						return objDataSet;

					case "PostgreSQL":
                        NpgsqlConnection objNpgsqlConnection = new NpgsqlConnection(GVals.DBString);
                        NpgsqlCommand objNpgsqlCommand = new NpgsqlCommand(strSQL);
						objDataSet = new DataSet();
						try
						{
							objNpgsqlCommand.Connection = objNpgsqlConnection;
							objNpgsqlCommand.CommandType = CommandType.Text;
							objNpgsqlCommand.CommandTimeout = 7200;
							objNpgsqlConnection.Open();

							NpgsqlDataReader objCtDataReader = objNpgsqlCommand.ExecuteReader();
							objDataSet.Tables.Add(objCtDataReader.GetSchemaTable());
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							objNpgsqlCommand.Connection.Close();
						}
						return objDataSet;

					case "AccessDB":
						OleDbConnection objOleDbConnection = new OleDbConnection(GVals.DBString);
						OleDbCommand objOleDbCommand = new OleDbCommand(strSQL);
						objDataSet = new DataSet();
						try
						{
							objOleDbCommand.Connection = objOleDbConnection;
							objOleDbCommand.CommandType = CommandType.Text;
							objOleDbCommand.CommandTimeout = 7200;
							objOleDbConnection.Open();

							OleDbDataReader objOleDbDataReader = objOleDbCommand.ExecuteReader();
							// The Access branch uses OleDb directly and does not check for the
							// MSDAORA.1 provider string used by the Oracle branches.
							objDataSet.Tables.Add(objOleDbDataReader.GetSchemaTable());
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							objOleDbCommand.Connection.Close();
						}
						return objDataSet;

					default:
						throw new System.NotSupportedException("[" + GVals.DBType + "]該当データベースタイプはサポートされていません。");
				}
			}
            // Reached only when GVals.IsDBValid is false. An unknown DBType throws in the switch
            // instead.
            return null;
		}

		/// <summary>
		/// スキーマテーブルからTableItemを作成する
		/// </summary>
        public static Hashtable GetTableItemsInfo(string tablename, ref CTableItem pobjLengthCTableItem)
        {
            // GetSchemaTable returns null when GVals.IsDBValid is false, and the loop below then
            // throws.
            DataSet objDataSet = GetSchemaTable(tablename);
            // Keyed by ColumnName, so GetDefaultValue can look up a column by the exact name the
            // provider reported.
            Hashtable objHashtable = new Hashtable();
            // An accumulator handed to every row's GetLengthByCTableItem call. Each call's result
            // becomes the argument for the next row.
            CTableItem objFilterCTableItem = new CTableItem();
            CTableItem objTempCTableItem;
            // The ref parameter is replaced before the loop starts, so if a later step throws, the
            // caller's variable already holds this empty item.
            pobjLengthCTableItem = new CTableItem();

            // One pass per schema row, which means one per column of the SELECT * result for the
            // named table.
            for (int i = 0; i < objDataSet.Tables[0].Rows.Count; i++)
            {
                objTempCTableItem = new CTableItem();
                // DBType is checked for every row. A type outside these cases sets no field, and
                // the item still goes into the Hashtable with only the values CTableItem sets
                // itself.
                switch (GVals.DBType)
                {

                    // These three types read the fullest field list, and they are the only ones
                    // that read BaseServerName.
                    case "ODBC":
                    case "SQLServer":
                    case "AccessDB":
                        // Each field is read on its own inside an empty catch, because schema
                        // tables differ by provider. A missing column leaves that property at its
                        // default and does not stop the row.
                        try { objTempCTableItem.ColumnName = objDataSet.Tables[0].Rows[i]["ColumnName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ColumnOrdinal = objDataSet.Tables[0].Rows[i]["ColumnOrdinal"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ColumnSize = objDataSet.Tables[0].Rows[i]["ColumnSize"].ToString(); }
                        catch { }
                        try { objTempCTableItem.NumericPrecision = objDataSet.Tables[0].Rows[i]["NumericPrecision"].ToString(); }
                        catch { }
                        try { objTempCTableItem.NumericScale = objDataSet.Tables[0].Rows[i]["NumericScale"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsUnique = objDataSet.Tables[0].Rows[i]["IsUnique"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsKey = objDataSet.Tables[0].Rows[i]["IsKey"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseServerName = objDataSet.Tables[0].Rows[i]["BaseServerName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseCatalogName = objDataSet.Tables[0].Rows[i]["BaseCatalogName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseColumnName = objDataSet.Tables[0].Rows[i]["BaseColumnName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseSchemaName = objDataSet.Tables[0].Rows[i]["BaseSchemaName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseTableName = objDataSet.Tables[0].Rows[i]["BaseTableName"].ToString(); }
                        catch { }
                        // ToString on the schema's DataType column gives the full .NET type name,
                        // for example "System.Int32". GetDefaultValue strips the "SYSTEM." prefix
                        // from this text.
                        try { objTempCTableItem.DataType = objDataSet.Tables[0].Rows[i]["DataType"].ToString(); }
                        catch { }
                        try { objTempCTableItem.AllowDBNull = objDataSet.Tables[0].Rows[i]["AllowDBNull"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ProviderType = objDataSet.Tables[0].Rows[i]["ProviderType"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsAliased = objDataSet.Tables[0].Rows[i]["IsAliased"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsExpression = objDataSet.Tables[0].Rows[i]["IsExpression"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsIdentity = objDataSet.Tables[0].Rows[i]["IsIdentity"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsAutoIncrement = objDataSet.Tables[0].Rows[i]["IsAutoIncrement"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsRowVersion = objDataSet.Tables[0].Rows[i]["IsRowVersion"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsHidden = objDataSet.Tables[0].Rows[i]["IsHidden"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsLong = objDataSet.Tables[0].Rows[i]["IsLong"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsReadOnly = objDataSet.Tables[0].Rows[i]["IsReadOnly"].ToString(); }
                        catch { }
                        break;

                    // Oracle reads IsRowID and IsByteSemantic, which no other branch reads. It
                    // skips BaseServerName, BaseCatalogName, IsIdentity, IsAutoIncrement and
                    // IsRowVersion.
                    case "Oracle":
                        try { objTempCTableItem.ColumnName = objDataSet.Tables[0].Rows[i]["ColumnName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ColumnOrdinal = objDataSet.Tables[0].Rows[i]["ColumnOrdinal"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ColumnSize = objDataSet.Tables[0].Rows[i]["ColumnSize"].ToString(); }
                        catch { }
                        try { objTempCTableItem.NumericPrecision = objDataSet.Tables[0].Rows[i]["NumericPrecision"].ToString(); }
                        catch { }
                        try { objTempCTableItem.NumericScale = objDataSet.Tables[0].Rows[i]["NumericScale"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsUnique = objDataSet.Tables[0].Rows[i]["IsUnique"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsKey = objDataSet.Tables[0].Rows[i]["IsKey"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsRowID = objDataSet.Tables[0].Rows[i]["IsRowID"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseColumnName = objDataSet.Tables[0].Rows[i]["BaseColumnName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseSchemaName = objDataSet.Tables[0].Rows[i]["BaseSchemaName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseTableName = objDataSet.Tables[0].Rows[i]["BaseTableName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.DataType = objDataSet.Tables[0].Rows[i]["DataType"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ProviderType = objDataSet.Tables[0].Rows[i]["ProviderType"].ToString(); }
                        catch { }
                        try { objTempCTableItem.AllowDBNull = objDataSet.Tables[0].Rows[i]["AllowDBNull"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsAliased = objDataSet.Tables[0].Rows[i]["IsAliased"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsByteSemantic = objDataSet.Tables[0].Rows[i]["IsByteSemantic"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsExpression = objDataSet.Tables[0].Rows[i]["IsExpression"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsHidden = objDataSet.Tables[0].Rows[i]["IsHidden"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsReadOnly = objDataSet.Tables[0].Rows[i]["IsReadOnly"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsLong = objDataSet.Tables[0].Rows[i]["IsLong"].ToString(); }
                        catch { }
                        break;

                    // MySQL and PostgreSQL read the same list as the first group, without
                    // BaseServerName.
                    case "MySQL":
                    case "PostgreSQL":
                        try { objTempCTableItem.ColumnName = objDataSet.Tables[0].Rows[i]["ColumnName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ColumnOrdinal = objDataSet.Tables[0].Rows[i]["ColumnOrdinal"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ColumnSize = objDataSet.Tables[0].Rows[i]["ColumnSize"].ToString(); }
                        catch { }
                        try { objTempCTableItem.NumericPrecision = objDataSet.Tables[0].Rows[i]["NumericPrecision"].ToString(); }
                        catch { }
                        try { objTempCTableItem.NumericScale = objDataSet.Tables[0].Rows[i]["NumericScale"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsUnique = objDataSet.Tables[0].Rows[i]["IsUnique"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsKey = objDataSet.Tables[0].Rows[i]["IsKey"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseCatalogName = objDataSet.Tables[0].Rows[i]["BaseCatalogName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseColumnName = objDataSet.Tables[0].Rows[i]["BaseColumnName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseSchemaName = objDataSet.Tables[0].Rows[i]["BaseSchemaName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.BaseTableName = objDataSet.Tables[0].Rows[i]["BaseTableName"].ToString(); }
                        catch { }
                        try { objTempCTableItem.DataType = objDataSet.Tables[0].Rows[i]["DataType"].ToString(); }
                        catch { }
                        try { objTempCTableItem.AllowDBNull = objDataSet.Tables[0].Rows[i]["AllowDBNull"].ToString(); }
                        catch { }
                        try { objTempCTableItem.ProviderType = objDataSet.Tables[0].Rows[i]["ProviderType"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsAliased = objDataSet.Tables[0].Rows[i]["IsAliased"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsExpression = objDataSet.Tables[0].Rows[i]["IsExpression"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsIdentity = objDataSet.Tables[0].Rows[i]["IsIdentity"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsAutoIncrement = objDataSet.Tables[0].Rows[i]["IsAutoIncrement"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsRowVersion = objDataSet.Tables[0].Rows[i]["IsRowVersion"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsHidden = objDataSet.Tables[0].Rows[i]["IsHidden"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsLong = objDataSet.Tables[0].Rows[i]["IsLong"].ToString(); }
                        catch { }
                        try { objTempCTableItem.IsReadOnly = objDataSet.Tables[0].Rows[i]["IsReadOnly"].ToString(); }
                        catch { }
                        break;

                }

                // The key is ColumnName, so two schema rows with the same name make Hashtable.Add
                // throw. An empty name is stored under "".
                objHashtable.Add(objTempCTableItem.ColumnName, objTempCTableItem);
                // The accumulator is updated after the item is stored, so every column, including
                // the last, takes part in the values passed to GetMaxLengthByCTableItem.
                objFilterCTableItem = objTempCTableItem.GetLengthByCTableItem(objFilterCTableItem);
            }
            // The widest value of each attribute across all columns is kept in the ref parameter.
            // The Hashtable holds one CTableItem per column.
            pobjLengthCTableItem = objFilterCTableItem.GetMaxLengthByCTableItem(objFilterCTableItem);
            // Two results reach the caller: the per-column items returned here, and the combined
            // item in pobjLengthCTableItem.
            return objHashtable;
        }


        /// <summary>
        /// SQL ServerのType2000/2005を判定する
        /// </summary>
        public static string GetSQLServerType()
        {
            // Any failure, such as a query error or an unexpected result shape, is swallowed and
            // gives the plain "SQLServer" answer.
            try
            {
                // @@version returns one row with one text column that starts with the product name
                // and version, which is the only cell read below.
                string strSQL = "select @@version as sqldbtype";
                DataSet objDataSet = GetDataSet(strSQL);
                // The version string is compared at its start only, so any server not reporting
                // itself as 2005 takes the older sysproperties query in GetAllColumns.
                if (objDataSet != null && objDataSet.Tables[0].Rows[0][0].ToString().StartsWith("Microsoft SQL Server 2005"))
                {
                    // This is the only value that selects the sys.extended_properties query in
                    // GetAllColumns.
                    return "SQLServer2005";
                }
                else
                {
                    return "SQLServer";
                }
            }
            catch { }
            // Reached only through the empty catch, since both branches of the try return.
            return "SQLServer";
        }

        /// <summary>
        /// 指定テーブル全てのコラム情報を返す
        /// 内容はDescribeTableとほぼ同一
        /// </summary>
        public static DataSet GetAllColumns(string tablename)
        {
            // Quotes added by SetDBFieldNameByDoubleQuotation are removed again so the name
            // matches the catalog value. A single quote is doubled wherever the name sits inside a
            // literal.
            tablename = GCom.ClearDBFieldNameByDoubleQuotation(tablename);

            StringBuilder strSQL = new StringBuilder();
            // Stays null when DBType matches no case. The null then goes into
            // DBUtil.CutDBNullFromDataSet.
            DataSet objDataSet = null;

            switch (GVals.DBType)
            {
                case "SQLServer":
                    // Each SQL Server call to GetAllColumns first runs the extra @@version query,
                    // which opens a connection of its own.
                    string sqlDbType = GetSQLServerType();
                    if (sqlDbType == "SQLServer2005")
                    {
                        strSQL = new StringBuilder();
                        // The result carries TABLECOMMENT and COMMENTS followed by every
                        // INFORMATION_SCHEMA.COLUMNS column. COLUMN_NAME is one of them, so no
                        // rename is needed for SQL Server.
                        strSQL.Append(" SELECT P1.value AS TABLECOMMENT,P.value AS COMMENTS,I.* ");
                        strSQL.Append(" FROM INFORMATION_SCHEMA.COLUMNS as I ");
                        // sysobjects is joined on the bare table name, which links each column to
                        // the object id that holds the comments.
                        strSQL.Append(" \tleft join sysobjects as O on I.[TABLE_NAME] = O.[name]");
                        // The 2005 query uses sys.extended_properties. minor_id 0 holds the table
                        // comment, and a column's ordinal position is matched to its comment.
                        strSQL.Append(" \tleft join sys.extended_properties as P on I.ORDINAL_POSITION = P.minor_id and P.major_id = O.id");
                        strSQL.Append("  left join sys.extended_properties as P1 on P1.minor_id = 0 and P1.major_id = O.id");
                        // The name sits inside a string literal here, so a name like O'Neil is
                        // sent as 'O''Neil'.
                        strSQL.Append(" WHERE I.TABLE_NAME='" + tablename.Replace("'", "''") + "'");
                        strSQL.Append(" ORDER BY ORDINAL_POSITION ASC");
                        strSQL.Append(" ");
                        objDataSet = GetDataSet(strSQL.ToString());
                    }
                    else
                    {
                        // The older catalog uses sysproperties, with smallid and id in the roles
                        // of minor_id and major_id. Column 0 again holds the table comment.
                        strSQL = new StringBuilder();
                        strSQL.Append(" SELECT P1.value AS TABLECOMMENT,P.value AS COMMENTS,I.* ");
                        strSQL.Append(" FROM INFORMATION_SCHEMA.COLUMNS as I ");
                        strSQL.Append(" \tleft join sysobjects as O on I.[TABLE_NAME] = O.[name]");
                        strSQL.Append(" \tleft join sysproperties as P on I.ORDINAL_POSITION = P.smallid and P.id = O.id");
                        strSQL.Append("  left join sysproperties as P1 on P1.smallid = 0 and P1.id = O.id");
                        strSQL.Append(" WHERE I.TABLE_NAME='" + tablename.Replace("'", "''") + "'");
                        strSQL.Append(" ORDER BY ORDINAL_POSITION ASC");
                        strSQL.Append(" ");
                        objDataSet = GetDataSet(strSQL.ToString());
                    }
                    break;

                case "Oracle":
                    // (+) is Oracle's outer-join marker, so columns and tables without comments
                    // still appear, with null comment values. USER_ views cover only the current
                    // user's schema.
                    strSQL.Append(" SELECT T.*, TC.COMMENTS TABLECOMMENT, C.COMMENTS ");
                    strSQL.Append(" FROM USER_TAB_COLUMNS T ");
                    strSQL.Append(" , USER_COL_COMMENTS C ");
                    strSQL.Append(" ,USER_TAB_COMMENTS TC ");
                    // Oracle compares the stored name exactly, and unquoted names are stored in
                    // upper case, so the caller must pass the name in its stored case.
                    strSQL.Append(" WHERE T.TABLE_NAME = '" + tablename.Replace("'", "''") + "'");
                    strSQL.Append(" and T.TABLE_NAME = C.TABLE_NAME(+) and T.COLUMN_NAME = C.COLUMN_NAME(+) ");
                    strSQL.Append(" and T.TABLE_NAME = TC.TABLE_NAME(+) ");
                    strSQL.Append(" ORDER BY COLUMN_ID ASC");
                    strSQL.Append(" ");
                    objDataSet = GetDataSet(strSQL.ToString());
                    break;

                case "MySQL":
                    // The MySQL and Access queries put the name into the SQL text without
                    // escaping, because it is an identifier and not a literal.
                    strSQL.Append(" SHOW COLUMNS FROM " + tablename);
                    strSQL.Append(" ");
                    // SHOW COLUMNS returns Field, Type, Null, Key, Default and Extra, and the
                    // rename below turns Field into COLUMN_NAME. A null DataSet from an invalid
                    // database makes the next line throw.
                    objDataSet = GetDataSet(strSQL.ToString());
                    // The first result column is renamed to COLUMN_NAME so every database type can
                    // be read by the loop below and by SetListBoxByColumns.
                    objDataSet.Tables[0].Columns[0].ColumnName = "COLUMN_NAME";
                    break;

                case "PostgreSQL":
                    // attnum > -1 drops system columns, which have negative numbers. The name is
                    // matched on relname alone, so same-named tables in different schemas are
                    // merged; it is compared without case, as PostgreSQL folds unquoted names.
                    strSQL.Append(" select  pg_attribute.attname from  pg_attribute  ,pg_class where  pg_attribute.attrelid = pg_class.oid  and pg_attribute.attnum > -  1  and lower(pg_class.relname) = lower('" + tablename.Replace("'", "''") + "') ");
                    strSQL.Append(" ");
                    // The single attname column becomes COLUMN_NAME. Rows come in catalog order
                    // because the query has no ORDER BY.
                    objDataSet = GetDataSet(strSQL.ToString());
                    objDataSet.Tables[0].Columns[0].ColumnName = "COLUMN_NAME";
                    break;

                case "ODBC":
                    // The database behind ODBC is not known: the INFORMATION_SCHEMA query of
                    // DBMetaImplODBC, which the data editor runs.
                    objDataSet = GetDataSet(component.dbmeta.DBMetaFactory.GetDBMeta().GETSCHEMA_COLUMNS(tablename));
                    break;

                case "AccessDB":
                    // Access has no catalog query here, so a table with fixed string columns is
                    // built by hand, one row for each DataColumn of the result.
                    DataTable objDataTable= new DataTable("");
                    objDataTable.Columns.Add("ColumnName", typeof(string));
                    objDataTable.Columns.Add("AllowDBNull", typeof(string));
                    objDataTable.Columns.Add("AutoIncrement", typeof(string));
                    objDataTable.Columns.Add("AutoIncrementSeed", typeof(string));
                    objDataTable.Columns.Add("AutoIncrementStep", typeof(string));
                    objDataTable.Columns.Add("Caption", typeof(string));
                    objDataTable.Columns.Add("ColumnMapping", typeof(string));
                    objDataTable.Columns.Add("DataType", typeof(string));
                    objDataTable.Columns.Add("DefaultValue", typeof(string));
                    objDataTable.Columns.Add("Expression", typeof(string));
                    objDataTable.Columns.Add("MaxLength", typeof(string));
                    objDataTable.Columns.Add("Ordinal", typeof(string));
                    objDataTable.Columns.Add("ReadOnly", typeof(string));
                    objDataTable.Columns.Add("Unique", typeof(string));
                    objDataSet = new DataSet();
                    objDataSet.Tables.Add(objDataTable);
                    strSQL.Append(" select * from [" + tablename + "] ");
                    strSQL.Append(" ");
                    // Access has no column catalog query here, so every row is fetched and the
                    // DataColumn properties of the result are copied instead.
                    DataSet objDataSet2 = GetDataSet(strSQL.ToString());
                    // Only the column definitions of the result are used. The fetched data rows
                    // are not read.
                    foreach (DataColumn objDataColumn in objDataSet2.Tables[0].Columns)
                    {
                        DataRow objDataRow = objDataSet.Tables[0].NewRow();
                        objDataRow["ColumnName"] = objDataColumn.ColumnName;
                        objDataRow["AllowDBNull"] = objDataColumn.AllowDBNull;
                        objDataRow["AutoIncrement"] = objDataColumn.AutoIncrement;
                        objDataRow["AutoIncrementSeed"] = objDataColumn.AutoIncrementSeed;
                        objDataRow["AutoIncrementStep"] = objDataColumn.AutoIncrementStep;
                        objDataRow["Caption"] = objDataColumn.Caption;
                        objDataRow["ColumnMapping"] = objDataColumn.ColumnMapping;
                        // The values go into string columns, so DataType is stored as text such as
                        // "System.String", and the flags as "True" or "False".
                        objDataRow["DataType"] = objDataColumn.DataType;
                        objDataRow["DefaultValue"] = objDataColumn.DefaultValue;
                        objDataRow["Expression"] = objDataColumn.Expression;
                        objDataRow["MaxLength"] = objDataColumn.MaxLength;
                        // Ordinal is the zero-based position of the column in the query result.
                        objDataRow["Ordinal"] = objDataColumn.Ordinal;
                        objDataRow["ReadOnly"] = objDataColumn.ReadOnly;
                        objDataRow["Unique"] = objDataColumn.Unique;
                        objDataSet.Tables[0].Rows.Add(objDataRow);
                    }
                    // ColumnName is the first column added above, so the rename gives Access the
                    // same COLUMN_NAME field as the other types.
                    objDataSet.Tables[0].Columns[0].ColumnName = "COLUMN_NAME";
                    break;
            }

            // When GVals.DBType matches no case, objDataSet is still null at this point.
            objDataSet = DBUtil.CutDBNullFromDataSet(objDataSet);

            // This loop reads COLUMN_NAME by name, so the ODBC meta query must also return a
            // column with that name.
            for (int i = 0; i < objDataSet.Tables[0].Rows.Count; i++)
            {
                // Names that contain multi-byte characters come back wrapped in double quotes,
                // ready to paste into SQL.
                objDataSet.Tables[0].Rows[i]["COLUMN_NAME"] = SetDBFieldNameByDoubleQuotation(objDataSet.Tables[0].Rows[i]["COLUMN_NAME"].ToString());
            }

            // The names in COLUMN_NAME are now in their quoted form. GetAllColumns removes the
            // quotes again on its next call, through ClearDBFieldNameByDoubleQuotation.
            return objDataSet;
        }

        /// <summary>
        /// 全てのテーブル一覧を返す
        /// </summary>
        public static DataSet GetAllTables()
        {
            StringBuilder strSQL = new StringBuilder();
            DataSet objDataSet = null;

            switch (GVals.DBType)
            {
                case "SQLServer":
                    // The aliases keep the INFORMATION_SCHEMA names, so TABLE_NAME is present for
                    // the loop below. The schema is not prefixed, so a table named dbo.Orders is
                    // listed as Orders.
                    strSQL.Append(" SELECT TABLE_CATALOG AS TABLE_CATALOG, TABLE_SCHEMA AS TABLE_SCHEMA, TABLE_NAME AS TABLE_NAME, TABLE_TYPE AS TABLE_TYPE FROM INFORMATION_SCHEMA.TABLES");
                    strSQL.Append(" WHERE ");
                    // Only base tables are listed for SQL Server. The Oracle query also takes
                    // views.
                    strSQL.Append("     TABLE_TYPE='BASE TABLE' ");
                    // dtproperties is left out because it is a system table that
                    // INFORMATION_SCHEMA lists as a base table.
                    strSQL.Append(" AND TABLE_NAME<>'dtproperties'");
                    strSQL.Append(" ");
                    objDataSet = GetDataSet(strSQL.ToString());
                    break;

                case "Oracle":
                    // UNION, not UNION ALL, so a name that exists as both a table and a view
                    // appears once. The view column is aliased so both halves share TABLE_NAME.
                    strSQL.Append(" SELECT TABLE_NAME FROM USER_TABLES ");
                    strSQL.Append(" UNION ");
                    strSQL.Append(" SELECT VIEW_NAME TABLE_NAME FROM USER_VIEWS ");
                    strSQL.Append(" ");
                    objDataSet = GetDataSet(strSQL.ToString());

                    break;

                case "MySQL":
                    // SHOW TABLES names its single column after the database, so it is renamed to
                    // TABLE_NAME for the loop below.
                    strSQL.Append(" SHOW TABLES");
                    strSQL.Append(" ");
                    objDataSet = GetDataSet(strSQL.ToString());
                    objDataSet.Tables[0].Columns[0].ColumnName = "TABLE_NAME";
                    break;

                case "PostgreSQL":
                    // Only tables in the public schema are listed. Tables in other schemas do not
                    // appear.
                    strSQL.Append(" SELECT TABLENAME AS TABLE_NAME FROM pg_tables WHERE schemaname = 'public'");
                    strSQL.Append(" ");
                    objDataSet =  GetDataSet(strSQL.ToString());
                    break;

                case "ODBC":
                    // As in GetAllColumns: the query of DBMetaImplODBC.
                    objDataSet = GetDataSet(component.dbmeta.DBMetaFactory.GetDBMeta().GETSCHEMA_TABLES());
                    break;

                case "AccessDB":
                    DataTable objDataTable = new DataTable("");
                    objDataTable.Columns.Add("TABLE_NAME", typeof(string));
                    objDataSet = new DataSet();
                    objDataSet.Tables.Add(objDataTable);

                    // With no valid database, no connection is opened and the empty one-column
                    // table goes through the cleanup below.
                    if (GVals.IsDBValid)
                    {
                        OleDbConnection objOleDbConnection = new OleDbConnection(GVals.DBString);
                        try
                        {
                            objOleDbConnection.Open();
                            // The restriction array is catalog, schema, table name and table type.
                            // "TABLE" keeps user tables and leaves out views and system tables.
                            DataTable objDataTable2 = objOleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                            for (int i = 0; i < objDataTable2.Rows.Count; i++)
                            {
                                DataRow objDataRow = objDataSet.Tables[0].NewRow();
                                // The name is copied unquoted, because this branch returns before
                                // the quoting loop.
                                objDataRow[0] = objDataTable2.Rows[i]["TABLE_NAME"].ToString();
                                objDataSet.Tables[0].Rows.Add(objDataRow);
                            }
                        }
                        catch (System.Exception err)
                        {
                            throw err;
                        }
                        finally
                        {
                            objOleDbConnection.Close();
                        }
                        // The Access branch returns early and skips the null-cleanup and quoting
                        // below. When the DB is invalid it breaks and the empty table still goes
                        // through them.
                        return objDataSet;
                    }
                    break;
            }

            // GetAllTables has no default case, so an unknown DBType leaves objDataSet null at
            // this call.
            objDataSet = DBUtil.CutDBNullFromDataSet(objDataSet);

            for (int i = 0; i < objDataSet.Tables[0].Rows.Count; i++)
            {
                // Names are quoted for multi-byte text first, and then bracketed if they contain a
                // space.
                objDataSet.Tables[0].Rows[i]["TABLE_NAME"] = SetSyomeifu(SetDBFieldNameByDoubleQuotation(objDataSet.Tables[0].Rows[i]["TABLE_NAME"].ToString()));
            }

            return objDataSet;
        }

        /// <summary>
        /// テーブル名に空白が含まれる場合は[ ]でくくる
        /// </summary>
        /// <param name="tablename">DB上に登録されているテーブル名</param>
        private static string SetSyomeifu(string tablename)
        {
            // Only a plain space triggers brackets. For example "Order Details" becomes "[Order
            // Details]", while a name with a tab is returned as is.
            if (tablename.IndexOf(" ") > -1)
                return "[" + tablename + "]";
            else
                return tablename;
        }


		/// <summary>
		/// SQLの実行（エラー発生時にthrowするので、呼び出し前にTry、Catch処理しておくこと）
		/// </summary>
		public static int ExecuteSQL(string pstrSQL, bool karirunflg)
		{
			// The result stays -1 when GVals.IsDBValid is false, so a caller can tell that nothing
			// ran.
			int intExecRecord = -1;
			if(GVals.IsDBValid)
			{
				// Every branch opens its own connection, begins a transaction, runs pstrSQL with
				// ExecuteNonQuery, and ends the transaction in finally. Nothing is held between
				// calls.
				switch(GVals.DBType)
				{
					case "SQLServer":
						SqlConnection objSqlConnection = new SqlConnection(GVals.DBString);
						SqlCommand objSqlCommand = new SqlCommand(pstrSQL);
						SqlDataAdapter objSqlDataAdapter = new SqlDataAdapter();
						// Stays null until BeginTransaction succeeds. The null check in finally
						// therefore skips Commit and Rollback when Open itself fails.
						SqlTransaction objSqlTransaction = null;
						try
						{
							objSqlCommand.Connection = objSqlConnection;
							objSqlCommand.CommandType = CommandType.Text;
							objSqlCommand.CommandText = pstrSQL;
							objSqlConnection.Open();
							// The transaction starts after Open, and it must be attached to the
							// command before ExecuteNonQuery runs inside it.
							objSqlTransaction = objSqlConnection.BeginTransaction();
							objSqlCommand.Transaction = objSqlTransaction;
							// ExecuteNonQuery returns the affected row count. For statements such
							// as SELECT or DDL the providers return -1, so -1 can also follow a
							// real run.
							intExecRecord = objSqlCommand.ExecuteNonQuery();
						}
						catch(System.Exception err)
						{
                            throw err;
						}
						finally
						{
							// The transaction ends in finally, so it commits or rolls back even
							// after ExecuteNonQuery throws. When karirunflg is true, the statement
							// always rolls back and only the returned row count is kept.
							if(objSqlTransaction!=null)
								if(!karirunflg)
									objSqlTransaction.Commit();
								else
									objSqlTransaction.Rollback();
							// The connection is closed after the transaction has ended, so a
							// commit or rollback is never left pending on a pooled connection.
							objSqlCommand.Connection.Close();
						}
						break;

					case "Oracle":
						// Oracle connection strings that name the MSDAORA.1 provider go through
						// OLE DB. All others use Oracle.DataAccess.
						if (GVals.DBString.IndexOf("Provider=MSDAORA.1") < 0)
						{
							OracleConnection objOracleConnection = new OracleConnection(GVals.DBString);
							OracleCommand objOracleCommand = new OracleCommand(pstrSQL);
							OracleDataAdapter objOracleDataAdapter = new OracleDataAdapter();
							OracleTransaction objOracleTransaction = null;
							try
							{
								objOracleCommand.Connection = objOracleConnection;
								objOracleCommand.CommandType = CommandType.Text;
								objOracleCommand.CommandText = pstrSQL;
								objOracleConnection.Open();
								// The Oracle branch never sets the transaction on the command.
								// Commit or Rollback below acts on whatever the connection does
								// under that transaction.
								objOracleTransaction = objOracleConnection.BeginTransaction();
								intExecRecord = objOracleCommand.ExecuteNonQuery();
							}
							catch(System.Exception err)
							{
								throw err;
							}
							finally
							{
								if(objOracleTransaction!=null)
									if(!karirunflg)
										objOracleTransaction.Commit();
									else
										objOracleTransaction.Rollback();
								objOracleCommand.Connection.Close();
							}
						}
						else
						{ 
							// This branch, like every branch except the Oracle.DataAccess one,
							// attaches the transaction to the command before executing.
							OleDbConnection objOleDbConnection = new OleDbConnection(GVals.DBString);
							OleDbCommand objOleDbCommand = new OleDbCommand(pstrSQL);
							OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter();
							OleDbTransaction objOleDbTransaction = null;
							try
							{
								objOleDbCommand.Connection = objOleDbConnection;
								objOleDbCommand.CommandType = CommandType.Text;
								objOleDbCommand.CommandText = pstrSQL;
								objOleDbConnection.Open();
								objOleDbTransaction = objOleDbConnection.BeginTransaction();
								objOleDbCommand.Transaction = objOleDbTransaction;
								intExecRecord = objOleDbCommand.ExecuteNonQuery();
							}
							catch(System.Exception err)
							{
								throw err;
							}
							finally
							{
								if(objOleDbTransaction!=null)
									if(!karirunflg)
										objOleDbTransaction.Commit();
									else
										objOleDbTransaction.Rollback();
								objOleDbCommand.Connection.Close();
							}
						}
						break;

					case "ODBC":
						OdbcConnection objOdbcConnection = new OdbcConnection(GVals.DBString);
						OdbcCommand objOdbcCommand = new OdbcCommand(pstrSQL);
						OdbcDataAdapter objOdbcDataAdapter = new OdbcDataAdapter();
						OdbcTransaction objOdbcTransaction = null;
						try
						{
							objOdbcCommand.Connection = objOdbcConnection;
							objOdbcCommand.CommandType = CommandType.Text;
							objOdbcCommand.CommandText = pstrSQL;
							objOdbcConnection.Open();
							objOdbcTransaction = objOdbcConnection.BeginTransaction();
							objOdbcCommand.Transaction = objOdbcTransaction;
							intExecRecord = objOdbcCommand.ExecuteNonQuery();
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							if(objOdbcTransaction!=null)
								if(!karirunflg)
									objOdbcTransaction.Commit();
								else
									objOdbcTransaction.Rollback();
							objOdbcCommand.Connection.Close();
						}
						break;

					case "MySQL":
						MySqlConnection objMySqlConnection = new MySqlConnection(GVals.DBString);
						MySqlCommand objMySqlCommand = new MySqlCommand(pstrSQL);
						MySqlDataAdapter objMySqlDataAdapter = new MySqlDataAdapter();
						// Here the local variable has the same name as its type. C# resolves each
						// use from context, so it compiles.
						MySqlTransaction MySqlTransaction = null;
						try
						{
							objMySqlCommand.Connection = objMySqlConnection;
							objMySqlCommand.CommandType = CommandType.Text;
							objMySqlCommand.CommandText = pstrSQL;
							objMySqlConnection.Open();
							MySqlTransaction = objMySqlConnection.BeginTransaction();
							objMySqlCommand.Transaction = MySqlTransaction;
							intExecRecord = objMySqlCommand.ExecuteNonQuery();
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							if(MySqlTransaction!=null)
								if(!karirunflg)
									MySqlTransaction.Commit();
								else
									MySqlTransaction.Rollback();
							objMySqlCommand.Connection.Close();
						}
						break;

					case "PostgreSQL":
                        NpgsqlConnection objNpgsqlConnection = new NpgsqlConnection(GVals.DBString);
                        NpgsqlCommand objNpgsqlCommand = new NpgsqlCommand(pstrSQL);
                        NpgsqlDataAdapter objNpgsqlDataAdapter = new NpgsqlDataAdapter();
                        NpgsqlTransaction objNpgsqlTransaction = null;
						try
						{
							objNpgsqlCommand.Connection = objNpgsqlConnection;
							objNpgsqlCommand.CommandType = CommandType.Text;
							objNpgsqlCommand.CommandText = pstrSQL;
							objNpgsqlConnection.Open();
							objNpgsqlTransaction = objNpgsqlConnection.BeginTransaction();
							objNpgsqlCommand.Transaction = objNpgsqlTransaction;
							intExecRecord = objNpgsqlCommand.ExecuteNonQuery();
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							if(objNpgsqlTransaction!=null)
								if(!karirunflg)
									objNpgsqlTransaction.Commit();
								else
									objNpgsqlTransaction.Rollback();
							objNpgsqlCommand.Connection.Close();
						}
						break;

					case "AccessDB":
						// The names cn, cmd and da differ from the Oracle OLE DB names, because a
						// switch section shares one declaration space with the blocks nested
						// inside other sections.
						OleDbConnection cn = new OleDbConnection(GVals.DBString);
						OleDbCommand cmd = new OleDbCommand(pstrSQL);
						OleDbDataAdapter da = new OleDbDataAdapter();
						OleDbTransaction objOleDbTransaction2 = null;
						try
						{
							cmd.Connection = cn;
							cmd.CommandType = CommandType.Text;
							cmd.CommandText = pstrSQL;
							cn.Open();
							objOleDbTransaction2 = cn.BeginTransaction();
							cmd.Transaction = objOleDbTransaction2;
							intExecRecord = cmd.ExecuteNonQuery();
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							if(objOleDbTransaction2!=null)
								if(!karirunflg)
									objOleDbTransaction2.Commit();
								else
									objOleDbTransaction2.Rollback();
							cmd.Connection.Close();
						}
						break;

					default:
						// An unknown type throws only when the database is valid. Otherwise the
						// method returns -1 without looking at DBType.
						throw new System.NotSupportedException("[" + GVals.DBType + "]該当データベースタイプはサポートされていません。");
				}
			}
			// The value is -1 when nothing ran, or the provider's row count otherwise. With
			// karirunflg true, that count describes changes that were rolled back.
			return intExecRecord;
		}

		/// <summary>
		/// SQLからレコード件数を返すが、SELECT COUNT(*)で使われる結果が旨く行かない場合があるので
		/// 極力GetRecordCount(string pstrTableName)する方が良い
		/// </summary>
		public static int GetRecordCountBySelectCountSql(string pstrSelectCountSql)
		{
			// The first cell of the first row is parsed. For "SELECT COUNT(*) FROM t" returning
			// 42, the text "42" gives 42. An empty result or non-numeric text makes the indexer or
			// int.Parse throw.
			DataSet objDataSet = GetDataSet(pstrSelectCountSql);
			if (objDataSet != null)
				return int.Parse(objDataSet.Tables[0].Rows[0][0].ToString());
			// 0 means only that GetDataSet returned null because the database was not valid. It
			// does not mean an empty table.
			return 0;
		}
		/// <summary>
		/// テーブルのレコード件数(リソース少しかかる)
		/// </summary>
		public static long GetRecordCount(string pstrTableName)
		{
			// The table name is appended exactly as given. long.Parse accepts counts above the int
			// range, and Oracle's decimal count prints as whole digits, such as "42".
			DataSet objDataSet = GetDataSet("SELECT COUNT(*) FROM " + pstrTableName);
			if (objDataSet != null)
				return long.Parse(objDataSet.Tables[0].Rows[0][0].ToString());
			return 0;
		}


		/// <summary>
		/// テーブル取得SQLからデータセットを取得
		/// </summary>
		public static DataSet GetDataSet(string pstrSQL)
		{
            // Stays empty for anything that is not a plain SELECT, and the filled table then keeps
            // the default name that Fill gives it, which is "Table".
            string strTableName = "";

            // The SQL is upper-cased only to find the table name. pstrSQL itself runs unchanged.
            string strSQL = pstrSQL.Trim().ToUpper();
            // Only text starting with SELECT is examined. For a leading WITH or a bracketed query,
            // strTableName stays empty.
            if (strSQL.StartsWith("SELECT"))
            {
                // The FROM search runs on the one-line form from SQLUtil.SQLToSingleLine, and
                // looks for " FROM " with a space on each side.
                strSQL = SQLUtil.SQLToSingleLine(strSQL);
                int index = strSQL.IndexOf(" FROM ");
                if (index > -1)
                {
                    // The table name is the text after the first " FROM " up to the next space or
                    // "(". A word starting with SELECT is dropped because it is a subquery and not
                    // a table.
                    strSQL = strSQL.Substring(index + " FROM ".Length).Trim();
                    // The name is copied one character at a time until a space or "(" is reached.
                    // For example "SELECT * FROM orders WHERE id=1" gives "ORDERS", and "FROM
                    // (SELECT" stops at once and gives "".
                    for (int i = 0; i < strSQL.Length; i++)
                    {
                        if (strSQL[i] == '(' || strSQL[i] == ' ')
                        {
                            break;
                        }
                        strTableName = strTableName + strSQL[i].ToString();
                    }
                    // This covers "FROM SELECT..." written without a parenthesis, which would
                    // otherwise yield a name such as "SELECT".
                    if (strTableName.StartsWith("SELECT"))
                    {
                        strTableName = "";
                    }
                }
            }

			if(GVals.IsDBValid)
			{
                if (strTableName.Length > 0)
                {
                    // Dots become underscores, so "dbo.T" names the DataTable "DBO_T".
                    // MakeDataGridAutoExtend uses this TableName as the grid style's MappingName.
                    strTableName = strTableName.Replace(".", "_");
                }

				// Each branch opens a connection, fills a new DataSet through a data adapter,
				// renames Tables[0] when a name was found, and closes the connection in finally.
				switch(GVals.DBType)
				{
					case "SQLServer":{

						SqlConnection objSqlConnection = new SqlConnection(GVals.DBString);
						SqlCommand objSqlCommand = new SqlCommand(pstrSQL);
						SqlDataAdapter objSqlDataAdapter = new SqlDataAdapter();
						DataSet objDataSet = new DataSet();
						try
						{
							objSqlCommand.Connection = objSqlConnection;
							objSqlCommand.CommandType = CommandType.Text;
							objSqlCommand.CommandTimeout = 7200;
							objSqlConnection.Open();
							objSqlDataAdapter.SelectCommand = objSqlCommand;
							objDataSet = new DataSet();
							// Fill leaves an already open connection open, so the finally block
							// below is what closes it.
							objSqlDataAdapter.Fill(objDataSet);
                            // Tables[0] exists after Fill for any query that returns a result set,
                            // even one with zero rows.
                            if (!StringUtil.IsNullOrZeroLengthString(strTableName))
                            {
                                objDataSet.Tables[0].TableName = strTableName;
                            }
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							objSqlCommand.Connection.Close();
						}
						return objDataSet;
					}
					case "Oracle":
						DataSet objDataSet1 = new DataSet();
						// The same MSDAORA.1 test as in ExecuteSQL chooses OLE DB or
						// Oracle.DataAccess. Both paths fill objDataSet1, so the return below
						// covers both.
						if (GVals.DBString.IndexOf("Provider=MSDAORA.1") < 0)
						{
							OracleConnection objOracleConnection = new OracleConnection(GVals.DBString);
							OracleCommand objOracleCommand = new OracleCommand(pstrSQL);
							OracleDataAdapter objOracleDataAdapter = new OracleDataAdapter();
							try
							{
								objOracleCommand.Connection = objOracleConnection;
								objOracleCommand.CommandType = CommandType.Text;
								objOracleCommand.CommandTimeout = 7200;
								objOracleConnection.Open();
								objOracleDataAdapter.SelectCommand = objOracleCommand;
								objDataSet1 = new DataSet();
								objOracleDataAdapter.Fill(objDataSet1);
                                if (!StringUtil.IsNullOrZeroLengthString(strTableName))
                                {
                                    objDataSet1.Tables[0].TableName = strTableName;
                                }

							}
							catch(System.Exception err)
							{
								throw err;
							}
							finally
							{
								objOracleCommand.Connection.Close();
							}
						}
						else
						{
							OleDbConnection objOleDbConnection = new OleDbConnection(GVals.DBString);
							OleDbCommand objOleDbCommand = new OleDbCommand(pstrSQL);
							OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter();
							try
							{
								objOleDbCommand.Connection = objOleDbConnection;
								objOleDbCommand.CommandType = CommandType.Text;
								objOleDbCommand.CommandTimeout = 7200;
								objOleDbConnection.Open();
								objOleDbDataAdapter.SelectCommand = objOleDbCommand;
								objDataSet1 = new DataSet();
								objOleDbDataAdapter.Fill(objDataSet1);
                                if (!StringUtil.IsNullOrZeroLengthString(strTableName))
                                {
                                    objDataSet1.Tables[0].TableName = strTableName;
                                }
							}
							catch(System.Exception err)
							{
								throw err;
							}
							finally
							{
								objOleDbCommand.Connection.Close();
							}
						}

						return objDataSet1;
					case "ODBC":
						OdbcConnection objOdbcConnection = new OdbcConnection(GVals.DBString);
						OdbcCommand objOdbcCommand = new OdbcCommand(pstrSQL);
						OdbcDataAdapter objOdbcDataAdapter = new OdbcDataAdapter();
						DataSet objDataSet2 = new DataSet();
						try
						{
							objOdbcCommand.Connection = objOdbcConnection;
							objOdbcCommand.CommandType = CommandType.Text;
							objOdbcCommand.CommandTimeout = 7200;
							objOdbcConnection.Open();
							objOdbcDataAdapter.SelectCommand = objOdbcCommand;
							objDataSet2 = new DataSet();
							objOdbcDataAdapter.Fill(objDataSet2);
                            if (!StringUtil.IsNullOrZeroLengthString(strTableName))
                            {
                                objDataSet2.Tables[0].TableName = strTableName;
                            }
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							objOdbcCommand.Connection.Close();
						}
						return objDataSet2;
					case "MySQL":
						MySqlConnection objMySqlConnection = new MySqlConnection(GVals.DBString);
						MySqlCommand objMySqlCommand = new MySqlCommand(pstrSQL);
						MySqlDataAdapter objMySqlDataAdapter = new MySqlDataAdapter();
						DataSet objDataSet3 = new DataSet();
						try
						{
							objMySqlCommand.Connection = objMySqlConnection;
							objMySqlCommand.CommandType = CommandType.Text;
							// Unlike the other branches, MySQL runs with the provider's default
							// command timeout.
							objMySqlConnection.Open();
							objMySqlDataAdapter.SelectCommand = objMySqlCommand;
							objDataSet3 = new DataSet();
							objMySqlDataAdapter.Fill(objDataSet3);
                            if (!StringUtil.IsNullOrZeroLengthString(strTableName))
                            {
                                objDataSet3.Tables[0].TableName = strTableName;
                            }
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							objMySqlCommand.Connection.Close();
						}
						return objDataSet3;
					case "PostgreSQL":
                        NpgsqlConnection objNpgsqlConnection = new NpgsqlConnection(GVals.DBString);
                        NpgsqlCommand objNpgsqlCommand = new NpgsqlCommand(pstrSQL);
                        NpgsqlDataAdapter objNpgsqlDataAdapter = new NpgsqlDataAdapter();
						DataSet objDataSet4 = new DataSet();
						try
						{
							objNpgsqlCommand.Connection = objNpgsqlConnection;
							objNpgsqlCommand.CommandType = CommandType.Text;
							objNpgsqlCommand.CommandTimeout = 7200;
							objNpgsqlConnection.Open();
							objNpgsqlDataAdapter.SelectCommand = objNpgsqlCommand;
							objDataSet4 = new DataSet();
							objNpgsqlDataAdapter.Fill(objDataSet4);
                            if (!StringUtil.IsNullOrZeroLengthString(strTableName))
                            {
                                objDataSet4.Tables[0].TableName = strTableName;
                            }
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							objNpgsqlCommand.Connection.Close();
						}
						return objDataSet4;
					case "AccessDB":
						OleDbConnection cn = new OleDbConnection(GVals.DBString);
						OleDbCommand cmd = new OleDbCommand(pstrSQL);
						OleDbDataAdapter da = new OleDbDataAdapter();
						DataSet objDataSet11 = new DataSet();
						try
						{
							cmd.Connection = cn;
							cmd.CommandType = CommandType.Text;
							cmd.CommandTimeout = 7200;
							cn.Open();
							da.SelectCommand = cmd;
							objDataSet11 = new DataSet();
							da.Fill(objDataSet11);
                            if (!StringUtil.IsNullOrZeroLengthString(strTableName))
                            {
                                objDataSet11.Tables[0].TableName = strTableName;
                            }
						}
						catch(System.Exception err)
						{
							throw err;
						}
						finally
						{
							cmd.Connection.Close();
						}
						return objDataSet11;
					default:
						// Reached only with a valid database. With an invalid one the method
						// returns null, whatever the type.
						throw new System.NotSupportedException("[" + GVals.DBType + "]該当データベースタイプはサポートされていません。");
				}
			}
            // Returns null when GVals.IsDBValid is false. Callers check for null before they read
            // Tables[0].
            return null;
		}

		/// <summary>
		/// 設定をSetup.iniに保存
		/// </summary>
        public static void SaveINI()
        {
            // Builds an INI text with one [setup] section and one "key = value" line per setting,
            // each ending in \r\n. The values are written exactly as they are, with no escaping.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("[setup]\r\n");
            stringBuilder.Append("SQLServer = " + GVals.SQLServerString + "\r\n");
            stringBuilder.Append("Oracle = " + GVals.OracleString + "\r\n");
            stringBuilder.Append("ODBC = " + GVals.ODBCString + "\r\n");
            stringBuilder.Append("MySQL = " + GVals.MySQLString + "\r\n");
            stringBuilder.Append("PostgreSQL = " + GVals.PostgreSQLString + "\r\n");
            stringBuilder.Append("AccessDB = " + GVals.AccessDBString + "\r\n");
            stringBuilder.Append("CustomPre = " + GVals.Custom_PreString + "\r\n");
            stringBuilder.Append("CustomBack = " + GVals.Custom_BackString + "\r\n");
            // Here the key is the value of Custom_SpaceCount itself and not a fixed word.
            stringBuilder.Append(GVals.Custom_SpaceCount + " = " + GVals.Custom_SpaceCountString + "\r\n");

            FileIO objFileIO = new FileIO();
            // FileMode.Create overwrites the whole file every time, so every setting is rewritten.
            objFileIO.OStringFileDefault(Application.StartupPath + "/setup.ini", stringBuilder.ToString(), FileMode.Create);
        }


        public static IHighlightingStrategy GetIHighlightingStrategyByExtName(string extname)
        {
            // Dots are removed so both ".sql" and "sql" match. An unknown extension returns null
            // and not the Default strategy.
            extname = extname.Replace(".", "");
            // Trim runs after the dots are removed. For example " .Sql " becomes " Sql ", then
            // "SQL", which selects TSQL.
            switch (extname.Trim().ToUpper())
            {
                case "SQL":
                    return GetIHighlightingStrategy("TSQL");

                case "JS":
                    return GetIHighlightingStrategy("JavaScript");

                // Both ASP extensions share the ASP3/XHTML strategy, and ".inc" files are treated
                // as HTML below.
                case "ASPX":
                case "ASP":
                    return GetIHighlightingStrategy("ASP3/XHTML");

                case "RB":
                    return GetIHighlightingStrategy("RUBY");

                case "HTML":
                case "HTM":
                case "INC":
                    return GetIHighlightingStrategy("HTML");

                // Every XML-based format listed here, from XSL to WSDL, gets the XML strategy.
                case "XML":
                case "XSL":
                case "XSLT":
                case "XSD":
                case "MANIFEST":
                case "CONFIG":
                case "ADDIN":
                case "XSHD":
                case "WXS":
                case "BUILD":
                case "WSDL":
                    return GetIHighlightingStrategy("XML");

                case "CS":
                    return GetIHighlightingStrategy("C#");

                case "C":
                case "H":
                case "CC":
                case "HPP":
                case "CPP":
                    return GetIHighlightingStrategy("C++.NET");

                case "VB":
                    return GetIHighlightingStrategy("VBNET");

                case "BAT":
                    return GetIHighlightingStrategy("BAT");

                case "PHP":
                    return GetIHighlightingStrategy("PHP");

                case "JAVA":
                    return GetIHighlightingStrategy("Java");

                // Only "txt" maps to Default here. Other unknown extensions get null and not the
                // Default strategy.
                case "TXT":
                    return GetIHighlightingStrategy("Default");

                default:
                    return null;
            }
        }


        /// <summary>
        /// These sixteen names are the same sixteen that GetIHighlightingStrategy and
        /// GetHighlightingStrategyExtName accept. A name added here must also be added to both
        /// switches, or it gets Default and "txt".
        /// </summary>
        public static string[] HighlightingStrategyS = new string[]{
                "Coco",
                "PHP",
                "ILAsm",
                "ASP3/XHTML",
                "RUBY",
                "Java",
                "C#",
                "HTML",
                "TSQL",
                "Default",
                "XML",
                "JavaScript",
                "C++.NET",
                "TeX",
                "VBNET",
                "BAT"};


        /// <summary>
        /// Maps a strategy name to an extension by exact, case-sensitive match, and any other name
        /// gives "txt". Most names round-trip through GetIHighlightingStrategyByExtName, but "atg",
        /// "il" and "tex" have no case there and return null.
        /// </summary>
        public static string GetHighlightingStrategyExtName(string highlightingStrategyName)
        {
            string extname = "";
            switch (highlightingStrategyName)
            {
                case "Coco":
                    extname = "atg";
                    break;
                case "PHP":
                    extname = "php";
                    break;
                case "ILAsm":
                    extname = "il";
                    break;
                case "ASP3/XHTML":
                    extname = "aspx";
                    break;
                case "RUBY":
                    extname = "rb";
                    break;
                case "Java":
                    extname = "java";
                    break;
                case "C#":
                    extname = "cs";
                    break;
                case "HTML":
                    extname = "htm";
                    break;
                case "TSQL":
                    extname = "sql";
                    break;
                case "Default":
                    extname = "txt";
                    break;
                case "XML":
                    extname = "xml";
                    break;
                case "JavaScript":
                    extname = "js";
                    break;
                case "C++.NET":
                    extname = "cpp";
                    break;
                case "TeX":
                    extname = "tex";
                    break;
                case "VBNET":
                    extname = "vb";
                    break;
                case "BAT":
                    extname = "bat";
                    break;
                default:
                    extname = "txt";
                    break;
            }
            return extname;
        }

        public static IHighlightingStrategy GetIHighlightingStrategy(string name)
        {
            // The match is case-sensitive, so "tsql" in lower case does not match here and gets
            // the Default strategy.
            switch (name)
            {
                case "Coco":
                case "PHP":
                case "ILAsm":
                case "ASP3/XHTML":
                case "RUBY":
                case "Java":
                case "C#":
                case "HTML":
                case "TSQL":
                case "Default":
                case "XML":
                case "JavaScript":
                case "C++.NET":
                case "TeX":
                case "VBNET":
                case "BAT":
                    return HighlightingStrategyFactory.CreateHighlightingStrategy(name);
            }

            // Names outside the list fall back to Default, so the factory is only ever asked for
            // names it is listed with.
            return HighlightingStrategyFactory.CreateHighlightingStrategy("Default");
        }


        /// <summary>
        /// txtContentを初期化する
        /// </summary>
        public static void InitSyntaxHighlightingTextBox(TextEditorControl txtContent)
        {
            // The font comes from the shared GVals.ContentFont, so every editor set up here looks
            // the same.
            txtContent.Font = GVals.ContentFont;
            // Encoding.Default is the system's ANSI code page on .NET Framework, which is used
            // when the editor loads and saves files.
            txtContent.Encoding = Encoding.Default;
            // TSQL is set no matter what the content will be. Callers that load other files must
            // change the strategy afterwards, for example through
            // GetIHighlightingStrategyByExtName.
            txtContent.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("TSQL");
            txtContent.ShowEOLMarkers = false;
            txtContent.ShowHRuler = false;
            txtContent.ShowInvalidLines = false;
            txtContent.ShowMatchingBracket = false;
            txtContent.ShowSpaces = false;
            txtContent.ShowTabs = false;
            txtContent.ShowVRuler = false;
            // Line numbers are the only display aid left on. Rulers, markers, spaces, tabs and the
            // icon bar are all turned off.
            txtContent.ShowLineNumbers = true;
            txtContent.IsIconBarVisible = false;
            txtContent.ActiveTextAreaControl.TextArea.TextEditorProperties.AllowCaretBeyondEOL = false;
            txtContent.AutoScroll = true;
            txtContent.LineViewerStyle = LineViewerStyle.FullRow;
            // Any existing text is cleared, so this must run before content is loaded and not
            // after.
            txtContent.Text = "";
            txtContent.Refresh();
        }

        /// <summary>
        /// SQL文に修飾語句の装飾を行います
        /// </summary>
        public static void SetSqlColor(RichTextBox txtContent)
        {
        }

        /// <summary>
        /// 引数として渡された文字列に 該当するキーワードの装飾を行います
        /// </summary>
        static void SetColor(RichTextBox txtContent)
        {

        }

        /// <summary>
        /// 文字列の修飾を行います
        /// </summary>
        static void StringTypeHighColor(RichTextBox txtContent)
        {

        }

        /// <summary>
        /// 色飾りの対象となるpstrSelectionような文字列をtxtContentから抽出します
        /// </summary>
        static void SelectSqlKey(RichTextBox txtContent, string SqlKey, Color color)
        {

        }

        /// <summary>
        /// findContentに一致する文字をreplaceContentに置換する
        /// </summary>
        public static int ReplaceContent(RichTextBox txtContent, string findContent, string replaceContent)
        {
            Font findFont = new Font("ＭＳ ゴシック", 16,FontStyle.Bold);
            int findcount = 0;

            int index = -1;
            // The search is case-insensitive, because both the text and the search string are
            // upper-cased before IndexOf.
            index = txtContent.Text.ToUpper().IndexOf(findContent.ToUpper());
            while (index != -1)
            {
                findcount++;
                txtContent.SelectionStart = index;
                txtContent.SelectionLength = findContent.Length;
                // Assigning SelectedText replaces the selected match in the control. This changes
                // Text, which is why the upper-cased copy is rebuilt on every pass.
                txtContent.SelectedText = replaceContent;
                // The search resumes after the inserted text, so a replacement that contains
                // findContent is not matched again and cannot loop forever.
                index = txtContent.Text.ToUpper().IndexOf(findContent.ToUpper(), index + replaceContent.Length);
            }

            // The count is the number of replacements made, which is also the number of matches
            // found.
            return findcount;
        }

        /// <summary>
        /// findContentに一致する文字の色とフォントを変更する
        /// </summary>
        public static int FindContent(RichTextBox txtContent, string findContent)
        {
            // Every match gets the same red, bold, size-16 formatting. Existing formatting outside
            // the matches is left as it is.
            Font findFont = new Font("ＭＳ ゴシック", 16, FontStyle.Bold);
            int findcount = 0;

            int index = -1;
            index = txtContent.Text.ToUpper().IndexOf(findContent.ToUpper());
            while (index != -1)
            {
                findcount ++;
                txtContent.SelectionStart = index;
                txtContent.SelectionLength = findContent.Length;
                // The selection moves to each match in turn, so after the loop the caret sits on
                // the last match found.
                txtContent.SelectionColor = Color.Red;
                txtContent.SelectionFont = findFont;
                // The search is case-insensitive. This assumes ToUpper keeps the text length, so
                // the indexes still line up with the original text.
                index = txtContent.Text.ToUpper().IndexOf(findContent.ToUpper(), index + findContent.Length);
            }
            return findcount;
        }

        /// <summary>
        /// テキストボックスのフォントカラーを変更する
        /// </summary>
        public static void SetContentColor(RichTextBox txtContent, Color color)
        {
        }

        /// <summary>
        /// 文字列の修飾を行います
        /// </summary>
        public static void SetProgramColor(RichTextBox txtContent)
        {

        }

        /// <summary>
        /// 色飾りの対象となるpstrSelectionような文字列をtxtContentから抽出します
        /// </summary>
        static void ProgramKey(RichTextBox txtContent, string SqlKey, Color color)
        {
            // Same case-insensitive search loop as FindContent, but only the colour changes and no
            // count is returned.
            int index = -1;
            index = txtContent.Text.ToUpper().IndexOf(SqlKey.ToUpper());
            while (index != -1)
            {
                txtContent.SelectionStart = index;
                txtContent.SelectionLength = SqlKey.Length;
                txtContent.SelectionColor = color;

                index = txtContent.Text.ToUpper().IndexOf(SqlKey.ToUpper(), index + SqlKey.Length);
            }
        }

        /// <summary>
        /// Selected items are copied into lstDes unless an item with the same text is already
        /// there. Afterwards every item now in lstDes is removed from lstSrc.
        /// </summary>
        public static void MoveListBoxFromTo(ListBox lstSrc, ListBox lstDes)
        {
            bool bFlg = true;
            for (int i = 0; i < lstSrc.SelectedItems.Count; i++)
            {
                bFlg = true;
                for (int j = 0; j < lstDes.Items.Count; j++)
                {
                    if (lstSrc.SelectedItems[i].ToString() == lstDes.Items[j].ToString())
                    {
                        bFlg = false;
                        break;
                    }
                }
                if (bFlg)
                    lstDes.Items.Add(lstSrc.SelectedItems[i]);
            }
            // This also removes from lstSrc any item that was in lstDes before the call. For
            // example, source [a,b,c] with a and b selected and destination [b] ends with source
            // [c] and destination [b,a].
            for (int i = 0; i < lstDes.Items.Count; i++)
                lstSrc.Items.Remove(lstDes.Items[i]);
        }

        /// <summary>
        /// カラム名に応じてDataGridのカラム幅を調整する
        /// </summary>
        private static int Calc_Dgd_Col_Width(string colname, float size)
        {
            int i = 0;
            // The width is the byte count times the font size, with a floor of 100. For example 10
            // bytes at 12 gives 120, and 5 bytes gives 100.
            i = StringUtil.getByteCount(colname) * (int)size;
            // (int)size drops the fraction before the multiply, so a font size of 9.75 counts as
            // 9.
            if (i < 100)
                return 100;
            else
                return i;
        }


        /// <summary>
        /// 自動的にカラムの幅に合わせてグリッドを調整する
        /// </summary>
        public static void AutoSizeColumnWidth(DataGrid grid, int column)
        {
            Graphics gr = Graphics.FromHwnd(grid.Handle);
            // GenericTypographic measures the glyphs with no extra padding, which is why fixed
            // padding is added to the final width below.
            StringFormat format = new StringFormat(StringFormat.GenericTypographic);
            DataTable dt = null;
            if (grid.DataSource is DataSet)
            {
                dt = ((DataSet)grid.DataSource).Tables[0];
            }
            else if (grid.DataSource is DataView)
            {
                dt = ((DataView)grid.DataSource).Table;
            }

            // dt stays null if DataSource is neither a DataSet nor a DataView, and this line then
            // throws.
            int rowCount = dt.Rows.Count;
            float maxWidth = 0F;
            // The row count comes from the binding context, so it follows the rows the grid
            // actually shows, for example a filtered DataView, and not the whole table.
            int totalCount = grid.BindingContext[grid.DataSource, grid.DataMember].Count;

            for (int i = 0; i < totalCount; i++)
            {
                // The grid indexer returns the cell value. A DBNull cell gives "" here, even
                // though the grid shows the column's NullText.
                string text = grid[i, column].ToString();
                // Measuring with grid.Width as the layout width means one measured cell never
                // counts as wider than the grid itself.
                maxWidth = Math.Max(gr.MeasureString(text, grid.Font, grid.Width, format).Width, maxWidth);
            }

            // The style is looked up by the DataTable's TableName, so MakeDataGridAutoExtend must
            // have added a style with that MappingName before this runs.
            DataGridColumnStyle cstyle = grid.TableStyles[dt.TableName].GridColumnStyles[column];
            // Every cell of the column is measured, and the header text too, so the column is
            // never narrower than its caption.
            maxWidth = Math.Max(gr.MeasureString(cstyle.HeaderText, grid.Font, grid.Width, format).Width, maxWidth);

            gr.Dispose();
            // 16 pixels are added for cell padding, and the width is capped at 800 so one long
            // value cannot push the other columns off screen.
            cstyle.Width = (int)maxWidth + 16;
            // For example, a widest text of 900 pixels gives 916, which is then cut to 800.
            if (cstyle.Width > 800)
            {
                cstyle.Width = 800;
            }
        }


        /// <summary>
        /// DataGridを自動で拡張させる
        /// </summary>
        public static void MakeDataGridAutoExtend(DataGrid datagrid)
        {
            DataGridTableStyle dgts = new DataGridTableStyle();
            DataTable dt = null;
            if (datagrid.DataSource is DataSet)
            {
                dt = ((DataSet)datagrid.DataSource).Tables[0];
            }
            else if (datagrid.DataSource is DataView)
            {
                dt = ((DataView)datagrid.DataSource).Table;
            }
            // The style's MappingName must equal the bound table's name for the grid to use it,
            // which is why GetDataSet names its table after the query's FROM table.
            dgts.MappingName = dt.TableName;
            dgts.AlternatingBackColor = Color.WhiteSmoke;

            foreach (DataColumn dc in dt.Columns)
            {
                DataGridTextBoxColumn dgtbc = new DataGridTextBoxColumn();
                dgtbc.MappingName = dc.ColumnName;
                dgtbc.HeaderText = dc.ColumnName;
                // DBNull cells are shown as "(NULL)" rather than blank.
                dgtbc.NullText = "(NULL)";
                // DateTime columns show date and time down to the second, instead of the default
                // format.
                if (dc.DataType.ToString().Trim() == "System.DateTime")
                {
                    dgtbc.Format = "yyyy/MM/dd HH:mm:ss";
                }
                dgts.GridColumnStyles.Add(dgtbc);
            }
            // The table style must be added before the widths are set, because AutoSizeColumnWidth
            // finds its column style through grid.TableStyles.
            datagrid.TableStyles.Add(dgts);

            // Each column is sized on its own, and each call measures every row, so the cost grows
            // with rows times columns.
            for (int j = 0; j < dt.Columns.Count; j++)
                AutoSizeColumnWidth(datagrid, j);
        }

        /// <summary>
        /// 前回の結合条件と選択項目をクリアする
        /// </summary>
        public static void ClearLastJoinContent()
        {
            // New lists are assigned rather than the old ones cleared, so code that still holds a
            // reference to the old lists keeps their contents.
            GJoin.SelectJyoken = new ArrayList();
            GJoin.SelectFields = new ArrayList();
        }

        /// <summary>
        /// 引用符外の';'で文を区切り、各文の末尾に改行文字（\r\n）を入れた文字列を返す
        /// </summary>
        public static string SetStringInFrontBackOfChar(string content, string strChars, string strRelace)
        {
            // existFlg is true while the scan is inside a quoted literal. stringBuilder1 collects
            // the current statement, and stringBuilder2 collects the finished lines.
            bool existFlg = false;
            StringBuilder stringBuilder1 = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();

            for (int i = 0; i < content.Length; i++)
            {
                // Each single quote toggles the inside-literal state, so '' inside a literal
                // toggles twice and leaves it unchanged. A ';' inside quotes does not split.
                if (content[i].ToString() == "'")
                {
                    existFlg = !existFlg;
                }
                if (existFlg)
                {
                    stringBuilder1.Append(content[i]);
                }
                else
                {
                    stringBuilder1.Append(content[i]);
                    // Only a ';' outside quotes ends a statement. For example "select 'a;b' from
                    // t; delete t" gives "select 'a;b' from t;" and "delete t" on separate lines.
                    if (content[i] == ';')
                    {
                        // Each statement is trimmed and keeps its ';'. The newline after a ';'
                        // then starts the next statement as leading space, which Trim removes.
                        stringBuilder2.Append(stringBuilder1.ToString().Trim() + "\r\n");
                        stringBuilder1 = new StringBuilder();
                    }
                }
            }

            // A last statement with no closing ';' is still output as its own line.
            if (stringBuilder1.ToString().Trim().Length > 0)
            {
                stringBuilder2.Append(stringBuilder1.ToString().Trim() + "\r\n");
            }

            // The result always ends with \r\n when any statement was found, and it is empty for
            // empty or blank input.
            return stringBuilder2.ToString();
        }

        /// <summary>
        /// 入力チェック：一つ文か
        /// </summary>
        public static bool IsSingleSQL(string content)
        {
            bool existFlg = false;
            StringBuilder stringBuilder1 = new StringBuilder();
            StringBuilder stringBuilder2 = new StringBuilder();

            for (int i = 0; i < content.Length; i++)
            {
                // Quotes toggle existFlg in the same way as in SetStringInFrontBackOfChar, so a
                // ';' inside a literal, as in "select ';' from t", does not count.
                if (content[i].ToString() == "'")
                {
                    existFlg = !existFlg;
                }
                if (!existFlg)
                {
                    // Only a ';' that is the last non-blank character is allowed. For "a;b" it
                    // returns false, and for "a; " it returns true.
                    if (content[i].ToString() == ";" && i != content.TrimEnd().Length - 1)
                    {
                        return false;
                    }
                }
            }

            // Empty input and text with no ';' outside quotes also count as a single statement.
            return true;
        }

        /// <summary>
        /// Update文の内容をSelect文で取得する
        /// </summary>
        public static string ConvertUpdateToSelect(string pstrUpdateSql)
        {
            StringBuilder stringBuilder = new StringBuilder();

            //複数行SQLを一行に直す
            string singleks = SQLUtil.SQLToSingleLine(pstrUpdateSql);
            // apcount counts the quotes seen since the current literal opened. Its parity tells
            // whether the latest quote could close the literal.
            int apcount = 0;
            ArrayList wordArr = new ArrayList();
            StringBuilder wordBuilder = new StringBuilder();
            bool existFlg = false;

            //単語分けをする
            for (int i = 0; i < singleks.Length; i++)
            {
                // This tokenizer keeps a quoted literal as one word even when it holds spaces. A
                // doubled '' inside a literal is an escaped quote and does not end it.
                if (singleks[i].ToString() == "'" && !existFlg)
                {
                    // The opening quote does not skip ahead. It falls through and is appended to
                    // the word below, because existFlg is now true.
                    apcount = 1;
                    existFlg = true;
                }
                else if (singleks[i].ToString() == "'")
                {
                    if (existFlg)
                    {
                        apcount = apcount + 1;
                        // An even count of quotes since the literal opened means the literal may
                        // be closing. It closes only if the next character is not another quote.
                        // For example 'it''s' stays one word.
                        if (apcount % 2 == 0)
                        {
                            if (i == singleks.Length - 1)
                            {
                                apcount = 0;
                                existFlg = false;
                                wordBuilder.Append(singleks[i]);
                                wordArr.Add(wordBuilder.ToString());
                                wordBuilder.Remove(0, wordBuilder.Length);
                                continue;
                            }
                            else
                            {
                                // For 'it''s' the count goes 1, then 2 with another quote next so
                                // the literal stays open, then 3, then 4 with no quote after it,
                                // which closes the literal and gives the word 'it''s'.
                                if (singleks[i + 1] != '\'')
                                {
                                    apcount = 0;
                                    existFlg = false;
                                    wordBuilder.Append(singleks[i]);
                                    wordArr.Add(wordBuilder.ToString());
                                    wordBuilder.Remove(0, wordBuilder.Length);
                                    continue;
                                }
                            }
                        }
                    }
                }

                if (existFlg)
                {
                    wordBuilder.Append(singleks[i]);
                }
                else
                {
                    // Outside literals only a space separates words. Runs of spaces create no
                    // empty words, because an empty builder is not added.
                    if (singleks[i].ToString() == " ")
                    {
                        if (wordBuilder.Length > 0)
                        {
                            wordArr.Add(wordBuilder.ToString());
                        }
                        wordBuilder.Remove(0, wordBuilder.Length);
                    }
                    else
                    {
                        wordBuilder.Append(singleks[i]);
                    }
                }
            }

            // The last word has no space after it, so it is added here.
            if (wordBuilder.Length > 0)
            {
                wordArr.Add(wordBuilder.ToString());
            }
            wordBuilder.Remove(0, wordBuilder.Length);

            // The SELECT head is added only for a real UPDATE with at least a table word and one
            // more word. Otherwise the result starts at WHERE or is empty.
            if (wordArr.Count > 2 && wordArr[0].ToString().Trim().ToUpper() == "UPDATE")
            {
                //Where情報を取得し、文を作る
                stringBuilder.Append("SELECT * FROM " + wordArr[1].ToString().Trim() + " ");
            }
            // Once WHERE is seen, it and every later word are copied. The SET part before it is
            // dropped. With no WHERE the result is only "SELECT * FROM t ", which selects every
            // row.
            bool wherecanselect = false;
            string wordl = "";
            //WHERE以降の単語を付け足す
            for (int i = 0; i < wordArr.Count; i++)
            {
                wordl = wordArr[i].ToString().Trim();
                // WHERE is matched as a whole word without case, so a WHERE inside a quoted
                // literal is part of a longer word and does not trigger the copy.
                if (wordl.ToUpper() == "WHERE")
                {
                    wherecanselect = true;
                }
                if (wherecanselect)
                {
                    // Every word from WHERE to the end is copied as written, literals included.
                    // For example "UPDATE t SET a=1 WHERE name='x'" gives "SELECT * FROM t WHERE
                    // name='x' ".
                    stringBuilder.Append(wordl + " ");
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Insert文の内容をSelect文で取得する
        /// </summary>
        public static string ConvertInsertToSelect(string pstrInsertSql)
        {
            int ipcount = 0;
            // The parser below matches lines that are exactly "(" or ")", so it depends on the
            // line layout that SQLUtil.SQLToMultiLine produces.
            StringReader stringReader = new StringReader(SQLUtil.SQLToMultiLine(pstrInsertSql, true));
            string linetext = "";
            StringBuilder stringBuilder = new StringBuilder();

            // canselect1 is true inside the column list and canselect2 is true inside the VALUES
            // list. At most one of them is true at a time in the flow below.
            bool canselect1 = false;
            bool canselect2 = false;
            // banmenArr keeps the column-name lines in order. ht holds the date and time columns
            // that are left out of the WHERE.
            ArrayList banmenArr = new ArrayList();
            Hashtable ht = new Hashtable();
            linetext = stringReader.ReadLine();
            while (linetext != null)
            {
                // Each INSERT starts a fresh SELECT appended to the same builder, so several
                // INSERTs give SELECTs placed one after another with only spaces between them.
                if (linetext.Trim().ToUpper().StartsWith("INSERT"))
                {
                    // The per-statement state is reset here. Without this, column names from an
                    // earlier INSERT would pair with the next statement's values.
                    banmenArr.Clear();
                    ht.Clear();
                    ipcount = 0;
                    // Takes everything after "INSERT INTO" on the line as the table name and
                    // starts the SELECT with WHERE 1=1, so each later column test can be added as
                    // " AND col = value" with no special case for the first one.
                    stringBuilder.Append("SELECT * FROM " + linetext.Trim().Substring(linetext.Trim().IndexOf("INSERT INTO") + "INSERT INTO".Length) + " WHERE 1=1 ");
                    // Reads one row of the target table only to learn the column types. Date and
                    // time columns go into ht so they are left out of the WHERE, because their
                    // literal text in the INSERT would rarely compare equal as written.
                    DataSet objDataSet = GetDataSet(GetSelectTopOneSQL(linetext.Trim().Substring(linetext.Trim().IndexOf("INSERT INTO") + "INSERT INTO".Length)));
                    // Only the column types are read. A table with no rows still yields its column
                    // list, so this works on empty tables.
                    for (int i = 0; i < objDataSet.Tables[0].Columns.Count; i++)
                    {
                        switch (objDataSet.Tables[0].Columns[i].DataType.ToString())
                        {
                            case "System.DateTime":
                            case "System.TimeSpan":
                                // ht is emptied at each INSERT line, so it holds only the date
                                // columns of the current table.
                                ht.Add(objDataSet.Tables[0].Columns[i].ColumnName, objDataSet.Tables[0].Columns[i].ColumnName);
                                break;
                        }
                    }
                }

                // The first lone "(" line after an INSERT opens the column list. It only counts
                // while banmenArr is still empty, so the "(" before VALUES is not taken as a
                // second column list.
                if (linetext.ToString().Trim() == "(" && !canselect1 && banmenArr.Count == 0)
                {
                    canselect1 = true;
                }
                // A line that is only ")", or one that ends with ");", ends the column list.
                if (linetext.ToString().Trim() == ")" || linetext.ToString().Trim().EndsWith(");"))
                {
                    if (canselect1)
                    {
                        canselect1 = false;
                    }
                }

                // While inside the column list, each line is stored as one column name, in order.
                // The matching value is found later by position through ipcount.
                if (canselect1 && linetext.ToString().Trim() != "(")
                {
                    // The raw line is stored. Trimming and comma removal happen only when it is
                    // paired with a value.
                    banmenArr.Add(linetext);
                    linetext = stringReader.ReadLine();
                    continue;
                }

                // A "(" seen after the column names were collected opens the VALUES list.
                if (linetext.ToString().Trim() == "(" && !canselect2 && banmenArr.Count > 0)
                {
                    canselect2 = true;
                }
                // Once every collected column has been paired with a value, the VALUES list is
                // closed. Extra value lines are then ignored.
                if (ipcount == banmenArr.Count)
                {
                    if (canselect2)
                    {
                        canselect2 = false;
                    }
                }
                if (canselect2 && linetext.ToString().Trim() != "(")
                {
                    // Value lines beyond the number of collected columns are skipped, and the
                    // reader simply moves on.
                    if (ipcount < banmenArr.Count)
                    {
                        string linetrim = linetext.Trim();
                        if (linetrim.Length > 0)
                        {
                            // One comma is stripped from the value, leading or trailing, depending
                            // on how SQLToMultiLine split the list. For example ",'abc'" becomes
                            // "'abc'" and "12," becomes "12".
                            if (linetrim[0] == ',')
                            {
                                linetrim = linetrim.Substring(1);
                            }
                            else if (linetrim[linetrim.Length - 1] == ',')
                            {
                                linetrim = linetrim.Substring(0, linetrim.Length - 1);
                            }
                        }
                        // All commas are removed from the column name. This pairing by position
                        // only works when the column and value lists have the same order and
                        // length.
                        string banmentrim = banmenArr[ipcount++].ToString().Trim().Replace(",", "");
                        // Hashtable keys compare with case, so a date column written as "created"
                        // in the INSERT is not matched against a table column named "CREATED" and
                        // is kept in the WHERE.
                        if (!ht.ContainsKey(banmentrim))
                        {
                            // For columns ID and NAME with values 1 and 'a', the result is "SELECT
                            // * FROM T WHERE 1=1  AND ID = 1  AND NAME = 'a' ".
                            stringBuilder.Append(" AND " + banmentrim + " = " + linetrim.Trim() + " ");
                        }
                    }
                    linetext = stringReader.ReadLine();
                    continue;
                }
                else
                {
                    // Every line not handled above, including the INSERT line itself, is skipped
                    // here after its flags have been updated.
                    linetext = stringReader.ReadLine();
                    continue;
                }
            }
            // The result is empty when the input holds no line starting with INSERT.
            return stringBuilder.ToString();
        }

        /// <summary>
        /// DB依存する造りの要素を一つ取得するselect文を返す
        /// </summary>
        private static string GetSelectTopOneSQL(string tablename)
        {
            string selectstr = "";
            tablename = DBUtil.chgQuote(tablename);
            switch (GVals.DBType)
            {
                case "Oracle":
                    // ROWNUM < 2 keeps only the first row Oracle returns, because Oracle here has
                    // no TOP or LIMIT.
                    selectstr = "SELECT * FROM " + tablename + " WHERE ROWNUM < 2 ";
                    break;
                case "MySQL":
                    // "limit 0,1" means skip 0 rows and return 1.
                    selectstr = "SELECT * FROM " + tablename + " limit 0,1 ";
                    break;
                case "PostgreSQL":
                    selectstr = "SELECT * FROM " + tablename + " offset 0 limit 1 ";
                    break;
                default:
                    // TOP 1 serves SQL Server, Access, ODBC and any other type, since no other
                    // case matches them.
                    selectstr = "SELECT TOP 1 * FROM " + tablename + " ";
                    break;
            }
            return selectstr;
        }

        /// <summary>
        /// ログを取る
        /// </summary>
        public static void WriteLog(string content)
        {
            // Every logging failure, including a bad path or a locked file, is swallowed, so a
            // call to WriteLog never throws.
            try
            {
                FileIO objFileIO = new FileIO();
                // The same relative, date-based file name as in TestDBConnection, so both write to
                // one file per day.
                string logfilename = DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + ".log";
                objFileIO.OStringFileDefault(logfilename, content + "\r\n", FileMode.Append);
            }
            catch { }
        }

        /// <summary>
        /// SQL文の中のデータベース名には".."が入る可能性があるので、それを考慮する，日本語を含む時はダブルコーテーションをつける
        /// </summary>
        /// <param name="dbfieldname">DB上に登録されているデータベース名</param>
        private static string SetDBFieldNameByDoubleQuotation(string dbfieldname)
        {
            // Null and empty names both come back as "", never as null.
            if (StringUtil.IsNullOrZeroLengthString(dbfieldname))
            {
                return "";
            }
            else
            {
                // If the byte count equals the character count, every character is single-byte and
                // no quoting is needed.
                if (StringUtil.getByteCount(dbfieldname) == dbfieldname.Length)
                {
                    // For example "ORDERS" is returned as is, while a name holding any multi-byte
                    // character comes back inside double quotes.
                    return dbfieldname;
                }
                else
                {
                    //日本語を含む時は、ダブルコーテーションでくくる
                    return "\"" + dbfieldname + "\"";
                }
            }
        }

        /// <summary>
        /// SQL文の中のデータベース名にはダブルコーテーションをはずした文字き
        /// </summary>
        /// <param name="dbfieldname">DB上に登録されているデータベース名</param>
        public static string ClearDBFieldNameByDoubleQuotation(string dbfieldname)
        {
            // Null and empty both give "", matching SetDBFieldNameByDoubleQuotation, so the two
            // methods undo each other for multi-byte names.
            if (StringUtil.IsNullOrZeroLengthString(dbfieldname))
            {
                return "";
            }
            else
            {
                if (dbfieldname.StartsWith("\"") && dbfieldname.EndsWith("\""))
                {
                    string tstr = "";
                    // The outer quotes are cut off by position: Substring skips the first
                    // character and drops the last.
                    tstr = dbfieldname.Substring(1, dbfieldname.Length - 2);
                    // The quotes are kept when the inner text is all single-byte, so only names
                    // that SetDBFieldNameByDoubleQuotation would have quoted are unwrapped.
                    if (StringUtil.getByteCount(tstr) == tstr.Length)
                    {
                        return dbfieldname;
                    }
                    else
                    {
                        return tstr;
                    }
                }
                else
                {
                    return dbfieldname;
                }
            }
        }

        /// <summary>
        /// SQL文における関数のデフォルト値をセットする
        /// </summary>
        public static string GetFormattedSQLFunction(string content)
        {
            // The template is added after the name as typed, so its case is kept. For example
            // "nvl" becomes "nvl(NULL, 0)".
            switch (content.ToUpper().Trim())
            {
                case "COALESCE":
                    return content + "( , , )";

                case "TO_CHAR":
                    // The sample uses sysdate and an Oracle date mask, whatever the connected
                    // database type.
                    return content + "(sysdate, 'yyyy/mm/dd hh24:mi:ss')";

                case "TO_DATE":
                case "TO_TIMESTAMP":
                    // The sample date is the current time, in the same pattern as the format mask
                    // placed next to it.
                    return content + "('" + DateTimeUtil.convertDateTime(DateTime.Now, "yyyy/MM/dd HH:mm:ss") + "', 'yyyy/mm/dd hh24:mi:ss')";

                case "SUBSTR":
                case "SUBSTRING":
                    return content + "('', startpos, length)";

                case "INSTR":
                    return content + "('', '')";

                case "NVL":
                    return content + "(NULL, 0)";

                case "MOD":
                    return content + "(10, 3)";

                case "POWER":
                    return content + "(2, 8)";

                case "ROUND":
                case "TRUNC":
                    return content + "(1234.5678, 2)";

                case "MONTHS_BETWEEN":
                    return content + "( , )";

                case "ISNULL":
                    return content + "(check_expression , replacement_value)";

                case "CONVERT":
                    return content + "(data_type [ ( length ) ] , expression [ , style ])";

                case "DATEDIFF":
                    return content + "(datepart , startdate , enddate)";

                case "DATEADD":
                    return content + "(datepart , number, date)";

                case "DECODE":
                    return content + "(expr, comparison_expr1, ret_expr1, comparison_expr2, ret_expr2, default_expr )";

                case "ADD_MONTHS":
                    return content + "(sysdate, 2)";

                // Any other function name just gets empty parentheses, for example "COUNT()".
                default:
                    return content + "()";
            }
        }

        /// <summary>
        /// SQL文における関数であるかチェックする
        /// </summary>
        public static bool CheckSQLFunction(string content)
        {
            // The input is upper-cased and trimmed before the comparison, while the entries of
            // SQLUtil.SQLFunctions are compared exactly as stored.
            for (int i = 0; i < SQLUtil.SQLFunctions.Length; i++)
            {
                if (SQLUtil.SQLFunctions[i] == content.ToUpper().Trim())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// SQL文が指定する特別な値をセットする
        /// </summary>
        public static string SetTextInContent(string content)
        {
            // The returned text is the trimmed form, so spaces around the input are lost in every
            // branch.
            content = content.Trim();
            // Tag names are matched with exact case, so "#toupper#" in lower case falls to the
            // prefix checks below.
            switch (content)
            {
                case "#APPLYTEMPLATE#":
                    return content + "[,]";

                case "#RIGHTSPACE#":
                case "#LEFTSPACE#":
                    return content + "[, 10]";

                case "#TOUPPER#":
                case "#TOLOWER#":
                    return content + "[]";

                case "#DATADIC#":
                case "#DATADIC_PRESERVE#":
                    // Unlike the other tags, the DATADIC tags get a bare comma list with no
                    // brackets.
                    return content + ", 1, 2, 3";

                case "#NUMBER#":
                case "#NUMBERDUMY#":
                    return content + "[0, 1]";

                default:
                    if (content.StartsWith("#MUSTINPARAM") || content.StartsWith("#MUSTEQUALPARAM"))
                    {
                        return content + "[]";
                    }
                    else if (content.StartsWith("#IF_NULL_PARAM") || content.StartsWith("#IF_NOTNULL_PARAM"))
                    {
                        // Adds the matching close tag with the #s removed. For example
                        // #IF_NULL_PARAM_X# gets a second line #END_IF_NULL_PARAM_X#.
                        return content + "\r\n#END_" + content.Replace("#", "") + "#";
                    }
                    else if (content.StartsWith("#IF_IN_PARAM"))
                    {
                        // For example "#IF_IN_PARAM_X#" gives "#IF_IN_PARAM_X#[]" followed by a
                        // new line and "#END_IF_IN_PARAM_X#".
                        return content + "[]\r\n#END_" + content.Replace("#", "") + "#";
                    }
                    else
                    {
                        // Text that is neither a known tag nor a known function comes back
                        // unchanged apart from the trim.
                        if (CheckSQLFunction(content))
                        {
                            return GetFormattedSQLFunction(content);
                        }
                        else
                        {
                            return content;
                        }
                    }
            }
        }

        /// <summary>
        /// コメント行を取り除く
        /// </summary>
        public static string RemoveCommentLine(string content)
        {
            // The first pass removes comment lines together with their line ends. The second pass
            // removes the rest: a "--" comment after code on its line, up to the line end, and a
            // comment on the last line, which has no newline. A "--" inside a string literal is
            // removed too; write it as "\-\-".
            Regex objRegex1 = new Regex(@"(?m)^[ \t]*--.*\n");
            Regex objRegex2 = new Regex(@"--[^\r\n]*");
            // Replace removes every copy of the matched text, not only the match at its position,
            // so identical comment lines are removed in one pass.
            MatchCollection objMatchCollection1 = objRegex1.Matches(content);
            for (int i = 0; i < objMatchCollection1.Count; i++)
            {
                // Because . in .NET does not match \n but does match \r, a line such as "-- x"
                // followed by \r\n is removed along with its full line end.
                content = content.Replace(objMatchCollection1[i].ToString(), "");
            }

            MatchCollection objMatchCollection2 = objRegex2.Matches(content);
            for (int j = 0; j < objMatchCollection2.Count; j++)
            {
                // [^\r\n]* stops before the line end, so the line break after an inline comment
                // stays in place.
                content = content.Replace(objMatchCollection2[j].ToString(), "");
            }

            // An escaped "\-" is turned back into a plain "-" once comment removal is done.
            return content.Replace("\\-", "-");
        }


        /// <summary>
        /// リストビューに値をセット
        /// </summary>
        public static void SetDataSetToListView(ListView pobjListView, DataSet pobjDataSet)
        {
            // Both the old columns and the old rows are cleared, so the view shows only this
            // DataSet.
            pobjListView.Columns.Clear();
            pobjListView.Items.Clear();

            ListViewItem objListViewItem;
            ColumnHeader objColumnHeader = new ColumnHeader();
            objColumnHeader.Text = "No";
            objColumnHeader.TextAlign = HorizontalAlignment.Right;
            // The first column is a right-aligned row number starting at 1. The data columns
            // follow it in table order.
            pobjListView.Columns.Add(objColumnHeader);

            for (int i = 0; i < pobjDataSet.Tables[0].Columns.Count; i++)
            {
                objColumnHeader = new ColumnHeader();
                objColumnHeader.Text = pobjDataSet.Tables[0].Columns[i].ColumnName;
                pobjListView.Columns.Add(objColumnHeader);
            }
            for (int i = 0; i < pobjDataSet.Tables[0].Rows.Count; i++)
            {
                objListViewItem = new ListViewItem((i + 1).ToString());
                for (int j = 0; j < pobjDataSet.Tables[0].Columns.Count; j++)
                {
                    // Each cell is read by column name and turned into text. A DBNull cell becomes
                    // "".
                    objListViewItem.SubItems.Add(pobjDataSet.Tables[0].Rows[i][pobjDataSet.Tables[0].Columns[j].ColumnName].ToString());
                }
                pobjListView.Items.Add(objListViewItem);
            }

            foreach (ColumnHeader objColumnHeader2 in pobjListView.Columns)
            {
                // A width of -2 sizes each column to fit both its header and its contents.
                objColumnHeader2.Width = -2;
            }
        }

        /// <summary>
        /// pobjDataSetの内容をpobjListViewにセットする
        /// </summary>
        public static void SetDataSetToListView(ListView pobjListView, DataSet pobjDataSet, int pintMaxShowCount)
        {
            // At most pintMaxShowCount rows are shown. A table with no columns shows no rows.
            int maxdispcount = Math.Min(pobjDataSet.Tables[0].Rows.Count, pintMaxShowCount);
            // This overload has no "No" column. The first data column becomes the item text, and
            // the rest become sub-items.
            pobjListView.Columns.Clear();
            pobjListView.Items.Clear();

            for (int i = 0; i < pobjDataSet.Tables[0].Columns.Count; i++)
            {
                ColumnHeader objColumnHeader2 = new ColumnHeader();
                objColumnHeader2.Text = pobjDataSet.Tables[0].Columns[i].ColumnName;
                pobjListView.Columns.Add(objColumnHeader2);
            }
            ListViewItem objListViewItem2;
            for (int j = 0; j < maxdispcount; j++)
            {
                if (pobjDataSet.Tables[0].Columns.Count > 0)
                {
                    objListViewItem2 = new ListViewItem(pobjDataSet.Tables[0].Rows[j][pobjDataSet.Tables[0].Columns[0].ColumnName].ToString());
                    for (int k = 1; k < pobjDataSet.Tables[0].Columns.Count; k++)
                    {
                        objListViewItem2.SubItems.Add(pobjDataSet.Tables[0].Rows[j][pobjDataSet.Tables[0].Columns[k].ColumnName].ToString());
                    }
                    pobjListView.Items.Add(objListViewItem2);
                }
                else
                {
                    // With no columns, no items are added at all, because the loop stops on its
                    // first pass.
                    break;
                }
            }

            foreach (ColumnHeader objColumnHeader3 in pobjListView.Columns)
            {
                objColumnHeader3.Width = -2;
            }
        }

        /// <summary>
        /// 引数のコラム名から、初期値を取得する。
        /// getTableItemsInfoをしておかないと適正値は入らない
        /// </summary>
        public static string GetDefaultValue(string columnname, Hashtable pobjTableItems, DateTime pobjDateTime)
        {
            // The result is '' when the column is unknown, has no DataType, or has a type not
            // listed below.
            string strDefault = "''";
            CTableItem objCTableItem;

            try
            {
                // Looked up by the exact column name used as the key by GetTableItemsInfo. An
                // unknown name falls back to ''.
                objCTableItem = (CTableItem)pobjTableItems[columnname];
                // Hashtable returns null for a missing key instead of throwing, which is what
                // leads to the '' fallback.
                if (objCTableItem != null)
                {
                    // The "System." prefix is removed so the .NET type name can be matched, for
                    // example System.Int32 becomes INT32.
                    string typeName = objCTableItem.DataType.Trim().ToUpper().Replace("SYSTEM.", "");
                    switch (typeName)
                    {
                        case "BOOLEAN":
                        case "BYTE":
                            // Both Boolean and Byte columns get TRUE.
                            strDefault = "TRUE";
                            break;

                        case "CHAR":
                        case "STRING":
                            strDefault = "''";
                            break;

                        // The time comes from pobjDateTime, not from the clock, so the caller
                        // chooses the value and every column in one call can share it.
                        case "DATETIME":
                            {
                                switch (GVals.DBType)
                                {
                                    case "SQLServer":
                                    case "ODBC":
                                    case "AccessDB":
                                        // These three types get a quoted text literal in the order
                                        // year, month, day, hour, minute, second.
                                        strDefault = "'" + pobjDateTime.ToString("yyyy/MM/dd HH:mm:ss") + "'";
                                        break;

                                    case "Oracle":
                                    case "PostgreSQL":
                                        // TO_DATE with a mask that matches the .NET format string
                                        // on its left, so the database reads each part in the same
                                        // order.
                                        strDefault = "TO_DATE('" + pobjDateTime.ToString("yyyy/MM/dd HH:mm:ss") + "', 'YYYY/MM/DD HH24:MI:SS')";
                                        break;

                                    case "MySQL":
                                        // MySQL uses a dash date format here, unlike the slash
                                        // format used by the other database types.
                                        strDefault = "DATE('" + pobjDateTime.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                                        break;

                                    default:
                                        strDefault = "''";
                                        break;
                                }
                            }
                            break;

                        // Every numeric type, and also TimeSpan and Guid, get 0. A type such as
                        // "System.Byte[]" becomes "BYTE[]", matches no case, and keeps ''.
                        case "TIMESPAN":
                        case "DECIMAL":
                        case "DOUBLE":
                        case "GUID":
                        case "INT16":
                        case "INT32":
                        case "INT64":
                        case "SBYTE":
                        case "SINGLE":
                        case "UINT16":
                        case "UINT32":
                        case "UINT64":
                            strDefault = "0";
                            break;
                    }
                }
                // The result is an assignment fragment, for example "AGE = 0".
                return columnname + " = " + strDefault;
            }
            catch
            {
                // Reached when, for example, DataType is null and Trim throws. The fragment then
                // falls back to an empty literal.
                return columnname + " = ''";
            }
        }

        public static void UpdateDataset(DataSet pobjDataSet)
        {
        }

        /// <summary>
        /// SQLを取る
        /// </summary>
        public static string GetSqlFromCode(string sqlcontent, string separator)
        {
            StringBuilder stringBuilder = new StringBuilder();

            int index1 = 0;
            int startindex = -1;
            int index2 = -1;
            bool existFlg = false;

            // Text between the 1st and 2nd separator is kept, the 3rd to 4th is kept, and so on.
            // An unpaired last separator is dropped. For example "a|b|c|d|e" with "|" gives "bd".
            startindex = sqlcontent.IndexOf(separator);
            if (startindex > -1)
            {
                // existFlg true means an opening separator at index2 is waiting for its closing
                // partner.
                existFlg = true;
                index2 = startindex;
            }
            while (startindex != -1)
            {
                index1++;
                // The next search starts just past the separator found, so separators that touch
                // each other are still found one by one.
                startindex = sqlcontent.IndexOf(separator, startindex + separator.Length);
                if (startindex > -1)
                {
                    if (existFlg)
                    {
                        // Takes the text strictly between the opening and closing separators, so
                        // neither separator is copied.
                        stringBuilder.Append(sqlcontent.Substring(index2 + separator.Length, startindex - index2 - separator.Length));
                        existFlg = false;
                        index2 = -1;
                    }
                    else
                    {
                        existFlg = true;
                        index2 = startindex;
                    }
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 指定の文字から指定の文字を取る
        /// </summary>
        public static string GetStringByStartEnd(string content, string startstr, string endstr)
        {
            // Only the first start marker is used, and the end marker is searched for after it.
            // For "x[ab]y[cd]" with "[" and "]" the result is "ab".
            int index = content.IndexOf(startstr);
            int index2 = index > -1 ? content.IndexOf(endstr, index + startstr.Length) : -1;
            if (index > -1 && index2 > index)
            {
                return content.Substring(index + startstr.Length, index2 - index - startstr.Length);
            }
            // "" is returned when either marker is missing, and also for an empty text between
            // them.
            return "";
        }

        /// <summary>
        /// srcstringをmax回繰り返した文字列を返す
        /// </summary>
        public static string GetString(string srcstring, int max)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // A max of zero or below gives "". For example ("ab", 3) gives "ababab".
            for (int i = 0; i < max; i++)
            {
                stringBuilder.Append(srcstring);
            }
            return stringBuilder.ToString();
        }


        /// <summary>
        /// ApplayTemplateで使われる
        /// </summary>
        public static ArrayList DoFilesFilter(ArrayList pobjArrayListFile, string pstrFileFilter)
        {
            ArrayList objArrayListAfter = new ArrayList();
            char[] strChars = new char[] { ';' };
            // The filter is split on ';' into suffixes. For ".cs;.vb" the entries ".cs" and ".vb"
            // are each tested with EndsWith.
            string[] strFilters = pstrFileFilter.Split(strChars);
            bool isInsert = false;
            for (int i = 0; i < pobjArrayListFile.Count; i++)
            {
                isInsert = false;
                for (int j = 0; j < strFilters.Length; j++)
                {
                    // An empty filter entry, as in "a;;b", is skipped, so it does not match every
                    // file.
                    if (strFilters[j].Trim().Length > 0 && pobjArrayListFile[i].ToString().EndsWith(strFilters[j]))
                    {
                        isInsert = true;
                        break;
                    }
                }
                if (isInsert)
                {
                    // Files keep their input order, and a file is added once even if it matches
                    // several filters.
                    objArrayListAfter.Add(pobjArrayListFile[i]);
                }
            }
            return objArrayListAfter;
        }

        /// <summary>
        /// ユーザ宛てメッセージ
        /// </summary>
        public static void ShowInfoMessageBox(string message)
        {
            // A single OK button with an information icon. The caption is fixed for all messages.
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// ユーザ宛てメッセージ
        /// </summary>
        public static DialogResult ShowQusMessageBox(string message)
        {
            // Yes and No are the only buttons, so the result is DialogResult.Yes or
            // DialogResult.No.
            return MessageBox.Show(message, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// MsTextBoxにメッセージを表示する
        /// </summary>
        public static void AddMsg(TextBox pobjTextBox, string msg)
        {
            // The first message goes in without a leading line break. Each later one is appended
            // after \r\n.
            if (StringUtil.IsNullOrZeroLengthString(pobjTextBox.Text))
            {
                pobjTextBox.Text = msg;
            }
            else
            {
                pobjTextBox.Text = pobjTextBox.Text + "\r\n" + msg;
            }
            // The caret is moved to the end and scrolled into view, so the newest message stays
            // visible.
            pobjTextBox.SelectionStart = pobjTextBox.Text.Length;
            pobjTextBox.ScrollToCaret();
            // DoEvents repaints the box right away while a long task is still running on the UI
            // thread.
            Application.DoEvents();
        }

        /// <summary>
        /// 各行の両側の空白を取り除く
        /// </summary>
        public static string CutRyogawaSpace(string content)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // StringReader splits on \r, \n or \r\n, and the output always rejoins the lines with
            // \r\n.
            StringReader stringReader = new StringReader(content);
            string linetext = stringReader.ReadLine();
            while (linetext != null)
            {
                // A newline is put only between lines. Leading blank lines are dropped, because
                // the builder stays empty until a non-blank line arrives.
                if (StringUtil.IsNullOrZeroLengthString(stringBuilder.ToString()))
                {
                    stringBuilder.Append(linetext.Trim());
                }
                else
                {
                    // Blank lines inside the text are kept. For example "  a \n\n b" gives "a", an
                    // empty line, then "b", joined by \r\n.
                    stringBuilder.Append("\r\n" + linetext.Trim());
                }
                linetext = stringReader.ReadLine();
            }
            return stringBuilder.ToString();
        }

        public static long GetFileSize(string filepath)
        {
            FileInfo fileinfo = FileUtil.getFileInfo(filepath);
            // FileInfo.Length is the size in bytes. It throws FileNotFoundException when the file
            // does not exist.
            return fileinfo.Length;
        }
    }
}
