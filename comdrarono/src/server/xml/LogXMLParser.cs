/*
 * Reads the log configuration file and stores the CDATA text of each Log element under LOG-CONFIG
 * into LogConfig. Text from an unnamed Log goes to LogContent, and text from a named one goes
 * through addLog. Element paths are tracked, and empty elements handled, in the same way as in
 * CustomXMLParser.
 */
using System;
using System.Xml;

using com.drarono.server.config;
using com.drarono.util;

namespace com.drarono.server.xml
{
	/// <summary>
	/// Summary description for LogXMLParser.
	/// </summary>
	internal class LogXMLParser : XMLParser{
		public LogXMLParser() {
		}

		public override void parseXML(string fileXML) {
			string attrLogName="";
			string attrLogContent="";
			XmlTextReader objParser = null;

			try {
                objParser = new XmlTextReader(fileXML);
                // External resources are not resolved.
                objParser.XmlResolver = null;
				while (objParser.Read()) {
					switch (objParser.NodeType) {
						case XmlNodeType.Element :
							addNode(objParser.Name);
                            switch (getCurPath().ToUpper()) {
								case "LOG-CONFIG.LOG" :
									attrLogName = objParser.GetAttribute("Name");
                                    attrLogName = attrLogName == null ? "" : attrLogName.Trim();
									break;
								default :
									// The start of any other element clears the name, so a child
									// element inside a Log causes that Log's content to be stored
									// as the unnamed one.
									attrLogName = "";
									break;
							}
							//空要素は終了タグが来ないため、ここで終了処理を行う。
							if (objParser.IsEmptyElement) goto case XmlNodeType.EndElement;
							break;
                        case XmlNodeType.CDATA:
                            // Only CDATA is taken as content, not plain text; if a Log holds
                            // several CDATA sections, the last one wins.
                            attrLogContent = objParser.Value;
							break;
						case XmlNodeType.EndElement :
                            switch (getCurPath().ToUpper()) {
								case "LOG-CONFIG.LOG" :
									// A missing or blank Name stores the text as LogContent. Both
									// locals are cleared afterwards, so the next Log starts empty.
									if (attrLogName.Trim().Length == 0) {
										LogConfig.LogContent = attrLogContent;
                                    } else {
										LogConfig.addLog(attrLogName,attrLogContent);
									}
									attrLogName = "";
									attrLogContent = "";
									break;
								default :
									attrLogName = "";
									break;
							}
							removeNode();
							break;
						case XmlNodeType.None :
						case XmlNodeType.Attribute :
						case XmlNodeType.Text :
						case XmlNodeType.EntityReference :
						case XmlNodeType.Entity :
						case XmlNodeType.ProcessingInstruction :
						case XmlNodeType.Comment :
						case XmlNodeType.Document :
						case XmlNodeType.DocumentType :
						case XmlNodeType.DocumentFragment :
						case XmlNodeType.Notation :
						case XmlNodeType.Whitespace :
						case XmlNodeType.SignificantWhitespace :
						case XmlNodeType.EndEntity :
						case XmlNodeType.XmlDeclaration :
							break;
						default :
							throw new Exception("XMLタイプ：「" + objParser.NodeType + "」サポートできません。");
					}
				}
			}catch (System.Exception e) {
				throw e;
			} finally {
                if (objParser != null) {
                    objParser.Close();
                    objParser = null;
                }
			}
		}
	}
}
