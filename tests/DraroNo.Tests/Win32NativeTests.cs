// Windows API の代わり（stubs/Win32Native）を通した INIUtil の読込（かな変換は SmallProgramTests のメニューから）
using System;
using System.IO;
using com.drarono.util;
using Xunit;

namespace DraroNo.Tests
{
	public class Win32NativeTests
	{
		[Fact]
		public void INIUtilReadsValuesOfTheNamedSectionAndGivesEmptyForAMissingKey()
		{
			string ini = Path.Combine(TestEnv.NewDir(), "setup.ini");
			File.WriteAllText(ini, "[Main]\r\nName = DraroNo\r\nPath=\"C:\\tools\"\r\n[Other]\r\nName=x\r\n");
			INIUtil util = new INIUtil(ini);
			// Section and key match regardless of case, spaces around `=` are trimmed, and quotes
			// around a value are removed.
			Assert.Equal("DraroNo", util.ReadString("main", "NAME"));
			Assert.Equal("C:\\tools", util.ReadString("Main", "Path"));
			Assert.Equal("x", util.ReadString("Other", "Name"));
			// A missing key and a missing section both give an empty string, not null.
			Assert.Equal("", util.ReadString("Main", "Missing"));
			Assert.Equal("", util.ReadString("NoSection", "Name"));
		}
	}
}
