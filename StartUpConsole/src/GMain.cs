/*
 * Console entry point that requires exactly one argument, stores it with console mode enabled,
 * then runs the main program.
 */
using System;

namespace StartUpConsole
{
	public class GMain
	{
		[STAThread]
		public static void Main(string[] argv)
		{
			if (argv.Length != 1)
			{
				DraroNo.GCom.ShowInfoMessageBox("DraroNoコンソールモード");

				return;
			}

			DraroNo.common.GConsole.IsConsoleMode		= true;
			DraroNo.common.GConsole.SEBuildXML			= argv[0];

			DraroNo.GMain.Main(argv);
		}
	}
}
