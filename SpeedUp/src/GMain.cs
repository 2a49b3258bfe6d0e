namespace SpeedUp
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Diagnostics;


	class GMain
	{
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
                
                Console.WriteLine(".Netアセンブリキャッシュ処理開始");
                // Only files beside the executable are scanned, not subfolders.
                string dir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

                string[] tyapel=new string[]{"*.dll","*.exe"};
                

                foreach(string extender in tyapel)
                {
                    foreach(string fname in Directory.GetFiles(dir,extender))
                    {
                        try
                        {
                            // Loading first makes unmanaged files throw BadImageFormatException,
                            // caught below, so ngen only ever sees managed assemblies.
                            Assembly.LoadFile(fname);

                            // The Oracle check runs after loading, so an Oracle file that fails to
                            // load is still reported or skipped by the catches.
                            if(Path.GetFileName(fname).ToUpper().IndexOf("ORACLE")>-1)
                            {
                                continue;
                            }

                            Console.WriteLine(Path.GetFileName(fname)+"をキャッシュしています...");

                            ProcessStartInfo info = new ProcessStartInfo();
                            info.Arguments = "/nologo /silent \""+fname+"\"";
                            info.FileName = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory()+"\\ngen.exe";
                            info.WindowStyle=ProcessWindowStyle.Hidden; 
                            Process procStart = Process.Start(info);

                            // Waiting keeps one ngen process at a time, and the finish message
                            // prints only after every file is done.
                            procStart.WaitForExit();
                        }
                        catch(BadImageFormatException)
                        {
                            continue;
                        }
                        catch(Exception ex)
                        {
                            Console.WriteLine(Path.GetFileName(fname)+"は失敗しました。「"+ex.Message+"」");

                        }

                    }

                }

                Console.WriteLine("アセンブリキャッシュ処理は完成しました。");

			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}
	}
}
