/*
 * Compares two ListView rows by the text of one column, treating it as text, an integer or a date
 * according to a mode that can also be set per column. Setting Column to the column already in use
 * flips between ascending and descending, so clicking the same header again reverses the sort. In
 * ascending order, cells that fail to parse sort after valid ones, and such cells are ordered
 * among themselves by their text.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using com.drarono.util;

namespace common
{
	public class ListViewItemComparer : IComparer
	{

		private int _column;
		private SortOrder _order;
		private ComparerMode _mode;
		private ComparerMode[] _columnModes;

		/// <summary>
		/// 並び替えのために比較する列番号を取得または設定します
		/// 同じ列だったら、昇順降順順の並びになる
		/// </summary>
		public int Column
		{
			get
			{
				return _column;
			}

			set
			{
				//クリックした列の情報が同じだったら、昇順、降順の並びをひっくり返すようにする
				if (_column == value)
				{
					// SortOrder.None is left unchanged, so repeated clicks on a column sorted with
					// None still compare every pair as equal.
					if (_order == SortOrder.Ascending)
					{
						_order = SortOrder.Descending;
					}
					else if (_order == SortOrder.Descending)
					{
						_order = SortOrder.Ascending;
					}
				}
				_column = value;
			}
		}

		/// <summary>
		/// 並び替え方を示すSortOrder値を取得または設定します。
		/// </summary>
		public SortOrder Order
		{
			get
			{
				return _order;
			}

			set
			{
				_order = value;
			}
		}

		/// <summary>
		/// 並び替え方を示すComparerMode値を取得または設定します。
		/// </summary>
		public ComparerMode Mode
		{
			get
			{
				return _mode;
			}

			set
			{
				_mode = value;
			}
		}

		/// <summary>
		/// 列ごとの並び替え方を示すComparerMode値の配列を設定します。
		/// </summary>
		public ComparerMode[] ColumnModes
		{
			set
			{
				_columnModes = value;
			}
		}

		/// <summary>
		/// ListViewItemComparerクラスの新しいインスタンスを初期化します
		/// </summary>
		public ListViewItemComparer(int col, SortOrder ord, ComparerMode cmod)
		{
			_column = col;
			_order = ord;
			_mode = cmod;
		}

		/// <summary>
		/// ListViewItemComparerクラスの新しいインスタンスを初期化します
		/// </summary>
		public ListViewItemComparer()
		{
			_column = 0;
			_order = SortOrder.Ascending;
			_mode = ComparerMode.String;
		}

		/// <summary>
		/// xがyより小さいときは負の数、同じときは0、大きいときは正の数を返す
		/// このメソッドが実装されていないとListView.Sortするとき
		/// null参照例外がスローされる
		/// </summary>
		public int Compare(object x, object y)
		{
			int result = 0;

			ListViewItem itemx = (ListViewItem)x;
			ListViewItem itemy = (ListViewItem)y;

			//列ごとに並び替え方が設定されているときは、その値を取得する
			if (_columnModes != null && _columnModes.Length > _column)
			{
				// The per-column mode overwrites _mode, so Mode afterward reports the mode of the
				// last column compared.
				_mode = _columnModes[_column];
			}

			switch (_mode)
			{
				case ComparerMode.String:
					//文字列として比較する
					result = String.Compare(itemx.SubItems[_column].Text,
						itemy.SubItems[_column].Text);
					break;
				case ComparerMode.Integer:
					//数値(整数)として比較する
					string itemxstr = itemx.SubItems[_column].Text;
					if (!NumberUtil.isInteger(itemxstr))
					{
						// A cell that is not an integer counts as Int32.MaxValue: "12" against
						// "abc" compares 12 with 2147483647 and gives a negative result, putting
						// the text cell last.
						itemxstr = Int32.MaxValue.ToString();
					}
					string itemystr = itemy.SubItems[_column].Text;
					if (!NumberUtil.isInteger(itemystr))
					{
						itemystr = Int32.MaxValue.ToString();
					}
					// When both sides end up as Int32.MaxValue, the raw texts decide, so two
					// non-numeric cells keep a text order instead of tying.
					if (itemxstr == Int32.MaxValue.ToString())
					{
						if (itemystr == Int32.MaxValue.ToString())
						{
							result = String.Compare(itemx.SubItems[_column].Text,
								itemy.SubItems[_column].Text);
							break;
						}
					}
					result = Int32.Parse(itemxstr).CompareTo(Int32.Parse(itemystr));
					break;
				case ComparerMode.DateTime:
					//日付形式として比較する
					System.DateTime xdate;
					try
					{
						xdate = DateTime.Parse(itemx.SubItems[_column].Text);
					}
					catch
					{
						// Unparsable dates become DateTime.MaxValue, the same way as in the
						// integer case, and two such cells fall back to text order.
						xdate = DateTime.MaxValue;
					}
					System.DateTime ydate;
					try
					{
						ydate = DateTime.Parse(itemy.SubItems[_column].Text);
					}
					catch
					{
						ydate = DateTime.MaxValue;
					}
					if (xdate == DateTime.MaxValue && ydate == DateTime.MaxValue)
					{
						result = String.Compare(itemx.SubItems[_column].Text,
							itemy.SubItems[_column].Text);
					}
					else
					{
						result = System.DateTime.Compare(xdate, ydate);
					}
					break;
			}

			//Descendingの時は結果を反転させる
			if (_order == SortOrder.Descending)
				result = -result;
			else if (_order == SortOrder.None)
				result = 0;

			// Descending negates the result, and None makes every pair compare equal, whatever the
			// mode.
			return result;
		}

		/// <summary>
		/// Compareメソッドの比較をする方法を決める値
		/// </summary>
		public enum ComparerMode
		{
			String,
			Integer,
			DateTime
		}
	}
}
