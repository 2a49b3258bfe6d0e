/*
 * Renders a hit counter inside a span, formatted with FormatString. The count lives in Application
 * state, so all instances and requests share one value. On the first load after the application
 * starts, OnLoad seeds that value from a database or a file according to CounterMode. It also
 * starts a static thread that writes the count back through persistCounter every persistCycle
 * minutes. Every load then adds increaseSeed under the application lock, while the settings
 * themselves are kept per control in ViewState.
 */
#region
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.Threading;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
#endregion

namespace com.drarono.web.controls.counter
{
	/// <summary>
	/// HitsCount
	/// </summary>
	[DefaultProperty("Text")]
	[ToolboxData("<{0}:HitsCount runat=server></{0}:HitsCount>")]
	public class HitsCount:WebControl
	{
		/// <summary>
		/// HitsCount_NAME and isCounterInit_NAME index Application state shared by the whole
		/// application; the other keys index this control's ViewState.
		/// </summary>
		private const String CounterMode_NAME="CounterMode_29308718237461267077827348";
		private const String increaseSeed_NAME="increaseSeed_8907189273409756890867676";
		private const String FormatString_NAME="FormatString_890123421087567896562783784";
		private const String HitsCount_NAME="HitsCount_9087012712312347401742390876432234";
		private const String isCounterInit_NAME="isCounterInit_9871873467390076076182634876234";
		private const String CounterFile_NAME="CounterFile_9786912123411234438937438923189";
		private const String DBConnString_NAME="DBConnString_89712312343212341087129837089723";
		private const String DBTableName_NAME="DBTableName_0912233231098798078912347982134";
		private const String DBFieldName_NAME="DBFieldName_1234098342170987676555785886234980";
		private const String persistCycle_NAME="persistCycle_2139071320765712349784012345645";
		/// <summary>
		/// Static, so the thread reference is shared by every instance and is checked before
		/// another thread is started.
		/// </summary>
		private static Thread myThread;

		public HitsCount()
		{
		}

