/*
 * Holds the server's log settings as strings: the output path, on/off flags for logging, debug and
 * SQL output, and the output format, with PLAIN, SINGLE and MULTI defined as format names. The
 * defaults are C:/ for the path, TRUE for the three flags, and empty for the format.
 */
using System;

using com.drarono.util;

namespace com.drarono.server.config {
	/// <summary>
	/// Summary description for ServerLog.
	/// </summary>
	public class ServerLog {
		private string stLogPath = "C:/";
		private string mstrEnable = "TRUE";
		private string stDebug = "TRUE";
		private string mstrSql = "TRUE";
		private string mstrFormat = "";

        //ログ出力フォーマット
        public const string PLAIN = "PLAIN";
        public const string SINGLE = "SINGLE";
        public const string MULTI = "MULTI";

		public ServerLog() {
		}

		public string LogPath {
			get {
				return stLogPath;
			}
			set {
				this.stLogPath = value;
			}
		}

		public string Enable {
			get {
                // A null or empty stored value reads back as TRUE, although the setter stores
                // anything, including null.
                if (StringUtil.IsNullOrZeroLengthString(mstrEnable)) {
                    return "TRUE";
                } else {
                    return mstrEnable;
                }
			}
			set {
				this.mstrEnable = value;
			}
		}

		public string Debug {
			get {
				return stDebug;
			}
			set {
				// Upper-cases the value, so "true" is stored as TRUE. Null becomes an empty
				// string, whereas Sql and Format keep their old value when given null.
				if (value != null) {
					this.stDebug = value.ToUpper();
				} else {
					this.stDebug = "";
				}
			}
		}

		public string Sql {
			get {
                return mstrSql;
			}
			set {
                if (value != null)
                {
                    this.mstrSql = value.ToUpper();
                }
			}
		}

		public string Format {
			get {
				return mstrFormat;
			}
			set {
                if (value != null)
                {
                    this.mstrFormat = value.ToUpper();
                }
			}
		}
	}
}
