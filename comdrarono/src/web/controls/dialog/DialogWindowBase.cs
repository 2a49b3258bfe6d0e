/*
 * Base for controls that render a script function named after their ClientID plus _Open, which
 * runs the script a subclass builds in GetDialogOpenScript to open a popup with window.open.
 * Subclasses can combine GetStandardFeatures with the protected overload, which turns the URL, an
 * argument and the feature list into that call. The URL and size live in view state, defaulting to
 * an empty URL and 400 by 300.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace com.drarono.web.controls.dialog
{
	/// <summary>
	/// ダイアログウィンドウを開くスクリプトを出力するコントロールの基底クラスである。
	/// 「ClientID_Open()」という関数を出力し、ボタン等の onclick から呼び出す。
	/// </summary>
	public abstract class DialogWindowBase : WebControl
	{
		private const string TargetUrl_NAME = "TargetUrl_7261534980127364512";
		private const string WindowWidth_NAME = "WindowWidth_1209384756102938475";
		private const string WindowHeight_NAME = "WindowHeight_5647382910564738291";

		/// <summary>
		/// ダイアログに表示するページのURL
		/// </summary>
		[Bindable(true), Category("Behavior"), DefaultValue("")]
		public string TargetUrl
		{
			get { object o = ViewState[TargetUrl_NAME]; return o == null ? "" : (string)o; }
			set { ViewState[TargetUrl_NAME] = value; }
		}

		/// <summary>
		/// ダイアログの幅（ピクセル）
		/// </summary>
		[Bindable(true), Category("Layout"), DefaultValue(400)]
		public int WindowWidth
		{
			get { object o = ViewState[WindowWidth_NAME]; return o == null ? 400 : (int)o; }
			set { ViewState[WindowWidth_NAME] = value; }
		}

		/// <summary>
		/// ダイアログの高さ（ピクセル）
		/// </summary>
		[Bindable(true), Category("Layout"), DefaultValue(300)]
		public int WindowHeight
		{
			get { object o = ViewState[WindowHeight_NAME]; return o == null ? 300 : (int)o; }
			set { ViewState[WindowHeight_NAME] = value; }
		}

		/// <summary>
		/// ダイアログを開くスクリプトを取得する。
		/// </summary>
		public abstract string GetDialogOpenScript();

		/// <summary>
		/// 標準のウィンドウ属性（幅、高さ等）を取得する。
		/// </summary>
		protected NameValueCollection GetStandardFeatures()
		{
			NameValueCollection features = new NameValueCollection();
			features["width"] = WindowWidth.ToString();
			features["height"] = WindowHeight.ToString();
			features["resizable"] = "no";
			features["scrollbars"] = "yes";
			features["status"] = "no";
			return features;
		}

		/// <summary>
		/// 引数とウィンドウ属性からダイアログを開くスクリプトを作成する。
		/// </summary>
		/// <param name="argument">ダイアログに渡す引数（URLの arg パラメータ）</param>
		/// <param name="features">ウィンドウ属性</param>
		protected string GetDialogOpenScript(string argument, NameValueCollection features)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string key in features.Keys)
			{
				// Gives a comma list in the order the keys were added, which for the standard set
				// is width=400,height=300,resizable=no,scrollbars=yes,status=no.
				sb.Append(sb.Length == 0 ? "" : ",").Append(key).Append("=").Append(features[key]);
			}
			string url = ResolveUrl(TargetUrl);
			if (argument != null && argument.Length > 0)
			{
				// The argument is URL-encoded and joined with ? or &, depending on whether the URL
				// already has a query, so ~/Pick.aspx with argument a b becomes
				// .../Pick.aspx?arg=a+b.
				url += (url.IndexOf("?") < 0 ? "?" : "&") + "arg=" + System.Web.HttpUtility.UrlEncode(argument);
			}
			// Using ClientID as the window name makes a second open from the same control reuse
			// the window it already opened.
			return "window.open('" + url + "', '" + ClientID + "', '" + sb + "');";
		}

		/// <summary>
		/// ダイアログを開く関数「ClientID_Open()」を出力する。
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<script type=\"text/javascript\">\r\n<!--\r\nfunction " + ClientID + "_Open() { return " + GetDialogOpenScript() + " }\r\n//-->\r\n</script>");
		}
	}
}
