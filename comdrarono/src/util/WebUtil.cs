/*
 * Supplies ASP.NET page navigation and file download helpers. Navigation names are turned into
 * paths by PageConfig and prefixed with the application path. pageRedirect then either redirects
 * or transfers, appending a random query value. The wrappers marked Obsolete forward to the same
 * PageConfig and CustomXMLConfig calls as their replacements. DownloadFile writes a file into the
 * current response, with a content type chosen from its extension.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using com.drarono.server;
namespace com.drarono.util
{
	/// <summary>
	/// Webユーティリティ
	/// </summary>
	/// <update>2005/08/30</update>
	/// <version>1.0.0</version>
	public class WebUtil
	{
        #region ランジュインページ遷移まとめ１
        public static void sendRedirect(System.Web.HttpServerUtility server,System.Web.HttpResponse response,System.Web.HttpRequest request,string forwardName)
		{
			// The forward name is resolved by PageConfig.getPageForward, and the resulting path
			// goes to pageRedirect.
			pageRedirect(server,response,request,PageConfig.getPageForward(forwardName));
		}

		public static void sendRedirect(System.Web.HttpServerUtility server,System.Web.HttpResponse response,System.Web.HttpRequest request,string forwardsName,string forwardName)
		{
			pageRedirect(server,response,request,PageConfig.getPageForward(forwardsName,forwardName));
		}
        /// <summary>
        /// ページの遷移
        /// </summary>
		private static void pageRedirect(System.Web.HttpServerUtility server, System.Web.HttpResponse response,System.Web.HttpRequest request,string pathFile)
		{
			try
			{
				string strAppPath="";
				// An ApplicationPath of "/" (a site deployed at the root) is treated as empty, so
				// no prefix is added in front of pathFile.
				if(request.ApplicationPath.Trim().Length<=1)
				{
					strAppPath="";
				}
				else
				{
                    strAppPath = request.ApplicationPath.Trim();
				}
				// Paths ending in "htm" or "html" get a client-side Response.Redirect, with false
				// so the response isn't ended there. Every other path uses Server.Transfer, which
				// runs the target page on the server within this request.
				if(pathFile.Trim().EndsWith("htm") 
				|| pathFile.Trim().EndsWith("html"))
				{
					response.Redirect(strAppPath +pathFile+"?"+ RandomUtil.StringValue(128),false);
				}
				else
				{
					// The value from RandomUtil.StringValue(128) is joined with "&" when the path
					// already has a query and with "?" otherwise, so each navigation uses a
					// different URL. The redirect branch above always joins with "?".
					server.Transfer(strAppPath +pathFile+(pathFile.IndexOf('?') >= 0 ? "&" : "?")+ RandomUtil.StringValue(128));
				}
			}
			catch(System.Threading.ThreadAbortException)
            {
            }
			catch(Exception e)
			{
				// Server.Transfer ends the request by raising ThreadAbortException. The catch
				// above keeps it out of this handler, and the runtime raises it again at the end
				// of that catch. Other exceptions go back to the caller.
				throw e;
			}
		}
        /// <summary>
        ///     Webアプリケーションのパスを取得する
        /// </summary>
		private static string GetApplicationPath()
		{
			string strAppPath="";
			// Needs a live request, since HttpContext.Current is null outside one. Root
			// applications give an empty prefix, as in pageRedirect.
			if(HttpContext.Current.Request.ApplicationPath.Trim().Length<=1)
			{
				strAppPath="";
                }
			else
			{
				strAppPath=HttpContext.Current.Request.ApplicationPath.Trim();
                }

			return strAppPath;
		}
        /// <summary>
        ///         遷移先のフルパスを取得する
        /// </summary>
		public static string GetPathFullPath(string forwardName)
		{
			// Unlike sendRedirect, no random query value is appended and no navigation happens.
			return GetApplicationPath()+ PageConfig.getPageForward(forwardName);
		}
        /// <summary>
        ///         遷移先のフルパスを取得する
        /// </summary>
		public static string GetPathFullPath(string forwardsName,string forwardName)
		{
			return GetApplicationPath()+ PageConfig.getPageForward(forwardsName,forwardName);
		}
        
        #endregion
        [Obsolete("該当方法もう推薦されませんでした、findForward関数をご参照ください。")]
		public static string getPageForward(string forwardsName,string forwardName)
		{
			return PageConfig.getPageForward(forwardsName,forwardName);
        }
        [Obsolete("該当方法もう推薦されませんでした、findForward関数をご参照ください。")]
		public static string getPageForward(string forwardName)
		{
			return PageConfig.getPageForward(forwardName);
        }
		public static string findForward(string forwardName)
		{
			// Same lookup as the obsolete getPageForward overloads, with no application path
			// prefix.
			return PageConfig.getPageForward(forwardName);
		}
		public static string findForward(string forwardsName,string forwardName)
		{
			return PageConfig.getPageForward(forwardsName,forwardName);
        }
        #region CustomXMLConfig
        [Obsolete("該当方法もう推薦されませんでした、SystemUtilまでご参照ください。")]
		public static string findKeyValue(string key)
		{
			// These wrappers make the same CustomXMLConfig calls as the SystemUtil methods; they
			// differ only by the Obsolete warning.
			return CustomXMLConfig.getKeyValue(key);
        }
        [Obsolete("該当方法もう推薦されませんでした、SystemUtilまでご参照ください。")]
		public static string findKeyValue(string section,string key)
		{
			return CustomXMLConfig.getKeyValue(section,key);
        }
        [Obsolete("該当方法もう推薦されませんでした、SystemUtilでご参照ください。")]
		public static string findKeyValueCutNull(string key)
		{
			return CustomXMLConfig.getKeyValueCutNull(key);
        }
        [Obsolete("該当方法もう推薦されませんでした、SystemUtilでご参照ください。")]
		public static string findKeyValueCutNull(string section,string key)
		{
			return CustomXMLConfig.getKeyValueCutNull(section,key);
        }
        [Obsolete("該当方法もう推薦されませんでした、SystemUtilでご参照ください。")]
		public static void setKeyValue(string key,string keyvalue)
		{
			CustomXMLConfig.setKeyValue(key,keyvalue);
        }
        [Obsolete("該当方法もう推薦されませんでした、SystemUtilでご参照ください。")]
		public static void setKeyValue(string section,string key,string keyvalue)
		{
			CustomXMLConfig.setKeyValue(section,key,keyvalue);
		}
        #endregion

		public static System.String getQueryString(System.Web.HttpRequest request, System.String keyName)
        {
            // Returns null when the key is absent from the query string.
            return request.QueryString[keyName];
        }
		

        /// <summary>
        ///     指定ファイルをダウンロードさせる<br />ファイルが見つからない場合はエラーメッセージを返す
        /// </summary>
        public static string DownloadFile(string filepath)
        {
            string contenttype="";
            string filename = "";
            string fullpath= "";
            int i = -1;
            int j = -1;
            int pos = 0;
            // Extensions are matched case-sensitively with EndsWith, so "report.PDF" falls through
            // to application/octet-stream.
            if (filepath.EndsWith(".doc"))
            {
                contenttype = "application/msword";
            }
            else if (filepath.EndsWith(".xls"))
            {
                contenttype = "application/vnd.ms-excel";
            }
            else if (filepath.EndsWith(".pdf"))
            {
                contenttype = "application/pdf";
            }
            else if (filepath.EndsWith(".ppt"))
            {
                contenttype = "application/vnd.ms-powerpoint";
            }
            else if (filepath.EndsWith(".jpg"))
            {
                contenttype = "image/jpeg";
            }
            else if (filepath.EndsWith(".jpeg"))
            {
                contenttype = "image/jpeg";
            }
            else if (filepath.EndsWith(".jpe"))
            {
                contenttype = "image/jpeg";
            }
            else if (filepath.EndsWith(".bmp"))
            {
                contenttype = "image/bmp";
            }
            else if (filepath.EndsWith(".gif"))
            {
                contenttype = "image/gif";
            }
            else if (filepath.EndsWith(".zip"))
            {
                contenttype = "application/zip";
            }
            else if (filepath.EndsWith(".txt"))
            {
                contenttype = "text/plain";
            }
            else
            {
                contenttype = "application/octet-stream";
            }


            i = filepath.LastIndexOf("/");
            j = filepath.LastIndexOf("\\");
            // The file name starts after whichever of '/' or '\' occurs last. A path that ends in
            // a separator leaves filename empty, and a path with neither separator is used whole.
            if (i > j)
            {
                pos = i;
            }
            else
            {
                pos = j;
            }
            if (pos > -1)
            {
                if (pos + 1 < filepath.Length)
                {
                    filename = filepath.Substring(pos + 1);
                }
            }
            else
            {
                filename = filepath;
            }


            // A path starting with a slash is treated as site-relative and appended to the
            // physical path of the site root; anything else is used as given.
            if (filepath.StartsWith("/") || filepath.StartsWith("\\"))
            {
                fullpath = HttpContext.Current.Server.MapPath("/") + filepath;
            }
            else
            {
                fullpath = filepath;
            }


            if (FileUtil.IsFileExist(fullpath))
            {
                // Clear drops whatever is already buffered, so only the file reaches the client.
                // UrlEncode keeps non-ASCII names valid in the header and turns spaces into '+'.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.ContentType = contenttype;
                HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(filename));
                HttpContext.Current.Response.WriteFile(fullpath);
                HttpContext.Current.Response.Flush();
                HttpContext.Current.Response.Close();
                // An empty return means the file was sent; otherwise the message names the full
                // path that was looked for.
                return "";
            }
            else
            {
                return "「" + fullpath + "」ファイルが見つかりません。";
            }
        }
	}
}
