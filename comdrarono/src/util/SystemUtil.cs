/*
 * Gives static access to settings and services: it reads and sets values held on
 * ApplicationConfig, formats address bytes, stamps log text before handing it to Logger, and
 * forwards custom XML setting calls to CustomXMLConfig with the same arguments. GetDomainUserInfo
 * combines session names from Windows Forms with a WinNT directory lookup, and the CopyArray
 * overloads build new ArrayLists. The class keeps no fields of its own; every setter writes
 * straight into static ApplicationConfig members, so the change is seen by any later reader in the
 * process.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using com.drarono.server;
using com.drarono.server.config;
using com.drarono.log;
using System.Net;
using System.DirectoryServices;
using System.Security.Principal;
namespace com.drarono.util
{
	/// <summary>
	///     システムレベルのユーティリティー
	/// </summary>
	/// <update>2005/08/31</update>
	/// <version>1.0.0</version>
	public class SystemUtil
	{
		/// <summary>
		///     ApplicationConfig.LogPathプロパティを読みます
		/// </summary>
        public static string GetLogPath()
        {
            return ApplicationConfig.LogPath;
        }

        	/// <summary>
		///     　IPアドレスを引数にとり
		///     　StringにIPアドレスを代入したものを返す
		/// </summary>
		/// <param name="pobjIPAddress">
		///      　IPアドレス
		/// </param>
		/// <returns>
		///     　IPアドレス（０．０．０．０）
		/// </returns>
		public static string GetLocalIPAddress(IPAddress pobjIPAddress)
		{
			byte[] arrbytData;
			string strIPAddress = "";
			arrbytData = pobjIPAddress.GetAddressBytes();
			for (int cnt = 0; cnt < arrbytData.Length;cnt++)
            {
                if (cnt != arrbytData.Length - 1)
                {
                    strIPAddress = strIPAddress + arrbytData[cnt] + ".";
                }
                else
                {
                    strIPAddress = strIPAddress + arrbytData[cnt] + "";
                }

			}

			return strIPAddress;
		}

		/// <summary>
		/// AP内部ログ出力(情報出力アプリケーション用の一般ログ)
		/// </summary>
		/// <param name="content">
		/// ログ出力内容
		/// </param>
		internal static void WriteLogger(string content)
		{
			// Prefixes the current local time as "[yyyy-MM-dd HH:mm:ss] " and ends the entry with
			// CRLF, so callers pass bare text without a newline.
			Logger.writeLogger("[" + DateTimeUtil.convertDateTime(System.DateTime.Now,
				"yyyy-MM-dd HH:mm:ss") + "] " + content + "\r\n");
		}

		/// <summary>
		/// 内部ログ出力(汎用)
		/// </summary>
		/// <param name="logFilePre">
		///     ファイルプレフィックス
		/// </param>
		/// <param name="content">
		///     ログ内容
		/// </param>
		public static void WriteLogger(string logFilePre, string content)
		{
			string FILE_PRE = logFilePre;
			// Uses the same timestamp and CRLF framing as the one-argument overload; logFilePre
			// goes to Logger unchanged as the file prefix.
			Logger.writeLogger(FILE_PRE, "[" + DateTimeUtil.convertDateTime(System.DateTime.Now,
				"yyyy-MM-dd HH:mm:ss") + "] " + content + "\r\n");
		}
        /// <summary>
        ///     server.xmlのデバット ==TRUE
        /// </summary>
        public static void SetServerLogDebugToTrue()
        {
            // Flags are stored as the text "TRUE" or "FALSE", not as bool values.
            ApplicationConfig.ServerLogSetup.Debug = "TRUE";
        }
        /// <summary>
        ///     server.xmlのデバット ==FALSE
        /// </summary>
        public static void SetServerLogDebugToFalse()
        {
            ApplicationConfig.ServerLogSetup.Debug = "FALSE";
        }
        /// <summary>
        ///     server.xmlのSql ==TRUE
        /// </summary>
        public static void SetServerLogSqlToTrue()
        {
            ApplicationConfig.ServerLogSetup.Sql = "TRUE";
        }
        /// <summary>
        ///     server.xmlのSql ==FALSE
        /// </summary>
        public static void SetServerLogSqlToFalse()
        {
            ApplicationConfig.ServerLogSetup.Sql = "FALSE";
        }

        /// <summary>
        ///     server.xmlのFormat
        /// </summary>
        /// <returns></returns>
        public static string GetServerLogFormat()
        {
            return ApplicationConfig.ServerLogSetup.Format;
        }
        public static bool IsLogDebugTrue()
        {
            // The match is exact and case-sensitive, so "true" or "True" give false. This reads
            // ApplicationConfig.Debug, not the ServerLogSetup.Debug member written by the setters
            // above.
            if (ApplicationConfig.Debug == "TRUE")
            {
                return true;
            }
            return false;
        }

        public static bool IsLogSqlTrue()
        {
            // Same exact "TRUE" comparison, on ApplicationConfig.Sql rather than
            // ServerLogSetup.Sql.
            if (ApplicationConfig.Sql == "TRUE")
            {
                return true;
            }
            return false;
        }

        #region カスタムXMLファイルの操作
        /// <summary>
        /// Each method in this region passes its arguments straight to the CustomXMLConfig method
        /// of the same purpose and returns its result unchanged.
        /// </summary>
        public static string FindKeyValue(string key)
        {
            return CustomXMLConfig.getKeyValue(key);
        }
        public static string FindKeyValue(string section, string key)
        {
            return CustomXMLConfig.getKeyValue(section, key);
        }
        public static string FindKeyValueCutNull(string key)
        {
            return CustomXMLConfig.getKeyValueCutNull(key);
        }
        public static string FindKeyValueCutNull(string section, string key)
        {
            return CustomXMLConfig.getKeyValueCutNull(section, key);
        }
        public static void SetKeyValue(string key, string keyvalue)
        {
            CustomXMLConfig.setKeyValue(key, keyvalue);
        }
        public static void SetKeyValue(string section, string key, string keyvalue)
        {
            CustomXMLConfig.setKeyValue(section, key, keyvalue);
        }
        public static void RenameSectionName(string oldname, string newname)
        {
            CustomXMLConfig.RenameSectionName(oldname, newname);
        }
        public static void RenameKeyName(string section, string oldname, string newname)
        {
            CustomXMLConfig.RenameKeyName(section, oldname, newname);
        }
        public static void AddCustomXMLSection(string section, CustomSection customSection)
        {
            CustomXMLConfig.addCustomXMLSection(section, customSection);
        }
        public static void AddKeyValue(string key, string keyvalue)
        {
            CustomXMLConfig.AddKeyValue(key, keyvalue);
        }
        public static void AddKeyValue(string section, string key, string keyvalue)
        {
            CustomXMLConfig.AddKeyValue(section, key, keyvalue);
        }
        public static void DelKeyValue(string key)
        {
            CustomXMLConfig.DelKeyValue(key);
        }
        public static void DelKeyValue(string section, string key)
        {
            CustomXMLConfig.DelKeyValue(section, key);
        }

        #endregion

        public static DomainUserInfoVO GetDomainUserInfo()
        {
            DomainUserInfoVO vo = new DomainUserInfoVO();
            // UserName and UserDomainName come from SystemInformation; the full name comes from
            // the current Windows identity instead.
            vo.UserName = SystemInformation.UserName;
            vo.UserDomainName = SystemInformation.UserDomainName;

            WindowsIdentity id = WindowsIdentity.GetCurrent();
            DirectoryEntry me =
                new DirectoryEntry("WinNT://" + id.Name.Replace("\\", "/"));
            // Throws when the entry has no FullName value, because Value is then null and ToString
            // is called on it.
            vo.FullName = me.Properties["FullName"].Value.ToString();
            return vo;
        }

        #region JustInDatabase Operation
        /// <summary>
        ///     JustInの接続文字列を設定する
        /// </summary>
        /// <param name="justInConnectionString"></param>
        public static void SetJustInConnectionString(string justInConnectionString)
        {
            // ApplicationConfig is static, so every later reader of the connection string in this
            // process gets the new value.
            ApplicationConfig.JustInConnectionString = justInConnectionString;
        }
        #endregion

        #region ArrayListのArray相互の変換のこういうメソッド
        /// <summary>
        ///     ArrayListを新しいArrayListに複製する.
        /// </summary>
        public static ArrayList CopyArray(ArrayList srcArrayList)
        {
            // Copies references only: the new list can be changed on its own, but its elements are
            // the same objects as in srcArrayList.
            ArrayList objArray = new ArrayList();
            for (int i = 0; i < srcArrayList.Count; i++)
            {
                objArray.Add(srcArrayList[i]);
            }
            return objArray;
        }
        /// <summary>
        ///     オブジェクト[]を新しいArrayListに複製する.
        /// </summary>
        public static ArrayList CopyArray(object[] objarray)
        {
            // Same shallow copy from an object array; a null argument throws.
            ArrayList objArray = new ArrayList();
            for (int i = 0; i < objarray.Length; i++)
            {
                objArray.Add(objarray[i]);
            }
            return objArray;
        }

        #endregion
	}
    /// <summary>
    /// DomainユーザーのVOクラス
    /// </summary>
    public class DomainUserInfoVO
    {
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName;
        /// <summary>
        /// ドメイン名
        /// </summary>
        public string UserDomainName;
        /// <summary>
        /// ユーザーのフルネーム
        /// </summary>
        public string FullName;
        /// <summary>
        /// All three fields stay null until GetDomainUserInfo fills them.
        /// </summary>
        public DomainUserInfoVO()
        {
        }
    }
}
