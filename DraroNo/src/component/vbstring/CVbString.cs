/*
 * Static wrappers over the Visual Basic StrConv function that convert text to full-width,
 * half-width or proper case.
 */
using Microsoft.VisualBasic;

namespace component.vbstring {

	/// <summary>
	/// 文字列変換クラス
	/// </summary>
	public class CVbString {
		public CVbString(){
		}

		public static string ToZenkaku(string content){
			return Strings.StrConv(content, VbStrConv.Wide, 0);
		}

		public static string ToHankaku(string content){
			return Strings.StrConv(content, VbStrConv.Narrow, 0);
		}

		public static string ToProperCase(string content){
			return Strings.StrConv(content, VbStrConv.ProperCase, 0);
		}
	}
}
