using System;
using System.Text.RegularExpressions;
namespace DraroNo
{
	/// <summary>
	/// テンプレートのタグ（テンプレートツールのメニューが挿入する #～# の文字列）と展開処理
	/// </summary>
	class GTemplate
	{
		/// <summary>定数行（データ１行目 "#CONST#,値1,値2,…"）の先頭タグ</summary>
		public const string CONST_LINE = "#CONST#";

		/// <summary>#CONSTnn# に入れる値（ParseConstVars で設定、nn = 添字+1）</summary>
		public static string[] CONST_VARS = new string[0];

		private static string GetTag(string name, int index)
		{
			// Two-digit index like GDataDic.GetPARAM: 3 gives "#<name>03#".
			return "#" + name + index.ToString("00") + "#";
		}

		public static string GetPARAM(int i)				{ return GetTag("PARAM", i); }
		public static string GetCONST(int i)				{ return GetTag("CONST", i); }
		public static string GetMEMORYVAR(int i)			{ return GetTag("MEMORYVAR", i); }
		public static string GetMUSTPARAM(int i)			{ return GetTag("MUSTPARAM", i); }
		public static string GetMUSTINPARAM(int i)			{ return GetTag("MUSTINPARAM", i); }
		public static string GetMUSTEQUALPARAM(int i)		{ return GetTag("MUSTEQUALPARAM", i); }
		// The END_ forms are the ones GCom.SetTextInContent writes under a start tag.
		public static string GetIF_NULL_PARAM(int i)		{ return GetTag("IF_NULL_PARAM", i); }
		public static string GetEND_IF_NULL_PARAM(int i)	{ return GetTag("END_IF_NULL_PARAM", i); }
		public static string GetIF_NOTNULL_PARAM(int i)		{ return GetTag("IF_NOTNULL_PARAM", i); }
		public static string GetEND_IF_NOTNULL_PARAM(int i)	{ return GetTag("END_IF_NOTNULL_PARAM", i); }
		public static string GetIF_IN_PARAM(int i)			{ return GetTag("IF_IN_PARAM", i); }
		public static string GetEND_IF_IN_PARAM(int i)		{ return GetTag("END_IF_IN_PARAM", i); }

		/// <summary>
		/// データ１行目が定数行 "#CONST#,値1,値2,…"（区切りは Template の Separator）なら CONST_VARS に値を入れる
		/// </summary>
		/// <returns>定数行だった（データとして扱わない）場合 true</returns>
		public static bool ParseConstVars(string firstLine)
		{
			CONST_VARS = new string[0];
			if (firstLine == null || !firstLine.Trim().ToUpper().StartsWith(CONST_LINE))
			{
				return false;
			}
			string separator = com.drarono.util.SystemUtil.FindKeyValueCutNull("Template", "Separator");
			if (com.drarono.util.StringUtil.IsNullOrZeroLengthString(separator))
			{
				separator = ",";
			}
			string[] items = firstLine.Trim().Substring(CONST_LINE.Length).Split(separator[0]);
			// items[0] is what stands between the tag and the first separator (normally empty).
			CONST_VARS = new string[items.Length - 1];
			Array.Copy(items, 1, CONST_VARS, 0, CONST_VARS.Length);
			return true;
		}

		/// <summary>
		/// "#NUMBER#[開始, 増分]" の開始・増分を読み取り（最初の１つ）、[…] を取り除いた文字列を返す
		/// </summary>
		public static string TemplateParse_NUMBER(string text, ref int start, ref int step)
		{
			return ParseNumberTag(text, "NUMBER", ref start, ref step);
		}

		/// <summary>
		/// "#NUMBERDUMY#[開始, 増分]" は番号を出力せず #NUMBER# の開始・増分だけを決める。読み取りは TemplateParse_NUMBER と同じ
		/// </summary>
		public static string TemplateParse_NUMBERDUMY(string text, ref int start, ref int step)
		{
			return ParseNumberTag(text, "NUMBERDUMY", ref start, ref step);
		}

		private static string ParseNumberTag(string text, string name, ref int start, ref int step)
		{
			Regex r = new Regex("#" + name + "\\#\\[(?<g1>\\s*-?[0-9]+)\\s*,(?<g2>\\s*-?[0-9]+)\\s*\\]");
			MatchCollection col = r.Matches(text);
			if (col.Count > 0)
			{
				start = int.Parse(col[0].Groups["g1"].Value);
				step = int.Parse(col[0].Groups["g2"].Value);
			}
			// The tag itself stays; the caller replaces it with the running number.
			return r.Replace(text, "#" + name + "#");
		}

		/// <summary>
		/// #TOUPPER#[…] / #TOLOWER#[…] を大文字・小文字にし、日時と空白埋めは GDataDic.DataDicContentInit で展開する
		/// </summary>
		public static string TemplateContentInit(string text)
		{
			// Case first, so that "#LEFTSPACE#[#TOUPPER#[abc], 10]" has no inner brackets left.
			text = Regex.Replace(text, "#TOUPPER\\#\\[(?<g1>[^\\[\\]]*)\\]", delegate(Match m) { return m.Groups["g1"].Value.ToUpper(); });
			text = Regex.Replace(text, "#TOLOWER\\#\\[(?<g1>[^\\[\\]]*)\\]", delegate(Match m) { return m.Groups["g1"].Value.ToLower(); });
			return GDataDic.DataDicContentInit(text);
		}
	}
}
