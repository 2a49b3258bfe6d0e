// DraroNo Web 例のサーバ：Debian の xsp4 (4.2) は Mono 6.8 で起動しない（Mono.Security から消えた TLS 型を参照する）ので、
// その代わりに HttpListener と System.Web.Hosting で例のフォルダを配信する小さな ASP.NET ホスト。
// 使い方: mono bin/WebHost.exe <アドレス> <ポート> <ルート>（WebHost.exe はルートの bin/ に置く）
using System;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace DraroNoWeb
{
	/// <summary>
	/// アプリケーションの AppDomain の中で要求を受けて ASP.NET に渡す
	/// </summary>
	public class WebHost : MarshalByRefObject
	{
		public static void Main(string[] args)
		{
			// Arguments are address, port and root in that order; the root is made absolute before
			// it becomes the application's physical path.
			string root = Path.GetFullPath(args[2]);
			// CreateApplicationHost builds a new AppDomain for the application and returns a proxy
			// to a WebHost created there, so Run and every request execute inside that domain.
			WebHost host = (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), "/", root);
			host.Run("http://" + args[0] + ":" + args[1] + "/");
		}

		/// <summary>
		/// A null lease keeps the cross-domain proxy alive for the whole run instead of letting
		/// remoting expire it.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// 要求を受けてスレッドプールで処理する（止めるのはプロセスの終了）
		/// </summary>
		public void Run(string prefix)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("Listening on " + prefix);
			while (true)
			{
				// GetContext blocks until a request arrives; the loop has no exit.
				HttpListenerContext ctx = listener.GetContext();
				// プールのスレッドで処理する：このスレッドのままだと Server.Transfer の後の Response.End（スレッド中断）が効かない
				System.Threading.ThreadPool.QueueUserWorkItem(delegate { HttpRuntime.ProcessRequest(new ListenerWorkerRequest(ctx)); });
			}
		}
	}

	/// <summary>
	/// HttpListener の要求と応答を ASP.NET の HttpWorkerRequest として見せる
	/// </summary>
	public class ListenerWorkerRequest : SimpleWorkerRequest
	{
		private HttpListenerContext mobjCtx;
		private byte[] mbytBody;
		private MemoryStream mobjOut = new MemoryStream();

		/// <summary>
		/// The path is passed without its leading slash and the query without its ?, and the whole
		/// request body is read into memory here, so GetPreloadedEntityBody can report it as fully
		/// preloaded.
		/// </summary>
		public ListenerWorkerRequest(HttpListenerContext ctx)
			: base(ctx.Request.Url.AbsolutePath.TrimStart('/'), ctx.Request.Url.Query.TrimStart('?'), null)
		{
			mobjCtx = ctx;
			MemoryStream body = new MemoryStream();
			ctx.Request.InputStream.CopyTo(body);
			mbytBody = body.ToArray();
		}

		public override string GetHttpVerbName() { return mobjCtx.Request.HttpMethod; }
		public override string GetRemoteAddress() { return mobjCtx.Request.RemoteEndPoint.Address.ToString(); }
		public override int GetLocalPort() { return mobjCtx.Request.LocalEndPoint.Port; }
		public override string GetKnownRequestHeader(int index) { return mobjCtx.Request.Headers[GetKnownRequestHeaderName(index)]; }
		public override string GetUnknownRequestHeader(string name) { return mobjCtx.Request.Headers[name]; }
		public override byte[] GetPreloadedEntityBody() { return mbytBody; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		public override void SendStatus(int statusCode, string statusDescription) { mobjCtx.Response.StatusCode = statusCode; }
		public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }

		public override void SendUnknownResponseHeader(string name, string value)
		{
			// 長さと転送方式は HttpListener が決める
			if (name == "Content-Length" || name == "Transfer-Encoding" || name == "Connection" || name == "Keep-Alive") return;
			if (name == "Content-Type") mobjCtx.Response.ContentType = value;
			else mobjCtx.Response.AddHeader(name, value);
		}

		/// <summary>
		/// Output is only collected in memory; nothing reaches the client before EndOfRequest,
		/// which is why FlushResponse does nothing.
		/// </summary>
		public override void SendResponseFromMemory(byte[] data, int length) { mobjOut.Write(data, 0, length); }

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (FileStream fs = File.OpenRead(filename))
			{
				// A negative length means up to the end of the file: for a 1000-byte file at
				// offset 200 this reads 800 bytes.
				byte[] buf = new byte[length < 0 ? fs.Length - offset : length];
				fs.Seek(offset, SeekOrigin.Begin);
				fs.Read(buf, 0, buf.Length);
				mobjOut.Write(buf, 0, buf.Length);
			}
		}

		public override void SendResponseFromFile(IntPtr handle, long offset, long length) { throw new NotSupportedException(); }
		public override void FlushResponse(bool finalFlush) { }

		public override void EndOfRequest()
		{
			// Content-Length is taken from the buffered total, which is why
			// SendUnknownResponseHeader drops the length and transfer headers that ASP.NET sends.
			mobjCtx.Response.ContentLength64 = mobjOut.Length;
			mobjOut.WriteTo(mobjCtx.Response.OutputStream);
			mobjCtx.Response.Close();
		}
	}
}
