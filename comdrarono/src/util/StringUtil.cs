/*
 * Pads, slices and reshapes strings line by line. The right-padding methods and the byte-slicing
 * methods measure width in bytes through getByteCount, so a character that encodes to two bytes
 * fills two columns. The left-padding methods use PadLeft, which counts characters instead. Fill
 * text comes from getZero and getSpace, which return empty text for a zero or negative count, so
 * over-long input is returned unchanged and never cut. The line-by-line helpers read with
 * StringReader.ReadLine, which accepts CR, LF or CRLF breaks, and they join their output lines
 * with CRLF.
 */
using System;
using System.Text;
using System.Collections;


namespace com.drarono.util
{
	/// <summary>
	///     文字列ユーティリティ
	/// </summary>
	/// <update>2008/06/09</update>
	/// <version>1.0.0</version>
	public class StringUtil
	{
        /// <summary>
        ///     あるtextの右側に半角の0を補充
        ///     設定した長さのLength
        /// </summary>
        public static string rightZero(string content, int maxLength)
        {
            if (content != null)
            {
                // Appends half-width '0' characters until the byte count reaches maxLength: "12"
                // with maxLength 5 becomes "12000". Content already at or over maxLength bytes
                // comes back unchanged, and null comes back as null.
                content += getZero((maxLength - getByteCount(content)));
            }
            return content;
        }


        public static string leftZero(string content, int maxLength)
        {
            if (content != null)
            {
                // Unlike rightZero, PadLeft counts characters, not bytes: "7" with maxLength 3
                // gives "007", while a two-byte character still counts as one. Longer input is
                // returned unchanged.
                content = content.PadLeft(maxLength, "0".ToCharArray()[0]);
            }
            return content;
        }

        /// <summary>
        ///     あるStringコンテンツ右側に半角のスペース補充します
        ///         <br />同時に、タブフラグがTrueなら、補充したスペース文字を一部変更する
        ///         <br />パラメーター１：string content 元々のコンテンツ<br />
        ///         パラメーター２：maxLength バイト数<br />
        ///         パラメーター３：isSpaceToTab　スペース文字に置き換えるフラグ<br />
        ///         パラメーター４：totab_spacecount　置き換える前の文字は何文字がいますか？<br />
        /// </summary>
        public static string RightSpace(string content, int maxLength, bool isSpaceToTab, int totab_spacecount)
        {
            if (content != null)
            {
                if (isSpaceToTab)
                {
                    // The byte-counted space padding is built first, and only then is each run of
                    // totab_spacecount spaces replaced with a tab, left to right, so the text
                    // itself is never touched. For example, "abc" with maxLength 10 and
                    // totab_spacecount 4 gets 7 spaces, which become a tab followed by 3 spaces.
                    // totab_spacecount must be at least 1, because String.Replace rejects an empty
                    // search string.
                    content += getSpace((maxLength - getByteCount(content))).Replace(getSpace(totab_spacecount), "\t");
                }
                else
                {
                    content += getSpace((maxLength - getByteCount(content)));
                }
            }

            return content;
        }
        
        /// <summary>
        ///     あるtextの右側に半角のスペースを補充
        ///     設定した長さのLength
        ///     タブ置き換えが必要な場合はRightSpaceメソッドまでご参照ください。
        /// </summary>
        public static string rightSpace(string content, int maxLength)
        {
            if (content != null)
            {
                // Uses the same byte-counted padding as RightSpace, without tab conversion: "ab"
                // with maxLength 4 becomes "ab  ". AddFrontAndBack relies on this for its column
                // width.
                content += getSpace((maxLength - getByteCount(content)));
            }

            return content;
        }

        /// <summary>
        ///     あるtextの左側に半角の「スペース」で補充する
        /// </summary>
        public static string leftSpace(string content, int maxLength)
        {
            if (content != null)
            {
                // PadLeft counts characters, so right-aligned text holding multi-byte characters
                // can end up wider in bytes than maxLength.
                content = content.PadLeft(maxLength, " ".ToCharArray()[0]);
            }
            return content;
        }

        /// <summary>
        ///     ある文字の左側はスペースを指定バイト追加します
        /// </summary>
        public static string addLeftSpace(string content, int spaceCount)
        {
            if (content != null)
            {
                // Adds exactly spaceCount spaces whatever the current length; zero or a negative
                // count adds nothing.
                content = getSpace(spaceCount) + content;
            }
            return content;
        }

