/*
 * Gives a read-only view of the loaded application configuration. The server name, log and mail
 * settings, connection pools and server state come from static ApplicationConfig members, and the
 * in-use connection count comes from ConnectionFactory. The monitor holds no state of its own, so
 * each read returns whatever those static members hold at that moment. NAME is a fixed identifier
 * string.
 */
using System.Collections;

using com.drarono.server.config;
using com.drarono.db;
using com.drarono.db.connpool;

namespace com.drarono.server.monitor {
    /// <summary>
    /// Application.configの情報を監視するクラス
    /// </summary>
    public class ApplicationMonitor {
        //Attributeの名称
        public const string NAME = "ApplicationMonitor_81452534523456467645677234";

        public ApplicationMonitor() {
        }

        /// <summary>
        /// DraroNoインフレワークの起動のサーバの名称
        /// </summary>
        public string ServerName {
            get {
                return ApplicationConfig.ServerName;
            }
        }

        /// <summary>
        /// 出力ログの設定
        /// </summary>
        public ServerLog ServerLogSetup {
            get {
                return ApplicationConfig.ServerLogSetup;
            }
        }

        /// <summary>
        /// メール送信の設定
        /// </summary>
        public Mail MailSetUp {
            get {
                return ApplicationConfig.MailSetup;
            }
        }

        /// <summary>
        /// コネクションプールの情報
        /// </summary>
        public Hashtable ConnectionPools {
            get {
                return ApplicationConfig.ConnectionPools;
            }
        }

        /// <summary>
        /// 該当なコネクションプールから、現在使用しているコネクション数を返す
        /// </summary>
        /// <param name="connectionPoolName">該当なコネクションプール名称</param>
        /// <returns></returns>
        public int getConnectionInUseCount(string connectionPoolName) {
            // Passes the pool name straight to ConnectionFactory; how an unknown name is handled
            // is decided there.
            return ConnectionFactory.getConnectionInUseCount(connectionPoolName);
        }

        /// <summary>
        /// DraroNoインフレワークのステート
        /// </summary>
        public AppServerStateEnum AppServerStateEnum {
			get {
				return ApplicationConfig.AppServerState;
			}
		}
    }
}
