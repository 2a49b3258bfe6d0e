/*
 * Parses the server XML file into ApplicationConfig. The root Server element sets the server name,
 * Server.Log builds a ServerLog with defaults, and Server.Mail.SmtpServer builds a Mail. Each
 * Server.AdonetConnectionPool element builds a pool definition that is registered by name.
 * Elements are matched with the same upper-cased dotted path stack as the top-level parser, so tag
 * case is ignored but nesting must be exact. A later log or mail element replaces the earlier
 * setting, while pools accumulate, and a pool whose name is already registered is dropped by
 * addConnectionPool.
 */
using System;
using System.Xml;
using Encoding = System.Text.Encoding;
using com.drarono.server.config;


namespace com.drarono.server.xml
{
	
	/// <summary>
	/// Serverの設定ファイルを解析する
	/// </summary>
	internal class ServerXMLParser : XMLParser
	{
		
		public ServerXMLParser() : base()
		{
		}
		
		public override void  parseXML(System.String fileXML)
		{
			System.String valueXML = "";
			ServerLog sLog = new ServerLog();
			Mail sMail = new Mail();
			ADONETConnectionPool sConnectionPool = new ADONETConnectionPool();
			
			XmlTextReader reader = null;
			try
			{
                reader = new XmlTextReader(fileXML);
                // As in the top-level parser, external resources are not resolved.
                reader.XmlResolver = null;
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						
						case System.Xml.XmlNodeType.Element: 
							addNode(reader.Name);

							switch (getCurPath().ToUpper())
							{					
								case "SERVER": 
									valueXML = reader.GetAttribute("Name");
									// A missing Name attribute stores an empty server name.
									valueXML = (valueXML == null)?"":valueXML;
									ApplicationConfig.ServerName = valueXML;
									break;
								
									
								case "SERVER.LOG": 
									sLog = new ServerLog();
									sLog.LogPath = reader.GetAttribute("Path");
									sLog.LogPath = (sLog.LogPath == null)?"":sLog.LogPath.Trim();
									// Path is mandatory. A missing or blank value stops parsing,
									// whereas the other log attributes fall back to defaults.
									if (sLog.LogPath.Trim().Length == 0)
									{
										throw new System.Exception("サーバ.ログ.パースは空値です。");
									}
									// Uses the same leading-slash mapping to the application root
									// as the top-level parser. Outside an HTTP context the
									// unmapped path is kept and then converted.
									if (sLog.LogPath.Trim().StartsWith("/"))
									{
										try
										{
											sLog.LogPath = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + sLog.LogPath.Trim();
										}
										catch
										{
										}
									}
									sLog.LogPath = com.drarono.util.FileUtil.convertFilePath(sLog.LogPath.Trim());
									
									// Enable, Debug, Sql and Format are trimmed and upper-cased. A
									// missing or blank value defaults to TRUE, FALSE, TRUE and
									// PLAIN in that order. For example, Debug=" true " is stored
									// as "TRUE".
									sLog.Enable = reader.GetAttribute("Enable");
									sLog.Enable = (sLog.Enable == null)?"":sLog.Enable.Trim().ToUpper();
									if (sLog.Enable.Trim().Length == 0)
									{
										sLog.Enable = "TRUE";
									}
									
									sLog.Debug = reader.GetAttribute("Debug");
									sLog.Debug = (sLog.Debug == null)?"":sLog.Debug.Trim().ToUpper();
									if (sLog.Debug.Trim().Length == 0)
									{
										sLog.Debug = "FALSE";
									}
									
									sLog.Sql = reader.GetAttribute("Sql");
									sLog.Sql = (sLog.Sql == null)?"":sLog.Sql.Trim().ToUpper();
									if (sLog.Sql.Trim().Length == 0)
									{
										sLog.Sql = "TRUE";
									}
									
									sLog.Format = reader.GetAttribute("Format");
									sLog.Format = (sLog.Format == null)?"":sLog.Format.Trim().ToUpper();
									if (sLog.Format.Trim().Length == 0)
									{
										sLog.Format = "PLAIN";
									}
									
									// Replacing the log setting changes what
									// ApplicationConfig.LogPath, Debug and Sql return from here
									// on.
									ApplicationConfig.ServerLogSetup = sLog;
									break;
								
									
								// Each SmtpServer element replaces the whole mail setting, and a
								// missing IP attribute is stored as empty.
								case "SERVER.MAIL.SMTPSERVER": 
									sMail = new Mail();
									valueXML = reader.GetAttribute("IP");
									valueXML = (valueXML == null)?"":valueXML.Trim();
									sMail.SMTPServerIP = valueXML;
									ApplicationConfig.MailSetup = sMail;
									break;
								
									
								case "SERVER.ADONETCONNECTIONPOOL": 
									sConnectionPool = new ADONETConnectionPool();
									
									//コネクションプルー名称
									valueXML = reader.GetAttribute("ConnectionPoolName");
									valueXML = (valueXML == null)?"":valueXML.Trim();
									if (valueXML.Trim().Length == 0)
									{
										throw new System.Exception("コネクションプルー名称(ConnectionPoolName)は空値です。");
									}
									sConnectionPool.ConnectionPoolName = reader.GetAttribute("ConnectionPoolName");
									
									//コネクションプルーに増加度合
									valueXML = reader.GetAttribute("CapacityIncrement");
									valueXML = (valueXML == null)?"":valueXML.Trim();
									if (valueXML.Trim().Length == 0)
									{
										valueXML = "1";
									}
									else
									{
										if (!com.drarono.util.NumberUtil.isInteger(valueXML))
										{
											throw new System.Exception("コネクションプルーに増加度合(CapacityIncrement)は数値形ではありません。");
										}
									}
									sConnectionPool.CapacityIncrement = System.Int32.Parse(valueXML);
									
									//初期コネクション数
									valueXML = reader.GetAttribute("InitialCapacity");
									valueXML = (valueXML == null)?"":valueXML.Trim();
									if (valueXML.Trim().Length == 0)
									{
										valueXML = "1";
									}
									else
									{
										if (!com.drarono.util.NumberUtil.isInteger(valueXML))
										{
											throw new System.Exception("初期コネクション数(InitialCapacity)は数値形ではありません。");
										}
									}
									sConnectionPool.InitialCapacity = System.Int32.Parse(valueXML);
									
									//最大コネクション数
									valueXML = reader.GetAttribute("MaxCapacit");
									valueXML = (valueXML == null)?"":valueXML.Trim();
									if (valueXML.Trim().Length == 0)
									{
										valueXML = "1";
									}
									else
									{
										if (!com.drarono.util.NumberUtil.isInteger(valueXML))
										{
											throw new System.Exception("最大コネクション数(MaxCapacit)は数値形ではありません。");
										}
									}
									sConnectionPool.MaxCapacity = System.Int32.Parse(valueXML);
									
									//コネクションストリング
									valueXML = reader.GetAttribute("ConnectionString");
									valueXML = (valueXML == null)?"":valueXML.Trim();
									// A blank value falls back to
									// ApplicationConfig.JustInConnectionString, and parsing stops
									// if that fallback is also empty.
									if (valueXML.Trim().Length == 0)
									{
										valueXML = com.drarono.server.ApplicationConfig.JustInConnectionString;
										if (valueXML.Trim().Length == 0)
										{
											throw new System.Exception("コネクションストリング(ConnectionString)は空値です。");
										}
									}
									sConnectionPool.ConnectionString = valueXML;
									// The timeout is taken from the connection string actually
									// stored, including the fallback.
									sConnectionPool.CommandTimeOut = this.getConnectionTimeOut(sConnectionPool.ConnectionPoolName, valueXML);
									
									//データベースタイプ
									valueXML = reader.GetAttribute("DataBaseType");
									valueXML = (valueXML == null)?"":valueXML.Trim();
									if (valueXML.Trim().Length == 0)
									{
										throw new System.Exception("データベースタイプ(DataBaseType)は空値です。");
									}
									// DataBaseType is required, and DBUtil.getDBType converts its
									// text.
									sConnectionPool.DataBaseType = com.drarono.util.DBUtil.getDBType(valueXML);
									
									//Isolationレベル
									valueXML = reader.GetAttribute("IsolationLevel");
									// IsolationLevel is optional, and a missing value reaches
									// getDBTransactionIsolationLevel as an empty string.
									valueXML = (valueXML == null)?"":valueXML.Trim();
									sConnectionPool.DataBaseTransactionIsolationLevel = com.drarono.util.DBUtil.getDBTransactionIsolationLevel(valueXML);
									
									// The pool is registered as soon as its start tag is read,
									// because all of its settings come from attributes.
									ApplicationConfig.addConnectionPool(sConnectionPool);
									break;
									
							}
							if (reader.IsEmptyElement)
							{
								removeNode();
							}
							break;
						
						case System.Xml.XmlNodeType.EndElement: 
							// This runs before removeNode, so getCurPath still names the element
							// that is closing, and the working reference for that element is
							// cleared.
							switch (getCurPath().ToUpper())
							{					
								case "SERVER.LOG": 
									sLog = null;
									break;
								
								case "SERVER.ADONETCONNECTIONPOOL": 
									sConnectionPool = null;
									break;
								}
							removeNode();
							break;
						
						// As in the top-level parser, the listed cases cover every XmlNodeType
						// member, so default catches only a value outside the enum.
						default: 
							throw new System.Exception("XMLタイプ：「" + reader.NodeType + "」サポートできません。");
						
						case System.Xml.XmlNodeType.None: 
						case System.Xml.XmlNodeType.Attribute: 
						case System.Xml.XmlNodeType.Text: 
						case System.Xml.XmlNodeType.CDATA: 
						case System.Xml.XmlNodeType.EntityReference: 
						case System.Xml.XmlNodeType.Entity: 
						case System.Xml.XmlNodeType.ProcessingInstruction: 
						case System.Xml.XmlNodeType.Comment: 
						case System.Xml.XmlNodeType.DocumentType: 
						case System.Xml.XmlNodeType.Whitespace: 
						case System.Xml.XmlNodeType.SignificantWhitespace: 
						case System.Xml.XmlNodeType.Document: 
						case System.Xml.XmlNodeType.DocumentFragment: 
						case System.Xml.XmlNodeType.Notation: 
						case System.Xml.XmlNodeType.EndEntity: 
						case System.Xml.XmlNodeType.XmlDeclaration: 
						    break;
						
					}
				}
			}
			catch (System.Exception e)
			{
				throw e;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
					reader = null;
				}
			}
		}
		
		/// <summary>
		/// Looks for "CONNECT TIMEOUT=" without regard to case and parses the text up to the next
		/// ';'. The result is 300 when the string is empty, the key is absent or the value is not
		/// an integer. For example, "Data Source=x;Connect Timeout=30;User ID=u" leaves "30;User
		/// ID=u" after the key and yields 30. A key written with spaces around '=' is not found, so
		/// it yields 300.
		/// </summary>
		private int getConnectionTimeOut(System.String connpoolname, System.String connstring)
		{
			System.String CST = "300";
			int time = 300;
			if (com.drarono.util.StringUtil.IsNullOrZeroLengthString(connstring))
			{
				return time;
			}
			if (connstring.ToUpper().IndexOf("CONNECT TIMEOUT=") == - 1)
			{
				return time;
			}
			
			// 16 is the length of "CONNECT TIMEOUT=", so the substring starts right after the '='.
			connstring = connstring.Substring(connstring.ToString().ToUpper().IndexOf("CONNECT TIMEOUT=") + 16).ToString();
			if (connstring.ToString().IndexOf(";") == - 1)
			{
				CST = connstring.ToString().Trim();
			}
			else
			{
				CST = connstring.Substring(0, (connstring.ToString().IndexOf(";")) - (0)).ToString().Trim();
			}
			try
			{
				// A value that fails to parse, such as "abc", keeps the default of 300, and that
				// default is what gets logged.
				time = System.Int32.Parse(CST);
			}
			catch
			{
			}
			// The log line is written only when the key was present in the connection string.
			com.drarono.util.SystemUtil.WriteLogger("コネクション[" + connpoolname + "]タイムアウト時間：" + System.Convert.ToString(time));
			
			return time;
		}
	}
}