        /// <summary>
        /// ある文字の右側はスペース文字を指定バイト追加します
        /// </summary>
        public static string addRightSpace(string content, int spaceCount)
        {
            if (content != null)
            {
                // Follows the same rule as addLeftSpace: exactly spaceCount spaces, none for zero
                // or less, and null passes through.
                content += getSpace(spaceCount);
            }
            return content;
        }

        /// <summary>
        ///     各行の前に文字列を付け、指定バイトまでスペースで補充した後ろに文字列を付ける
        /// </summary>
        public static string AddFrontAndBack(string content, string front, string back, int spacecount)
        {
            // content must not be null, since StringReader rejects it. Each line becomes front,
            // then the line padded to spacecount bytes, then back, then CRLF, so back lines up in
            // one column unless a line is already wider. For example, front "|", back "|" and
            // spacecount 4 turn "ab\ncd" into "|ab  |\r\n|cd  |\r\n". Empty input gives an empty
            // string.
            System.IO.StringReader reader = new System.IO.StringReader(content);
            StringBuilder strBuff = new StringBuilder();
            string line = "";
            line = reader.ReadLine();
            while (line != null)
            {
                strBuff.Append(front + rightSpace(line, spacecount) + back + "\r\n");
                line = reader.ReadLine();
            }
            return strBuff.ToString();
        }

        /// <summary>
        ///     各行の前の文字列と後ろの文字列をクリアーする
        /// </summary>
        public static string RemoveFrontAndBack(string content, string front, string back)
        {
            System.IO.StringReader reader = new System.IO.StringReader(content);
            StringBuilder strBuff = new StringBuilder();
            string line = "";
            line = reader.ReadLine();
            while (line != null)
            {
                // Strips at most one front from the start of each line, then at most one back from
                // what is left; lines without them pass through unchanged. Every output line ends
                // with CRLF, whether or not the input ended with a break.
                if (line.StartsWith(front))
                {
                    line = line.Remove(0, front.Length);
                }
                if (line.EndsWith(back))
                {
                    line = line.Remove(line.Length - back.Length, back.Length);
                }
                strBuff.Append(line + "\r\n");
                line = reader.ReadLine();
            }
            return strBuff.ToString();
        }

        /// <summary>
        ///     ある部分の文字が文字出る回数を照会する
        ///     パラメータ一：元の文字列
        ///     パラメータ二：検索する文字列
        /// </summary>
        public static int GetCountStringInString(string content, string subcontent)
        {
            // Case-sensitive by default.
            return GetCountStringInString(content, subcontent, true);
        }

        /// <summary>
        /// ある文字列が別の文字列の中に出る回数を照会する
        /// </summary>
        /// <remarks>
        /// daisyomojiflgをＦａｌｓｅにした場合、大文字小文字を区別しない
        /// </remarks>
        public static int GetCountStringInString(string content, string subcontent,bool daisyomojiflg)
        {
            int count = 0;
            int retIdx = -1;
            // With daisyomojiflg false, both strings are upper-cased first with culture-sensitive
            // ToUpper, so "Ab" matches "aB".
            if (!daisyomojiflg)
            {
                content = content.ToUpper();
                subcontent = subcontent.ToUpper();
            }
            retIdx = content.IndexOf(subcontent);
            while (retIdx != -1)
            {
                count++;
                // Each search resumes just past the previous match, so matches never overlap:
                // "aaaa" with "aa" counts 2, not 3.
                retIdx = content.IndexOf(subcontent, retIdx + subcontent.Length);
            }
            return count;
        }

        /// <summary>
        ///     各行の左側にある指定文字列を取り除く
        ///     パラメーター二つはそれぞれ
        ///     １取り除く文字列
        ///     ２元々のコンテンツ
        /// </summary>
        public static string RemoveStringFromLeft(string leftstring, string content)
        {
            StringBuilder rtnStr = new StringBuilder();
            System.IO.StringReader reader = new System.IO.StringReader(content);
            string line = reader.ReadLine();
            bool changeLineFlg = false;
            // ReadLine drops a final line break, so this flag remembers it and a single CRLF is
            // put back at the end. Lines are rejoined with CRLF between them. For example, ("> ",
            // "> a\n> b\n") returns "a\r\nb\r\n".
            if (content.EndsWith("\r\n") || content.EndsWith("\n"))
            {
                changeLineFlg = true;
            }
            // appendFlg is true only for the first line, which gets no leading CRLF.
            bool appendFlg = true;
            while (line != null)
            {
                if (appendFlg)
                {
                    appendFlg = false;
                    rtnStr.Append(RemoveLeft(leftstring, line));
                }
                else
                {
                    rtnStr.Append("\r\n" + RemoveLeft(leftstring,line));
                }

                line = reader.ReadLine();
            }
            if (changeLineFlg)
            {
                return rtnStr.ToString() + "\r\n";
            }
            else
            {
                return rtnStr.ToString();
            }

        }

