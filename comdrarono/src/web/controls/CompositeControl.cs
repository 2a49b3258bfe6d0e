/*
 * Abstract base for composite web controls: a naming container whose Controls getter first ensures
 * CreateChildControls has run, so children exist before the collection is read.
 */
using System.Web.UI;
using System.ComponentModel;

namespace com.drarono.web.controls {
    [System.ComponentModel.DesignerAttribute(typeof(com.drarono.web.controls.CompositeControlDesigner))]
    public abstract class CompositeControl : System.Web.UI.WebControls.WebControl, System.Web.UI.INamingContainer {
        public CompositeControl() {
        }

        public override ControlCollection Controls {
          get {
            this.EnsureChildControls();
            return base.Controls;
          }
        }
    }
}
