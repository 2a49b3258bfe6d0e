// 出荷する setup/ の読込と設定値の読み書き（com.drarono.util.SystemUtil）
using System;
using System.IO;
using com.drarono.util;
using Xunit;

namespace DraroNo.Tests
{
	/// <summary>
	/// The constructor calls TestEnv.Init, and xUnit runs the constructor before every test here.
	/// </summary>
	public class SetupTests
	{
		public SetupTests() { TestEnv.Init(); }

		[Fact]
		public void ShippedSetupLoadsEverySectionTheProgramNeedsAtStart()
		{
			Assert.Equal("", SystemUtil.FindKeyValue("Others", "OthersMenu"));
			Assert.Equal("", SystemUtil.FindKeyValue("Macro", "MacroMenu"));
			// The one-argument overload reads a key without naming a section.
			Assert.Equal("DraroNo", SystemUtil.FindKeyValue("titlemeta"));
			Assert.Equal("VB.Net,C#,Java", SystemUtil.FindKeyValue("Language", "LanguageMenu"));
			Assert.Equal("1", SystemUtil.FindKeyValue("C#", "FormatType"));
			Assert.Contains("127.0.0.1", SystemUtil.FindKeyValue("PostgreSQL", "local"));
			Assert.Contains("127.0.0.1", SystemUtil.FindKeyValue("MySQL", "local"));
		}

		[Fact]
		public void SetKeyValueIsWrittenToTheLinkedFile()
		{
			// The value is written to template.xml, not just kept in memory, and is set back to
			// "," afterwards. That reset is skipped if an assert fails.
			SystemUtil.SetKeyValue("Template", "Separator", "|");
			Assert.Equal("|", SystemUtil.FindKeyValue("Template", "Separator"));
			string xml = File.ReadAllText(Path.Combine(TestEnv.Root, "setup", "template.xml"));
			Assert.Contains("Key=\"Separator\" Value=\"|\"", xml);
			SystemUtil.SetKeyValue("Template", "Separator", ",");
		}

		[Fact]
		public void MissingKeysThrowAndCutNullGivesEmpty()
		{
			// An unknown key or an unknown section both throw, while FindKeyValueCutNull turns a
			// missing key into "".
			Assert.ThrowsAny<Exception>(() => SystemUtil.FindKeyValue("Others", "NoSuchKey"));
			Assert.ThrowsAny<Exception>(() => SystemUtil.FindKeyValue("NoSuchSection", "OthersMenu"));
			Assert.Equal("", SystemUtil.FindKeyValueCutNull("Others", "NoSuchKey"));
		}
	}
}
