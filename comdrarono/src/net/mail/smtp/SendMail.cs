/*
 * Builds and sends one e-mail through the System.Web.Mail API. Callers set the server, port,
 * optional credentials, sender, recipient lists, subject, body and attachment paths through the
 * properties or the add methods, then call Send. Send first opens and closes a plain TCP
 * connection to the server and port to confirm that it answers. It then copies the stored values
 * into a new MailMessage, joins each recipient list into one semicolon-separated string, attaches
 * the files as Base64, sets the CDO port and authentication fields, and hands the message to
 * SmtpMail.Send. SmtpMail.SmtpServer is static, so the server set here is shared by the whole
 * process. Nothing is cleared after Send, so a second call sends the same content again.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Mail;
using System.Net.Sockets;

using com.drarono.exception;
using com.drarono.util;

namespace com.drarono.net.mail.smtp {
	/// <summary>
	/// SMPTを通して、メールの送信を行う。
	/// </summary>
	public class SendMail {
        //SMTPサーバ名
        private string mtSMTPServer = "";
        //SMTPサーバのポート番号
        private int mintPort = 25;
        //認証ユーザ名
        private string mstrUser = "";
        //認証パスワード
        private string mstrPassword = "";
        //メールの送信者
        private string mtSenderMailBox = "";
        //メールの受信者    
        private ArrayList moReceiverMailBox = new ArrayList();
        //メールのCC
        private ArrayList moCCMailBox = new ArrayList();
        //メールのBCC
        private ArrayList moBCCMailBox = new ArrayList();
        //メールのタイトル
        private string mtMailSubject = "";
        //メールの本文
        private string mtMailContent = "";
        //添付ファイルの名前
        private ArrayList moAttachmentFileNames = new ArrayList();
        /// <summary>
        /// 空のコンストラタ。
        /// </summary>
        public SendMail() {
        }
        /// <summary>
        /// メールサーバ情報をコンストラタで設定する。
        /// </summary>
        /// <param name="stmpserver">SMTPサーバ名</param>
        /// <param name="port">SMTPサーバのポート番号</param>
        /// <param name="user">認証ユーザ名</param>
        /// <param name="password">認証パスワード</param>
        public SendMail(string stmpserver,int port,string user,string password) {
            // Stores the values without checking them; if the user is null or empty, Send later
            // skips the authentication fields.
            mtSMTPServer = stmpserver;
            mintPort = port;
            mstrUser = user;
            mstrPassword = password;
        }

        /// <summary>
        /// 認証パスワードを返す。
        /// </summary>
        public string Password {
            get {
                return mstrPassword;
            }
            set {
                this.mstrPassword = value;
            }
        }

        /// <summary>
        /// 認証ユーザ名を返す。
        /// </summary>
        public string User {
            get {
                return mstrUser;
            }
            set {
                this.mstrUser = value;
            }
        }

		/// <summary>
		///  SMTPサーバを返す。
		/// </summary>
		public string SMTPServer {
			get {
				return mtSMTPServer;
			}
			set {
				this.mtSMTPServer = value;
			}
		}

        /// <summary>
        /// SMTPサーバのポート番号を返す。
        /// </summary>
        public int Port {
            get {
                return mintPort;
            }
            set {
                this.mintPort = value;
            }
        }

		/// <summary>
		/// メールの送信者を返す。
		/// </summary>
		public string SenderMailBox {
			get {
				return mtSenderMailBox;
			}
			set {
				this.mtSenderMailBox = value;
			}
		}

		/// <summary>
		/// メールの受信者を返す。
		/// </summary>
		public ArrayList ReceiverMailBox {
			get {
				// The getter returns the live list and the setter replaces it, so Send reads
				// whatever was changed through either one; the same holds for CCMailBox,
				// BCCMailBox and AttachmentFileNames. A null list makes Send throw when it reads
				// Count, and a null element makes it throw on ToString.
				return moReceiverMailBox;
			}
			set {
				this.moReceiverMailBox = value;
			}
		}

        /// <summary>
        /// メールの受信者に追加する。
        /// </summary>
        /// <param name="receivermailbox">受信者</param>
        public void addReceiver(string receivermailbox) {
            // Appends without checking for duplicates or empty strings, so a duplicate address
            // appears twice in the joined To string.
            this.moReceiverMailBox.Add(receivermailbox);
        }

		/// <summary>
		/// メールのCCを返す。
		/// </summary>
		public ArrayList CCMailBox {
			get {
				return moCCMailBox;
			}
			set {
				this.moCCMailBox = value;
			}
		}

        /// <summary>
        /// メールのCCに追加する。
        /// </summary>
        /// <param name="ccmailbox">CC</param>
        public void addCC(string ccmailbox) {
            this.moCCMailBox.Add(ccmailbox);
        }

		/// <summary>
		/// メールのBCCを返す。
		/// </summary>
		public ArrayList BCCMailBox {
			get {
				return moBCCMailBox;
			}
			set {
				this.moBCCMailBox = value;
			}
		}

        /// <summary>
        /// メールのBCCに追加する。
        /// </summary>
        /// <param name="bccmailbox">BCC</param>
        public void addBCC(string bccmailbox) {
            this.moBCCMailBox.Add(bccmailbox);
        }

		/// <summary>
		/// メールのタイトルを返す。
		/// </summary>
		public string MailSubject {
			get {
				return mtMailSubject;
			}
			set {
				this.mtMailSubject = value;
			}
		}

		/// <summary>
		/// メールの本文を返す。
		/// </summary>
		public string MailContent {
			get {
				return mtMailContent;
			}
			set {
				this.mtMailContent = value;
			}
		}

		/// <summary>
		/// 添付ファイルを返す。
		/// </summary>
		public ArrayList AttachmentFileNames {
			get {
				return moAttachmentFileNames;
			}
			set {
				this.moAttachmentFileNames = value;
			}
        }

        /// <summary>
        /// メールの添付ファイルに追加する。
        /// </summary>
        /// <param name="filename">添付ファイル名</param>
        public void addAttachmentFileName(string filename) {
            this.moAttachmentFileNames.Add(filename);
        }

		/// <summary>
		/// 実際のメールの送信。
		/// </summary>
		public void Send() {
			MailMessage mail = new MailMessage();

			string tmps ="";
			ArrayList tmpal = new ArrayList();

			// Runs before the message is built, so an unreachable host or port fails with
			// SmtpException before SmtpMail.SmtpServer is changed.
			checkSmtpServer(SMTPServer);

			//サーバの設定
			SmtpMail.SmtpServer = SMTPServer;

			//送信者を設定
			mail.From = SenderMailBox;

			//受信者を設定
			tmpal = ReceiverMailBox;
			// Each entry is followed by a semicolon, so entries A and B become "A;B;" and an empty
			// list gives an empty string.
			tmps="";
			for (int i =0;i < tmpal.Count;i++) {
				tmps = tmps + tmpal[i].ToString() + ";";
			}
			mail.To = tmps;

			//CCを設定
			tmpal = CCMailBox;
			tmps="";
			for (int i =0;i < tmpal.Count;i++) {
				tmps = tmps + tmpal[i].ToString() + ";";
			}
			mail.Cc = tmps;

			//BCCを設定
			tmpal = BCCMailBox;
			tmps="";
			for (int i =0;i < tmpal.Count;i++) {
				tmps = tmps + tmpal[i].ToString() + ";";
			}
			mail.Bcc = tmps;

			//件名を設定
			mail.Subject = MailSubject;

			//本文を設定
			mail.Body = MailContent;

			//添付ファイル
			tmpal = AttachmentFileNames;
			for (int i =0;i < tmpal.Count;i++) {
                // A path starting with a dot is expanded by Path.GetFullPath against the process's
                // current directory; any other path goes to MailAttachment exactly as written.
                if (tmpal[i].ToString().StartsWith(".")) {
                    // Every attachment is Base64-encoded, whatever the file type.
                    mail.Attachments.Add(new MailAttachment(Path.GetFullPath(tmpal[i].ToString()), System.Web.Mail.MailEncoding.Base64));
                } else {
				    mail.Attachments.Add(new MailAttachment(tmpal[i].ToString(), System.Web.Mail.MailEncoding.Base64));
                }
			}

            //SMTPポートの設定（既定の25ではなく指定のポートに送る）
            mail.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserverport"] = mintPort;

            //認証
            if (!StringUtil.IsNullOrZeroLengthString(mstrUser)) {
                //SMTP認証するかどうか
                mail.Fields["http://schemas.microsoft.com/cdo/configuration/smtpauthenticate"] = 1;
                //認証ユーザ設定
                mail.Fields["http://schemas.microsoft.com/cdo/configuration/sendusername"] = mstrUser;
                //認証パスワード設定
                mail.Fields["http://schemas.microsoft.com/cdo/configuration/sendpassword"] = mstrPassword;
                //SMTPポートの設定
                mail.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserverport"] = mintPort;
            }

			//送信
			SmtpMail.Send(mail);
		}

        /// <summary>
        /// Opens a TCP connection to the given host on mintPort and closes it at once; no SMTP
        /// dialogue takes place. Any connect failure, such as an unknown host or a refused port, is
        /// wrapped in SmtpException with the original as the inner exception.
        /// </summary>
        private void checkSmtpServer(string smtpserver) {
            TcpClient tcp = new TcpClient();
            try {
                tcp.Connect(smtpserver, mintPort);
            } catch (Exception e) {
               throw new SmtpException("SMTPサーバーエラー",e);
            } finally {
                // Runs on success and on failure alike, so the socket is released before Send
                // continues or the exception leaves.
                tcp.Close();
            }
        }
	}
}
