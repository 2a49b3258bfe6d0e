namespace com.drarono.server.config {
	/// <summary>
	/// Summary description for CustomLink.
	/// </summary>
	public class CustomLink {
		/// <summary>
		/// Empty, not null, until a path is set.
		/// </summary>
		private string mstrPath = "";

		public CustomLink() {
		}

		public string Path {
			get {
				return mstrPath;
			}
			set {
				this.mstrPath = value;
			}
		}
	}
}
