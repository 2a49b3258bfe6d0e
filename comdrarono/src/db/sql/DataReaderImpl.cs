/*
 * Adapts a provider DbDataReader to the framework's DataReader interface, so callers see one
 * reader type for every database. Each member forwards straight to the wrapped reader, so results,
 * exceptions and position are those of the provider reader.
 */
using System;
using System.Data;
using System.Data.Common;

namespace com.drarono.db.sql
{
	/// <summary>
	/// プロバイダのデータリーダーを包む標準データリーダーである。
	/// </summary>
	internal class DataReaderImpl : DataReader
	{
		/// <summary>
		/// The only state; the wrapper adds no buffering, so reading through it advances the
		/// provider reader itself.
		/// </summary>
		private DbDataReader moReader;

		/// <summary>
		/// プロバイダのデータリーダーで初期化する。
		/// </summary>
		/// <param name="reader">プロバイダのデータリーダー</param>
		public DataReaderImpl(DbDataReader reader)
		{
			// The reader is stored as given; a null one fails only on the first member access.
			moReader = reader;
		}

		/// <summary>
		/// Closes the provider reader; the wrapper holds no other resource.
		/// </summary>
		public void Close() { moReader.Close(); }
		public int Depth { get { return moReader.Depth; } }
		public int FieldCount { get { return moReader.FieldCount; } }
		public bool GetBoolean(int i) { return moReader.GetBoolean(i); }
		public byte GetByte(int i) { return moReader.GetByte(i); }
		/// <summary>
		/// Returns the number of bytes actually copied; with a null buffer ADO.NET returns the
		/// field's total length instead.
		/// </summary>
		public long GetBytes(int i, long dataIndex, byte[] buffer, int bufferIndex, int length) { return moReader.GetBytes(i, dataIndex, buffer, bufferIndex, length); }
		public long GetChars(int i, long dataIndex, char[] buffer, int bufferIndex, int length) { return moReader.GetChars(i, dataIndex, buffer, bufferIndex, length); }
		public String GetDataTypeName(int i) { return moReader.GetDataTypeName(i); }
		public DateTime GetDateTime(int i) { return moReader.GetDateTime(i); }
		public Decimal GetDecimal(int i) { return moReader.GetDecimal(i); }
		public Double GetDouble(int i) { return moReader.GetDouble(i); }
		public Type GetFieldType(int i) { return moReader.GetFieldType(i); }
		public float GetFloat(int i) { return moReader.GetFloat(i); }
		public Int16 GetInt16(int i) { return moReader.GetInt16(i); }
		public Int32 GetInt32(int i) { return moReader.GetInt32(i); }
		public Int64 GetInt64(int i) { return moReader.GetInt64(i); }
		public String GetName(int i) { return moReader.GetName(i); }
		public int GetOrdinal(string name) { return moReader.GetOrdinal(name); }
		public DataTable GetSchemaTable() { return moReader.GetSchemaTable(); }
		public String GetString(int i) { return moReader.GetString(i); }
		public object GetValue(int i) { return moReader.GetValue(i); }
		public int GetValues(object[] values) { return moReader.GetValues(values); }
		public bool HasRows { get { return moReader.HasRows; } }
		public bool IsClosed { get { return moReader.IsClosed; } }
		public bool IsDBNull(int i) { return moReader.IsDBNull(i); }
		public bool NextResult() { return moReader.NextResult(); }
		/// <summary>
		/// Must be called once before the first field is read; it returns false when no further row
		/// exists.
		/// </summary>
		public bool Read() { return moReader.Read(); }
		public int RecordsAffected { get { return moReader.RecordsAffected; } }
		/// <summary>
		/// Both indexers return DBNull.Value for a SQL NULL, not null, so check IsDBNull before
		/// converting.
		/// </summary>
		public object this[int i] { get { return moReader[i]; } }
		public object this[String name] { get { return moReader[name]; } }
	}
}
