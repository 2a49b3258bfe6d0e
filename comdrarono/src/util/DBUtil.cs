/*
 * Static helpers for data access, with no shared state. convertNull turns a raw value plus an
 * upper-cased type name into a filled-in default, and getDBType and getDBTransactionIsolationLevel
 * map configuration strings onto enumerations, falling back to None and DBDefault. The quote
 * helpers escape text: chgDoubleQuote is what CsvUtil.DataSetToCsv uses for quoted CSV fields, and
 * chgQuote and FixupQuote prepare SQL string literals. The DataSet helpers replace DBNull cells in
 * place, or report whether any table holds a row.
 */
using com.drarono.db;
using com.drarono.db.oo;
using com.drarono.framework.action;

using System;
using System.Data;


namespace com.drarono.util {
  /// <summary>
  /// DBUtility functions 
  /// </summary>
  public class DBUtil {
    /// <summary>
    /// convert null of datebase object and type to CLR object default value  
    /// </summary>
    /// <param name="Obj">database object</param>
    /// <param name="ObjType">database object type </param>
    /// <returns>clr default object</returns>
    public static object convertNull(object Obj, string ObjType) {
      /*
      --from sqldbtype ---
      typename clr(sqldbtype) 
      bool boolean(bit) 
      int integer(int) 

      ---oledbtype--
      비트                boolean(oledbtype.boolean) 
      tynyint==byte    byte(oledbtype.tynyint) 
      double             double(oledbtype.double) 
      Bigint==autoIncrement            long(oledbtype.bigint) 
      single             single(oledbtype.single) 
      numeric            decimal(oledbtype.numeric) 
      char               string(oledbtype.char) 
      Binary             ob ject(oledbtype.binary) 
      Chapter            ob ject(oledbtype.chapter) 
      DBDate            date(oledbtype.dbdate) 
      DBtime            date(oledbtype.dbtime) ....DBtime
      DBTimestamp     date(oledbtype.dbtimestamp) ...date
      Filetime             date(oledbtype.lfiletime) ...date
      Guid                 byte⇒oledbDateTime.Guid
      Integer              int(oledbtype.integer) 
      LongVarbinary    byte[]....Binary
      Longvarchar        string(oledbtype.longvarchar) 
      Longvarwchar     string(oledbtype.longvarwchar) 
      *PROPVARIANT
      Object              object(oledbtype.lfiletime) ...object
      Varbinary           byte(oledbtype.varbinary) 
      varchar             string(oledbtype.varchar) 
      *varnumeric        decimal(oledbtype.varnumeric)
      WChar             string(oledbtype.WChar) 
      */
      try {
        //toupper
        ObjType = ObjType.ToUpper();
        // ObjType was upper-cased just above, so "boolean" and "Boolean" both match; a null
        // ObjType throws from ToUpper and the catch rethrows it.
        switch (ObjType) {
          // Returns the string "1" or "0", not a bool. Only a value whose text is "TRUE" in any
          // case gives "1", so a bool true ("True") gives "1" while "1", "yes" or " true" with a
          // space give "0".
          case "BOOLEAN":
            if (Obj == null) {
              return "0";
            } else if (Convert.IsDBNull(Obj)) {
              return "0";
            } else if (Obj.ToString().Trim().Length == 0) {
              return "0";
            } else if (Obj.ToString().ToUpper() == "TRUE") {
              return "1";
            } else {
              return "0";
            }
          // Numeric types return a string: "0" for null, DBNull or blank text, otherwise the
          // value's own text with no numeric check, so "abc" comes back as "abc".
          case "INTEGER":
          case "BYTE":
          case "DOUBLE":
          case "LONG":
          case "SINGLE":
          case "DECIMAL":
            if (Obj == null) {
              return "0";
            } else if (Convert.IsDBNull(Obj)) {
              return "0";
            } else if (Obj.ToString().Trim().Length == 0) {
              return "0";
            } else { //normal integer
              return Obj.ToString();
            }
          // Null or DBNull becomes ""; whitespace-only input is returned as its string, e.g. "  "
          // stays "  "; any other value is returned as the original object, not its text.
          case "STRING":
          case "OBJECT":
            if (Obj == null) {
              return "";
            } else if (Convert.IsDBNull(Obj)) {
              return "";
            } else if (Obj.ToString().Trim().Length == 0) {
              return Obj.ToString();
            } else {
              return Obj;
            }
          // A missing date becomes DateTime.MinValue; anything else, including blank text, is
          // returned unchanged without parsing.
          case "DATE":
            if (Obj == null) {
              return DateTime.MinValue;
            } else if (Convert.IsDBNull(Obj)) {
              return DateTime.MinValue;
            } else {
              return Obj;
            }
          // A missing binary value becomes a zero-length array so callers can read Length without
          // a null check.
          case "BYTEARRAY":
            if (Obj == null) {
              return new byte[0];
            } else if (Convert.IsDBNull(Obj)) {
              return new byte[0];
            } else {
              return Obj;
            }
          // Reads eight bytes as a big-endian unsigned 64-bit number; null or DBNull uses eight
          // zero bytes and gives 0. A value that is not a byte[] throws InvalidCastException, and
          // an array shorter than eight bytes throws IndexOutOfRangeException.
          case "TIMESTAMP":
            byte[] aryDb;
            if (Obj == null) {
              aryDb = new byte[8];
            } else if (Convert.IsDBNull(Obj)) {
              aryDb = new byte[8];
            } else {
              aryDb = (byte[])Obj;
            }

            byte[] aryValue = new byte[8];
            int[] aryBit = new int[64];
            int t = 7;
            ulong lngCal = 0;
            aryValue = aryDb;
            // intCounter is the bit position 0..63 and advances inside the inner loop; t walks the
            // bytes from index 7 down to 0, so byte 7 supplies bits 0-7 and byte 0 bits 56-63.
            // Example: {0,0,0,0,0,0,1,2} gives 2 from byte 7 plus 256 from byte 6, so 258.
            for (int intCounter = 0; intCounter < 64; ) {
              for (int j = 0; j < 8; j++) {
                aryBit[intCounter] = ((aryValue[t] & (1 << j)) == 0) ? 0 : 1;
                if (aryBit[intCounter] == 1) {
                  // Shifting 1UL keeps positions up to 63 in range; shifting an int 1 would wrap
                  // after 32 bits.
                  lngCal += (1UL << intCounter);
                }
                intCounter++;
              }
              t--;
            }
            return lngCal;
          // Any other name, such as "INT" or "BOOL", gives "" whatever Obj holds.
          default:
            return "";
        }

      } catch (Exception E) {
        throw E;
      }
    }
    /// <summary>
    ///  convert dbType
    /// </summary>
    /// <param name="dbType">configuration dbType</param>
    /// <returns>DBType enumeration</returns>
    internal static DBType getDBType(string dbType) {
      // Stays None when the text is null or not recognised.
      DBType dbTypeWk = DBType.None;
      try {
        if (dbType != null) {
          // Matching ignores case but not surrounding spaces, so " Oracle" gives None.
          switch (dbType.ToUpper()) {
            case "SQLSERVER":
              dbTypeWk = DBType.SQLServer;
              break;
            case "ORACLE":
              dbTypeWk = DBType.Oracle;
              break;
            case "OLEDB":
              dbTypeWk = DBType.OleDB;
              break;
            case "MYSQL":
              dbTypeWk = DBType.MySQL;
              break;
            case "POSTGRESQL":
              dbTypeWk = DBType.PostgreSQL;
              break;
            case "ODBC":
              dbTypeWk = DBType.ODBC;
              break;
          }
        }
        return dbTypeWk;
      } catch (Exception e) {
        throw e;
      }
    }

