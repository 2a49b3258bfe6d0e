/*
 * HTTP module that appends a log entry at the start and end of each request and on unhandled
 * errors. Each entry carries a timestamp, the request path and the client IP. Begin and error
 * entries add posted form fields, and error entries also list session keys and the last server
 * exception. All writes go through LogOut to one file per day under ApplicationConfig.LogPath.
 */
using System;
using System.IO;
using System.Web;
using com.drarono.io.file;
using com.drarono.server;
using com.drarono.util;

namespace com.drarono.web.module
{
	public class LogModule:IHttpModule
	{
		public LogModule()
		{
			                 		
		}

		#region IHttpModuleメンバ

		public void Dispose()
		{
		}

		public void Init(System.Web.HttpApplication application)
		{
			application.BeginRequest+=new EventHandler(OnBeginRequest);
			application.EndRequest+=new EventHandler(OnEndRequest);
			application.Error+=new EventHandler(OnError);
		}

		#endregion

		private void OnError(Object obj,EventArgs args)
		{
			HttpApplication application = (HttpApplication)obj;
			
			String errorContent = "";
			errorContent += getBaseContent(application) + "\r\n";
			errorContent += getFormContent(application) + "\r\n";
			errorContent += getSessionContent(application) + "\r\n";

			// Read inside the Error event, while the exception for this request is still held by
			// the server.
			errorContent += "" + application.Server.GetLastError().ToString();	

			
			this.LogOut(getDate() + "エラー開始：" + errorContent + "\r\n");
		}

		private void OnBeginRequest(Object obj,EventArgs args)
		{
			HttpApplication application = (HttpApplication)obj;
			
			String requestContent = "";
			requestContent += getBaseContent(application) + "\r\n";
			requestContent += getFormContent(application) + "\r\n";
			
			this.LogOut(getDate() + "リクエスト開始：" + requestContent);
		}
		
		private void OnEndRequest(Object obj,EventArgs args)
		{
			HttpApplication application = (HttpApplication)obj;

			String requestContent = "";
			requestContent += getBaseContent(application) + "\r\n";
			
			this.LogOut(getDate() + "リクエスト終了：" + requestContent);
		}
		
		
		
		/// <summary>
		/// Static, so a single lock is shared by every module instance the runtime creates for its
		/// HttpApplication objects.
		/// </summary>
		private static readonly Object logLock = new Object();

		private void LogOut(String content)
		{
			FileIO file = new FileIO();
			// The lock is taken on a shared object, so it orders writes between
			// concurrent requests.
			lock(logLock)
			{
				file.OStringFileDefault(getLogPath(), content, FileMode.Append);
			}
		}

		private String getSessionContent(HttpApplication application)
		{
			String content = "";

			// The null check sits in the loop condition, so a request without session state skips
			// the loop. Only key names are logged, and both a missing and an empty session yield
			// "Session is null".
			for(int i = 0;null != application.Context.Session && i < application.Context.Session.Contents.Count;i++)
			{
				content += application.Session.Contents.Keys[i] + "|";
			}

			if (content.Trim().Length == 0)
			{
				content = "Session is null";
			}

			return content;
		}

		private String getFormContent(HttpApplication application)
		{
			String content = "";

			for(int i = 0;i < application.Request.Form.Count;i++)
			{
				String key = application.Request.Form.GetKey(i);
				String lowerKey = null == key ? "" : key.ToLowerInvariant();
				// Keys are compared in lower case, so a field named "UserPassword" or "PWD" is
				// logged as "****"; a null key is treated as empty.
				String value = (lowerKey.IndexOf("pass") >= 0 || lowerKey.IndexOf("pwd") >= 0) ? "****" : application.Request.Form.Get(i);
				content += key + "=" + value + "|";
			}

			if (content.Trim().Length == 0)
			{
				content = "GetSubmit";
			}

			return content;
		}

		private string getBaseContent(HttpApplication application)
		{
			String content = "";
			content += application.Request.Path + "；";
			content += "クライアントIP：" + application.Request.UserHostAddress;
			
			return content;
		}

		/// <summary>
		/// 获取日志文件的路径 
		/// </summary>
		private String getLogPath()
		{
			// The file name is "Debug", then the server's local date as yyyyMMdd, then ".log", so
			// entries go to a new file each day.
			return ApplicationConfig.LogPath + "Debug" + DateTimeUtil.convertDateTime(System.DateTime.Now,"yyyyMMdd") + ".log";
		}

		private string getDate()
		{
			return "[" + DateTimeUtil.convertDateTime(System.DateTime.Now,"yyyy/MM/dd HH:mm:ss") + "]";
		}
	}
}
