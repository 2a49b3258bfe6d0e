/*
 * Design-time designer that draws the control as the standard placeholder box on the design
 * surface and does not let it be resized.
 */
#region
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
#endregion

namespace com.drarono.web.controls.controlfocus
{
	/// <summary>
	/// ControlFocusDesigner
	/// </summary>
	public class ControlFocusDesigner : ControlDesigner
	{
		public ControlFocusDesigner()
		{
		}

		public override string GetDesignTimeHtml() 
		{
			return base.CreatePlaceHolderDesignTimeHtml();
		}

		public override bool AllowResize 
		{
			get 
			{
				return false;
			}
		}
	}
}
