/*
 * Process-wide static settings that many parts of the program read and change. They cover database
 * kinds and default connection strings, the current connection, search and replace text, SQL text,
 * output options and Excel export colours. GMain overwrites many of the defaults at startup from
 * the setup file and the registry. IsDBValid tests the current connection lazily.
 */
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using com.drarono.util;

namespace DraroNo
{
	/// <summary>
	/// 設定
	/// </summary>
	class GVals
	{
		
		//Core
		public const string INIFile = "setup.ini";
		public const string INISetup = "setup";
		public const string MySQL = "MySQL";
		public const string SQLServer2005 = "SQLServer2005";
		public const string SQLServer = "SQLServer";
		public const string Oracle = "Oracle";
		public const string ODBC = "ODBC";
		public const string PostgreSQL= "PostgreSQL";
		public const string AccessDB = "AccessDB";
		public const string Var= "''";
		public const string Custom_Pre= "CustomPre";
		public const string Custom_Back= "CustomBack";

		public const string UPDATE_URL= "http://www.vendor.example/ver.php";
		
		public const string DRARONO_OFFICIAL_URL= "http://www.vendor.example/";
		
		public const string DRARONO_HELP_PAGE= "http://www.vendor.example/main.php?pageid=11";
		
		public const string DraroNo_KifuHomePage= "http://www.vendor.example/kifu.htm";

		public static System.Drawing.Font ContentFont = new System.Drawing.Font("ＭＳ ゴシック",9, FontStyle.Regular);
		public static int FindCmdType= 0;
		
		public static bool ContentColorShow= true;
		
		public static bool DataGridResultShow= false;

		public static bool UpdateCheck= true;
		
		
		public static string FindContent= "";
		
		public static bool Find_DaisyoMoji_Flg= false;
		
		public static string ReplaceContent= "";

		
		/// <summary>
		/// These are per-kind default strings. IsDBValid tests DBString together with DBType, and
		/// GMain loads both of those from the registry.
		/// </summary>
		public static string MySQLString= "server=127.0.0.1;port=3306;user id=root;password=;database=test;allowzerodatetime=no;convertzerodatetime=yes;charset=latin1;";
		
		public static string SQLServerString= "Server=127.0.0.1;UID=sa;PWD=sa;Database=wms;Connect Timeout=7200;";
		
		public static string OracleString= "Data Source=orcl;User ID=system;Password=manager;";
		
		public static string ODBCString= "DSN=newmydb;UID=sa;DATABASE=mydb;PWD=sa;Connect Timeout=1030;";
		
		public static string PostgreSQLString="SERVER=localhost;DATABASE=testdb;TIMEOUT=1024;USER ID=pgadmin;PASSWORD=password;Encoding=UNICODE;";

		public static string AccessDBString="Provider=Microsoft.Jet.OLEDB.4.0;Data Source=db1.mdb;";
				
		public static string DBString= "";

		public static int DBIndex= 0;
		
		public static int DNSIndex= 0;

		public static string DBType="";
		
		public static System.Collections.ArrayList DBAllTablesSort= new System.Collections.ArrayList();
		
		/// <summary>
		/// Public backing store of DBAllTables, so reading or writing either name reaches the same
		/// table.
		/// </summary>
		public static System.Collections.Hashtable mobjDBAllTables= new System.Collections.Hashtable();
		
		public static System.Collections.Hashtable DBAllTables
		{
			get
			{
				return mobjDBAllTables;
			}	
			set
			{
				mobjDBAllTables= value;
			}
		}
		
		/// <summary>
		/// Set once a connection test has passed, and nothing in this class clears it.
		/// </summary>
		private static bool blnDBTestFlg= false;

		private static bool blnIsDBValid= false;

		public static bool IsDBValid
		{
			get
			{
				// A false flag is returned without a test. A true flag is checked once with
				// GCom.TestDBConnection: success is remembered, so later reads and later true
				// settings skip the test, while an exception turns the flag false.
				if(blnIsDBValid)
				{
					if(blnDBTestFlg)
					{
						return blnIsDBValid;
					}
					else
					{
						try
						{
							GCom.TestDBConnection(DBString, DBType);
							blnDBTestFlg= true;
							return blnIsDBValid;
						}
						catch
						{
							blnIsDBValid= false;
							return blnIsDBValid;
						}
					}
				}
				else
				{
					return blnIsDBValid;
				}
			}
			set
			{
				blnIsDBValid= value;
			}
		}
		
		public static System.Collections.ArrayList SelectedTables= new System.Collections.ArrayList();
		
		public static string SingleSQL= "";
		
		public static bool IsComment= false;
		
		public static string MultiSQL= "";

		public static bool SQL_Run = false;
		
		
		/// <summary>
		/// Defaults to 500 and is replaced by the registry value maxsearchcount when that parses as
		/// an integer.
		/// </summary>
		public static int MAX_KENSAKU_COUNT= 500;
		//ページ情報を保存する
		public static System.Drawing.Printing.PageSettings DefaultPageSettings = new System.Drawing.Printing.PageSettings();	
		public static bool DB_KAKUTEI_CLICK = false;

		public static string Custom_PreString= "";

		public static string Custom_BackString ="";

		public static string Custom_SpaceCount= "CustomSpaceCount";

		/// <summary>
		/// Receives the SpaceCount value from the setup file, or "0" when that value is not a
		/// number.
		/// </summary>
		public static string Custom_SpaceCountString= "";

		public static bool AutoCommitFlg= false;
		
		public static InputLanguage  JapaneseIMEInputLanguage = null;
		
		public static string MacroFileOutputPath= "";

		/// <summary>
		/// HTML-style colour strings, and GMain replaces each one from the setup file when its key
		/// is found.
		/// </summary>
		public static string EXCELOUTFORMATHEADERBGCOLOR = "#c0c0c0";
		public static string EXCELOUTFORMATBORDERCOLOR = "#c0c0c0";
		public static string EXCELOUTFORMATTABLEBGCOLOR = "#ffffff";
		public static string EXCELOUTFORMATHEADERCOLOR = "#000000";
		public static string EXCELOUTFORMATTABLECOLOR = "#000000";
		
	}
}
