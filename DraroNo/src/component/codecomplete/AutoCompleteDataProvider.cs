/*
 * Supplies the candidate strings and the insert text for a completion window. Each constructor
 * fills one item list and decides whether GetInsertText passes the chosen item through
 * GCom.SetTextInContent. GetItems builds a new string array from that list on each call.
 */
using System;
using System.Collections;
using ICSharpCode.TextEditor.Gui.CompletionWindow;
using com.drarono.util.sql;

namespace component.codecomplete
{
	/// <summary>
	/// 入力補完（CodeCompletionWindow）の候補を渡します：テーブルの列、全テーブル、SQL語句、テンプレート特殊文字。
	/// </summary>
	internal class AutoCompleteDataProvider : ICompletionDataProvider
	{
		/// <summary>
		/// 補完の種類
		/// </summary>
		public enum AutoCompleteType
		{
			/// <summary>指定テーブルの列</summary>
			TableColumn,
			/// <summary>全テーブル</summary>
			TableAll,
			/// <summary>SQL語句（コマンド・関数）</summary>
			Word
		}

		/// <summary>
		/// テンプレート特殊文字（番号 01～10 の付くもの）
		/// </summary>
		private static readonly string[] NUMBERED_TAGS = {
			"PARAM", "CONST", "MEMORYVAR", "MUSTPARAM", "MUSTINPARAM", "MUSTEQUALPARAM",
			"IF_IN_PARAM", "IF_NULL_PARAM", "IF_NOTNULL_PARAM"};

		/// <summary>
		/// テンプレート特殊文字（番号の付かないもの）
		/// </summary>
		private static readonly string[] TAGS = {
			"#APPLYTEMPLATE#", "#DATE#", "#TIME#", "#DATETIME#", "#NUMBER#", "#NUMBERDUMY#",
			"#DOUBLEMINUS#", "#RIGHTSPACE#", "#LEFTSPACE#", "#TOUPPER#", "#TOLOWER#"};

		/// <summary>
		/// 候補
		/// </summary>
		private ArrayList mobjItems;

		/// <summary>
		/// 挿入時に GCom.SetTextInContent で整形するか（SQL語句・テンプレート特殊文字）
		/// </summary>
		private bool mblnFormat;

		/// <summary>
		/// 種類の既定の候補で初期化します（TableAll：GVals.DBAllTablesSort、Word：SQL語句、TableColumn：なし）。
		/// </summary>
		public AutoCompleteDataProvider(AutoCompleteType type) : this(type, null)
		{
		}

		/// <summary>
		/// 候補を指定して初期化します（items が null なら種類の既定の候補）。
		/// </summary>
		public AutoCompleteDataProvider(AutoCompleteType type, ArrayList items)
		{
			// Only the Word kind formats on insert, including when caller-supplied items are given
			// for that kind.
			mblnFormat = (type == AutoCompleteType.Word);
			if (items != null)
			{
				// The caller's list is stored itself, not copied, so later changes the caller
				// makes to it show up in GetItems.
				mobjItems = items;
			}
			else if (type == AutoCompleteType.TableAll)
			{
				mobjItems = DraroNo.GVals.DBAllTablesSort;
			}
			else if (type == AutoCompleteType.Word)
			{
				mobjItems = GetSQLWords();
			}
			else
			{
				mobjItems = new ArrayList();
			}
		}

		/// <summary>
		/// テンプレートツール用に初期化します。mode 1：テンプレート特殊文字とSQL語句、その他：SQL語句。
		/// </summary>
		public AutoCompleteDataProvider(int mode)
		{
			// This constructor always formats on insert, including the SQL words added when mode
			// is not 1.
			mblnFormat = true;
			mobjItems = new ArrayList();
			if (mode == 1)
			{
				foreach (string tag in NUMBERED_TAGS)
				{
					for (int i = 1; i <= 10; i++)
					{
						// Ten two-digit numbered forms are built per tag, e.g. PARAM gives
						// #PARAM01# through #PARAM10#. The nine tags give 90 entries, and the 11
						// plain TAGS bring the total to 101.
						mobjItems.Add("#" + tag + i.ToString("00") + "#");
					}
				}
				mobjItems.AddRange(TAGS);
				// Only the tags are sorted here. The SQL words are appended after them in their
				// own sorted order, so the list is two sorted runs rather than one.
				mobjItems.Sort();
			}
			mobjItems.AddRange(GetSQLWords());
		}

		/// <summary>
		/// SQLコマンドと関数（重複なし、昇順）
		/// </summary>
		private static ArrayList GetSQLWords()
		{
			ArrayList objWords = new ArrayList();
			foreach (string word in SQLUtil.SQLCommands)
			{
				// A word present in both SQLCommands and SQLFunctions, or repeated within one of
				// them, is kept once.
				if (!objWords.Contains(word)) objWords.Add(word);
			}
			foreach (string word in SQLUtil.SQLFunctions)
			{
				if (!objWords.Contains(word)) objWords.Add(word);
			}
			objWords.Sort();
			return objWords;
		}

		public string[] GetItems()
		{
			string[] items = new string[mobjItems.Count];
			for (int i = 0; i < items.Length; i++)
			{
				// Convert.ToString turns a null entry into an empty string instead of throwing.
				items[i] = Convert.ToString(mobjItems[i]);
			}
			return items;
		}

		public string GetInsertText(string item)
		{
			// 関数は引数の例を、テンプレート特殊文字は引数・終了タグを付けて挿入する
			return mblnFormat ? DraroNo.GCom.SetTextInContent(item) : item;
		}
	}
}
