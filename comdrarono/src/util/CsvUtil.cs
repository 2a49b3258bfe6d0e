using System.Text;
using System.Data;
using com.drarono.io.file;

namespace com.drarono.util {
  /// <summary>
  /// CSV utility functions 
  /// </summary>
  public class CsvUtil {
    /// <summary>
    /// Dataset to csv file 
    /// </summary>
    /// <param name="csvfilepath">csv file path</param>
    /// <param name="dataSet">DataSet object</param>
    /// <param name="separator">Field Seperator</param>
    /// <param name="headeroutflg">Header out flag</param>
    /// <param name="datadbquotationwrapflg">data double quotation wrap flag</param>
    public static void DataSetToCsv(string csvfilepath, DataSet dataSet, string separator, bool headeroutflg, bool datadbquotationwrapflg) {
      // The whole text of every table is built in memory and written once at the end, so nothing
      // is written if any step before the write throws.
      StringBuilder W_StrBuilder = new StringBuilder();
      // A null or empty path, or a null DataSet, writes nothing and creates no file.
      if ( !(StringUtil.IsNullOrZeroLengthString( csvfilepath ) )&&(dataSet!=null)) {
        // All tables go into one file one after another, each with its own header row when headers
        // are on, and nothing marks where one table ends.
        for (int i = 0; i < dataSet.Tables.Count; i++) {
          if (headeroutflg) {
            for (int j = 0; j < dataSet.Tables[i].Columns.Count; j++) {
              // The separator goes between fields only, never after the last one, for the header
              // and for each data row alike.
              if (j < dataSet.Tables[i].Columns.Count - 1) {
                W_StrBuilder.Append(@dataSet.Tables[i].Columns[j].ColumnName + separator);
              } else {
                W_StrBuilder.Append(@dataSet.Tables[i].Columns[j].ColumnName + "");
              }

            }
            W_StrBuilder.Append("\r\n");
          }
          for (int j = 0; j < dataSet.Tables[i].Rows.Count; j++) {
            for (int k = 0; k < dataSet.Tables[i].Columns.Count; k++) {
              if (k < dataSet.Tables[i].Columns.Count - 1) {
                if (datadbquotationwrapflg) { //if data double quotation wrap ,so data field will wrapped by double quotation
                  // A double quote inside a value is doubled, as the CSV standard asks, and a
                  // DBNull value becomes an empty field.
                  W_StrBuilder.Append("\"" + DBUtil.chgDoubleQuote("" + dataSet.Tables[i].Rows[j][k]) + "\"" + separator);
                } else {
                  W_StrBuilder.Append("" + dataSet.Tables[i].Rows[j][k] + "" + separator);
                }
              } else {
                if (datadbquotationwrapflg) {
                  W_StrBuilder.Append("\"" + DBUtil.chgDoubleQuote("" + dataSet.Tables[i].Rows[j][k]) + "\"");
                } else {
                  W_StrBuilder.Append("" + dataSet.Tables[i].Rows[j][k] + "");
                }
              }
            }
            W_StrBuilder.Append("\r\n");
          }

        }
        FileIO W_FileIO = new FileIO();
        lock (W_FileIO) {
          // FileMode.Create replaces any file already at the path.
          W_FileIO.OStringFileDefault(csvfilepath, W_StrBuilder.ToString(), System.IO.FileMode.Create);
        }
      }
    }
    /// <summary>
    /// Dataset to csv file 
    /// Conform to the csv file standard: header row and data in double quotation
    /// </summary>
    /// <param name="csvfilepath">csv file path(output file name)</param>
    /// <param name="dataSet">DataSet object</param>
    public static void DataSetToCsv(string csvfilepath, DataSet dataSet) {
      // Uses a comma separator, writes a header row and wraps every data field in double quotes.
      DataSetToCsv(csvfilepath, dataSet, ",", true, true);
    }
  }
}
