/*
 * Base form that tags log output with a program ID. Subclasses set PgID and call the writeLogger
 * overloads, which hand everything to Logger: text lines get a timestamp and the ID prepended, and
 * exceptions receive the ID when they carry none.
 */
using System;
using System.Windows.Forms;

using com.drarono.exception;
using com.drarono.util;
using com.drarono.log;

namespace com.drarono.win {
    /// <summary>
    /// WINDOWSの窓を処理の基礎クラス
    /// </summary>
    public class WinForm : System.Windows.Forms.Form {

        /// <summary>
        /// このページID
        /// </summary>
        private string stPgID = "";

        /// <summary>
        /// PgIDを取得または設定する
        /// </summary>
        protected string PgID {
            // A null or whitespace-only ID reads as an empty string, so log prefixes never contain
            // null; e.g. setting "  " yields "".
            get {
                if (stPgID != null &&
                    stPgID.Trim().Length > 0) {
                    return stPgID;
                } else {
                    return "";
                }
            }
            set {
                stPgID = value;
            }
        }

        /// <summary>
        /// Loggerに出力する
        /// </summary>
        /// <param name="content">ログ内容</param>
        protected void writeLogger(string content) {
            // Builds a bracketed yyyy-MM-dd HH:mm:ss timestamp, the ID in corner brackets, the
            // content and a CRLF, so each call writes one terminated line.
            Logger.writeLogger(
                "[" +
                DateTimeUtil.convertDateTime(
                    DateTime.Now, "yyyy-MM-dd HH:mm:ss") +
                "]「" + PgID + "」" +
                content +
                "\r\n");
        }

        /// <summary>
        /// 独自ログに出力する
        /// </summary>
        /// <param name="logFilePre">ログファイル名</param>
        /// <param name="logContent">ログ内容</param>
        protected void writeLogger(string logFilePre, string logContent) {
            // Same line format; concatenating with an empty string turns a null file prefix into
            // an empty one before it reaches Logger.
            Logger.writeLogger(
                logFilePre + "",
                "[" +
                DateTimeUtil.convertDateTime(
                    DateTime.Now, "yyyy-MM-dd HH:mm:ss") +
                "]「" + PgID + "」" +
                logContent +
                "\r\n");
        }

        /// <summary>
        /// 独自ログに出力する
        /// </summary>
        /// <param name="logName">独自ログファイル</param>
        /// <param name="lzException">LZException</param>
        protected void writeLogger(string logName, LZException lzException) {
            // Fills in the form's ID only when the exception has none, keeping an ID set where it
            // was raised.
            if (lzException.PgID == null ||
                lzException.PgID.Trim().Length == 0) {
                lzException.PgID = PgID;
            }

            Logger.writeLogger(logName, lzException);
        }

        /// <summary>
        /// Loggerに出力する
        /// </summary>
        /// <param name="lzException">LZException</param>
        protected void writeLogger(LZException lzException) {
            if (lzException.PgID == null ||
                lzException.PgID.Trim().Length == 0) {
                lzException.PgID = PgID;
            }

            Logger.writeLogger(lzException);
        }
    }
}