        private static string RemoveLeft(string left, string content)
        {
            // Removes one leading copy only: "--x" with left "-" gives "-x".
            if (content.StartsWith(left))
            {
                return content.Substring(left.Length);
            }
            else
            {
                return content;
            }
        }

        /// <summary>
        ///     ある文字の左側に文字を追加する
        ///     第一パラメーター：追加する文字
        ///     第二パラメーター：元々の文字
        /// </summary>
        public static string AddStringToLeft(string leftstring, string content)
        {
            StringBuilder rtnStr = new StringBuilder();
            System.IO.StringReader reader = new System.IO.StringReader(content);
            string line = reader.ReadLine();
            bool changeLineFlg = false;
            // Uses the same line handling as RemoveStringFromLeft: CRLF between lines, plus one
            // trailing CRLF only when content ended with a break. So ("# ", "a\nb") gives "#
            // a\r\n# b", and empty content gives an empty string with nothing prefixed.
            if (content.EndsWith("\r\n") || content.EndsWith("\n"))
            {
                changeLineFlg = true;
            }

            bool appendFlg = true;
            while (line != null)
            {
                if (appendFlg)
                {
                    appendFlg = false;
                    rtnStr.Append(leftstring + line);
                }
                else
                {
                    rtnStr.Append("\r\n" + leftstring + line);
                }
                line = reader.ReadLine();
            }

            if (changeLineFlg)
            {
                return rtnStr.ToString() + "\r\n";
            }
            else
            {
                return rtnStr.ToString();
            }

        }

        /// <summary>
        /// ある文字の右側に文字を追加する
        /// </summary>
        public static string AddStringToRight(string content, string rightstring)
        {
            // Takes content first and the suffix second, the reverse order of AddStringToLeft. The
            // suffix goes before each line's break, so ("a\nb\n", ";") gives "a;\r\nb;\r\n".
            StringBuilder rtnStr = new StringBuilder();
            System.IO.StringReader reader = new System.IO.StringReader(content);
            string line = reader.ReadLine();
            bool changeLineFlg = false;
            if (content.EndsWith("\r\n") || content.EndsWith("\n"))
            {
                changeLineFlg = true;
            }
            bool appendFlg = true;
            while (line != null)
            {
                if (appendFlg)
                {
                    appendFlg = false;
                    rtnStr.Append(line + rightstring);
                }
                else
                {
                    rtnStr.Append("\r\n" + line + rightstring);
                }
                line = reader.ReadLine();
            }

            if (changeLineFlg)
            {
                return rtnStr.ToString() + "\r\n";
            }
            else
            {
                return rtnStr.ToString();
            }

        }


        /// <summary>
        ///     ２つの文字列を行ごとに区切り文字で結合する.<br />
        ///     行数が少ない方は空として扱う。<br />
        /// </summary>
        public static string CombinString(string prestring, string backstring, string separator)
        {
            StringBuilder rtnstr = new StringBuilder();
            System.IO.StringReader reader;
            string line = "";
            int maxlength = 0;
            ArrayList prestrlist = new ArrayList();
            ArrayList backstrlist = new ArrayList();
            // Both inputs are split into lines first so that rows can be paired by index.
            reader = new System.IO.StringReader(prestring);
            line = reader.ReadLine();
            while (line != null)
            {
                prestrlist.Add(line);
                line = reader.ReadLine();
            }
            reader = new System.IO.StringReader(backstring);
            line = reader.ReadLine();
            while (line != null)
            {
                backstrlist.Add(line);
                line = reader.ReadLine();
            }
            string[] pres = (string[])prestrlist.ToArray(typeof(string));
            string[] backs = (string[])backstrlist.ToArray(typeof(string));
            maxlength = Math.Max(pres.Length, backs.Length);
            int i;
            // Every row but the last is written here with a CRLF; the last row is written after
            // the loop without one, so the result has no trailing break. A side with fewer lines
            // adds nothing, but the separator is still written: "a\nb" and "1" with "," give
            // "a,1\r\nb,".
            for (i = 0; i < maxlength - 1; i++)
            {
                if (i < pres.Length)
                {
                    rtnstr.Append(pres[i]);
                }
                rtnstr.Append(separator);
                if (i < backs.Length)
                {
                    rtnstr.Append(backs[i]);
                }
                rtnstr.Append("\r\n");
            }
            if (i < pres.Length)
            {
                rtnstr.Append(pres[i]);
            }
            // When neither input has any lines, maxlength is 0 and the loop doesn't run; this
            // check then keeps the result empty instead of a lone separator.
            if (pres.Length > 0 || backs.Length > 0)
            {
                rtnstr.Append(separator);
            }
            if (i < backs.Length)
            {
                rtnstr.Append(backs[i]);
            }
            return rtnstr.ToString();
        }

