/*
 * Builds HTML script blocks as strings for a server page to emit: opening a window, showing an
 * alert, closing the window, and turning Enter into Tab. Text placed inside single-quoted script
 * literals goes through EncodeJsString first. openWinJS also asks RandomUtil for 80 random letters
 * and appends them to the URL's query string.
 */
using System;
using System.Collections;
using System.Text;


namespace com.drarono.util {
	/// <summary>
	/// JSUtil 用于产生javascript代码
	/// </summary>


public class JSUtil
	{
		/// <summary>
		/// Key codes are kept as strings so they can be spliced into generated script text.
		/// </summary>
		public const string JS_ENT = "13";
		public const string JS_UP = "38";
		public const string JS_DOWN = "40";
		public const string JS_LEFT = "37";
		public const string JS_RIGHT = "39";
		public const string JS_PAGEUP = "33";
		public const string JS_PAGEDOWN = "34";
		public const string JS_HOME = "36";
		public const string JS_END = "35";

		/// <summary>
		/// These are the standard HTML target names, and openWinJS treats only these four as plain
		/// targets.
		/// </summary>
		public const string _BLANK = "_blank";
		public const string _TOP = "_top";
		public const string _PARENT = "_parent";
		public const string _SELF = "_self";

		public JSUtil()
		{
		}

		/// <summary>
		/// js代码，打开一个新的窗口
		/// </summary>
		public static string openWinJS(string URLFile, string Target, string features)
		{
			System.Text.StringBuilder js = new System.Text.StringBuilder();
			string strReturn = "";
			try
			{
				js.Append("");
				js.Append("<script language='javascript'>");
				// A C# switch on a string sends null and any name other than the four constants to
				// default, where Target also becomes the script variable that receives the opened
				// window.
				switch(Target)
				{
					case _BLANK:
					case _PARENT:
					case _SELF:
					case _TOP:
						// The random suffix is joined with '&' when the URL already has a query
						// and with '?' otherwise. For example, 'a.aspx?id=1' becomes
						// 'a.aspx?id=1&' followed by 80 letters, so each generated URL differs.
						js.Append("window.open('" + EncodeJsString(URLFile) + ((URLFile != null && URLFile.IndexOf('?') >= 0) ? "&" : "?")+RandomUtil.StringValue(80)+"','" + EncodeJsString(Target) + "','" + EncodeJsString(features) + "')");
						break;
					default:
						js.Append(Target + " = window.open('" + EncodeJsString(URLFile) + ((URLFile != null && URLFile.IndexOf('?') >= 0) ? "&" : "?")+RandomUtil.StringValue(80)+"','" + EncodeJsString(Target) + "','" + EncodeJsString(features) + "')");
						break;
				}
				js.Append("</script>");
				js.Append("");


				strReturn = js.ToString();
			}
			catch(Exception e)
			{
				throw e;
			}
			return strReturn;
		}

		public static string openAlert(string message)
		{
			System.Text.StringBuilder js = new System.Text.StringBuilder();
			try
			{
				js.Append("");
				js.Append("<script language='javascript'>");
				js.Append("alert('"+EncodeJsString(message)+"');");
				js.Append("</script>");
				js.Append("");
				return js.ToString();
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		private static string EncodeJsString(string value)
		{
			// Escapes text for a single-quoted literal inside a script element. Quotes,
			// backslashes and line breaks (including U+2028 and U+2029) cannot end the literal,
			// and '<', '>' and '&' become hex escapes so text such as '</script>' cannot close the
			// block. Null becomes an empty string.
			if (value == null) return "";
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\'': sb.Append("\\'"); break;
					case '"': sb.Append("\\\""); break;
					case '\r': sb.Append("\\r"); break;
					case '\n': sb.Append("\\n"); break;
					case '<': sb.Append("\\x3C"); break;
					case '>': sb.Append("\\x3E"); break;
					case '&': sb.Append("\\x26"); break;
					case '\u2028': sb.Append("\\u2028"); break;
					case '\u2029': sb.Append("\\u2029"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		public static string closeWindow()
		{
			System.Text.StringBuilder js = new System.Text.StringBuilder();
			try
			{
				js.Append("");
				js.Append("<script language='javascript'>");
				js.Append("window.close();");
				js.Append("</script>");
				js.Append("");
				return js.ToString();
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/*
		 * @ 作用 : 对于回车键事件，不被input text控件影响到
		 * @ 需要处理对象说明：是指形参 controlTypeArray 数组形参里面的具体类型 ,例子:
		 * @  HtmlControls.HtmlInputText
		 * @  HtmlControls.HtmlInputFile
		 * @  HtmlControls.HtmlTextArea
		 * @  HtmlControls.HtmlSelect
		 * @  WebControls.TextBox
		 * @  WebControls.DropDownList
		 * @  WebControls.ComboBox
		 * @  WebControls.ListBox
		 * 上述list之外的类型不受影响
		 */
		public static string Tab_To_Enter(ArrayList controlTypeArray)
		{
			System.Text.StringBuilder js = new System.Text.StringBuilder();
			string strIfFilter="";
			try
			{
				// Each listed type adds one clause. For example, {'text'} ends up as " &&
				// event.srcElement.type!='text' && event.srcElement.type!=''". Type strings are
				// inserted as given, and a null list throws inside the try.
				foreach (string type in controlTypeArray)
				{
					strIfFilter = strIfFilter + " && event.srcElement.type!='" + type + "'" ;
				}
				strIfFilter += " && event.srcElement.type!=''";  //过滤button input控件
				js.Append("");
				// The for and event attributes bind this block to the document's keydown. Where
				// the browser honours them and lets keyCode be written, setting 9 makes Enter act
				// as Tab on every element not filtered out.
				js.Append("<script language='javascript' for='document' event='onkeydown'>\r\n");
				js.Append("if(event.keyCode==13 " + strIfFilter + " )\r\n");
				js.Append("{\r\n");
				js.Append("event.keyCode=9;\r\n");
				js.Append("}\r\n");
				js.Append("</script>\r\n");
				js.Append("");
				return js.ToString();
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
