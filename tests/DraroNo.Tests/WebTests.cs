// Web 例（examples/web）を README のとおり serve.sh で 127.0.0.1 に起動し、ページを要求して com.drarono.web の各機能を確かめる
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>例のサイトを一時フォルダで起動し、Dispose で止める。要求はセッションのクッキーを保つ。</summary>
	public class WebSite : IDisposable
	{
		/// <summary>
		/// Each site gets its own temp folder; `Dispose` deletes it.
		/// </summary>
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "drarono-web-" + Guid.NewGuid().ToString("N"));
		private readonly string mstrUrl;
		private readonly Process mobjProc;
		private readonly StringBuilder mobjOut = new StringBuilder();
		private readonly CookieContainer mobjCookies = new CookieContainer();

		public WebSite() : this(null) { }

		/// <param name="removeFile">最初の要求の前に消す例のファイル（起動失敗を起こすため）</param>
		internal WebSite(string removeFile)
		{
			// Binding port 0 lets the OS choose a free port, which is freed again and passed to
			// the script. Another process could take it in between.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			mstrUrl = "http://127.0.0.1:" + port + "/";
			// `serve.sh` is found four folders above the test output folder.
			string serve = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../examples/web/serve.sh"));
			ProcessStartInfo psi = new ProcessStartInfo("bash", "\"" + serve + "\" " + port + " \"" + Dir + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			mobjProc = Process.Start(psi);
			// Output events arrive on other threads, so appends are locked. The collected text
			// goes into the startup error message.
			mobjProc.OutputDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (mobjOut) mobjOut.AppendLine(e.Data); };
			mobjProc.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (mobjOut) mobjOut.AppendLine(e.Data); };
			mobjProc.BeginOutputReadLine();
			mobjProc.BeginErrorReadLine();
			// Polls every 500 ms and gives up after about 241 tries, roughly two minutes, or as
			// soon as the script exits.
			for (int i = 0; ; i++)
			{
				if (mobjProc.HasExited || i > 240) throw new Exception("例のサイトが応答しない:\n" + mobjOut);
				Thread.Sleep(500);
				// WebHost.exe ができたら複写は済んでいる。Application_Start は最初の要求で走る。
				if (!File.Exists(Path.Combine(Dir, "bin/WebHost.exe"))) continue;
				// Deleted after the copy finishes but before the first request, so the startup run
				// by that request sees the file missing.
				if (removeFile != null) File.Delete(Path.Combine(Dir, removeFile));
				// A `WebException` with no response means the server is not listening yet, so the
				// loop tries again; a served error page counts as ready.
				try { Get("counter.txt"); return; } catch (WebException) { }
			}
		}

		public string Get(string page) { return Send(page, null); }

		/// <summary>前の応答の hidden 項目（__VIEWSTATE、__EVENTVALIDATION、二重送信 ID）に fields（名前, 値, …）を足してポストバックする</summary>
		public string Post(string html, params string[] fields)
		{
			StringBuilder body = new StringBuilder();
			// Hidden fields are recognised only with attributes in the order `type`, `name`, `id`,
			// `value`.
			foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			{
				// Values are HTML-decoded from the page and then URL-encoded for the form body.
				body.Append(Uri.EscapeDataString(m.Groups[1].Value)).Append('=').Append(Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[2].Value))).Append('&');
			}
			// `fields` is read in name/value pairs, so an odd count throws on the last name.
			for (int i = 0; i < fields.Length; i += 2)
			{
				body.Append(Uri.EscapeDataString(fields[i])).Append('=').Append(Uri.EscapeDataString(fields[i + 1])).Append('&');
			}
			return Send("Default.aspx", body.ToString());
		}

		/// <summary>log/ のファイルのうち名前が prefix で始まるものの中身</summary>
		public string ReadLog(string prefix)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string f in Directory.GetFiles(Path.Combine(Dir, "log"), prefix + "*.log")) sb.Append(File.ReadAllText(f));
			return sb.ToString();
		}

		private string Send(string page, string body)
		{
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create(mstrUrl + page);
			req.Proxy = null;
			req.KeepAlive = false;
			req.Timeout = 120000;
			// One cookie container for every request keeps the session across `Get` and `Post`.
			req.CookieContainer = mobjCookies;
			if (body != null)
			{
				byte[] data = Encoding.UTF8.GetBytes(body);
				req.Method = "POST";
				req.ContentType = "application/x-www-form-urlencoded";
				using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
			}
			WebResponse res;
			try { res = req.GetResponse(); }
			catch (WebException e)
			{
				// エラーページ（500）も本文を返す
				if (e.Response == null) throw;
				res = e.Response;
			}
			using (StreamReader r = new StreamReader(res.GetResponseStream(), Encoding.UTF8)) return r.ReadToEnd();
		}

		public void Dispose()
		{
			if (!mobjProc.HasExited) mobjProc.Kill();
			mobjProc.WaitForExit();
			// A folder still held by a file is left behind rather than failing the test.
			try { Directory.Delete(Dir, true); } catch (IOException) { }
		}
	}

	/// <summary>
	/// The fixture starts one site for all tests here, so they share its session, hit counter and
	/// log.
	/// </summary>
	public class WebTests : IClassFixture<WebSite>
	{
		private readonly WebSite site;

		public WebTests(WebSite site) { this.site = site; }

		[Fact]
		public void ControlsRenderKeepTheirValuesAndShowValidationMessages()
		{
			string html = site.Get("Default.aspx");
			Assert.Contains("style=\"text-align:right;\"", html);
			Assert.Contains("function dlgHelp_Open() { return window.open('/Done.aspx', 'dlgHelp', 'width=300,height=200", html);
			Assert.Contains("document.getElementById('txtName');\r\nif (ctl != null) { ctl.focus(); }", html);

			// 記号に小文字：LimitTextBox の文だけが出て、番号は 5 桁に前ゼロ埋めされる
			html = site.Post(html, "txtName", "山田", "txtNo$lzNumberTextBox", "123", "txtCode$lzLimitTextBox", "abc", "btnSend", "送信");
			Assert.Contains("value=\"山田\" name=\"txtName\"", html);
			Assert.Contains("value=\"00123\" maxlength=\"5\"", html);
			Assert.Contains(">記号は英大文字4文字までです</span>", html);
			Assert.DoesNotContain(">番号は3～5桁の数字です</span>", html);

			// 番号が 3 桁に足りない：NumberTextBox の文が出て、短い値は埋めずに残る
			html = site.Post(html, "txtName", "山田", "txtNo$lzNumberTextBox", "12", "txtCode$lzLimitTextBox", "ABC", "btnSend", "送信");
			Assert.Contains(">番号は3～5桁の数字です</span>", html);
			Assert.Contains("value=\"12\" maxlength=\"5\"", html);
			Assert.DoesNotContain(">記号は英大文字4文字までです</span>", html);
			Assert.Contains("value=\"ABC\" maxlength=\"4\"", html);
		}

		[Fact]
		public void PageForwardsByPageXmlRefusesADoubleSubmitAndLogsErrors()
		{
			string form = site.Get("Default.aspx");
			string[] ok = { "txtNo$lzNumberTextBox", "123", "txtCode$lzLimitTextBox", "ABC", "btnSend", "送信" };
			// `txtName` is not sent, so it cannot be required for the forward.
			string html = site.Post(form, ok);
			Assert.Contains("送信しました。", html);
			Assert.Contains("<a href=\"/Default.aspx\">", html);
			Assert.DoesNotContain("訪問", html);

			// 同じフォームをもう一度送ると二重送信になる
			html = site.Post(form, ok);
			Assert.Contains("<script language='javascript'>alert('二重送信です。');</script>", html);

			site.Post(form, "btnError", "エラー");
			// Log files are named starting with the current date, as `yyyyMMdd`.
			string log = site.ReadLog(DateTime.Now.ToString("yyyyMMdd"));
			Assert.Contains("Default[/Default.aspx] WebPage.OnError(EventArgs e)", log);
			Assert.Contains("System.ApplicationException: 例のエラー", log);
		}

		[Fact]
		public void FailedStartShowsTheStartUpExceptionText()
		{
			// Removing `setup/page.xml` makes startup fail; the page then returns the startup
			// error text alone.
			using (WebSite bad = new WebSite("setup/page.xml"))
			{
				Assert.Equal("アプリケーションサーバー起動は失敗しました、IIS再起動してください。", bad.Get("Default.aspx"));
			}
		}

		[Fact]
		public void HitsCountCountsVisitsAndKeepsThemInItsFile()
		{
			long first = long.Parse(Regex.Match(site.Get("Default.aspx"), "<span id=\"hits\">(\\d+)</span>").Groups[1].Value);
			long second = long.Parse(Regex.Match(site.Get("Default.aspx"), "<span id=\"hits\">(\\d+)</span>").Groups[1].Value);
			Assert.Equal(first + 1, second);

			// 書くのは persistCycle（1 分）ごとの別スレッド：最初のページ表示から 1 分後に counter.txt が数になる
			string file = Path.Combine(site.Dir, "counter.txt");
			// Polls once a second for up to 90 seconds, because the counter file is written only
			// every persist cycle.
			for (int i = 0; i < 90 && long.Parse(File.ReadAllText(file).Trim()) < second; i++) Thread.Sleep(1000);
			Assert.True(long.Parse(File.ReadAllText(file).Trim()) >= second);
		}

		[Fact]
		public void LogModuleWritesRequestAndErrorLinesWithPasswordsMasked()
		{
			string html = site.Get("Default.aspx");
			site.Post(html, "txtPassword", "himitsu", "btnError", "エラー");
			string log = site.ReadLog("Debug");
			Assert.Contains("リクエスト開始：/Default.aspx；クライアントIP：127.0.0.1", log);
			Assert.Contains("txtPassword=****|btnError=エラー|", log);
			Assert.Contains("エラー開始：/Default.aspx", log);
			Assert.Contains("リクエスト終了：/Default.aspx", log);
			Assert.DoesNotContain("himitsu", log);
		}
	}
}
