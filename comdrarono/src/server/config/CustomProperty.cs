/*
 * A key and value pair for one Property element of a custom XML section; both start as empty
 * strings and hold whatever CustomXMLParser assigns.
 */
namespace com.drarono.server.config {
	/// <summary>
	/// Summary description for CustomProperty.
	/// </summary>
	public class CustomProperty {
		private string stKey = "";
		private string stValue = "";

		public CustomProperty() {
		}

		public string Key {
			get {
				return stKey;
			}
			set {
				this.stKey = value;
			}
		}

		public string Value {
			get {
				return stValue;
			}
			set {
				this.stValue = value;
			}
		}
	}
}
