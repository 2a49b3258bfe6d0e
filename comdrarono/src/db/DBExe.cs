/*
 * Declares a database executor that opens and closes a connection and runs SQL text or stored
 * procedures. Results come back as a reader, a DataSet or an affected-row count. Callers can also
 * pass command parameters, read them back by name, and drive a transaction through a write-only
 * flag.
 */
using System;
using System.Data;
using com.drarono.db;
using com.drarono.db.sql;

namespace com.drarono.db {
	/// <summary>
	/// DB実行処理のインタフェース
	/// </summary>
	public interface DBExe {
		void openConnection();

		void closeConnection();

		MarshalByRefObject getDataReader(String sqlStr);

		DataSet getDataSet(String sqlStr);

		int executeUpdate(String sqlStr);

		void addParameter(MarshalByRefObject commandParameter);




		MarshalByRefObject getDataReaderSP(String storedProcedureName);

		DataSet getDataSetSP(String storedProcedureName);

		int executeUpdateSP(String storedProcedureName);

		Object getCommandParameterValue(String parameterName);




		TransactionFlag Transaction {
			set ;
		}


		// 標準性
		DataReader getStdDataReader(String sqlStr);
		DataReader getStdDataReaderSP(String storedProcedureName);
	}
}
