/*
 * Stores log patterns: one default string plus a table of named patterns, all static and shared,
 * with getters that throw when the requested pattern is blank.
 */
using System;
using System.Collections;

namespace com.drarono.server
{
    /// <summary>
    /// This is LogConfig class.
    /// </summary>
    internal class LogConfig
	{
        private static System.String stLogContent = "";
        private static System.Collections.Hashtable soLogContent = new System.Collections.Hashtable();

        internal static System.String LogContent
        {
            set
            {
                stLogContent = value;
            }

            get
            {
                return stLogContent;
            }
        }

        internal static System.Collections.Hashtable LogContents
        {
            set
            {
                soLogContent = value;
            }

            get
            {
                return soLogContent;
            }
        }

        /// <summary>
        /// A null key, null content or a name already present is ignored, so the first pattern
        /// added under a name is kept.
        /// </summary>
        internal static void addLog(System.String key, System.String content)
        {
            try
            {
                if ((key != null) && (content != null) && (!soLogContent.ContainsKey(key)))
                {
                    soLogContent.Add(key, content);
                }
            }
            catch(System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Throws for a null, empty or whitespace-only default pattern rather than returning it.
        /// </summary>
        public static string getLog()
        {
            if (stLogContent == null || stLogContent.Trim().Length == 0)
                throw new System.Exception("デフォールトログパターンは空値です。");

            return stLogContent;
        }
        public static string getLog(System.String logName) {
            if (logName != null && logName.Trim().Length != 0)
            {
                // Convert.ToString turns a missing entry (null) into an empty string, so an
                // unknown name reaches the blank check below and throws with the same message as
                // an empty pattern.
                string tostring = Convert.ToString(soLogContent[logName]);
                if (tostring == null || tostring.Trim().Length == 0)
                    throw new System.Exception("「" + logName + "」ログパターンは空値です。");
                return tostring;
            }
            else
                throw new System.Exception("「" + logName + "」ログパターンは空値です。");
        }
	}
}
