/*
 * A single page forward: a name and the path it points to, both empty strings until PageXMLParser
 * fills them from a Forward element.
 */
namespace com.drarono.server.config {
	/// <summary>
	/// Summary description for PageForward.
	/// </summary>
	public class PageForward {
		private string stName="";
		private string stPath="";

		public PageForward() {
		}

		public string Name {
			get {
				return stName;
			}
			set {
				this.stName = value;
			}
		}

		public string Path {
			get {
				return stPath;
			}
			set {
				this.stPath = value;
			}
		}
	}
}
