// DataSet → Excel (.xls) の書き出し（com.drarono.util.ExcelUtil）を NPOI で読み戻して確かめる
using System;
using System.Data;
using System.IO;
using com.drarono.util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace DraroNo.Tests
{
	public class ExcelTests
	{
		[Fact]
		public void DataSetToExcelWritesHeaderRowAndValuesAsText()
		{
			DataTable table = new DataTable("ITEMS");
			table.Columns.Add("NAME", typeof(string));
			table.Columns.Add("PRICE", typeof(decimal));
			table.Columns.Add("CREATED", typeof(DateTime));
			DateTime created = new DateTime(2008, 3, 14, 9, 30, 0);
			// The second row leaves CREATED as DBNull, which the export is expected to write as an
			// empty string.
			table.Rows.Add("りんご", 120.5m, created);
			table.Rows.Add("Banana", 80m, DBNull.Value);
			DataSet ds = new DataSet();
			ds.Tables.Add(table);
			string path = Path.Combine(TestEnv.NewDir(), "items.xls");

			ExcelUtil.DataSetToExcel(path, ds);

			HSSFWorkbook book;
			using (FileStream fs = File.OpenRead(path)) book = new HSSFWorkbook(fs);
			Assert.Equal(1, book.NumberOfSheets);
			// The sheet is looked up by the DataTable's name, so the export must name each sheet
			// after its table.
			ISheet sheet = book.GetSheet("ITEMS");
			// 見出しは 1 行目、値は 2 行目から、どれも文字列（ToString）で入る。
			string[][] expected = {
				new string[] { "NAME", "PRICE", "CREATED" },
				new string[] { "りんご", 120.5m.ToString(), created.ToString() },
				new string[] { "Banana", 80m.ToString(), "" } };
			// Every cell, numbers and dates included, is read through StringCellValue, so all
			// values must be written as text; the expected strings use the same culture-dependent
			// ToString as the export.
			for (int r = 0; r < expected.Length; r++)
				for (int c = 0; c < 3; c++)
					Assert.Equal(expected[r][c], sheet.GetRow(r).GetCell(c).StringCellValue);
			// Index 3 is the fourth row: nothing may follow the header and the two data rows.
			Assert.Null(sheet.GetRow(3));
			// 共有の XF を途中で変えても、見出しは中央寄せ・値は標準のまま残る。
			Assert.Equal(HorizontalAlignment.Center, sheet.GetRow(0).GetCell(0).CellStyle.Alignment);
			Assert.Equal(HorizontalAlignment.General, sheet.GetRow(1).GetCell(0).CellStyle.Alignment);
			Assert.Equal("ＭＳ ゴシック", sheet.GetRow(0).GetCell(0).CellStyle.GetFont(book).FontName);
			// The CREATED column's width is expected to be the byte count of the date text, as
			// StringUtil.getByteCount gives it, times 250.
			Assert.Equal(StringUtil.getByteCount(created.ToString()) * 250, sheet.GetColumnWidth(2));
		}
	}
}
