using System.Web.UI;
using System.Collections.Specialized;

namespace com.drarono.web.controls.dialog {
    /// <summary>
    /// show a dialog window and return a value
    /// </summary>
    public class DialogWindow : DialogWindowBase {
        public DialogWindow() {
        }

        /// <summary>
        /// Opens the dialog with the standard feature set, passing an empty first argument.
        /// </summary>
        public override string GetDialogOpenScript() {
            NameValueCollection features = GetStandardFeatures();
            return GetDialogOpenScript("", features);
        }
    }
}