		[DescriptionAttribute("永続化周期(分)")]
		[DefaultValue("5")]
		[Category("Appearance")]
		public int persistCycle
		{
			get
			{
				object persistCycle=this.ViewState[persistCycle_NAME];
				if(persistCycle != null)
				{
					return (int)persistCycle;
				}
				else
				{
					return 5;
				}
			}
			set
			{
				this.ViewState[persistCycle_NAME]=value; 
			}
		}
		[Category("Appearance")]
		[DescriptionAttribute("カウンターテーブル")]
		[DefaultValue("")]
		public string DBFieldName
		{
			get
			{
				String DBFieldName=(String)this.ViewState[DBFieldName_NAME];
				if(DBFieldName != null)
				{
					return DBFieldName;
				}
				else
				{
					return "";
				}
			}
			set
			{
				this.ViewState[DBFieldName_NAME]=value; 
			}
		}
		[Category("Appearance")]
		[DefaultValue("")]
		[DescriptionAttribute("カウンターテーブル名称")]
		public string DBTableName
		{
			get
			{
				String DBTableName=(String)this.ViewState[DBTableName_NAME];
				if(DBTableName != null)
				{
					return DBTableName;
				}
				else
				{
					return "";
				}
			}
			set
			{
				this.ViewState[DBTableName_NAME]=value; 
			}
		}
		[DefaultValue("")]
		[Category("Appearance")]
		[DescriptionAttribute("データベースストリング名称(OleDbをお願いします)")]
		public string DBConnString
		{
			get
			{
				String DBConnString=(String)this.ViewState[DBConnString_NAME];
				if(DBConnString != null)
				{
					return DBConnString;
				}
				else
				{
					return "";
				}
			}
			set
			{
				this.ViewState[DBConnString_NAME]=value; 
			}
		}
		[Category("Appearance")]
		[DefaultValue("")]
		[DescriptionAttribute("カウンター保存ファイル")]
		public string CounterFile
		{
			get
			{
				String CounterFile=(String)this.ViewState[CounterFile_NAME];
				if(CounterFile != null)
				{
					return CounterFile;
				}
				else
				{
					return "";
				}
			}
			set
			{
				this.ViewState[CounterFile_NAME]=value; 
			}
		}
		private bool isCounterInit
		{
			get
			{
				// A missing entry reads as true, so the first load of a fresh application runs the
				// initialization; OnLoad then stores false for the rest of the application's life.
				Object isCounterInit=this.Page.Application[isCounterInit_NAME];
				if(isCounterInit == null || (bool)isCounterInit)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set
			{
				this.Page.Application[isCounterInit_NAME]=value; 
			}
		}
		[DescriptionAttribute("カウンター書式")]
		[Category("Appearance")]
		[DefaultValue("00000000")]
		public string FormatString
		{
			get
			{
				String FormatString=(String)this.ViewState[FormatString_NAME];
				if(FormatString != null)
				{
					return FormatString;
				}
				else
				{
					return "00000000";
				}
			}
			set
			{
				this.ViewState[FormatString_NAME]=value; 
			}
		}
		[DescriptionAttribute("カウンターモード")]
		[DefaultValue(CounterEnum.ByApplication)]
		[Category("Behavior")]
		public CounterEnum CounterMode
		{
			get
			{
				object CounterMode=this.ViewState[CounterMode_NAME];
				if(CounterMode != null)
				{
					return (CounterEnum)CounterMode;
				}
				else
				{
					return CounterEnum.ByApplication;
				}
			}
			set
			{
				// Only the values ByApplication to ByFile are accepted. A cast enum value outside that
				// range throws.
				if((int)value<(int)CounterEnum.ByApplication || (int)value>(int)CounterEnum.ByFile)
				{
					throw new Exception("カウンターモードは間違います。");
				}
				this.ViewState[CounterMode_NAME]=value; 
			}
		}
		[DefaultValue(1)]
		[Category("Behavior")]
		[DescriptionAttribute("カウンター増加幅")]
		public int increaseSeed
		{
			get
			{
				object increaseSeed=this.ViewState[HitsCount.increaseSeed_NAME];
				if(increaseSeed != null)
				{
					return (int)increaseSeed;
				}
				else
				{
					return 1;
				}
			}
			set
			{
				this.ViewState[HitsCount.increaseSeed_NAME]=value; 
			}
		}
		[Browsable(false)]
		public long Count
		{
			get
			{
				// With no page, or before any value is stored, the count reads as 0, so in
				// ByApplication mode counting starts from 0.
				if(this.Page!=null && this.Page.Application!=null)
				{
					Object obj=this.Page.Application[HitsCount_NAME];
					if(obj!=null)
					{
						return (long)obj;
					}
					else
					{
						return 0;
					}
				}
				else
				{
					return 0;
				}
			}
		}

		protected override HtmlTextWriterTag TagKey
		{
			get
			{
				return HtmlTextWriterTag.Span;
			}
		}
		protected override void Render(HtmlTextWriter writer) 
		{
			base.Render(writer);
		}
		protected override void RenderContents (HtmlTextWriter writer)
		{
			// FormatString becomes a numeric format; for example, the default 00000000 turns a
			// count of 123 into 00000123.
			writer.Write(string.Format("{0:"+FormatString +"}",Count));
		}


		/// <summary>
		/// OnLoad
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// アプリケーション
			if(isCounterInit)
			{
				// The flag is cleared before the store is read, so later loads skip this block
				// even if the read throws.
				isCounterInit=false;
				switch(CounterMode)
				{
					case CounterEnum.ByDatabase:  
						CounterDB counterDB=new CounterDB();
						// The loaded value replaces the Application entry; a read failure
						// propagates out of OnLoad before the increment below runs.
						this.Page.Application[HitsCount_NAME]=counterDB.readDB(DBConnString,DBTableName,DBFieldName);
						break;
					case CounterEnum.ByFile:  
						CounterFile counterFile=new CounterFile();
						this.Page.Application[HitsCount_NAME]=counterFile.readFile(CounterFile);
						break;
					case CounterEnum.ByApplication:  
						break;
				}
				// The thread runs run on this instance, so it uses this control's CounterMode,
				// storage settings, persistCycle and Page as they were when it was created.
				if(myThread==null)
				{
					myThread = new Thread(new ThreadStart(run));
					myThread.Name="CounterMonitorThread";
					myThread.Start();
				}
			}

			// カウンター 
			this.Page.Application.Lock();
			try
			{
				// Reading, adding and storing happen under the lock so concurrent loads do not
				// overwrite each other's increments; for example, a count of 10 with increaseSeed
				// 1 becomes 11.
				this.Page.Application[HitsCount_NAME]=Count+increaseSeed;
			}
			finally
			{
				this.Page.Application.UnLock();
			}
		}
		private void persistCounter()
		{
			try
			{
				// Writes the current Count to the store chosen by CounterMode; ByApplication
				// writes nothing and leaves the count only in Application state.
				switch(CounterMode)
				{
					case CounterEnum.ByDatabase:  
						CounterDB counterDB=new CounterDB();
						counterDB.writeDB(DBConnString,DBTableName,DBFieldName,Count);
						break;
					case CounterEnum.ByFile:  
						CounterFile counterFile=new CounterFile();
						counterFile.writeFile(CounterFile,Count);
						break;
					case CounterEnum.ByApplication:  
						break;
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		private void run()
		{
			while(true)
			{
				// persistCycle is in minutes and is converted to milliseconds, so the default of 5
				// waits 300000 ms before each save.
				Thread.Sleep(persistCycle*60*1000);
				try
				{
					persistCounter();
				}
				catch(Exception ex)
				{
					// A failed save is only traced; the loop goes on, tries again after the next
					// wait, and never exits.
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}
			}

		}
	}
}
