// ライブラリ comdrarono（com.drarono.*）の DraroNo が呼ばない仕事：ログ、イベントログ、メール、ファイル、補助クラス、README の例
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using com.drarono.exception;
using com.drarono.framework.action;
using com.drarono.io.file;
using com.drarono.log;
using com.drarono.net.mail.smtp;
using com.drarono.security.algorithm;
using com.drarono.server;
using com.drarono.util;
using com.drarono.win;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>
	/// ライブラリ試験の設定：TestEnv の setup はそのまま使い、server.xml（Log とプール）と log.xml を足して
	/// destroy → startInit で読み直す（一度だけ）。DirPath と CustomXML は TestEnv と同じなので、
	/// 他の試験のセクションはそのまま残る（名前付きセクションは最初の定義のまま、既定セクションは同じファイルから読み直し）。
	/// </summary>
	internal static class LibEnv
	{
		/// <summary>
		/// Null until Init has finished; it doubles as the flag that makes Init do its work only
		/// once.
		/// </summary>
		private static string dir;

		/// <summary>ログフォルダ（server.xml の Log Path、末尾 /）</summary>
		public static string LogDir { get { Init(); return dir + "/log/"; } }

		public static void Init()
		{
			// TestEnv is set up first, so its setup folder exists before drarono.xml points back
			// into it.
			TestEnv.Init();
			if (dir != null) return;
			string d = Path.Combine(TestEnv.Root, "lib");
			Directory.CreateDirectory(d);
			// All three pools use the same database name and differ only in server, port and login
			// keys.
			string db = "Database=drarono;";
			// Debug and Sql start as FALSE; the log test switches them on only for its own
			// duration.
			File.WriteAllText(d + "/server.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Server Name=\"LibTest\">\n"
				+ "<Log Path=\"" + d + "/log/\" Debug=\"FALSE\" Sql=\"FALSE\" Format=\"MULTI\"></Log>\n"
				+ Pool("lib_mysql", "MySQL", "Server=127.0.0.1;Port=3306;" + db + "Uid=drarono;Pwd=drarono;")
				+ Pool("lib_pg", "PostgreSQL", "Server=127.0.0.1;Port=5432;" + db + "User Id=drarono;Password=drarono;")
				+ Pool("lib_mssql", "SQLServer", "Server=127.0.0.1,1;" + db + "User Id=drarono;Password=drarono;Connect Timeout=2;")
				+ "</Server>\n");
			// The unnamed template is the default and sql is a named one; the test expects
			// %SQLSTRING% to be filled from SqlString even though its case differs from
			// %SqlString%.
			File.WriteAllText(d + "/log.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Log-Config>\n"
				+ "<Log><![CDATA[#### <%ErrDate%> <%PgID%> <%FuncName%> <%Description%> <%SqlString%>\n%Exception%]]></Log>\n"
				+ "<Log Name=\"sql\"><![CDATA[SQL=%SQLSTRING% FUNC=%FuncName%]]></Log>\n</Log-Config>\n");
			// The Server and Log paths step up out of DirPath setup/ into this lib folder, while
			// CustomXML stays the setup.xml of TestEnv.
			File.WriteAllText(d + "/drarono.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<DraroNo DirPath=\"setup/\">"
				+ "<Server Path=\"../lib/server.xml\"></Server><Log Path=\"../lib/log.xml\"></Log><CustomXML Path=\"setup.xml\"></CustomXML></DraroNo>\n");
			TestEnv.StartWith(d + "/drarono.xml");
			// Set only after StartWith returns, so if writing the files or restarting throws, the
			// next Init tries again.
			dir = d;
		}

		/// <summary>
		/// Capacity starts at 1, grows by 1 and stops at 2 (the attribute name is spelled
		/// MaxCapacit), so a third open on one pool fails.
		/// </summary>
		private static string Pool(string name, string type, string conn)
		{
			return "<ADONETConnectionPool ConnectionPoolName=\"" + name + "\" DataBaseType=\"" + type + "\" ConnectionString=\"" + conn
				+ "\" InitialCapacity=\"1\" CapacityIncrement=\"1\" MaxCapacit=\"2\" IsolationLevel=\"ReadCommitted\"></ADONETConnectionPool>\n";
		}

		/// <summary>今日のログファイル（接頭辞つき）の中身、なければ null</summary>
		public static string ReadLog(string pre)
		{
			// The name is the log folder, then the prefix, the eight-digit date and .log; a
			// missing file gives null, which the tests use to show that nothing was written.
			string f = LogDir + pre + DateTime.Now.ToString("yyyyMMdd") + ".log";
			return File.Exists(f) ? File.ReadAllText(f) : null;
		}
	}

	/// <summary>ログを書く画面（WinForm の呼び手）</summary>
	public class LibForm : WinForm
	{
		/// <summary>
		/// This PgID shows up in the form's log lines, both in plain text lines and in exception
		/// entries.
		/// </summary>
		public LibForm() { PgID = "FRM01"; }
		public void Log(string pre, string text) { writeLogger(pre, text); }
		public void Log(LZException e) { writeLogger(e); }
	}

	/// <summary>ログを書く業務クラス（BaseObject の呼び手）</summary>
	public class LibLogAction : DBMethodAction
	{
		public void Log(string pre, string text) { writeLogger(pre, text); }
		public void Log(string logName, LZException e) { writeLogger(logName, e); }
	}

	public class LibraryTests
	{
		public LibraryTests() { LibEnv.Init(); }

		[Fact]
		public void LoggerFillsTheLogXmlTemplatesThroughLogHandling()
		{
			// Arguments are the function name, the SQL text and the inner exception, which fill
			// the FuncName, SqlString and Exception placeholders.
			LZException ex = new LZException("LibFunc", "SELECT 1", new InvalidOperationException("boom"));
			ex.PgID = "LIB01";
			ex.Description = "説明";
			ex.LogFilePre = "lib_tpl_";
			// moLogHandling writes with the default template and LibLogAction with the named sql
			// one; LogFilePre sends both entries to the same lib_tpl_ file.
			Application.moLogHandling(ex);
			new LibLogAction().Log("sql", ex);
			string text = LibEnv.ReadLog("lib_tpl_");
			// The default template's fields appear in order, and the inner exception's type and
			// message follow on the next line through %Exception%.
			Assert.Contains("#### <" + ex.ErrDate + "> <LIB01> <LibFunc> <説明> <SELECT 1>\nSystem.InvalidOperationException: boom", text);
			// The sql template has no line break of its own, so the logger ends each entry with
			// CRLF.
			Assert.Contains("SQL=SELECT 1 FUNC=LibFunc\r\n", text);
		}

		[Fact]
		public void MissingLogTemplateIsAnError()
		{
			// Asking for a template name that log.xml does not define throws a plain Exception
			// with this message.
			Exception e = Assert.Throws<Exception>(() => Logger.writeLogger("nosuch", new LZException(new Exception("x"))));
			Assert.Equal("「nosuch」ログパターンは空値です。", e.Message);
		}

		[Fact]
		public void ServerXmlLogSettingsAndDebugSwitchesDecideWhatIsWritten()
		{
			// The log path read from server.xml keeps its trailing slash, so it equals LogDir.
			Assert.Equal(LibEnv.LogDir, SystemUtil.GetLogPath());
			Assert.Equal("MULTI", SystemUtil.GetServerLogFormat());
			Assert.False(SystemUtil.IsLogDebugTrue());
			Assert.False(SystemUtil.IsLogSqlTrue());
			// With Debug FALSE this write is dropped, so no file with this prefix is created.
			SystemUtil.WriteLogger("lib_dbg_", "書かれない");
			Assert.Null(LibEnv.ReadLog("lib_dbg_"));
			try
			{
				SystemUtil.SetServerLogDebugToTrue();
				SystemUtil.SetServerLogSqlToTrue();
				Assert.True(SystemUtil.IsLogDebugTrue());
				Assert.True(SystemUtil.IsLogSqlTrue());
				// Four entries go to one file in a fixed order: a plain debug line, a business
				// class line, a form line and a form exception, which the line checks below
				// follow.
				SystemUtil.WriteLogger("lib_dbg_", "デバッグ");
				new LibLogAction().Log("lib_dbg_", "業務");
				LibForm f = new LibForm();
				f.Log("lib_dbg_", "画面");
				LZException ex = new LZException("FormFunc", new Exception("画面の例外"));
				ex.LogFilePre = "lib_dbg_";
				f.Log(ex);
				f.Dispose();
			}
			finally
			{
				// The switches are shared state for all tests, so they are set back even when an
				// assertion above fails.
				SystemUtil.SetServerLogDebugToFalse();
				SystemUtil.SetServerLogSqlToFalse();
			}
			// Entries end with CRLF, but the exception template puts a bare LF before %Exception%,
			// so both separators are split on.
			string[] lines = LibEnv.ReadLog("lib_dbg_").Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
			Assert.Matches(@"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\] デバッグ$", lines[0]);
			Assert.Matches(@"^\[[-\d :]+\] 業務$", lines[1]);
			// Lines written by a form put the PgID in 「」 straight after the timestamp.
			Assert.Matches(@"^\[[-\d :]+\]「FRM01」画面$", lines[2]);
			Assert.StartsWith("#### <", lines[3]);
			// The form's PgID FRM01 fills the entry although the exception has none of its own,
			// and the empty Description and SqlString leave empty brackets.
			Assert.EndsWith("> <FRM01> <FormFunc> <> <>", lines[3]);
			Assert.Equal("System.Exception: 画面の例外", lines[4]);
		}

		[Fact]
		public void EventLogEntriesAreAddedReadAndDeletedInMonosLocalEventLog()
		{
			// Mono's EventLog keeps its entries as files under the folder named after local:; the
			// old value is restored so other tests are unaffected.
			string old = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
			Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + TestEnv.NewDir());
			try
			{
				// This overload takes message, source, machine, log name and entry type; the
				// two-argument form below writes to the Application log under the source
				// DraroNo.NetFramework.
				EventLogUtil.AddEvent("ライブラリの試験", "LibTestSource", ".", "LibTestLog", EventLogEntryType.Warning);
				EventLogUtil.AddEvent("起動失敗の記録", EventLogEntryType.Error);
				// Both GetEvents forms return the machine's logs, which are matched by log name.
				EventLog log = Array.Find(EventLogUtil.GetEvents(), l => l.Log == "LibTestLog");
				Assert.Equal("ライブラリの試験", log.Entries[0].Message);
				Assert.Equal("LibTestSource", log.Entries[0].Source);
				Assert.Equal(EventLogEntryType.Warning, log.Entries[0].EntryType);
				EventLog app = Array.Find(EventLogUtil.GetEvents("."), l => l.Log == "Application");
				Assert.Equal("DraroNo.NetFramework", app.Entries[0].Source);
				Assert.Equal("起動失敗の記録", app.Entries[0].Message);
				// Deleting the source also removes the log that held only its entries.
				EventLogUtil.DelEvent("LibTestSource");
				Assert.False(EventLog.SourceExists("LibTestSource"));
				Assert.False(EventLog.Exists("LibTestLog"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", old);
			}
		}

		/// <summary>
		/// Port 0 lets the system pick a free port, which is read and released again; nothing is
		/// listening on it afterwards until the test starts a server there.
		/// </summary>
		private static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		[Fact]
		public void SendMailDeliversToReceiversCcBccWithAttachment()
		{
			int port = FreePort();
			// A small Python SMTP sink prints the envelope sender and recipients, then the raw
			// message; -u keeps its output unbuffered so lines printed before the kill are not
			// lost.
			string sink = "import smtpd,asyncore,sys\nclass S(smtpd.SMTPServer):\n def process_message(self,peer,frm,rcpt,data,**kw):\n"
				+ "  print('FROM '+frm+' RCPT '+' '.join(rcpt)); print(data.decode()); sys.stdout.flush()\n"
				+ "S(('127.0.0.1'," + port + "),None)\nasyncore.loop()\n";
			string py = Path.Combine(TestEnv.NewDir(), "sink.py");
			File.WriteAllText(py, sink);
			ProcessStartInfo psi = new ProcessStartInfo("python3", "-u -W ignore \"" + py + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process smtp = Process.Start(psi);
			string got;
			try
			{
				// The sink takes a moment to start, so connecting is retried every 100 ms; the
				// exception is rethrown once i passes 100, after 102 tries and about ten seconds.
				for (int i = 0; ; i++)
				{
					try { new TcpClient("127.0.0.1", port).Close(); break; }
					catch (SocketException) { if (i > 100) throw; Thread.Sleep(100); }
				}
				string att = Path.Combine(TestEnv.NewDir(), "lib-att.txt");
				File.WriteAllText(att, "添付の中身");
				SendMail mail = new SendMail("127.0.0.1", port, "", "");
				mail.SenderMailBox = "from@example.com";
				mail.addReceiver("to1@example.com");
				mail.addReceiver("to2@example.com");
				mail.addCC("cc@example.com");
				mail.addBCC("bcc@example.com");
				mail.MailSubject = "試験";
				mail.MailContent = "本文です";
				mail.addAttachmentFileName(att);
				mail.Send();
			}
			finally
			{
				// The sink's loop never ends, so it is killed; its output is read afterwards, to
				// the end of the stream.
				smtp.Kill();
				got = smtp.StandardOutput.ReadToEnd();
				smtp.WaitForExit();
			}
			// The envelope lists every recipient, the Bcc address included, while the headers
			// checked below carry only To and Cc.
			Assert.Contains("FROM from@example.com RCPT to1@example.com to2@example.com cc@example.com bcc@example.com", got);
			Assert.Matches(@"To: <to1@example\.com>,\s+<to2@example\.com>", got);
			Assert.Contains("Cc: <cc@example.com>", got);
			// A non-ASCII subject is sent as a UTF-8 encoded word in base64.
			Assert.Contains("Subject: =?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("試験")) + "?=", got);
			Assert.Contains("本文です", got);
			Assert.Contains("filename=\"lib-att.txt\"", got);
			Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("添付の中身")), got);
		}

		[Fact]
		public void SendMailToAnUnreachableServerGivesSmtpException()
		{
			// Nothing listens on a freshly released port, so the connection is refused and the
			// SocketException is wrapped in SmtpException.
			SendMail mail = new SendMail("127.0.0.1", FreePort(), "", "");
			mail.SenderMailBox = "from@example.com";
			mail.addReceiver("to@example.com");
			SmtpException e = Assert.Throws<SmtpException>(() => mail.Send());
			Assert.IsType<SocketException>(e.InnerException);
		}

		[Fact]
		public void FileIOAndFileUtilWriteReadCopyMoveAndDelete()
		{
			string dir = TestEnv.NewDir();
			string a = Path.Combine(dir, "a.txt");
			FileIO io = new FileIO();
			// Create starts the file and Append adds to it, giving two lines.
			io.OStringFileUTF8(a, "一行目\r\n", FileMode.Create);
			io.OStringFileUTF8(a, "二行目", FileMode.Append);
			Assert.Equal("一行目\r\n二行目", io.IFileString(a, Encoding.UTF8));
			// Code page 932 takes two bytes for each of these two characters, and three appended
			// bytes make 7.
			io.OStringFile(a, "漢字", FileMode.Create, Encoding.GetEncoding(932));
			Assert.Equal(new byte[] { 0x8A, 0xBF, 0x8E, 0x9A }, io.IFileByte(a));
			io.OByteFile(a, new byte[] { 1, 2, 3 }, FileMode.Append);
			Assert.Equal(7, io.IFileByte(a).Length);

			string sub = Path.Combine(dir, "sub");
			// The sub folder does not exist yet, so copyFile must create it.
			FileUtil.copyFile(a, Path.Combine(sub, "b.txt"));
			FileUtil.moveFile(Path.Combine(sub, "b.txt"), Path.Combine(sub, "c.txt"));
			FileUtil.createDirectory(Path.Combine(sub, "inner"));
			Assert.Equal(new ArrayList { "c.txt" }, FileUtil.getSubFiles(sub));
			Assert.Equal(new ArrayList { "inner" }, FileUtil.getSubDirectories(sub));
			// The copy must replace even a read-only target, as the length of 7 shows.
			File.SetAttributes(Path.Combine(sub, "c.txt"), FileAttributes.ReadOnly);
			FileUtil.copyFile(a, Path.Combine(sub, "c.txt"));
			Assert.Equal(7, new FileInfo(Path.Combine(sub, "c.txt")).Length);
			// Only the contents go, files and subfolders alike; the folder itself is removed
			// afterwards by deleteDirectory.
			FileUtil.deleteDirectoryContent(sub + "/");
			Assert.Empty(FileUtil.getSubFiles(sub));
			Assert.Empty(FileUtil.getSubDirectories(sub));
			FileUtil.deleteDirectory(sub);
			FileUtil.deleteFile(a);
			Assert.False(FileUtil.IsDirExist(sub));
			Assert.False(FileUtil.IsFileExist(a));
		}

		[Fact]
		public void CsvUtilWritesHeaderQuotingAndSeparator()
		{
			DataSet ds = new DataSet();
			DataTable t = ds.Tables.Add("t");
			t.Columns.Add("id");
			t.Columns.Add("name");
			t.Rows.Add("1", "say \"hi\", bye");
			t.Rows.Add("2", DBNull.Value);
			string dir = TestEnv.NewDir();
			CsvUtil.DataSetToCsv(dir + "/std.csv", ds);
			// The header stays unquoted while every value is quoted, inner quotes are doubled,
			// DBNull becomes an empty quoted field, and lines end with CRLF.
			Assert.Equal("id,name\r\n\"1\",\"say \"\"hi\"\", bye\"\r\n\"2\",\"\"\r\n", File.ReadAllText(dir + "/std.csv"));
			// With a tab separator and both flags false, the output has neither a header line nor
			// quotes.
			CsvUtil.DataSetToCsv(dir + "/tab.csv", ds, "\t", false, false);
			Assert.Equal("1\tsay \"hi\", bye\r\n2\t\r\n", File.ReadAllText(dir + "/tab.csv"));
			// A null DataSet writes no file and throws nothing.
			CsvUtil.DataSetToCsv(dir + "/none.csv", null);
			Assert.False(File.Exists(dir + "/none.csv"));
		}

		[Fact]
		public void Base64Md5AndStringEncryptEncodeAndDecode()
		{
			Assert.Equal("YWJj", Base64.ToBase64("abc"));
			Assert.Equal("DraroNo 試験", Base64.FromBase64(Base64.ToBase64("DraroNo 試験")));
			// MD5 comes out as 32 lowercase hex digits.
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5.ToMD5("abc"));
			string enc = StringEncrypt.encode("Pass_word.1/");
			Assert.NotEqual("Pass_word.1/", enc);
			// Encoding changes the text and decoding must give it back unchanged.
			Assert.Equal("Pass_word.1/", StringEncrypt.decode(enc));
		}

		[Fact]
		public void NumberDateRandomAndVOHelpers()
		{
			// isInteger accepts a whole value written with decimals, but not 12.5 and not
			// 9999999999, which is beyond the int range and only passes isLong.
			Assert.True(NumberUtil.isInteger("12.00"));
			Assert.False(NumberUtil.isInteger("12.5"));
			Assert.False(NumberUtil.isInteger("9999999999"));
			Assert.True(NumberUtil.isLong("9999999999"));
			Assert.True(NumberUtil.isDouble("1.5e3"));
			// isNumber accepts digits only, so a leading zero is fine and a minus sign is not.
			Assert.True(NumberUtil.isNumber("0123"));
			Assert.False(NumberUtil.isNumber("-1"));
			Assert.False(NumberUtil.isNumberAllowOneDot("1.2.3"));
			// The default format gives the era name and a two-digit year, and the first day of an
			// era counts as year 01, or 1 with a single y.
			Assert.Equal("令和01/05/01", DateTimeUtil.convertToWareki(new DateTime(2019, 5, 1)));
			Assert.Equal("平成1年1月8日", DateTimeUtil.convertToWareki(new DateTime(1989, 1, 8), "ggy年M月d日"));
			Assert.Equal("20240102", DateTimeUtil.convertDateTime(new DateTime(2024, 1, 2), "yyyyMMdd"));
			Assert.Matches("^[0-9]{4}$", RandomUtil.NumberValue(4));
			Assert.Matches("^[a-zA-Z]{6}$", RandomUtil.StringValue(6));
			// The upper bounds are exclusive: NumberValue(1, 3) gives 1 or 2, and
			// DateTimeValue(2000, 2002) gives a year of 2000 or 2001.
			Assert.InRange(int.Parse(RandomUtil.NumberValue(1, 3)), 1, 2);
			Assert.InRange(RandomUtil.DateTimeValue(2000, 2002).Year, 2000, 2001);

			// String properties get the given text and, as the range check shows, Count gets a
			// value from 0 to 9.
			LibFromVO from = (LibFromVO)VOUtil.SetVOValueByString(new LibFromVO(), "z");
			Assert.Equal("z", from.strName);
			Assert.InRange(from.Count, 0, 9);
			LibToVO to = new LibToVO();
			VOUtil.VOToVO(from, to);
			Assert.Equal("z", to.Name);
			Assert.Equal(from.Count, to.Count);
			// Each property is listed as name = value on its own CRLF-terminated line.
			Assert.Equal("Name = z\r\nCount = " + to.Count + "\r\n", VOUtil.ListVOFields(to));
		}

		[Fact]
		public void OsRegistryAndSystemHelpers()
		{
			Environment.SetEnvironmentVariable("LIB_TEST_VAR", "値");
			Assert.Equal("値", OSUtil.GetEnvVariable("LIB_TEST_VAR"));
			Assert.Contains("LIB_TEST_VAR", OSUtil.GetEnvVarNames().ToArray());
			// A name made of a blank gives null.
			Assert.Null(OSUtil.GetEnvVariable(" "));
			Assert.Equal(Environment.MachineName, OSUtil.GetMachineName());
			// Outside Windows no known version is detected, so None comes back.
			Assert.Equal(OSVersion.None, OSUtil.GetOSVersion());

			RegistryUtil.CurrentUserWrite(@"Software\DraroNoLibTest\Sub", "Key", "レジストリ");
			Assert.Equal("レジストリ", RegistryUtil.CurrentUserGet(@"Software\DraroNoLibTest\Sub", "Key"));
			RegistryUtil.CurrentUserDeleteValue(@"Software\DraroNoLibTest\Sub", "Key");
			Assert.Null(RegistryUtil.CurrentUserGet(@"Software\DraroNoLibTest\Sub", "Key"));
			// After the value and then the whole tree are deleted, reading gives null instead of
			// throwing.
			RegistryUtil.CurrentUserDeleteSubKeyTree(@"Software\DraroNoLibTest");
			Assert.Null(RegistryUtil.CurrentUserGet(@"Software\DraroNoLibTest\Sub", "Key"));

			// An address passed in is returned as its text.
			Assert.Equal("192.168.10.20", SystemUtil.GetLocalIPAddress(IPAddress.Parse("192.168.10.20")));
			ArrayList src = new ArrayList { 1, "a" };
			// CopyArray gives a new ArrayList with the same elements, and the object[] overload
			// gives an equal list.
			ArrayList copy = SystemUtil.CopyArray(src);
			Assert.NotSame(src, copy);
			Assert.Equal(src, copy);
			Assert.Equal(src, SystemUtil.CopyArray(new object[] { 1, "a" }));
			// Windows ドメイン（WinNT://）はここにないので、DirectoryEntry の呼び出しまで進んで失敗する。
			Exception e = Record.Exception(() => SystemUtil.GetDomainUserInfo());
			Assert.Contains("System.DirectoryServices.DirectoryEntry", e.StackTrace);
		}

		[Fact]
		public void ReadmeLibraryExampleRunsAsWritten()
		{
			string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
			string readme = File.ReadAllText(Path.Combine(repo, "README.md"));
			// The README's C# block must match examples/library/Example.cs exactly, so the two
			// cannot drift apart.
			string sec = readme.Substring(readme.IndexOf("## Library example"));
			string code = Regex.Match(sec, "```csharp\n(.*?)```", RegexOptions.Singleline).Groups[1].Value;
			Assert.Equal(File.ReadAllText(Path.Combine(repo, "examples/library/Example.cs")), code);
			string work = Path.Combine(TestEnv.NewDir(), "libex");
			// The commands are the four-space-indented lines after a blank line; the indent is
			// stripped and /tmp/libex is replaced by a fresh folder.
			string cmds = Regex.Replace(Regex.Match(sec, "\n\n((?:    .*\n)+)").Groups[1].Value, "(?m)^    ", "").Replace("/tmp/libex", work);
			// bash -e stops at the first failing command, and exec 2>&1 merges stderr into stdout,
			// so one ReadToEnd captures everything and the failing output ends up in the assertion
			// message.
			ProcessStartInfo psi = new ProcessStartInfo("bash", "-e");
			psi.UseShellExecute = false;
			psi.WorkingDirectory = repo;
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			Process p = Process.Start(psi);
			p.StandardInput.Write("exec 2>&1\n" + cmds);
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			Assert.True(p.ExitCode == 0, cmds + output);
			// The example must print the table count line, and its log file must end with that
			// same line after the timestamp's closing bracket.
			Match m = Regex.Match(output, @"^tables in drarono: \d+$", RegexOptions.Multiline);
			Assert.True(m.Success, output);
			string log = File.ReadAllText(Path.Combine(work, "log/example_" + DateTime.Now.ToString("yyyyMMdd") + ".log"));
			Assert.EndsWith("] " + m.Value + "\r\n", log);
		}
	}

	/// <summary>VOUtil の写し元（名前の先頭3文字 str は写し先で省かれる）</summary>
	public class LibFromVO
	{
		public string strName { get; set; }
		public int Count { get; set; }
	}

	/// <summary>VOUtil の写し先</summary>
	public class LibToVO
	{
		public string Name { get; set; }
		public int Count { get; set; }
	}
}
