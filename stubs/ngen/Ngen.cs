// Stand-in for ngen.exe (the .NET Framework native image generator) under Mono.
// "ngen [/nologo] [/silent] <assembly>" compiles the assembly ahead of time with Mono's own
// AOT compiler ("mono --aot"), which writes the native image <assembly>.so beside it.
// SpeedUp starts it as <runtime directory>\ngen.exe; the README says where to install it.
using System;
using System.Diagnostics;

namespace ngen
{
	public class Ngen
	{
		public static int Main(string[] args)
		{
			bool silent = false;
			string file = null;
			foreach (string arg in args)
			{
				if (arg.ToLower() == "/silent") silent = true;
				else if (arg.ToLower() != "/nologo") file = arg;
			}
			if (file == null)
			{
				Console.WriteLine("usage: ngen [/nologo] [/silent] <assembly>");
				return 1;
			}
			ProcessStartInfo info = new ProcessStartInfo("mono", "--aot \"" + file + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = silent;
			info.RedirectStandardError = silent;
			Process p = Process.Start(info);
			if (silent)
			{
				p.BeginOutputReadLine();
				p.BeginErrorReadLine();
			}
			p.WaitForExit();
			return p.ExitCode;
		}
	}
}
