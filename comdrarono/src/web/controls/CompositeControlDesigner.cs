/*
 * Designer that touches the component's child controls before producing design-time HTML, and that
 * refuses to initialize on a component that is neither a Control nor an INamingContainer.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

namespace com.drarono.web.controls
{
	/// <summary>
	/// 機能　　 ： ノードコントローリング
	/// </summary>
	public class CompositeControlDesigner : ControlDesigner
	{
		public CompositeControlDesigner() 
			: base() 
		{

		}

		public override string GetDesignTimeHtml()
		{
			// Reading Controls on a CompositeControl runs EnsureChildControls, so the children
			// exist before the base builds the HTML.
			ControlCollection cc = ((Control)this.Component).Controls;
			return base.GetDesignTimeHtml();
		}

		public override void Initialize(IComponent component) 
		{
			if (!(component is Control) && !(component is INamingContainer))
			{
				throw new ArgumentException("Component must be a container control.", "component");
			}

			base.Initialize(component);
		}
	}
}
