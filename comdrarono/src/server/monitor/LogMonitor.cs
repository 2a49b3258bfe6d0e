/*
 * Gives a read-only view of the log texts held in static LogConfig.
 */
using System.Collections;

using com.drarono.server.config;

namespace com.drarono.server.monitor {
    /// <summary>
    /// Application-log.xmlの情報を監視するクラス
    /// </summary>
    public class LogMonitor {
        //Attributeの名称
        public const string NAME = "LogMonitor_81834734534505982308578934";

        public LogMonitor() {
        }

        /// <summary>
        /// ログ情報
        /// </summary>
        public string LogContent {
            get {
                // LogXMLParser stores here the CDATA of a Log element that has no Name, and passes
                // named ones to LogConfig.addLog.
                return LogConfig.LogContent;
            }
        }

        /// <summary>
        /// ログ情報
        /// </summary>
        public Hashtable LogContents {
            get {
                return LogConfig.LogContents;
            }
        }
    }
}
