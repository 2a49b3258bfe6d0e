// Koogra（Excel 読み込み）の代用品（スタンドイン）: 呼び出し側が使う API だけを持ち、NPOI で .xls を読む。
using System.Collections;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Net.SourceForge.Koogra.Excel
{
	/// <summary>.xls ファイル一つ。作った時点でファイル全体を読み込む。</summary>
	public class Workbook
	{
		private WorksheetCollection mobjSheets;

		public Workbook(string path)
		{
			HSSFWorkbook book;
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) book = new HSSFWorkbook(fs);
			mobjSheets = new WorksheetCollection(book);
		}
		public WorksheetCollection Sheets { get { return mobjSheets; } }
	}

	public class WorksheetCollection : IEnumerable
	{
		private ArrayList mobjList = new ArrayList();
		internal WorksheetCollection(HSSFWorkbook book)
		{
			for (int i = 0; i < book.NumberOfSheets; i++) mobjList.Add(new Worksheet(book.GetSheetAt(i)));
		}
		public IEnumerator GetEnumerator() { return mobjList.GetEnumerator(); }
	}

	public class Worksheet
	{
		private ISheet mobjSheet;
		internal Worksheet(ISheet sheet) { mobjSheet = sheet; }
		public string Name { get { return mobjSheet.SheetName; } }
		public RowCollection Rows { get { return new RowCollection(mobjSheet); } }
	}

	/// <summary>シートの行。番号は 0 始まり。中身のない行は null。</summary>
	public class RowCollection
	{
		private ISheet mobjSheet;
		internal RowCollection(ISheet sheet) { mobjSheet = sheet; }
		public int FirstRow { get { return mobjSheet.FirstRowNum; } }
		public int LastRow { get { return mobjSheet.LastRowNum; } }
		public Row this[ushort i] { get { IRow r = mobjSheet.GetRow(i); return r == null ? null : new Row(r); } }
	}

	public class Row
	{
		private IRow mobjRow;
		internal Row(IRow row) { mobjRow = row; }
		public CellCollection Cells { get { return new CellCollection(mobjRow); } }
	}

	/// <summary>行のセル。番号は 0 始まり。FirstCol..LastCol の間の空きセルは空文字のセルを返す（呼び出し側は null を見ないため）。</summary>
	public class CellCollection
	{
		private IRow mobjRow;
		internal CellCollection(IRow row) { mobjRow = row; }
		public int FirstCol { get { return mobjRow.FirstCellNum; } }
		public int LastCol { get { return mobjRow.LastCellNum - 1; } }
		public Cell this[byte i] { get { return new Cell(mobjRow.GetCell(i)); } }
	}

	public class Cell
	{
		private static DataFormatter mobjFormatter = new DataFormatter();
		private ICell mobjCell;
		internal Cell(ICell cell) { mobjCell = cell; }

		/// <summary>Excel に表示される形の文字列。数式は保存されている計算結果を使う。</summary>
		public string FormattedValue()
		{
			if (mobjCell == null) return "";
			if (mobjCell.CellType != CellType.Formula) return mobjFormatter.FormatCellValue(mobjCell);
			switch (mobjCell.CachedFormulaResultType)
			{
				case CellType.Numeric:
					return mobjFormatter.FormatRawCellContents(mobjCell.NumericCellValue, mobjCell.CellStyle.DataFormat, mobjCell.CellStyle.GetDataFormatString());
				case CellType.String: return mobjCell.StringCellValue;
				case CellType.Boolean: return mobjCell.BooleanCellValue ? "TRUE" : "FALSE";
				default: return "";
			}
		}
	}
}
