/*
 * Emits a script that moves the browser's focus to another control on the page, found by its
 * server ID within the same naming container; the ID is kept in view state so it survives
 * postbacks.
 */
#region
using System;
using System.ComponentModel;
using System.Web.UI;
#endregion

namespace com.drarono.web.controls.controlfocus
{
	/// <summary>
	/// ControlFocus：ページ表示時に指定したコントロールにフォーカスを当てるコントロール
	/// </summary>
	[Designer(typeof(ControlFocusDesigner)),
	ToolboxData("<{0}:ControlFocus runat=server></{0}:ControlFocus>")]
	public class ControlFocus : Control
	{
		private const string ControlId_NAME = "ControlId_5918273645019283746";

		public ControlFocus()
		{
		}

		/// <summary>
		/// フォーカスを当てるコントロールのID
		/// </summary>
		[Bindable(true), Category("Behavior"), DefaultValue(""),
		TypeConverter(typeof(ControlFocusControlIdConverter))]
		public string ControlId
		{
			get
			{
				object o = ViewState[ControlId_NAME];
				return o == null ? "" : (string)o;
			}
			set
			{
				ViewState[ControlId_NAME] = value;
			}
		}

		/// <summary>
		/// 対象コントロールにフォーカスを当てるスクリプトを出力する。対象が無ければ何も出力しない。
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// The lookup uses the server ID, but the script uses ClientID, the id the element
			// actually gets in the HTML; an unset or unknown ID renders nothing.
			Control target = NamingContainer == null ? null : NamingContainer.FindControl(ControlId);
			if (target == null)
			{
				return;
			}
			writer.Write("<script type=\"text/javascript\">\r\n<!--\r\nvar ctl = document.getElementById('" + target.ClientID + "');\r\nif (ctl != null) { ctl.focus(); }\r\n//-->\r\n</script>");
		}
	}
}
