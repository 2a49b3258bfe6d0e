/*
 * Starts the program. It prepares the forms, tries a named mutex, creates a shortcut once, loads
 * the setup XML and checks that it has the Others and Macro sections. It then copies saved
 * settings from the current user's registry into GVals and the main form, opens a file given on
 * the command line, optionally checks for updates, and runs the main window. Each saved setting is
 * read in its own try block, so a missing or malformed value leaves only that setting at its
 * default. Other failures reach the outer catch, which reports them and ends the program.
 */
using System;
using com.drarono.server;
using DraroNo.ShellLink;
using DraroNo.common;
using com.drarono.util;
namespace DraroNo
{
	public class GMain
	{
		internal const string VERSION= "2.5";
		public GMain()
		{
		}
		[STAThread]
		public static void Main(string[] argv)
		{
			frmBaseForm.InitForms();
			string inFileName= "";
			bool ret= false;
			// WaitOne with a zero timeout does not block, and ret becomes true only when another
			// holder already owns the mutex.
			System.Threading.Mutex oMutex = new System.Threading.Mutex(false, "singleinstancedrarono");
			if(oMutex.WaitOne(0, false))
			{
				ret= false;
			}
			else
			{
				ret= true;
			}
			
			try
			{
				//ショートカットアイコンを作成
				try
				{
					
					// The shortcut is made only while the stored flag is not "1". Once the
					// shortcut is created the flag is written, so later starts skip this step.
					if(RegistryUtil.CurrentUserGet("Software\\DraroNo", "iscreateshortcut").ToString()!= "1")
					{
						SystemShortcut.CreateShortcut();
						RegistryUtil.CurrentUserWrite("Software\\DraroNo","iscreateshortcut","1");
					}
				}
				catch
				{
					// A failure in the read, the creation or the write above lands here. Creation
					// is retried outside console mode with its errors ignored, and the flag is
					// written anyway, so a failed creation is not attempted again on later starts.
					// If this write fails, nothing here catches it and it goes to the outer catch.
					try
					{
						if(!GConsole.IsConsoleMode)
							SystemShortcut.CreateShortcut();
									
					}
					catch{}
					RegistryUtil.CurrentUserWrite("Software\\DraroNo","iscreateshortcut","1");
				}
				frmMain3 frm = new frmMain3();

				Application.startInit(System.Environment.CurrentDirectory + "/setup/drarono.xml");
				try
				{
					// A failed lookup of either section becomes an exception whose message asks
					// for newer setup files. The outer catch shows that message and the program
					// ends.
					com.drarono.util.SystemUtil.FindKeyValue("Others", "OthersMenu");
				}
				catch
				{
					throw new Exception("設定ファイル[setup/setup.xml]が古いので、setup.xmlとothers.xmlを更新してください。");
				}
				try
				{
					com.drarono.util.SystemUtil.FindKeyValue("Macro", "MacroMenu");
				}
				catch
				{
					throw new Exception("設定ファイル[setup/setup.xml]が古いので、setup.xmlとmacro.xmlを更新してください。");
				}
				
				GVals.Custom_PreString= com.drarono.util.SystemUtil.FindKeyValueCutNull("Custom", "Pre");
				GVals.Custom_BackString= com.drarono.util.SystemUtil.FindKeyValueCutNull("Custom", "Back");
				// A SpaceCount value that NumberUtil does not accept as a number is stored as "0".
				if(NumberUtil.isNumber(com.drarono.util.SystemUtil.FindKeyValueCutNull("Custom","SpaceCount")))
				{
					GVals.Custom_SpaceCountString= com.drarono.util.SystemUtil.FindKeyValueCutNull("Custom","SpaceCount");
				}
				else
				{
					GVals.Custom_SpaceCountString= "0";
				}
				
				try
				{
					// Each colour is looked up separately, and a failed lookup keeps the default
					// colour set in GVals.
					GVals.EXCELOUTFORMATHEADERBGCOLOR= com.drarono.util.SystemUtil.FindKeyValue("exceloutformatheaderbgcolor");
				}
				catch{}
				
				try
				{
					GVals.EXCELOUTFORMATBORDERCOLOR= com.drarono.util.SystemUtil.FindKeyValue("exceloutformatbordercolor");
				}
				catch{}
				
				try
				{
					GVals.EXCELOUTFORMATTABLEBGCOLOR= com.drarono.util.SystemUtil.FindKeyValue("exceloutformattablebgcolor");
				}
				catch{}

				try
				{
					GVals.EXCELOUTFORMATHEADERCOLOR= com.drarono.util.SystemUtil.FindKeyValue("exceloutformatheadercolor");
				}
				catch{}
				
				try
				{
					GVals.EXCELOUTFORMATTABLECOLOR= com.drarono.util.SystemUtil.FindKeyValue("exceloutformattablecolor");
				}
				catch{}
				
				try
				{
					frm.KanmaFront = bool.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "inertkanmafront").ToString());
				}
				catch
				{
				}
				try
				{
					frm.KanmaBack = bool.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "inertkanmaback").ToString());
				}
				catch
				{
				}
				
				try
				{
					frm.InsertComment = bool.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "inertcomment").ToString());
				}
				catch
				{
				}
				
			
				try
				{
					frm.ChkTabToSpace = bool.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "tabtospace").ToString());
				}
				catch
				{
				}
				
				
				try
				{
					frm.IndentSpaceCount = decimal.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "indentspacecount").ToString());
				}
				catch
				{
				}
				
				
				try
				{
					frm.InertCommentSpaceCount = decimal.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "inertcommentspacecount").ToString());
				}
				catch
				{
				}
				
				try
				{
					frm.CustomPatternMenuItemIndex = int.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "custompatternmenuitemindex").ToString());
				}
				catch
				{
				}
				
				
				try
				{
					frm.SelectedCustomPattern = RegistryUtil.CurrentUserGet("Software\\DraroNo", "selectedcustompattern").ToString();
				}
				catch
				{
				}
				
				try
				{
					// Rewrites names that start with Custom. The bare name Custom becomes item 1
					// named 出力文字列01, and a name such as Custom03 becomes 出力文字列03. This runs after
					// the saved name and index are read, and it overrides the saved index only in
					// the bare Custom case.
					if(frm.SelectedCustomPattern == "Custom")
					{
						frm.CustomPatternMenuItemIndex= 1;
						frm.SelectedCustomPattern= "出力文字列01";
					}
					else
					{
						if(frm.SelectedCustomPattern.StartsWith("Custom"))
						{
							frm.SelectedCustomPattern= frm.SelectedCustomPattern.Replace("Custom","出力文字列");
						}		
					}
				}
				catch
				{
				}
			
				
				try
				{
					GVals.ContentColorShow= bool.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "colorshow").ToString());
				}
				catch
				{
				}
								
				try
				{
					GVals.DataGridResultShow= bool.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "datagridresultshow").ToString());
				}
				catch
				{
				}
				
				try
				{
					GVals.UpdateCheck= bool.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "updatecheck").ToString());
				}
				catch
				{
				}
				
				try
				{
					GVals.MAX_KENSAKU_COUNT= int.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "maxsearchcount").ToString());
				}
				catch
				{
				}
				
				
				try
				{
					GVals.DBString = RegistryUtil.CurrentUserGet("Software\\DraroNo", "dbstring").ToString();
				}
				catch
				{
				}
				
				try
				{
					GVals.DBType = RegistryUtil.CurrentUserGet("Software\\DraroNo", "dbtype").ToString();
				}
				catch
				{
				}
				
				
				try
				{
					GVals.DBIndex = int.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "dbindex").ToString());
				}
				catch
				{
				}
				try
				{
					GVals.DNSIndex = int.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "dnsindex").ToString());
				}
				catch
				{
				}
				
				
				try
				{
					// The font is replaced only when both the name and a size that parses as a
					// float are present. Otherwise the 9-point default in GVals stays.
					GVals.ContentFont = new System.Drawing.Font(RegistryUtil.CurrentUserGet("Software\\DraroNo", "fontname").ToString(),
						float.Parse(RegistryUtil.CurrentUserGet("Software\\DraroNo", "fontsize").ToString()));
				}
				catch
				{
				}
				
				try
				{
					frm.TxtCustomizeText= RegistryUtil.CurrentUserGet("Software\\DraroNo", "txtcustomizetext").ToString();
				}
				catch
				{
				}
				
				//保存しておく
				RegistryUtil.CurrentUserWrite("Software\\DraroNo", "ver", GMain.VERSION);
				
				frm.IsMainThread= true;
				
				if(argv.Length > 0)
				{
					inFileName= argv[0];

					if(FileUtil.IsFileExist(inFileName))
					{
						com.drarono.io.file.FileIO fIO= new com.drarono.io.file.FileIO();
						try
						{
						    // The file text goes into the editor and its path is kept. If the read
						    // fails, an error box is shown and startup continues without the file.
						    frm.TxtContentText= fIO.IFileString(inFileName);
							frm.StartParamFilePath= inFileName;
						}
						catch
						{
							System.Windows.Forms.MessageBox.Show("["+ inFileName + "]ファイルの読み込みは失敗しました。", "ファイル読み込み失敗",
								System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						}
					}
					else if(!GConsole.IsConsoleMode) // コンソールモードでは画面を出さない（Action81 が扱う）
						System.Windows.Forms.MessageBox.Show("["+ inFileName +"]ファイルは存在していません。", "警告",
							System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
				
				frm.SetToolBarODBC();
		
				//アップデートチェック
				if(GVals.UpdateCheck && (!GConsole.IsConsoleMode))
				{
					// Runs only when the saved updatecheck setting is true and the program is not
					// in console mode.
					UpdCheck upd= new UpdCheck();
					upd.CheckNewVersion();
				}
			
				try
				{
					// Switches input to the first installed language whose culture's English name
					// begins with Japanese. If none matches, the current language is kept, and any
					// errors are ignored.
					for (int i=0;i < System.Windows.Forms.InputLanguage.InstalledInputLanguages.Count; i++)
					{
						System.Windows.Forms.InputLanguage p = System.Windows.Forms.InputLanguage.InstalledInputLanguages[i];
						if (p.Culture.EnglishName.StartsWith("Japanese") == true)
						{
							System.Windows.Forms.InputLanguage.CurrentInputLanguage = p; 
							break;
						}
					}
				}
				catch
				{
				}
				
				// An exception that no handler of the window catches: .NET shows its error dialog, but
				// Mono, whose Environment.UserInteractive is always false, ends the program unless a
				// handler is set. This one shows the dialog as .NET does (Abort ends the program).
				if(!GConsole.IsConsoleMode)
					System.Windows.Forms.Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
					{
						// Any answer other than Abort closes the dialog and leaves the window
						// running.
						if(new System.Windows.Forms.ThreadExceptionDialog(e.Exception).ShowDialog() == System.Windows.Forms.DialogResult.Abort)
							System.Windows.Forms.Application.Exit();
					};
				// Blocks until the main window closes.
				System.Windows.Forms.Application.Run(frm);
			}
			catch(Exception ex)
			{
				// In console mode nobody answers a box: the message goes to the console and the process ends with 1.
				if(GConsole.IsConsoleMode)
				{
					Console.WriteLine(ex.Message);
					Environment.Exit(1);
				}
				// While the window runs with the handler above set, its thread exceptions go to
				// that handler, so this catch mainly receives failures from the startup steps.
				System.Windows.Forms.MessageBox.Show(ex.Message, "実行失敗",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				System.Windows.Forms.Application.Exit();
			}
		}
		
		internal static void GetAssembly()
		{
			// Reads the file version of the running assembly's file into a local.
			System.Diagnostics.FileVersionInfo vInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
			string ver = vInfo.FileVersion;	
		}
	}
}
