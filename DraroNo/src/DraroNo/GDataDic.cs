/*
 * Fills placeholders in template text. DataDicContentInit swaps the date and time markers using
 * one reading of the clock, then expands the left-space markers before the right-space markers.
 * Each expansion is a regex pass that hands the captured text and width to StringUtil. GetPARAM
 * only builds numbered parameter marker names.
 */
using System;
using System.Text.RegularExpressions;
namespace DraroNo
{
	/// <summary>
	/// 設定
	/// </summary>
	class GDataDic
	{
		//DataDic Key First String
		public const string SEMIKONRO = ":";
		public const string DATADIC_KM= "#KM#";

		//DataDic InitInput Field
		public const string NUMBER = "#NUMBER#";
		public const string DATE = "#DATE#";
		public const string TIME = "#TIME#";
		public const string DATETIME = "#DATETIME#";
	
		public static string GetPARAM(int index)
		{
			// Pads the index to at least two digits: 3 gives #PARAM03#, and 12 gives #PARAM12#.
			return "#PARAM" + index.ToString("00") + "#" ;
		}

		public static string DataDicContentInit(string strDataDic)
		{
			// The clock is read once, so all three markers show the same moment.
			System.DateTime syostime = System.DateTime.Now;
			
			strDataDic = strDataDic.Replace(DATE, syostime.ToString("yyyy/MM/dd"));

			strDataDic = strDataDic.Replace(TIME, syostime.ToString("HH:mm:ss"));

			strDataDic = strDataDic.Replace(DATETIME, syostime.ToString("yyyy/MM/dd HH:mm:ss"));
			
			strDataDic= DataDicParse_LEFTSPACE(strDataDic);
			
			strDataDic= DataDicParse_RIGHTSPACE(strDataDic);

			return strDataDic;
		}
		
		public static string DataDicParse_RIGHTSPACE(string content)
		{
			// For #RIGHTSPACE#[a,b, 3] the lazy text group grows up to the last comma before the
			// digits, giving text a,b and width 3. int.Parse accepts the leading space.
			Regex r = new Regex("#RIGHTSPACE\\#\\[(?<g1>[^\\[]*?),(?<g2>\\s*[0-9]+)\\]");
			MatchCollection col = r.Matches(content);
			for(int i= 0;i<col.Count;i++)
			{
				content= content.Replace(((Capture)col[i]).ToString(), com.drarono.util.StringUtil.rightSpace(((Capture)col[i].Groups[1]).Value, int.Parse(((Capture)col[i].Groups[2]).Value)));
			}
			
			return content;
		}
		
		public static string DataDicParse_LEFTSPACE(string content)
		{
			Regex r = new Regex("#LEFTSPACE\\#\\[(?<g1>[^\\[]*?),(?<g2>\\s*[0-9]+)\\]");
			MatchCollection col = r.Matches(content);
			for(int i= 0;i<col.Count;i++)
			{
				content= content.Replace(((Capture)col[i]).ToString(), com.drarono.util.StringUtil.leftSpace(((Capture)col[i].Groups[1]).Value, int.Parse(((Capture)col[i].Groups[2]).Value)));
			}
			
			return content;
		}
	}
}
