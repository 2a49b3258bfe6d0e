// 主画面の起動とコマンドの呼出（frmMain3.Gen_Act_Cmd）
using System;
using Xunit;

namespace DraroNo.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowStartsWithASheetAndRunsSqlFormatThroughGenActCmd()
		{
			Assert.NotNull(Ui.Main.ActiveMdiChild);
			string formatted = Ui.Run(28, "select a,b from t where a=1");
			Assert.StartsWith("select\r\n    a\r\n    ,b\r\nfrom\r\n    t\r\nwhere", formatted);
			string oneLine = Ui.Run(29, formatted);
			Assert.Equal("select a ,b from t where a = 1", oneLine.Trim());
		}
	}
}
