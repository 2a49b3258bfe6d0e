/*
 * Streams the top-level XML file with XmlTextReader and tracks the current element path through
 * the base class's addNode, removeNode and getCurPath. The root element supplies DirPath, and its
 * SERVER, PAGE, LOG and CUSTOMXML children supply Path values, which are all stored in
 * DraroNoConfig. Three root names are accepted interchangeably. When a recognized element is
 * present but its required attribute is missing or blank, parsing stops with an exception, while
 * unrecognized elements are ignored. The reader is closed in finally whether parsing succeeds or
 * throws.
 */
using System;
using System.Xml;
using System.IO;
using System.Web;
using com.drarono.util;
using Encoding = System.Text.Encoding;
namespace com.drarono.server.xml
{
	/// <summary>
	/// Reads the top-level configuration file and stores the working directory and the paths of the
	/// server, page, log and custom files in DraroNoConfig.
	/// </summary>
	class DraroNoXMLParser : XMLParser
	{
		/// <summary>
		/// One of the three accepted root element names, matched through the upper-cased path.
		/// </summary>
		private const string StartXmlTagNM_01 = "NCS";

		public DraroNoXMLParser()
		{
		}

		public override void  parseXML(String DraroNoXML)
		{
			XmlTextReader reader = null;
			try
			{
                reader = new XmlTextReader(DraroNoXML);
                // With no resolver, the reader does not fetch external resources such as a
                // referenced DTD.
                reader.XmlResolver = null;
				String valueXML = "";
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
						
						case System.Xml.XmlNodeType.Element: 
							addNode(reader.Name);
							

							// Matching is on the dotted element path in upper case, so tag names
							// are case-insensitive but nesting must match exactly, as in
							// "DRARONO.SERVER".
							string path = getCurPath().ToUpper();
							switch (path)
							{
								
								case "DRARONO": 
								case "PRIMOS": 
								case DraroNoXMLParser.StartXmlTagNM_01: 
									valueXML = reader.GetAttribute("DirPath");
									if (valueXML == null)
									{
										throw new Exception("MelvoDor.ディレクトリパース(DraroNo.DirPath)が見つかれません。");
									}
									if (valueXML.Trim().Length == 0)
									{
										throw new Exception("MelvoDor.ディレクトリパース(DraroNo.DirPath)は空値です。");
									}
									// A leading slash means the path is relative to the web
									// application: the mapped physical root is prefixed, so
									// "/conf" becomes that root followed by "/conf". Without an
									// HTTP context the exception is swallowed and the trimmed
									// value is kept as written.
									if (valueXML.Trim().StartsWith("/"))
									{
										try
										{
											valueXML = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + valueXML.Trim();
										}
										catch
										{
										}
									}
									DraroNoConfig.DirPath = valueXML.Trim();
									break;

								// Only direct children of the root match. The same tag nested any
								// deeper produces a longer path and falls through every case.
								case "DRARONO.SERVER": 
								case "PRIMOS.SERVER": 
								case "NCS.SERVER": 
									//XML.Server
									valueXML = reader.GetAttribute("Path");
									if (valueXML == null)
									{
										throw new Exception("サーバ.パース(DraroNo.Server.Path)が見つかれません。");
									}
									if (valueXML.Trim().Length == 0)
									{
										throw new Exception("サーバ.パース(DraroNo.Server.Path)は空値です。");
									}
									// The child paths are only trimmed. Unlike DirPath, they are
									// not mapped to the application root.
									DraroNoConfig.Server.Path = valueXML.Trim();
									break;

								case "DRARONO.PAGE": 
								case "PRIMOS.PAGE": 
								case "NCS.PAGE": 
									//Page
									valueXML = reader.GetAttribute("Path");
									if (valueXML == null)
									{
										throw new Exception("ページ.パース(DraroNo.Page.Path)が見つかれません。");
									}
									if (valueXML.Trim().Length == 0)
									{
										throw new Exception("ページ.パース(DraroNo.Page.Path)は空値です。");
									}
									DraroNoConfig.Page.Path = valueXML.Trim();
									break;

								case "DRARONO.LOG": 
								case "PRIMOS.LOG": 
								case "NCS.LOG": 
									//Log
									valueXML = reader.GetAttribute("Path");
									if (valueXML == null)
									{
										throw new Exception("ログ.パース(DraroNo.Log.Path)が見つかれません。");
									}
									if (valueXML.Trim().Length == 0)
									{
										throw new Exception("ログ.パース(DraroNo.Log.Path)は空値です。");
									}
									DraroNoConfig.Log.Path = valueXML.Trim();
									break;

								case "DRARONO.CUSTOMXML": 
								case "PRIMOS.CUSTOMXML": 
								case "NCS.CUSTOMXML": 
									//CustomXML
									valueXML = reader.GetAttribute("Path");
									if (valueXML == null)
									{
										throw new Exception("ログ.パース(DraroNo.CustomXML.Path)が見つかれません。");
									}
									if (valueXML.Trim().Length == 0)
									{
										throw new Exception("ログ.パース(DraroNo.CustomXML.Path)は空値です。");
									}
									DraroNoConfig.CustomXML.Path = valueXML.Trim();
									break;
									
							}

							// An empty element such as <Server Path="x"/> produces no EndElement
							// node, so it is popped here to keep the path stack in step.
							if (reader.IsEmptyElement)
							{
								removeNode();
							}
							break;

						case System.Xml.XmlNodeType.EndElement: 
							removeNode();
							break;

						// The listed cases cover every XmlNodeType member, so default catches only
						// a value outside the enum. Placing default before the other cases does
						// not change how matching works in C#.
						default: 
							throw new Exception("XMLタイプ：「" + reader.NodeType + "」サポートできません。");
						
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
			catch (Exception e)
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
	}
}
