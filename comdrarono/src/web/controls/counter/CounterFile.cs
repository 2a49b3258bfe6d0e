/*
 * Keeps the counter as decimal text in a file through the FileIO helper, writing it with
 * FileMode.Create and parsing it back on read. A blank path throws, and every error is rethrown.
 */
#region
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.IO;
using com.drarono.io.file;
#endregion

namespace com.drarono.web.controls.counter
{
	/// <summary>
	/// Summary description for CounterFile.
	/// </summary>
	class CounterFile
	{
		public CounterFile()
		{
		}

		/// <summary>
		/// カウンターをファイルに保存する
		/// </summary>
		/// <param name="counterFile"></param>
		/// <param name="count"></param>
		public void writeFile(string counterFile,long count)
		{
			try
			{
				if(counterFile==null || counterFile.Trim().Length==0)
				{
					throw new Exception("カウンターファイルパスは空値です。");
				}

				FileIO io=new FileIO();
				io.OStringFileDefault(counterFile, count.ToString(), FileMode.Create);

			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// ファイルからカウンターを読む
		/// </summary>
		/// <param name="counterFile"></param>
		/// <returns></returns>
		public long readFile(string counterFile)
		{
			try
			{
				if(counterFile==null || counterFile.Trim().Length==0)
				{
					throw new Exception("カウンターファイルパスは空値です。");
				}

				FileIO io=new FileIO();
				// Whatever text the file holds must parse as a long; otherwise long.Parse throws
				// and the caller gets the exception.
				return long.Parse(io.IFileString(counterFile));
			}
			catch(Exception e)
			{
				throw e;
			}
		}
	}
}
