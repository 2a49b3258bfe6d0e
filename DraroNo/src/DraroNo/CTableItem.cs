/*
 * Holds one schema-table column as string fields, and derives width items whose every field is a
 * run of spaces, for lining up comment text. GetLengthByCTableItem can be folded over all columns:
 * each call widens a running width item to the larger of its own and this item's byte counts.
 * GetMaxLengthByCTableItem then finishes those widths, so that fields other than ColumnName also
 * fit their field name and an equals sign.
 */
using System;
using System.Reflection;
using com.drarono.util;

namespace DraroNo
{
	/// <summary>
	/// テーブル項目クラス：DataReader.GetSchemaTable の1行（1項目）を文字列で持ちます（GCom.GetTableItemsInfo が作成）。
	/// 長さ用のインスタンスでは、各項目は最大幅（バイト数）の数だけの空白です。
	/// </summary>
	public class CTableItem
	{
		public string ColumnName = "";
		public string ColumnOrdinal = "";
		public string ColumnSize = "";
		public string NumericPrecision = "";
		public string NumericScale = "";
		public string IsUnique = "";
		public string IsKey = "";
		public string IsRowID = "";
		public string BaseServerName = "";
		public string BaseCatalogName = "";
		public string BaseColumnName = "";
		public string BaseSchemaName = "";
		public string BaseTableName = "";
		public string DataType = "";
		public string AllowDBNull = "";
		public string ProviderType = "";
		public string IsAliased = "";
		public string IsByteSemantic = "";
		public string IsExpression = "";
		public string IsIdentity = "";
		public string IsAutoIncrement = "";
		public string IsRowVersion = "";
		public string IsHidden = "";
		public string IsLong = "";
		public string IsReadOnly = "";

		/// <summary>
		/// 長さ用の項目 pobjCTableItem を、この項目の各値の幅（バイト数）まで広げたものを返す
		/// </summary>
		/// <param name="pobjCTableItem">これまでの最大幅</param>
		/// <returns>各項目が最大幅の空白である新しい項目</returns>
		public CTableItem GetLengthByCTableItem(CTableItem pobjCTableItem)
		{
			CTableItem objRet = new CTableItem();
			// GetFields walks every public field, so each one must stay a string for the casts
			// below, and any field added to the class takes part automatically.
			foreach (FieldInfo f in typeof(CTableItem).GetFields())
			{
				int len = Math.Max(StringUtil.getByteCount((string)f.GetValue(this)), StringUtil.getByteCount((string)f.GetValue(pobjCTableItem)));
				f.SetValue(objRet, new string(' ', len));
			}
			return objRet;
		}

		/// <summary>
		/// 注釈文の整列用に最大幅を仕上げる。ColumnName は値の最大幅、その他は「項目名=値」の最大幅
		/// （注釈文は ", 項目名=値" をこの幅＋2 まで空白で埋めます）。
		/// </summary>
		/// <param name="pobjCTableItem">GetLengthByCTableItem で集めた最大幅</param>
		/// <returns>各項目が仕上げた幅の空白である新しい項目</returns>
		public CTableItem GetMaxLengthByCTableItem(CTableItem pobjCTableItem)
		{
			CTableItem objRet = new CTableItem();
			foreach (FieldInfo f in typeof(CTableItem).GetFields())
			{
				int len = Math.Max(StringUtil.getByteCount((string)f.GetValue(this)), StringUtil.getByteCount((string)f.GetValue(pobjCTableItem)));
				if (f.Name != "ColumnName")
				{
					// If IsKey's widest value counts 5 ("False"), 5 plus its 5 letters plus 1 for
					// "=" gives 11, the width of "IsKey=False".
					len += f.Name.Length + 1;
				}
				f.SetValue(objRet, new string(' ', len));
			}
			return objRet;
		}
	}
}
