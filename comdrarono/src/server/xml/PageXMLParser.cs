/*
 * Reads the page configuration file. Each Forwards element under PAGE-CONFIG becomes a
 * PageForwards group, and each Forward inside it becomes a PageForward with a trimmed Name and
 * Path. At the group's end tag the group goes to PageConfig: as Forwards when it has no Name, and
 * through addForwards otherwise. Element paths are tracked with the inherited addNode, getCurPath
 * and removeNode.
 */
using System;
using System.Xml;

using com.drarono.server.config;
using com.drarono.util;

namespace com.drarono.server.xml
{
	/// <summary>
	/// Summary description for PageXMLParser.
	/// </summary>
	internal class PageXMLParser : XMLParser{
		public PageXMLParser() {
		}

		public override void parseXML(string fileXML) {
			string nameForwards = "";
			string nameForward = "";
			string pathForward = "";
			PageForwards objPageForwards = new PageForwards();
			PageForward objPageForward;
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
								case "PAGE-CONFIG.FORWARDS" :
                                    // A new group is created at each Forwards start, so every
                                    // group begins with an empty table.
                                    objPageForwards = new PageForwards();
									nameForwards = objParser.GetAttribute("Name");
                                    nameForwards = nameForwards == null ? "" : nameForwards.Trim();
                                    objPageForwards.Name = nameForwards;
									break;
								case "PAGE-CONFIG.FORWARDS.FORWARD" :
									objPageForward = new PageForward();
									nameForward = objParser.GetAttribute("Name");
                                    nameForward = nameForward == null ? "" : nameForward.Trim();
                                    pathForward = objParser.GetAttribute("Path");
                                    pathForward = pathForward == null ? "" : pathForward.Trim();
									objPageForward.Name = nameForward;
									objPageForward.Path = pathForward;
                                    // A missing Name is stored under the empty key. A second
                                    // Forward with the same name in one group throws and stops the
                                    // parse.
                                    objPageForwards.addForward(nameForward, objPageForward);
									break;
							}
							// Here an empty element only pops its name and skips the end handling,
							// so an empty <Forwards/> is never stored in PageConfig. An empty
							// <Forward/> loses nothing, since its end case only clears locals.
							if (objParser.IsEmptyElement) {
								removeNode();
							}
							break;
						case XmlNodeType.EndElement :
                            switch (getCurPath().ToUpper()) {
								case "PAGE-CONFIG.FORWARDS" :
									if (nameForwards.Trim().Length == 0) {
										PageConfig.Forwards = objPageForwards;
                                    } else {
                                        PageConfig.addForwards(nameForwards,objPageForwards);
									}
									objPageForwards = null;
									break;
								case "PAGE-CONFIG.FORWARDS.FORWARD" :
									nameForward = "";
									pathForward="";
									objPageForward = null;
									break;
							}
							removeNode();
							break;
						case XmlNodeType.None :
						case XmlNodeType.Attribute :
						case XmlNodeType.Text :
						case XmlNodeType.CDATA :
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
            } catch (Exception e) {
                throw e;
            } finally {
                // The reader is closed on success and on failure, including a duplicate-name
                // exception.
                if (objParser != null) {
                    objParser.Close();
                    objParser = null;
                }
            }
		}
	}
}
