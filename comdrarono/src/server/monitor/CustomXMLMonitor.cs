/*
 * Gives a read-only view of the custom XML configuration held in static CustomXMLConfig members;
 * it stores nothing itself.
 */
using System.Collections;

using com.drarono.server.config;

namespace com.drarono.server.monitor {
    /// <summary>
    /// Application-custom.xmlの情報を監視するクラス
    /// </summary>
    public class CustomXMLMonitor {
        //Attributeの名称
        public const string NAME = "CustomXMLMonitor_0089112037123469837123408342";

        public CustomXMLMonitor() {
        }

        /// <summary>
        /// 任意XML情報
        /// </summary>
        public CustomSection Section {
            get {
                // CustomXMLParser assigns a section that has no Name to this member and hands
                // named sections to CustomXMLConfig.addCustomXMLSection.
                return CustomXMLConfig.CustomXMLSection;
            }
        }

        /// <summary>
        /// 任意XML情報
        /// </summary>
        public Hashtable Sectiones {
            get {
                return CustomXMLConfig.CustomXMLSectiones;
            }
        }

        /// <summary>
        /// 任意XMLにあのパスを監視する
        /// </summary>
        public Hashtable Links {
            get {
                // CustomXMLParser passes every file path it parses to CustomXMLConfig.addLink.
                return CustomXMLConfig.Links;
            }
        }
    }
}