    /// <summary>
    /// convert dbTransactionIsolationLevel
    /// </summary>
    /// <param name="dbTransactionIsolationLevel">configuration dbTransactionIsolationLevel</param>
    /// <returns>dbTransactionIsolationLevel enumeration</returns>
    internal static TransactionIsolationLevel getDBTransactionIsolationLevel(string dbTransactionIsolationLevel) {
      // Stays DBDefault when the text is null or not recognised.
      TransactionIsolationLevel dbTransactionIsolationLevelWK = TransactionIsolationLevel.DBDefault;
      try {
        if (dbTransactionIsolationLevel != null) {
          // Outer spaces are trimmed, so " readCommitted " matches, but "READ COMMITTED" with an
          // inner space gives DBDefault.
          switch (dbTransactionIsolationLevel.Trim().ToUpper()) {
            case "READCOMMITTED":
              dbTransactionIsolationLevelWK = TransactionIsolationLevel.ReadCommitted;
              break;
            case "READUNCOMMITTED":
              dbTransactionIsolationLevelWK = TransactionIsolationLevel.ReadUncommitted;
              break;
            case "REPEATABLEREAD":
              dbTransactionIsolationLevelWK = TransactionIsolationLevel.RepeatableRead;
              break;
            case "SERIALIZABLE":
              dbTransactionIsolationLevelWK = TransactionIsolationLevel.Serializable;
              break;
          }
        }
        return dbTransactionIsolationLevelWK;
      } catch (Exception e) {
        throw e;
      }
    }
    /// <summary>
    /// convert " to ""
    /// </summary>
    /// <param name="content">target string</param>
    /// <returns>convert " to ""</returns>
    public static string chgDoubleQuote(string content) {
      // Null gives ""; each double quote is doubled, e.g. a"b becomes a""b, and the caller adds
      // the surrounding quotes.
      if (content == null) return "";
      return content.Replace(@"""", @"""""");
    }

    /// <summary>
    /// convert ' to ''
    /// </summary>
    /// <param name="content">target string</param>
    /// <returns>convert ' to ''</returns>
    public static string chgQuote(string content) {
      // Doubles single quotes without wrapping, e.g. O'Neil becomes O''Neil; the caller supplies
      // the enclosing quotes.
      if (content == null) return "";
      return content.Replace("'", "''");
    }
    /// <summary>
    /// convert ' to ''
    /// </summary>
    /// <param name="content">target string</param>
    /// <returns>use '  wrap  string and ' to ''</returns>
    public static string FixupQuote(string content) {
      // Escapes and wraps, e.g. O'Neil becomes 'O''Neil'; null gives an empty string, not the
      // literal ''.
      if (content == null) return "";
      return "'" + content.Replace("'", "''") + "'";
    }
    /// <summary>
    /// is PersistObject
    /// </summary>
    /// <param name="pobjDBZOAction">ObjectInstanceAsync or DBZOAction</param>
    /// <returns>is PersistObject flag</returns>
    public static bool IsPersistObject(DBZOAction pobjDBZOAction) {
      // A null action counts as not persistent.
      if (pobjDBZOAction == null) return false;
      // The answer comes from ZOPool.IsPO, keyed by the action's HashCodeID_Unique.
      return ZOPool.IsPO(pobjDBZOAction.HashCodeID_Unique);
    }
    /// <summary>
    /// cut null data from dataset in return empty blank by object type
    /// </summary>
    /// <param name="pobjDataSet">dataset object</param>
    /// <returns>object that cuted null data</returns>
    public static DataSet CutDBNullFromDataSetByString(DataSet pobjDataSet) {
      // Changes the given DataSet in place and returns the same instance; only Char and String
      // columns have DBNull replaced by "", and every other column type, listed or not, is left
      // alone.
      if (pobjDataSet == null) return pobjDataSet;
      for (int W_intCounter1 = 0; W_intCounter1 < pobjDataSet.Tables.Count; W_intCounter1++) {
        for (int W_intCounter2 = 0; W_intCounter2 < pobjDataSet.Tables[W_intCounter1].Rows.Count; W_intCounter2++) {
          for (int W_intCounter3 = 0; W_intCounter3 < pobjDataSet.Tables[W_intCounter1].Columns.Count; W_intCounter3++) {
            // Matches on the CLR type's short name, e.g. typeof(string).Name is "String".
            string NameTypeWK = pobjDataSet.Tables[W_intCounter1].Columns[W_intCounter3].DataType.Name.Trim();
            switch (NameTypeWK) {
              case "Boolean":
                break;
              case "DateTime":
                break;
              case "TimeSpan":
                break;
              case "Byte":
                break;
              case "Decimal":
                break;
              case "Double":
                break;
              case "Int16":
                break;
              case "Int32":
                break;
              case "Int64":
                break;
              case "SByte":
                break;
              case "Single":
                break;
              case "UInt16":
                break;
              case "UInt32":
                break;
              case "UInt64":
                break;
              case "Char":
              case "String":
                if (pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3] == null ||
                  Convert.IsDBNull(pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3])) {
                  // Writing a cell marks an Unchanged row as Modified, so a later data adapter
                  // update treats these rows as changed.
                  pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3] = "";
                }
                break;
            }
          }
        }
      }
      return pobjDataSet;
    }
    /// <summary>
    ///  cut null data from dataset in return null by object type
    /// </summary>
    /// <param name="pobjDataSet">dataset object</param>
    /// <returns> object that cuted null data</returns>
    public static DataSet CutDBNullFromDataSet(DataSet pobjDataSet) {
      // Same in-place walk as CutDBNullFromDataSetByString, but numeric columns also get 0;
      // Boolean, DateTime and TimeSpan cells keep DBNull.
      if (pobjDataSet == null) return pobjDataSet;
      for (int W_intCounter1 = 0; W_intCounter1 < pobjDataSet.Tables.Count; W_intCounter1++) {
        for (int W_intCounter2 = 0; W_intCounter2 < pobjDataSet.Tables[W_intCounter1].Rows.Count; W_intCounter2++) {
          for (int W_intCounter3 = 0; W_intCounter3 < pobjDataSet.Tables[W_intCounter1].Columns.Count; W_intCounter3++) {
            string NameTypeWK = pobjDataSet.Tables[W_intCounter1].Columns[W_intCounter3].DataType.Name.Trim();
            switch (NameTypeWK) {
              case "Boolean":
                break;
              case "DateTime":
                break;
              case "TimeSpan":
                break;
              case "Byte":
              case "Decimal":
              case "Double":
              case "Int16":
              case "Int32":
              case "Int64":
              case "SByte":
              case "Single":
              case "UInt16":
              case "UInt32":
              case "UInt64":
                if (pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3] == null || Convert.IsDBNull(pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3])) {
                  // Like the string replacement, this marks Unchanged rows as Modified.
                  pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3] = 0;
                }
                break;
              case "Char":
              case "String":
                if (pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3] == null ||
                  Convert.IsDBNull(pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3])) {
                  pobjDataSet.Tables[W_intCounter1].Rows[W_intCounter2][W_intCounter3] = "";
                }
                break;
            }
          }
        }
      }
      return pobjDataSet;
    }
    /// <summary>
    /// dataset is null
    /// </summary>
    /// <param name="dataset">DataSet objcet</param>
    /// <returns>is null flag</returns>
    public static bool IsDataSetNull(DataSet dataset) {
      // True for null, for no tables, or when every table is empty; false as soon as any table has
      // a row, e.g. tables with 0 and 3 rows give false.
      if (dataset == null || dataset.Tables.Count == 0) {
        return true;
      }
      for (int i = 0; i < dataset.Tables.Count; i++) {
        if (dataset.Tables[i].Rows.Count > 0) {
          return false;
        }
      }
      return true;
    }
  }
}