        /// <summary>
        ///     ある16進数の色データから実体データ(RGB)に色を変換する
        /// </summary>
        public static System.Drawing.Color GetColorFromString(string paramValue)
        {
            // Each component starts at 0xff, so input that can't be parsed yields white.
            int R = 0xff;
            int G = 0xff;
            int B = 0xff;
            try
            {
                if (paramValue.StartsWith("#"))
                {
                    paramValue = paramValue.Substring(1);
                }
                // Only the six characters after an optional '#' are read, two hex digits each for
                // red, green and blue. Anything after them is ignored, and FromArgb with three
                // arguments gives full opacity.
                R = Int32.Parse(paramValue.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                G = Int32.Parse(paramValue.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                B = Int32.Parse(paramValue.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
            }
            // The empty catch swallows any failure, null input included. Components parsed before
            // the failure keep their values, so "#12" gives red 0x12 with green and blue left at
            // 0xff.
            return System.Drawing.Color.FromArgb(R,G,B);
        }

        /// <summary>
        /// 開始文字列と終了文字列に挟まれた文字列を切り抜きます。
        /// </summary>
        public static string GetStringByStartEnd(string content, string startstr, string endstr)
        {
            // Finds the first startstr, then the first endstr after its end, and returns the text
            // between them with neither marker: "a[b]c" with "[" and "]" gives "b". If either
            // marker is missing the result is empty. Nesting isn't balanced, so "[x[y]z]" gives
            // "x[y".
            int beginIndex = content.IndexOf(startstr);
            int endIndex = beginIndex > -1 ? content.IndexOf(endstr, beginIndex + startstr.Length) : -1;
            if (beginIndex > -1 && endIndex > beginIndex)
            {
                return content.Substring(beginIndex + startstr.Length, endIndex - beginIndex - startstr.Length);
            }
            else
            {
                return "";
            }
        }

        public static string GetStringByStartEnd(string content, int start, int end)
        {
            string divtext = "";
            // start and end are one-based, inclusive byte positions: "abcdef" with 2 and 4 calls
            // SubStringByByte(content, 1, 3) and gives "bcd". A start past the last byte yields
            // empty, and an end past it is clamped to the last byte.
            if (start > getByteCount(content))
            {
                divtext = "";
            }
            else if (end <= getByteCount(content))
            {
                divtext = SubStringByByte(content, start - 1, end - start + 1);
            }
            else
            {
                divtext = SubStringByByte(content, start - 1, getByteCount(content) - start + 1);
            }
            return divtext;
        }



        /// <summary>
        ///     引数のテキストにある文字列を検索して置き換える
        /// </summary>
        public static string Replace(string content, string oldString, string newString, bool caseflg)
        {
            // With caseflg true this is the ordinary case-sensitive String.Replace.
            if (caseflg)
            {
                return content.Replace(oldString, newString);
            }
            else
            {
                StringBuilder strBuff = new StringBuilder();
                // Otherwise each position is compared with oldString after upper-casing both. A
                // match appends newString and moves i to the match's last character, so the loop's
                // i++ resumes just past it and matches never overlap. Positions too close to the
                // end to hold a full match are copied as they are. Example: ("aBc abc", "ABC",
                // "x", false) gives "x x".
                for (int i = 0; i < content.Length; i++)
                {
                    if (i > content.Length - oldString.Length)
                    {
                        strBuff.Append(content[i]);
                    }
                    else
                    {
                        if (content.Substring(i, oldString.Length).ToUpper() == oldString.ToUpper())
                        {
                            strBuff.Append(newString);
                            i = i + oldString.Length - 1;
                        }
                        else
                        {
                            strBuff.Append(content[i]);
                        }
                    }
                }
                return strBuff.ToString();
            }
        }

        /// <summary>
        ///     引数のテキストから開始文字列から終了文字列までの部分を新しい文字列に置き換える
        /// </summary>
        public static string Replace(string content, string startString, string endString, string newString)
        {
            StringBuilder strBuff = new StringBuilder();
            // Each span from startString through the next endString, both markers included, is
            // replaced by newString: ("x<a>y<b>z", "<", ">", "#") gives "x#y#z". i_prv marks where
            // the text not yet copied begins.
            int i_prv = 0;
            int i = 0;
            while (i > -1)
            {
                i = content.IndexOf(startString, i_prv);
                if (i > -1)
                {
                    strBuff.Append(content.Substring(i_prv, i - i_prv));
                    i_prv = i + startString.Length;
                    if (content.IndexOf(endString, i) == i)
                    {
                        i_prv = i_prv - startString.Length;
                    }
                    // The search for endString starts at the start marker's own position, not
                    // after it. So when both markers are the same string, each occurrence closes
                    // itself and is replaced on its own.
                    i = content.IndexOf(endString, i);
                    if (i > -1)
                    {
                        strBuff.Append(newString);
                        i_prv = i + endString.Length;
                    }
                    else
                    {
                        // With no closing endString, i_prv moves back to the start marker so that
                        // the rest, marker included, is copied unchanged below; i is -1 here,
                        // which ends the loop.
                        i_prv = i_prv - startString.Length;
                    }
                }
            }
            // Copies everything after the last replaced span, or the whole content when
            // startString never occurs.
            strBuff.Append(content.Substring(i_prv));
            return strBuff.ToString();
        }

        private static string getZero(int zeroCount)
        {
            StringBuilder zero = new StringBuilder();
            // A zero or negative count gives an empty string, which is why the right-padding
            // methods never shorten text.
            for (int i = 0; i < zeroCount; i++)
            {
                zero.Append("0");
            }
            return zero.ToString();
        }

		/// <summary>
		/// Stringの半角スペース文字を取得.
		/// </summary>
		private static string getSpace(int spaceCount)
		{
			StringBuilder space = new StringBuilder();
			// Same rule as getZero: a count of zero or less yields an empty string.
			for (int i=0; i<spaceCount;i++)
			{
				space.Append(" ");
			}
			return space.ToString();
		}

        /// <summary>
        /// 文字列が空を判断する
        /// </summary>
		[Obsolete("IsNullOrZeroLengthString(string)をご利用ください。")]
		public static bool isNullOrZeroLength(string content)
		{
			if (content == null)
			{
				return true;
			}
			// Because of Trim, whitespace-only text counts as empty; IsNullOrZeroLengthString
			// behaves the same way.
			if (content.Trim().Length == 0)
			{
				return true;
			}
			return false;
		}


        public static bool IsNullOrZeroLengthString(string content)
        {
            if (content == null)
            {
                return true;
            }
            // Trim makes "   " count as empty, unlike string.IsNullOrEmpty.
            if (content.Trim().Length == 0)
            {
                return true;
            }
            return false;
        }

		/// <summary>
		/// バイト数をもらう
		/// </summary>
		public static int getByteCount(string content)
		{
			if (content == null)
			{
				return 0;
			}
			// Null counts as zero bytes. Encoding.Default decides how many bytes each character
			// takes, so every byte width in this class follows that encoding.
			return Encoding.Default.GetByteCount(content);
		}

        /// <summary>
        /// ある文字列の指定所をバイト単位で切り取る
        /// </summary>
		public static string SubStringByByte(string content, int startIndex, int length)
		{
			string strContent = "";
			string strLetter = "";
			string strResult = "";
			int iLetterBytes = 0;
			int iCurBytes = 0;
			int iGetBytes = 0;

			// Null or whitespace-only content gives an empty result.
			if (IsNullOrZeroLengthString(content))
			{
				content = "";
			}

			strContent = content;
			foreach (char chr in strContent)
			{
				strLetter = chr.ToString();
				iLetterBytes = getByteCount(strLetter);
				iCurBytes += iLetterBytes;
                // startIndex is a zero-based byte offset. A character is taken once the running
                // byte total passes startIndex, so a multi-byte character that begins before
                // startIndex but ends after it is included whole.
                if (iCurBytes > startIndex)
                {
                    iGetBytes += iLetterBytes;
                    // A character that would push the taken bytes past length is dropped and the
                    // scan stops. The result can therefore be shorter than length but never
                    // longer: with two-byte characters and length 3, only one character comes
                    // back.
                    if (iGetBytes > length) { break; }
                    else if (iGetBytes == length)
                    {
                        strResult += strLetter;
                        break;
                    }
                    else { 
                        strResult += strLetter; 
                    }
                }
			}
			return strResult;
		}

    }
}
