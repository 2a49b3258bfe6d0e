/*
 * Gives a read-only view of the framework's root directory and of where its server, log, page and
 * custom XML configuration files are. All values are read from static DraroNoConfig members at
 * call time.
 */
using com.drarono.server.config;

namespace com.drarono.server.monitor {
    /// <summary>
    /// DraroNo.xmlの情報を監視するクラス
    /// </summary>
    public class DraroNoMonitor {
        //Attributeの名称
        public const string NAME = "DraroNoMonitor_83465467567847673654611344";

        public DraroNoMonitor() {
        }

        /// <summary>
        /// DraroNoインフレワークのルーート場所
        /// </summary>
        public string DirPath {
            get {
                // CustomXMLParser puts this root in front of any path that starts with a slash.
                return DraroNoConfig.DirPath;
            }
        }

        /// <summary>
        /// DraroNoインフレワークのサーバ設定ファイルの場所
        /// </summary>
        public string Server {
            get {
                // Reads Path from a DraroNoConfig member, so it throws NullReferenceException if
                // that member is null; the same holds for Log, Page and CustomXML.
                return DraroNoConfig.Server.Path;
            }
        }

        /// <summary>
        /// DraroNoインフレワークのログ設定ファイルの場所
        /// </summary>
        public string Log {
            get {
                return DraroNoConfig.Log.Path;
            }
        }

        /// <summary>
        /// DraroNoインフレワークのページ設定ファイルの場所
        /// </summary>
        public string Page {
            get {
                return DraroNoConfig.Page.Path;
            }
        }

        /// <summary>
        /// DraroNoインフレワークの任意XML設定ファイルの場所
        /// </summary>
        public string CustomXML {
            get {
                return DraroNoConfig.CustomXML.Path;
            }
        }
    }
}
