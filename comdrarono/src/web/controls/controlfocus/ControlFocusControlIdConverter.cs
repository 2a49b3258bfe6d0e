/*
 * Offers design-time drop-down suggestions for a string property. The suggestions are the sorted
 * IDs of controls in the designer's container, leaving out pages, ControlFocus controls and user
 * controls, and any typed value is still allowed.
 */
#region
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
#endregion

namespace com.drarono.web.controls.controlfocus
{
	/// <summary>
	/// ControlFocusControlIdConverter
	/// </summary>
	public class ControlFocusControlIdConverter : StringConverter
	{
		public ControlFocusControlIdConverter()
		{
		}
		protected virtual object[] GetControls(IContainer container) 
		{
			ArrayList c=new ArrayList();
			foreach (IComponent comp in container.Components) 
			{
				Control ctrl = comp as Control;
				// Components that are not controls are skipped, along with pages, ControlFocus
				// controls and user controls.
				if ((ctrl != null) && !(ctrl is Page) && !(ctrl is ControlFocus) && !(ctrl is UserControl) ) 
				{
					c.Add(String.Copy(ctrl.ID));
				}
			}
			c.Sort();
			return c.ToArray();
		}
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
		{
			// Without a designer container there is nothing to list, so no standard values are
			// offered.
			if (context == null || context.Container == null) 
			{
				return null;
			}
			object[] ctrlArray=GetControls(context.Container);
			if (ctrlArray != null) 
			{
				return new StandardValuesCollection(ctrlArray);
			}
			return null;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
		{
			// False keeps the list a suggestion, so an ID that is not in it can still be typed.
			return false;
		}
	}
}
