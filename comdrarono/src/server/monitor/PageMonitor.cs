/*
 * Gives a read-only view of the page forward groups held in static PageConfig.
 */
using System.Collections;

using com.drarono.server.config;

namespace com.drarono.server.monitor {
    /// <summary>
    /// Application-pages.xmlの情報を監視するクラス
    /// </summary>
    public class PageMonitor {
        //Attributeの名称
        public const string NAME = "PageMonitor_81834432534123677878685634";

        public PageMonitor() {
        }

        /// <summary>
        /// ページ情報
        /// </summary>
        public PageForwards Forwards {
            get {
                // PageXMLParser assigns a Forwards group that has no Name to this member, and
                // passes named groups to PageConfig.addForwards.
                return PageConfig.Forwards;
            }
        }

        /// <summary>
        /// ページ情報
        /// </summary>
        public Hashtable Forwardses {
            get {
                return PageConfig.Forwardses;
            }
        }
    }
}
