/*
 * Turns a compiler-produced XML documentation file into ExcelHelpLineObj rows, one per member
 * element, in document order. MakeExcelHelp reads the members twice: the first pass collects each
 * type's summary keyed by its full name, and the second builds every row through MakeLine, which
 * uses that table for ClassSummary. GetText flattens each tag into trimmed, non-empty lines.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace DraroNo.form.ifunc
{
	/// <summary>
	/// コンパイラが出力した XML ドキュメント（member name="T:…" 等）を読み、Excelヘルプの行（ExcelHelpLineObj）にする
	/// </summary>
	public class XmlHelpExcelXML
	{
		/// <summary>
		/// XML ドキュメントの member ごとに ExcelHelpLineObj を作る（ファイル中の順）
		/// </summary>
		/// <param name="xmlPath">XML ドキュメントのパス</param>
		/// <returns>ExcelHelpLineObj の ArrayList</returns>
		public ArrayList MakeExcelHelp(string xmlPath)
		{
			XmlDocument objXmlDocument = new XmlDocument();
			objXmlDocument.Load(xmlPath);
			XmlNodeList members = objXmlDocument.SelectNodes("/doc/members/member");

			// Type summaries first, so each member row can carry its class summary.
			Hashtable htClassSummary = new Hashtable();
			foreach (XmlElement member in members)
			{
				string name = member.GetAttribute("name");
				// Only the first T: entry per name is kept; a repeated ID would otherwise make
				// Hashtable.Add throw.
				if (name.StartsWith("T:") && !htClassSummary.ContainsKey(name.Substring(2)))
				{
					htClassSummary.Add(name.Substring(2), GetText(member.SelectSingleNode("summary")));
				}
			}

			ArrayList arrayList = new ArrayList();
			foreach (XmlElement member in members)
			{
				arrayList.Add(MakeLine(member, htClassSummary));
			}
			return arrayList;
		}

		private ExcelHelpLineObj MakeLine(XmlElement member, Hashtable htClassSummary)
		{
			ExcelHelpLineObj obj = new ExcelHelpLineObj();
			string name = member.GetAttribute("name");
			// IDs without a one-letter prefix and colon, or with a letter outside N, T, F, P, M
			// and E, become Error rows holding the raw ID.
			if (name.Length < 2 || name[1] != ':' || "NTFPME".IndexOf(name[0]) < 0)
			{
				obj.ObjectType = ObjectTypeEnum.Error;
				obj.ObjectName = name;
				obj.ClassName = "";
			}
			else
			{
				obj.ObjectType = (ObjectTypeEnum)Enum.Parse(typeof(ObjectTypeEnum), name.Substring(0, 1));
				// "M:Ns.Class.Method(System.String)": the argument list stays with the member name.
				string fullName = name.Substring(2);
				string args = "";
				// Example: "M:Ns.Cls.Run(System.String)" gives fullName "Ns.Cls.Run" and args
				// "(System.String)".
				if (fullName.IndexOf('(') > -1)
				{
					args = fullName.Substring(fullName.IndexOf('('));
					fullName = fullName.Substring(0, fullName.IndexOf('('));
				}
				string typeName = fullName;
				if (obj.ObjectType == ObjectTypeEnum.N)
				{
					obj.NameSpace = fullName;
					typeName = "";
				}
				else if (obj.ObjectType != ObjectTypeEnum.T)
				{
					int dot = fullName.LastIndexOf('.');
					// For "Ns.Cls.Run", dot is 6, so typeName is "Ns.Cls" and MemberName is "Run";
					// with no dot, Math.Max leaves typeName empty and the whole string becomes the
					// member.
					typeName = fullName.Substring(0, Math.Max(dot, 0));
					obj.MemberName = fullName.Substring(dot + 1);
				}
				int typeDot = typeName.LastIndexOf('.');
				if (typeName.Length > 0)
				{
					obj.NameSpace = typeName.Substring(0, Math.Max(typeDot, 0));
				}
				// For "Ns.Cls", typeDot is 2, giving NameSpace "Ns" and ClassName "Cls"; a
				// namespace row has an empty typeName, so it keeps NameSpace from above and gets
				// an empty ClassName.
				obj.ClassName = typeName.Substring(typeDot + 1);
				// Constructors show the class name plus arguments, as in "Cls(System.String)";
				// types and namespaces show only their last segment.
				obj.ObjectName = (obj.ObjectType == ObjectTypeEnum.T || obj.ObjectType == ObjectTypeEnum.N)
					? fullName.Substring(fullName.LastIndexOf('.') + 1)
					: (obj.MemberName == "#ctor" ? obj.ClassName : obj.MemberName) + args;
				// typeName is the declaring type for members and the type itself for T rows, so
				// both find the summary collected in the first pass.
				if (htClassSummary.ContainsKey(typeName))
				{
					obj.ClassSummary = htClassSummary[typeName].ToString();
				}
			}

			obj.Summary = GetText(member.SelectSingleNode("summary"));
			StringBuilder sb = new StringBuilder();
			foreach (XmlElement param in member.SelectNodes("param"))
			{
				if (sb.Length > 0)
				{
					sb.Append("\n");
				}
				sb.Append(param.GetAttribute("name") + "：" + GetText(param));
			}
			obj.Parameters = sb.ToString();
			obj.ReturnValue = GetText(member.SelectSingleNode("returns"));
			obj.Example = GetText(member.SelectSingleNode("example"));
			obj.Remarks = GetText(member.SelectSingleNode("remarks"));
			return obj;
		}

		/// <summary>
		/// 要素の文字列（see cref / paramref は名前に置換、各行の前後空白と空行を除く）
		/// </summary>
		private string GetText(XmlNode node)
		{
			if (node == null)
			{
				return "";
			}
			StringBuilder sb = new StringBuilder();
			AppendText(node, sb);
			StringBuilder ret = new StringBuilder();
			// Splitting on \n leaves a trailing \r on each line, but Trim removes it along with
			// the XML's indentation.
			foreach (string line in sb.ToString().Split('\n'))
			{
				if (line.Trim().Length > 0)
				{
					ret.Append((ret.Length > 0 ? "\n" : "") + line.Trim());
				}
			}
			return ret.ToString();
		}

		private void AppendText(XmlNode node, StringBuilder sb)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
				XmlElement element = child as XmlElement;
				if (element == null)
				{
					if (!(child is XmlComment))
					{
						sb.Append(child.Value);
					}
				}
				else if (element.HasAttribute("cref"))
				{
					// "T:Ns.Class" → "Ns.Class"
					string cref = element.GetAttribute("cref");
					sb.Append(cref.Length > 1 && cref[1] == ':' ? cref.Substring(2) : cref);
				}
				else if (element.HasAttribute("name") && !element.HasChildNodes)
				{
					// An empty element with a name attribute, such as paramref, becomes that name;
					// one with content falls through to recursion so its text is kept.
					sb.Append(element.GetAttribute("name"));
				}
				else
				{
					AppendText(element, sb);
				}
			}
		}
	}
}
