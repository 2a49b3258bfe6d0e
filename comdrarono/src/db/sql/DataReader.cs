using System;
using System.Data;

namespace com.drarono.db.sql {
	/// <summary>
	/// Reader contract that mirrors the ADO.NET data reader members, so code is not tied to one
	/// provider.
	/// </summary>
	public interface DataReader {
        /// <summary>
        /// Close
        /// クローズ
        /// </summary>
        void Close();

        /// <summary>
        /// Depth
        /// 深さ
        /// </summary>
        int Depth {
            // Nesting depth of the current row.
            get ;
        }

        /// <summary>
        /// FieldCount
        /// フィールド数
        /// </summary>
        int FieldCount {
            // Number of columns in the current row.
            get ;
        }

        /// <summary>
        /// GetBoolean
        /// Booleanに取得する
        /// </summary>
        bool GetBoolean(int i);

        /// <summary>
        /// GetByte
        /// Byteに取得する
        /// </summary>
        byte GetByte(int i);

        /// <summary>
        /// GetBytes
        /// Byteに取得する
        /// </summary>
        long GetBytes(int i, long dataIndex, byte[] buffer, int bufferIndex, int length);

        /// <summary>
        /// GetChars
        /// </summary>
        long GetChars(int i, long dataIndex, char[] buffer, int bufferIndex, int length);

        /// <summary>
        /// GetDataTypeName
        /// </summary>
        String GetDataTypeName(int i);

        /// <summary>
        /// GetDateTime
        /// </summary>
        DateTime GetDateTime(int i);

        /// <summary>
        /// GetDecimal
        /// </summary>
        Decimal GetDecimal(int i);

        /// <summary>
        /// GetDouble
        /// </summary>
        Double GetDouble(int i);

        /// <summary>
        /// GetFieldType
        /// </summary>
        Type GetFieldType(int i);

        /// <summary>
        /// GetFloat
        /// </summary>
        float GetFloat(int i);

        /// <summary>
        /// GetInt16
        /// </summary>
        Int16 GetInt16(int i);

        /// <summary>
        /// GetInt32
        /// </summary>
        Int32 GetInt32(int i);

        /// <summary>
        /// GetInt64
        /// </summary>
        Int64 GetInt64(int i);

        /// <summary>
        /// GetName
        /// </summary>
        String GetName(int i);

        /// <summary>
        /// GetOrdinal
        /// </summary>
        int GetOrdinal(string name);

        /// <summary>
        /// GetSchemaTable
        /// </summary>
        DataTable GetSchemaTable();

        /// <summary>
        /// GetString
        /// </summary>
        String GetString(int i);

        /// <summary>
        /// GetValue
        /// </summary>
        object GetValue(int i);

        /// <summary>
        /// GetValues
        /// </summary>
        int GetValues(object[] values);

        /// <summary>
        /// HasRows
        /// </summary>
        bool HasRows {
            get ;
        }

        /// <summary>
        /// IsClosed
        /// クローズされたチェック
        /// </summary>
        bool IsClosed {
            get ;
        }

        /// <summary>
        /// IsDBNull
        /// </summary>
        bool IsDBNull(int i);

        /// <summary>
        /// NextResult
        /// </summary>
        bool NextResult();

        /// <summary>
        /// Read
        /// </summary>
        bool Read();

        /// <summary>
        /// RecordsAffected
        /// </summary>
        int RecordsAffected {
            // Rows changed by the statement, not rows read.
            get ;
        }

        /// <summary>
        /// this[int i]
        /// </summary>
        object this[int i] {
            // Column by zero-based ordinal.
            get ;
        }

        /// <summary>
        /// this[String name]
        /// </summary>
        object this[String name] {
            // Column by name.
            get ;
        }
	}
}
