namespace com.drarono.server.config {
	/// <summary>
	/// Summary description for Mail.
	/// </summary>
	public class Mail {
		/// <summary>
		/// Empty, not null, until a value is set.
		/// </summary>
		private string mtSMTPServerIP = "";

		public Mail() {
		}

		public string SMTPServerIP {
			get {
				return mtSMTPServerIP;
			}
			set {
				this.mtSMTPServerIP = value;
			}
		}
	}
}
