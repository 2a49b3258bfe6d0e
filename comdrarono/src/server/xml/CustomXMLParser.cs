/*
 * Reads a custom XML file with a forward-only XmlTextReader and loads its Section and Property
 * elements into CustomXMLConfig. The inherited addNode, getCurPath and removeNode track the
 * current element path: each element start pushes a name, each end pops it, and the upper-cased
 * path decides the action. A Section start creates a CustomSection, and each Property inside it is
 * added to that section. At the section's end its file path is recorded and the section is stored.
 * A Link element makes a fresh parser read another file before the current file continues.
 */
using System;
using System.IO;
using System.Xml;

using com.drarono.server.config;
using com.drarono.util;

namespace com.drarono.server.xml
{
	/// <summary>
	/// Summary description for CustomXMLParser.
	/// </summary>
	internal class CustomXMLParser : XMLParser{
		public CustomXMLParser() {
		}

		public override void parseXML(string fileXML) {
			string nameCustomSection = "";
			string keyCustomProperty = "";
			string valueCustomProperty = "";
			CustomSection objCustomSection = new CustomSection();
			CustomProperty objCustomProperty = new CustomProperty();
			XmlTextReader objParser = null;

            // Called before the file is opened, so the path is passed on even if opening or
            // parsing then fails.
            CustomXMLConfig.addLink(fileXML);

			try {
                objParser = new XmlTextReader(fileXML); 
                // With no resolver, external resources such as DTDs are not fetched.
                objParser.XmlResolver = null;
				while (objParser.Read()) {
					switch (objParser.NodeType) { 
						case XmlNodeType.Element :
							//要素名を現在のパスに追加。
							addNode(objParser.Name);
                            // Because the path is upper-cased, the match ignores the case of
                            // element names.
                            switch (getCurPath().ToUpper()) {
								case "CUSTOMXML.SECTION" :
                                    objCustomSection = new CustomSection();
									nameCustomSection = objParser.GetAttribute("Name");
                                    nameCustomSection = nameCustomSection == null ? "" : nameCustomSection.Trim();
                                    objCustomSection.Name = nameCustomSection;
									break;
								case "CUSTOMXML.SECTION.PROPERTY" :
                                    objCustomProperty = new CustomProperty();
									keyCustomProperty = objParser.GetAttribute("Key");
                                    keyCustomProperty = keyCustomProperty == null ? "" : keyCustomProperty.Trim();
                                    valueCustomProperty = objParser.GetAttribute("Value");
                                    // Key is trimmed but Value is kept exactly, so spaces at
                                    // either end of a value survive; a missing attribute becomes
                                    // an empty string.
                                    valueCustomProperty = valueCustomProperty == null ? "" : valueCustomProperty;
                                    objCustomProperty.Key = keyCustomProperty;
									objCustomProperty.Value = valueCustomProperty;
                                    // A repeated key within one section throws here and aborts the
                                    // whole parse.
                                    objCustomSection.addProperty(keyCustomProperty,objCustomProperty);
									break;
                                case "CUSTOMXML.LINK" :
                                    //リンク先の任意XMLファイルを解析
                                    string strpath = "";
                                    // GetAttribute is case-sensitive, so this attribute must be
                                    // spelled path in lower case, unlike Name, Key and Value.
                                    strpath = objParser.GetAttribute("path");
                                    if (!StringUtil.IsNullOrZeroLengthString(strpath)) {
                                        CustomXMLParser cxp = new CustomXMLParser();
                                        // A path starting with a slash is taken relative to
                                        // DraroNoConfig.DirPath; any other path is passed on
                                        // unchanged.
                                        if (strpath.StartsWith("/")) {
                                            cxp.parseXML(DraroNoConfig.DirPath + strpath);
                                        } else {
                                            cxp.parseXML(strpath);
                                        }
                                    }
                                    break;
							}
							//空要素は終了タグが来ないため、ここで終了処理を行う。
							if (objParser.IsEmptyElement) goto case XmlNodeType.EndElement;
							break;
						case XmlNodeType.EndElement : 
                            switch (getCurPath().ToUpper()) {
								case "CUSTOMXML.SECTION" :
                                    if (fileXML.StartsWith("/")) {
                                        objCustomSection.Path = DraroNoConfig.DirPath + fileXML;
                                    } else {
                                        objCustomSection.Path = Path.GetFullPath(fileXML);
                                    }

                                    // A section whose Name is empty or missing becomes
                                    // CustomXMLConfig.CustomXMLSection; any other section is
                                    // stored under its name.
                                    if (nameCustomSection.Trim().Length == 0) {
                                        CustomXMLConfig.CustomXMLSection = objCustomSection;
			                        } else {
                                        CustomXMLConfig.addCustomXMLSection(nameCustomSection,objCustomSection);
                                    }
                                    objCustomSection = null;
                                    break;
                                case "CUSTOMXML.SECTION.PROPERTY" :
									keyCustomProperty = "";
									valueCustomProperty = "";
									objCustomProperty = null;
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
            } catch (System.Exception e) { 
                throw e; 
            } finally {
                // Closes the reader whether parsing ends normally or by an exception, including a
                // failure inside a linked file.
                if (objParser != null) {
                    objParser.Close();
                    objParser = null;
                }
            }
		}
	}
}
