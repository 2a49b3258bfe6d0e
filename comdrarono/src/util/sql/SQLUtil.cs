/*
 * Reformats SQL text and builds SQL from data. SQLToMultiLine removes line comments and parks
 * block comments in the static KonmaArrayList behind numbered placeholders. It then pads
 * operators, flattens the text with SQLToSingleLine, splits it into tokens outside quoted
 * literals, merges tokens over successive passes and emits one token per line at a tracked indent
 * level. SQLToSingleLine restores and removes only the comments added during its own call, while
 * SQLToMultiLine empties the list first and restores every placeholder last. The other public
 * methods delegate to SQLServer or Oracle objects, or write INSERT statements for a DataSet's
 * first table to a file.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions; 
using System.Collections;
using com.drarono.setting;
using com.drarono.db;
using com.drarono.io.file;

namespace com.drarono.util.sql
{
	/// <summary>
	/// SQLUtility の概要の説明です。
	/// </summary>
	public class SQLUtil
	{
        /// <summary><![CDATA[
        /// SQL薄紫文字列(SELECT,CREATE等)
        /// ]]></summary>
        public static readonly string[] SQLCommands = {
            "SELECT", "TOP", "INSERT", "INTO", "VALUES", "DELETE", "UPDATE", "SET",
            "FROM", "WHERE", "CREATE", "GO", "SEQUENCE", "START", "INCREMENT",
            "SYNONYM", "FOR","RETURN","RETURNS", "PARAMETER",
            "CONNECT", "PRIOR", "SIBLINGS", "NUMBER", "VARCHAR2", "VARCHAR",
            "FUNCTION", "VIEW", "REPLACE", "TABLE", "PROCEDURE", "TRUNCATE", 
            "DROP", "EXISTS", "DECLARE", "ON", "GROUP", "ORDER", "BY", "HAVING",
            "AS", "LIKE", "IS", "IN", "NULL", "BETWEEN", "TO", "CASE", "WHEN", "THEN", 
            "ELSE", "ROWNUM", "LIMIT", "OFFSET", "VARCHAR", "CHAR", "DECIMAL", "FLOAT", "INT",
            "OUTPUT", "IF", "BEGIN", "END", "GOTO", "FALSE", "TRUE", "ASC", "DESC",
            "OUTER", "DISTINCT", "UNION", "LEFT", "RIGHT", "INNER", "JOIN",
            "AND", "OR", "NOT"}; 
        /// <summary><![CDATA[
        /// SQL緑文字列(SUM,COUNT等)
        /// ]]></summary>
        public static readonly string[] SQLFunctions = {
                                                           "SUM", "COUNT", "MAX", "MIN", "LEN",
                                                           "GETDATE", "COALESCE", "TO_CHAR", "TO_DATE",
                                                           "TO_NUMBER", "TO_TIMESTAMP", "SUBSTR", "AVG",
                                                           "STDDEV", "VARIANCE", "LTRIM", "RTRIM",
                                                           "TRIM", "LOWER", "UPPER", "INITCAP", "LENGTH",
                                                           "INSTR", "ASCII", "CHR", "NVL",
                                                           "ABS", "CEIL", "FLOOR", "MOD", "POWER",
                                                           "SORT", "EXP", "LN", "LOG", "ROUND",
                                                           "TRUNC", "SIGN", "SIN", "SINH", "COS",
                                                           "COSH", "TAN", "TANH", "ACOS", "ATAN",
                                                           "ATAN2", "ASIN", "SYSDATE", "CURRENT_DATE",
                                                           "SYSTIMESTAMP", "GREATEST", "LEAST", "NEXT_DAY",
                                                           "LAST_DAY", "MONTHS_BETWEEN", "ISNULL",
                                                           "CONVERT", "WITH", "SUBSTRING", "DATEDIFF",
                                                           "DATEADD", "DECODE", "ADD_MONTHS", "LPAD", "RPAD"
                                                           };
        /// <summary>
        /// SQLコマンド文字列判断関数
        /// </summary>
        /// <param name="content">　内容 </param>
        /// <param name="sqlcommand">SQL予約文字列 </param>
        /// <returns>コマンド文字列か判断</returns>
        private static bool IsCommandInContent(string content, string sqlcommand)
        {
            // Upper-cases and trims the content, then looks only at the first occurrence of the
            // keyword, so the keyword must be given in upper case; the block is entered only when
            // that occurrence starts at offset 2 or later. The match counts when it ends the text
            // after a space or sits between spaces. Example: content "a from b" with FROM becomes
            // "A FROM B", IndexOf gives 2, and the characters at 1 and 6 are spaces, so the result
            // is true.
            if (content.ToUpper().Trim().IndexOf(sqlcommand) > 1)
            {
                //判定させるため、UPPER＆TRIMBothして、文字配列に変更
                string tmpContent = content.ToUpper().Trim();

                // Recomputes the same index as the test above on the same upper-cased text. Only
                // this first occurrence is judged, so a later whole-word occurrence is not found
                // when an earlier match is part of a longer word: for SET in "X SETTING SET" the
                // match at 2 is followed by T, and the result is false.
                int k = tmpContent.IndexOf(sqlcommand);
                //先頭から始まり
                if (k == 0)
                {
                    //その文字の後は空白
                    if (tmpContent[k + sqlcommand.Length + 1] == ' ')
                    {
                        //SQLコマンド文字列
                        return true;
                    }
                }
                //今まで文字末尾に
                else if (k + sqlcommand.Length == tmpContent.Length)
                {
                    //その文字の前は空白
                    if (tmpContent[k - 1] == ' ')
                    {
                        //SQLコマンド文字列
                        return true;
                    }
                }
                //その文字の前も＆後も空白
                else if (tmpContent[k + sqlcommand.Length] == ' '
                    && tmpContent[k - 1] == ' ')
                {
                    //SQLコマンド文字列
                    return true;
                }

                else
                {
                    //判定：SQLコマンド文字列ではない
                    return false;
                }
            }
            // Reached when the keyword is absent or starts before offset 2, or when the
            // end-of-text branch finds no space before the keyword.
            return false;
        }
        /// <summary>
        /// SQLコマンド文字列判断関数
        /// </summary>
        /// <returns>コマンド文字列か判断 </returns>
        private static bool IsSqlCommand(string content)
        {
            //SQLコマンド文字列を取得
            for (int i = 0; i < SQLCommands.Length; i++)
            {
                //コマンドはその文字列しか存在しない場合
                if (content.ToUpper().Trim() == SQLCommands[i])
                {
                    //判定：SQLコマンド文字列
                    return true;
                }
                //文字列中に入っている場合
                else if (IsCommandInContent(content, SQLCommands[i]))
                {
                    // Each command is tested both as the entire trimmed content and as a
                    // space-delimited word inside it, and the first hit in array order ends the
                    // search. Because only whole words count, the SELECT entry does not match a
                    // token such as SELECTED, but "A AND B" matches through AND.
                    return true;
                }
            }
            //SQL関数文字列を取得
            for (int i = 0; i < SQLFunctions.Length; i++)
            {
                //コマンドはその文字列しか存在しない場合
                if (content.ToUpper().Trim() == SQLFunctions[i])
                {
                    //判定：SQLコマンド文字列
                    return true;
                }
                //文字列中に入っている場合
                else if (IsCommandInContent(content, SQLFunctions[i]))
                {
                    // Function names are checked the same way only after no command matched, so
                    // the result does not say which list hit. The layout pass uses this test to
                    // keep tokens that contain keywords from being joined to their neighbours.
                    return true;
                }
            }
            //判定：SQLコマンド文字列でない
            return false;
        }

		/// <summary>
		/// このクラスのコンストラクタです。
		/// </summary>
		public SQLUtil()
		{
		}

        /// <summary>
        /// 文字列が、引用符の中かを判断します
        /// </summary>
        /// <param name="pintPos">文字列の場所</param>
        /// <param name="pobjArrayList">すべての引用符開始と終了座標</param>
        /// <returns>指定による場所は引用符の中か判断する</returns>
        private static bool IsKonmaNai(int pintPos, ArrayList pobjArrayList)
        {
            //文字列が引用符の中か判断
            bool blnResult = false;
            //引用符の開始座標
            int intStartKonmaPos = -1;
            //引用符の終了座標
            int intEndKonmaPos = -1;

            //ArrayListに値されている引用符の数ループ
            for (int i = 0; i < pobjArrayList.Count; i += 2)
            {
                //開始座標取得
                intStartKonmaPos = int.Parse(pobjArrayList[i].ToString());

                //終了座標取得
                intEndKonmaPos = int.Parse(pobjArrayList[i + 1].ToString());

                //判断される場所は、引用符の内側か判断
                if (pintPos > intStartKonmaPos && pintPos < intEndKonmaPos)
                {
                    //判断結果
                    blnResult = true;
                    //判断する。判定：引用符の内側
                    break;
                }

            }

            //判定する
            return blnResult;
        }

        /// <summary>
        ///  単引用符外のコメントを処理する<br />
        ///  　　　 引用符で囲まれいないエリアの行コメントを削除し、ブロックコメントを退避する
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static string ReplaceOutOfKonmaMinusMinus(string sql)
        {
            // Copies the SQL character by character. It drops line comments and swaps each block
            // comment for a placeholder, while text inside single-quoted literals is copied
            // untouched.
            StringBuilder objResult = new StringBuilder();
            // True while the scan is inside a quoted literal.
            bool blnKuuTang = false;
            // Counts the quotes seen since the literal opened, so that a doubled quote inside a
            // literal does not end it.
            int intCount = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                // The final character is copied without any checks, which keeps every sql[i + 1]
                // lookahead below in range. A quote, slash or dash in that position is therefore
                // not treated as a delimiter.
                if (i == (sql.Length - 1))
                {
                    objResult.Append(sql[i]);
                    continue;
                }

                // A quote outside a literal opens one. The quote itself is copied by the
                // in-literal branch further down.
                if (sql[i] == '\'' && !blnKuuTang)
                {
                    blnKuuTang = true;
                    intCount = 1;
                }
                else if (sql[i] == '\'')
                {
                    if (blnKuuTang)
                    {
                        intCount++;
                        // An even count closes the literal only when the next character is not
                        // another quote. Example: for 'it''s' the quotes counted are 1 (opening),
                        // 2 (next is a quote, so it stays open), 3, and then 4 with no quote after
                        // it, which closes the literal.
                        if (intCount % 2 == 0)
                        {
                            if (i == sql.Length - 1)
                            {
                                blnKuuTang = false;
                                intCount = 0;
                            }
                            else if (sql[i + 1] != '\'')
                            {
                                blnKuuTang = false;
                                intCount = 0;
                            }
                        }
                    }
                }
                // Literal characters go out unchanged, so comment markers inside strings are kept.
                // The closing quote has already reset the state by this point, so it is copied by
                // the last branch below.
                if (blnKuuTang)
                {
                    objResult.Append(sql[i]);
                }
                else if (sql[i] == '/' && sql[i + 1] == '*')
                {
                    // A block comment is gathered from its opening slash through the closing star
                    // and slash, stored in KonmaArrayList, and replaced by a placeholder numbered
                    // with two digits from the list's new size; the first comment in an empty list
                    // becomes KONMA__COMMENT__01. The placeholder holds no space and none of the
                    // characters that are padded later, so tokenising keeps it in one token.
                    string strComment = "";
                    for (; i < sql.Length; i++)
                    {
                        strComment += sql[i];
                        if (sql[i] == '*' && sql[i + 1] == '/')
                        {
                            strComment += sql[i + 1];
                            KonmaArrayList.Add(strComment);
                            objResult.Append("KONMA__COMMENT__" + KonmaArrayList.Count.ToString("00"));
                            // Steps onto the closing slash, so the outer loop resumes after the
                            // comment.
                            i++;
                            break;
                        }
                    }
                }
                else if (sql[i] == '-' && sql[i + 1] == '-')
                {
                    // A line comment is skipped up to the first CR or LF. The break leaves i on
                    // that character and the outer loop's increment moves past it, so that line
                    // break is not copied: "a -- x\nb" becomes "a b", and after a CR LF pair only
                    // the LF remains.
                    for (; i < sql.Length; i++)
                    {
                        if (sql[i] == '\n' || sql[i] == '\r')
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Any other character outside a literal is copied, including the quote that
                    // closes one.
                    objResult.Append(sql[i]);
                }
            }
            return objResult.ToString();
        }

        /// <summary>
        /// Applies a regular-expression replacement only to the text between single-quoted
        /// literals. The first loop records literal boundaries as pairs of offsets, opening quote
        /// then closing quote, and treats doubled quotes inside a literal as text. The second loop
        /// runs Regex.Replace on each stretch before a literal and copies each literal unchanged.
        /// </summary>
        private static string ReplaceOutOfKonmaRegex(string content, string src, string des)
        {
            //文字列中すべての文字判断
            ArrayList objArrayList = new ArrayList();
            //内容中の引用符カウント
            int intCount = 0;
            int i;
            // Same quote scan as in ReplaceOutOfKonma. The count starts at 1 on the opening quote
            // and resets to 0 once an even count is not followed by another quote.
            for (i = 0; i < content.Length; i++)
            {
                //SQL文の内容中の文字判断
                if (content[i] == '\'')
                {
                    //引用符数加算
                    intCount++;

                    //単位取得
                    //引用符数＝1の場合
                    if (intCount == 1)
                    {
                        objArrayList.Add(i);
                    }

                    //引用符数＝偶数場合
                    if (intCount % 2 == 0)
                    {
                        //最後の場合
                        if (i == content.Length - 1)
                        {
                            // A closing quote in the last position cannot be checked against a
                            // following character, so it closes the literal directly.
                            objArrayList.Add(i);
                            intCount = 0;

                        }
                        //次の文字列がQuoteでなく
                        else if (content[i + 1] != '\'')
                        {
                            objArrayList.Add(i);
                            intCount = 0;
                        }
                    }
                }
            }

            // An odd number of offsets means a literal opened but never closed. It is rejected
            // with InvalidOperationException before anything is replaced.
            if (objArrayList.Count % 2 == 1)
            {
                throw new InvalidOperationException("違法なSQL文");
            }

            //指定された文字列かを判断する
            string strTarget = "";

            //退引用符エリアの場所
            int intSqlPos = -1;

            //退引用符エリアの場所
            int intEndSqlPos = -1;

            StringBuilder objResult = new StringBuilder();

            int intLastStrPos = 0;

            for (i = 0; i < objArrayList.Count; i += 2)
            {
                //退引用符エリアの開始場所取得
                intSqlPos = int.Parse(objArrayList[i].ToString());

                //退引用符エリアの終了場所取得
                intEndSqlPos = int.Parse(objArrayList[i + 1].ToString());

                //退引用符エリア外の文字列取得


                strTarget = content.Substring(intLastStrPos, intSqlPos - intLastStrPos);

                // src is a regular-expression pattern, so Regex.Replace interprets its special
                // characters rather than matching them literally.
                objResult.Append(Regex.Replace(strTarget, src, des));

                // Copies from the opening quote up to but not including the closing quote. The
                // closing quote becomes the first character of the next stretch, which is then
                // passed through the regular expression.
                objResult.Append(content.Substring(intSqlPos, intEndSqlPos - intSqlPos));

                intLastStrPos = intEndSqlPos;
            }

            objResult.Append(content.Substring(intLastStrPos));

            return objResult.ToString();
        }
        /// <summary>
        /// 退引用符内置き換え
        /// </summary>
        /// <param name="content">内容 </param>
        /// <param name="src">置き換え前 </param>
        /// <param name="des">置き換え後 </param>
        /// <returns>置き換えが完了したSQL文 </returns>
        private static string ReplaceOutOfKonma(string content, string src, string des)
        {
            // Holds literal boundaries as pairs of offsets, opening quote then closing quote,
            // which IsKonmaNai tests each match against.
            ArrayList objArrayList = new ArrayList();
            //内容中の引用符カウント
            int intCount = 0;
            //SQLの文字列中の引用符位置の配列

            int i;

            // A doubled quote inside a literal is treated as text. For "a = 'x''y' b" the quotes
            // at 4 and 9 are recorded, and the pair at 6 and 7 is passed over, because the even
            // count at 6 is followed by another quote.
            for (i = 0; i < content.Length; i++)
            {
                //SQL文の内容中の文字判断
                if (content[i] == '\'')
                {
                    //引用符数加算
                    intCount++;

                    //単位取得
                    //引用符数＝1の場合
                    if (intCount == 1)
                    {
                        // The offset of a literal's opening quote is recorded. Its closing quote
                        // is recorded by one of the two Add calls below.
                        objArrayList.Add(i);
                    }

                    //引用符数＝偶数場合
                    if (intCount % 2 == 0)
                    {
                        //最後の場合
                        if (i == content.Length - 1)
                        {
                            // A closing quote in the last position cannot be checked against a
                            // following character, so it closes the literal directly.
                            objArrayList.Add(i);
                            intCount = 0;

                        }
                        //次の文字列がQuoteでなく
                        else if (content[i + 1] != '\'')
                        {
                            objArrayList.Add(i);
                            intCount = 0;
                        }
                    }
                }
            }

            // An odd number of offsets means a literal that was never closed. The method throws
            // InvalidOperationException before making any replacement.
            if (objArrayList.Count % 2 == 1)
            {
                throw new InvalidOperationException("違法なSQL文");
            }

            StringBuilder objContent = new StringBuilder();
            //指定された文字列かを判断する
            int intLastStrPos = -1;
            // Start of the part of content not yet copied to objContent.
            int intConvPos = 0;

            //置き換え前の文字列の配置ロジック
            intLastStrPos = content.IndexOf(src);

            // Walks the occurrences of src from left to right. Those inside literals are copied
            // unchanged and the rest are replaced by des; for example, with src "> =" and des
            // ">=", "a > = b" becomes "a >= b", but "c = '> ='" is left as it is.
            while (intLastStrPos != -1)
            {
                //退引用符エリア外ならば
                if (!IsKonmaNai(intLastStrPos, objArrayList))
                {

                    // IsKonmaNai compares with strict inequalities, so a match that starts exactly
                    // on a quote offset counts as outside. The text since the last copy point is
                    // copied, followed by des in place of src.
                    objContent.Append(content.Substring(intConvPos,
                        intLastStrPos - intConvPos) + des);
                }
                else
                {
                    // Inside a literal, the text up to and including the match is copied as it
                    // stands.
                    objContent.Append(content.Substring(intConvPos,
                        intLastStrPos - intConvPos + src.Length));
                }

                // Moves the copy point past the match in both cases.
                intConvPos = intLastStrPos + src.Length;

                // The next search starts after the current match, so overlapping occurrences are
                // not considered: with src "aa" on "aaa", only the match at 0 is found.
                intLastStrPos = content.IndexOf(src,
                    intLastStrPos + src.Length);
            }

            //最後の文字列をCotentに返す。
            objContent.Append(content.Substring(intConvPos));

            return objContent.ToString();
        }

        /// <summary>
        /// SQLを一行SQLに
        /// </summary>
        /// <param name="sql"> SQL文</param>
        /// <returns>一行SQL</returns>
        public static string SQLToSingleLine(string sql)
        {
            //返された文字列
            StringBuilder objStr = new StringBuilder();

            // Input that StringUtil.IsNullOrZeroLengthString flags returns an empty string before
            // any comment handling.
            if (StringUtil.IsNullOrZeroLengthString(sql))
            {
                return "";
            }

            // Set when a space has been seen outside a literal and not yet written. The next
            // non-space character or literal writes a single space for the whole run, so runs of
            // spaces collapse to one and spaces at the very end are dropped.
            bool blnKongBuga = false;//先頭文字はSpace判定
            bool blnKuuTang = false;//引用符の外に、その無し判断
            int intCount = 0;//引用符に含まれる数
            // Block comments saved by this call come after the ones already in the list, and are
            // put back and taken off the list at the end.
            int intKonmaCount = KonmaArrayList.Count;

            //コメント削除
            sql = ReplaceOutOfKonmaMinusMinus(sql.Trim());

            //文字列内容中単引用符数算出
            for (int i = 0; i < sql.Length; i++)
            {
                // Counts every quote after comment removal. A doubled quote inside a literal adds
                // two, which keeps the total even.
                if (sql[i] == '\'')
                {
                    intCount++;
                }
            }
            //　違法なSQL文はEXCEPTION処理されます。
            if (intCount % 2 == 1)
            {
                // An odd total means a literal with no closing quote, and the call throws
                // InvalidOperationException. Comments already saved to KonmaArrayList during this
                // call stay in the list.
                throw new InvalidOperationException("違法なSQL文");
            }

            // From here the counter holds the number of quotes seen inside the current literal.
            intCount = 0;

            //SQL文の内容判断
            for (int i = 0; i < sql.Length; i++)
            {
                //SQL文の内容中の文字判断
                if (sql[i] == '\'' && !blnKuuTang)
                {
                    //単引用符は偶数？奇数？
                    blnKuuTang = true;
                    // Opening quote: any pending space is written first, so "a   'x'" keeps
                    // exactly one space before the literal.
                    intCount = 1;

                    //文頭はスペースあれば
                    if (blnKongBuga == true)
                    {
                        //スペース文字一つ追加
                        objStr.Append(" ");

                        blnKongBuga = false;
                    }
                }
                //SQL文の内容中の文字判断
                else if (sql[i] == '\'')
                {

                    if (blnKuuTang)
                    {
                        //判断するため加算
                        intCount++;

                        //SQL文引用符数評価
                        //　偶数の場合
                        if (intCount % 2 == 0)
                        {
                            //最後のひと文字、
                            if (i == sql.Length - 1)
                            {
                                //引用符外の場合
                                blnKuuTang = false;
                                intCount = 0;

                            }
                            //次の文字列がQuoteでなく
                            else if (sql[i + 1] != '\'')
                            {
                                //引用符外の場合
                                blnKuuTang = false;
                                // An even count followed by a non-quote closes the literal. For
                                // 'a''b' the count reaches 2 at the first inner quote, finds
                                // another quote next and the literal stays open.
                                intCount = 0;
                            }
                        }
                    }
                }

                //引用符エリア内
                if (blnKuuTang)
                {
                    //一文字を返す文字列に追加
                    objStr.Append(sql[i]);
                }
                //引用符エリア外
                else if (sql[i] == ' ')
                {
                    //空の文字列
                    blnKongBuga = true;
                }
                else
                {
                    //文頭はスペースあれば
                    if (blnKongBuga)
                    {
                        //スペース文字一つ追加
                        objStr.Append(" ");

                        blnKongBuga = false;
                    }

                    //張り付けているので

                    if (sql[i] == '\n' || sql[i]== '\r' || sql[i]== '\t')
                    {
                        // Each CR, LF or tab outside a literal becomes one space, written at once
                        // rather than through the pending flag. So "a\r\nb" comes out as "a  b"
                        // with two spaces, and the tokeniser in SQLToMultiLine later ignores the
                        // extra one; line breaks inside literals are kept as they are.
                        objStr.Append(" ");
                    }
                    else
                    {
                        //一文字を返す文字列に追加
                        objStr.Append(sql[i]);
                    }
                }
            }
            // Restores only the comments added by this call, those past the count taken on entry.
            // It works from the highest number down and removes each entry from the end of the
            // list, so earlier entries keep their indexes. Placeholders saved before the call, as
            // SQLToMultiLine does, stay in the text for the caller to restore.
            for (int k = KonmaArrayList.Count; k > intKonmaCount; k--)
            {
                // StringBuilder.Replace swaps every occurrence. The number uses the same two-digit
                // format used when the placeholder was written, so k = 3 looks for
                // KONMA__COMMENT__03.
                objStr.Replace("KONMA__COMMENT__" + k.ToString("00"), KonmaArrayList[k - 1].ToString());
                KonmaArrayList.RemoveAt(k - 1);
            }
            return objStr.ToString();
        }

        /// <summary>
        /// 指定したインデント字数で、SQLを多行SQLに
        /// </summary>
        public static string SQLToMultiLine(string sql, bool isKonmaFront, int indent)
        {
            // Stores the indent width in the static field, where it stays for every later call,
            // including calls to the two-argument overload. addLeftSpace multiplies it by the
            // level.
            mintIndentSpaceCount = indent;
            return SQLToMultiLine(sql, isKonmaFront);
        }
        /// <summary>
        /// SQLを多行SQLに
        /// </summary>
        /// <param name="sql"> SQL文</param>
        /// <returns>多行SQL</returns>
        public static string SQLToMultiLine(string sql, bool isKonmaFront)
        {
            // Starts a fresh comment list, so placeholders in this call are numbered from 01 and
            // any comments left by earlier calls are discarded.
            KonmaArrayList = new ArrayList();

            //引用符の内容中単引用符数算出
            int intCount = 0;
            string strContent = "";
            // The preprocessing runs in this order. First comments are parked, then each of = + -
            // * / ( ) , ; < > outside literals is padded with spaces. Next ". *" is rejoined to
            // ".*", so a qualified star such as t.* survives the padding, and finally the text is
            // flattened. Placeholders made here lie outside SQLToSingleLine's restore range and
            // stay as single tokens.
            strContent = ReplaceOutOfKonmaMinusMinus(sql.Trim());
            // 前後スペースに置き換える
            strContent = SetSpaceInFrontBackOfChar(strContent, "=+-*/(),;<>");

            // ユーザー名で置き換える対策
            // . [*] を間違って . * になるから、 . * を .* にします。
            strContent = ReplaceOutOfKonma(strContent, ". *", ".*");
            // 一行SQLに置き換える
            strContent = SQLToSingleLine(strContent);
            // Padding splits two-character operators and flattening merges the spaces, so "a<=b"
            // arrives as "a < = b" and these replacements rejoin the pairs outside literals. The
            // exclamation mark is not padded, so "a != b" becomes "a ! = b" and is rejoined, while
            // in "a!=b" the mark stays on the left token.
            strContent = ReplaceOutOfKonma(strContent, @"> =", ">=");
            strContent = ReplaceOutOfKonma(strContent, @"< =", "<=");
            strContent = ReplaceOutOfKonma(strContent, @"< >", @"<>");
            strContent = ReplaceOutOfKonma(strContent, @"! =", @"!=");
            
            // Tokens in order. Each is a run of non-space characters outside literals, or a
            // literal together with any characters directly before its opening quote.
            ArrayList objContentsArrayList = new ArrayList();
            StringBuilder objStringBuilder = new StringBuilder();
            // True while inside a quoted literal. The opening quote itself is appended by the
            // in-literal branch below.
            bool blnIsKonma = false;
            for (int j = 0; j < strContent.Length; j++)
            {
                // 引用符処理
                if (strContent[j].ToString() == "'" && !blnIsKonma)
                {
                    intCount = 1;
                    blnIsKonma = true;
                }
                else if (strContent[j].ToString() == "'")
                {
                    if (blnIsKonma)
                    {
                        intCount++;
                        //SQL文引用符数評価
                        //　偶数の場合
                        if (intCount % 2 == 0)
                        {
                            //最後のひと文字、
                            if (j == strContent.Length - 1)
                            {
                                //引用符外の場合
                                intCount = 0;
                                blnIsKonma = false;
                                // 閉めのQuotを入れておく
                                objStringBuilder.Append(strContent[j]);
                                // The closing quote is added and the token ends there, so text
                                // right after a literal starts a new token: "'a'x" gives "'a'" and
                                // "x".
                                objContentsArrayList.Add(objStringBuilder.ToString());
                                objStringBuilder.Remove(0, objStringBuilder.Length);
                                continue;

                            }

                            if (strContent[j + 1] != '\'')
                            {
                                //引用符外の場合
                                intCount = 0;
                                blnIsKonma = false;
                                // 閉めのQuotを入れておく
                                objStringBuilder.Append(strContent[j]);
                                objContentsArrayList.Add(objStringBuilder.ToString());
                                objStringBuilder.Remove(0, objStringBuilder.Length);
                                continue;
                            }
                        }
                    }
                }

                //引用符エリア内
                if (blnIsKonma)
                {
                    //一文字を返す文字列に追加
                    objStringBuilder.Append(strContent[j]);
                }
                else if (strContent[j].ToString() == " ")
                {
                    // A space ends the current token, and consecutive spaces produce no empty
                    // tokens.
                    if (objStringBuilder.Length > 0)
                    {
                        objContentsArrayList.Add(objStringBuilder.ToString());
                        objStringBuilder.Remove(0, objStringBuilder.Length);
                    }
                    //空なので読まない
                }
                else
                {
                    //張り付けているので
                    objStringBuilder.Append(strContent[j]);
                }
            }

            // The last token has no space after it to end it, so it is flushed here.
            if (objStringBuilder.Length > 0)
            {
                objContentsArrayList.Add(objStringBuilder.ToString());
                objStringBuilder.Remove(0, objStringBuilder.Length);
            }

            //配列を保存するするもの
            ArrayList arrLast = new ArrayList();

            //判定以降通過保存するもの
            string strPrevContent = "";

            //通常のインデックス
            int i;
            // First pass: a name from SQLFunctions, or IN, followed by "(" absorbs every token
            // through the matching ")". A space follows each absorbed token, and none is placed
            // before ")", so COUNT ( * ) becomes "COUNT( * )" and IN ( '2' , '3' ) becomes "IN(
            // '2' , '3' )", which later passes split again after IN. The last token is never
            // merged.
            for (i = 0; i < objContentsArrayList.Count; i++)
            {
                if (i < objContentsArrayList.Count - 1)
                {
                    // IsSqlFunction compares case-insensitively, and SQLFunctions also lists WITH
                    // and CONVERT, so "WITH (" is absorbed the same way.
                    if (IsSqlFunction(objContentsArrayList[i].ToString().ToUpper().Trim()) || objContentsArrayList[i].ToString().ToUpper().Trim() == "IN")
                    {
                        if (i != objContentsArrayList.Count - 1)
                        {
                            if (objContentsArrayList[i + 1].ToString() == "(")
                            {
                                strPrevContent = "";
                                // Parenthesis depth of the absorbed group. It rises on each "("
                                // and falls on each ")", and the group ends when it returns to
                                // zero, so nested calls stay in one token: NVL ( SUM ( x ) , 0 )
                                // becomes "NVL( SUM ( x ), 0 )".
                                int intKakkoCount = 0;
                                //そのまま値する。
                                strPrevContent = objContentsArrayList[i].ToString();

                                //( にもう一回訪れる
                                i++;

                                // When no matching ")" exists, the group runs to the last token
                                // and i ends past the end of the list, so nothing further is
                                // added.
                                for (int k = i; k < objContentsArrayList.Count; k++)
                                {
                                    //含めて）のカウント加算
                                    if (objContentsArrayList[i].ToString() == "(")
                                    {
                                        intKakkoCount++;
                                    }

                                    //)でない場合
                                    if (objContentsArrayList[k].ToString() != ")")
                                    {
                                        //リストに値する。
                                        strPrevContent = strPrevContent + objContentsArrayList[k] + " ";
                                    }
                                    // ) の場合
                                    if (objContentsArrayList[k].ToString() == ")")
                                    {
                                        //リストに値する。
                                        strPrevContent = strPrevContent + objContentsArrayList[k];

                                        //個数確認して、
                                        intKakkoCount--;

                                        if (intKakkoCount == 0)
                                        {
                                            break;
                                        }
                                    }

                                    // i moves in step with k, so the test on index i reads the
                                    // same token as k. On the closing iteration the break leaves i
                                    // on the ")", and the outer loop's increment steps past it.
                                    i++;
                                }

                                //保存するリストすべて値する。
                                arrLast.Add(strPrevContent);
                            }
                            else
                            {
                                //リストに値する。
                                arrLast.Add(objContentsArrayList[i].ToString());
                            }
                        }
                        else
                        {
                            //リストに値する。
                            arrLast.Add(objContentsArrayList[i].ToString());
                        }
                    }
                    else
                    {
                        //リストに値する。
                        arrLast.Add(objContentsArrayList[i].ToString());
                    }
                }
                else
                {
                    //リストに値する。
                    arrLast.Add(objContentsArrayList[i].ToString());
                }
            }
            //判定以降通過保存するもの
            ArrayList prevlast = new ArrayList();

            // Three passes join binary operators with their operands. Each pass joins an operand
            // to at most one operator, so chains grow by one step per pass: a + b + c gives "a +
            // b", "+", "c" after the first pass and "a + b + c" after the second. A star directly
            // after SELECT or directly before FROM is not treated as multiplication.
            for (int j = 0; j < 3; j++)
            {
                for (i = 0; i < arrLast.Count; i++)
                {
                    // Tokens are needed on both sides of the operator. The second-to-last token is
                    // handled by the branch further down.
                    if (i < arrLast.Count - 2)
                    {
                        if (arrLast[i + 1].ToString() == "+" || arrLast[i + 1].ToString() == "-"
                            || (arrLast[i + 1].ToString() == "*"
                                && arrLast[i].ToString().ToUpper() != "SELECT"
                                && arrLast[i + 2].ToString().ToUpper() != "FROM")
                            || arrLast[i + 1].ToString() == "/"
                            || arrLast[i + 1].ToString() == "="
                            || arrLast[i + 1].ToString().ToUpper() == "AS"
                            || arrLast[i + 1].ToString().ToUpper() == "LIKE"
                            || arrLast[i + 1].ToString() == ">"
                            || arrLast[i + 1].ToString() == "<"
                            || arrLast[i + 1].ToString() == ">="
                            || arrLast[i + 1].ToString() == "<="
                            || arrLast[i + 1].ToString() == "<>"
                            || arrLast[i + 1].ToString() == "!="
                            || arrLast[i + 1].ToString() == "||")
                        {
                            // Joins only when the left side is not ")" and the right side is not
                            // "(". An operator next to a parenthesised group stays apart, so the
                            // layout can still put the parentheses on their own lines.
                            if (arrLast[i].ToString() != ")" && arrLast[i + 2].ToString() != "(")
                            {
                                // 先頭文字列は負数の場合
                                if (i < arrLast.Count - 3 && arrLast[i + 2].ToString() == "-" && NumberUtil.isNumber(arrLast[i + 3].ToString()))
                                {
                                    prevlast.Add(arrLast[i].ToString() + " " + arrLast[i + 1].ToString() + " " + arrLast[i + 2].ToString() + arrLast[i + 3].ToString());
                                    i = i + 3;
                                }
                                else
                                {
                                    // When the operator is the minus itself and a number follows,
                                    // the sign is glued to the number: a - 5 becomes "a -5".
                                    if (arrLast[i + 1].ToString() == "-" && NumberUtil.isNumber(arrLast[i + 2].ToString()))
                                    {
                                        prevlast.Add(arrLast[i].ToString() + " " + arrLast[i + 1].ToString() + "" + arrLast[i + 2].ToString());
                                    }
                                    // for ORACLE [+],[-]
                                    else if (arrLast[i].ToString().Trim() == "(" && arrLast[i + 1].ToString().Trim() == "+" && arrLast[i + 2].ToString().Trim() == ")")
                                    {
                                        prevlast.Add(arrLast[i].ToString() + "" + arrLast[i + 1].ToString() + "" + arrLast[i + 2].ToString());
                                    }
                                    else
                                    {
                                        // Otherwise the three tokens become one, separated by
                                        // single spaces, e.g. "a = 1".
                                        prevlast.Add(arrLast[i].ToString() + " " + arrLast[i + 1].ToString() + " " + arrLast[i + 2].ToString());
                                    }
                                    i = i + 2;
                                }
                            }
                            else if (arrLast[i].ToString() == ")" && arrLast[i + 2].ToString() == "(")
                            {
                                //リストに値する。
                                prevlast.Add(arrLast[i].ToString());

                            }
                            else if (arrLast[i].ToString() == ")")
                            {
                                //リストに値する。
                                prevlast.Add(arrLast[i].ToString());
                                // A ")" on the left stays alone, and the operator is joined to its
                                // right operand, giving ")" and "+ b".
                                prevlast.Add(arrLast[i + 1].ToString() + " " + arrLast[i + 2].ToString());
                                i = i + 2;
                            }
                            else if (arrLast[i].ToString() == "(")
                            {
                                //リストに値する。
                                prevlast.Add(arrLast[i].ToString() + " " + arrLast[i + 1].ToString());
                                // Reached only with "(" on both sides: the operator is attached to
                                // the left parenthesis and the right one stays alone.
                                prevlast.Add(arrLast[i + 2].ToString());
                                i = i + 2;
                            }
                            else
                            {
                                //リストに値する。
                                prevlast.Add(arrLast[i].ToString());
                            }
                        }
                        else
                        {
                            //リストに値する。
                            prevlast.Add(arrLast[i].ToString());
                        }
                    }
                    else if (i == arrLast.Count - 2)
                    {
                        // The second-to-last token takes a trailing operator, such as "a +", and
                        // the break ends the pass because the last token is consumed. Here only
                        // SELECT blocks a star, and || is not in this list.
                        if (arrLast[i + 1].ToString() == "+" || arrLast[i + 1].ToString() == "-"
                            || (arrLast[i + 1].ToString() == "*" && arrLast[i].ToString().ToUpper() != "SELECT")
                            || arrLast[i + 1].ToString() == "/"
                            || arrLast[i + 1].ToString() == "="
                            || arrLast[i + 1].ToString().ToUpper() == "AS"
                            || arrLast[i + 1].ToString().ToUpper() == "LIKE"
                            || arrLast[i + 1].ToString() == ">"
                            || arrLast[i + 1].ToString() == "<"
                            || arrLast[i + 1].ToString() == ">="
                            || arrLast[i + 1].ToString() == "<="
                            || arrLast[i + 1].ToString() == "<>"
                            || arrLast[i + 1].ToString() == "!=")
                        {
                            //リストに値する。
                            prevlast.Add(arrLast[i].ToString() + " " + arrLast[i + 1].ToString());

                            //繰り上がり
                            i++;
                            break;
                        }
                        else
                        {
                            //リストに値する。
                            prevlast.Add(arrLast[i].ToString());
                        }
                    }
                    else
                    {
                        //リストに値する。
                        prevlast.Add(arrLast[i].ToString());
                    }
                }

                //プラス演算子配列に返す。
                arrLast = prevlast;

                prevlast = new ArrayList();
            }

            prevlast = arrLast;

            //SQL区分演算子を接続する判定
            ArrayList lastArr = new ArrayList();

            //前文字列
            for (i = 0; i < prevlast.Count; i++)
            {
                // Joins x BETWEEN a AND b into one token, so at least four tokens must follow the
                // current one. Each operand is a single token here, so an expression joined in the
                // passes above counts as one operand.
                if (i < prevlast.Count - 4)
                {
                    if (prevlast[i + 1].ToString().Trim().ToUpper() == "BETWEEN")
                    {
                        lastArr.Add(prevlast[i].ToString() + " "
                            + prevlast[i + 1].ToString() + " "
                            + prevlast[i + 2].ToString() + " "
                            + prevlast[i + 3].ToString() + " "
                            + prevlast[i + 4].ToString());
                        i = i + 4;
                    }
                    else
                    {
                        lastArr.Add(prevlast[i].ToString());
                    }
                }
                else
                {
                    lastArr.Add(prevlast[i].ToString());
                }
            }

            //前プラス演算子配列に返す
            prevlast = lastArr;

            //前プラス演算子入れるリスト
            lastArr = new ArrayList();

            //前文字列
            for (i = 0; i < prevlast.Count; i++)
            {
                if (i < prevlast.Count - 1)
                {
                    // Joins fixed two-word keywords such as LEFT JOIN, ORDER BY, INSERT INTO and
                    // IS NULL. It attaches the next token to TOP, AND and OR unless that token is
                    // "(", and attaches a following "(+)" to the token before it.
                    if ((prevlast[i].ToString().ToUpper() == "LEFT" && prevlast[i + 1].ToString().ToUpper() == "JOIN")
                        || (prevlast[i].ToString().ToUpper() == "RIGHT" && prevlast[i + 1].ToString().ToUpper() == "JOIN")
                        || (prevlast[i].ToString().ToUpper() == "INNER" && prevlast[i + 1].ToString().ToUpper() == "JOIN")
                        || (prevlast[i].ToString().ToUpper() == "FULL" && prevlast[i + 1].ToString().ToUpper() == "JOIN")
                        || (prevlast[i].ToString().ToUpper() == "ORDER" && prevlast[i + 1].ToString().ToUpper() == "BY")
                        || (prevlast[i].ToString().ToUpper() == "GROUP" && prevlast[i + 1].ToString().ToUpper() == "BY")
                        || (prevlast[i].ToString().ToUpper() == "TRUNCATE" && prevlast[i + 1].ToString().ToUpper() == "TABLE")
                        || (prevlast[i].ToString().ToUpper() == "INSERT" && prevlast[i + 1].ToString().ToUpper() == "INTO")
                        || (prevlast[i].ToString().ToUpper() == "IS" && prevlast[i + 1].ToString().ToUpper() == "NULL")
                        || (prevlast[i].ToString().ToUpper() == "TOP" && prevlast[i + 1].ToString().ToUpper() != "(")
                        || (prevlast[i].ToString().ToUpper() == "AND" && prevlast[i + 1].ToString().ToUpper() != "(")
                        || (prevlast[i].ToString().ToUpper() == "OR" && prevlast[i + 1].ToString().ToUpper() != "(")
                        || (prevlast[i].ToString().ToUpper() == "DELETE" && prevlast[i + 1].ToString().ToUpper() == "FROM")
                        || (prevlast[i].ToString().ToUpper() == "START" && prevlast[i + 1].ToString().ToUpper() == "WITH")
                        || (prevlast[i].ToString().ToUpper() == "CONNECT" && prevlast[i + 1].ToString().ToUpper() == "BY")
                        || prevlast[i + 1].ToString().ToUpper() == "(+)"
                        )
                    {
                        // for Oracle IN ('2','3')
                        if (i < prevlast.Count - 2)
                        {
                            // When the token after the pair is an IN group built by the first
                            // pass, it is split back after IN and joined as well. AND, col and
                            // "IN( '2' )" become "AND col IN ( '2' )", and three tokens are
                            // consumed.
                            if (prevlast[i + 2].ToString().ToUpper().StartsWith("IN("))
                            {
                                lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString() + " "
                                    + prevlast[i + 2].ToString().Substring(0, 2) + " " + prevlast[i + 2].ToString().Substring(2));
                                i++;
                                i++;
                            }
                            else
                            {
                                lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString());
                                i++;
                            }
                        }
                        else
                        {
                            lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString());
                            i++;
                        }
                    }
                    else if (prevlast[i + 1].ToString().ToUpper().StartsWith("IN("))
                    {
                        // Oracle IN ('2')
                        lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString().Substring(0, 2) + " "
                                    + prevlast[i + 1].ToString().Substring(2));
                        i++;

                    }
                    else
                    {
                        lastArr.Add(prevlast[i].ToString());
                    }
                }
                else
                {
                    //リストに値する。
                    lastArr.Add(prevlast[i].ToString());
                }
            }
            //前プラス演算子配列に返す。
            prevlast = lastArr;

            // Each of the following passes reads the previous list and fills a fresh one, so a
            // rule only sees tokens already joined by the passes before it.
            lastArr = new ArrayList();
            for (i = 0; i < prevlast.Count; i++)
            {
                if (i < prevlast.Count - 1)
                {
                    // Attaches a "NOT IN (" group produced above to the token before it, e.g. col
                    // and "NOT IN ( '2' )" become "col NOT IN ( '2' )".
                    if (prevlast[i + 1].ToString().Trim().StartsWith("NOT IN ("))
                    {
                        lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString());
                        i++;
                    }
                    else
                    {
                        //リストに値する。
                        lastArr.Add(prevlast[i].ToString());
                    }
                }
                else
                {
                    //リストに値する。
                    lastArr.Add(prevlast[i].ToString());
                }
            }
            //前プラス演算子配列に返す。
            prevlast = lastArr;

            lastArr = new ArrayList();

            for (i = 0; i < prevlast.Count; i++)
            {
                if (i < prevlast.Count - 2)
                {
                    // LEFT or RIGHT followed by OUTER JOIN becomes one token. Any other word
                    // before OUTER JOIN is emitted alone.
                    if (prevlast[i + 1].ToString().ToUpper() == "OUTER" && prevlast[i + 2].ToString().ToUpper().Trim() == "JOIN")
                    {
                        switch (prevlast[i].ToString().ToUpper().Trim())
                        {
                            case "LEFT":
                            case "RIGHT":
                                lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString() + " " + prevlast[i + 2].ToString());
                                i = i + 2;
                                break;
                            default:
                                lastArr.Add(prevlast[i].ToString());//リストに値する。
                                break;

                        }
                    }
                    else if (prevlast[i].ToString().ToUpper().Trim() == "IS"
                        && prevlast[i + 1].ToString().ToUpper().Trim() == "NOT"
                        && prevlast[i + 2].ToString().ToUpper().Trim() == "NULL")
                    {
                        lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString() + " " + prevlast[i + 2].ToString());
                        i = i + 2;
                    }
                    else
                    {
                        //リストに値する。
                        lastArr.Add(prevlast[i].ToString());
                    }
                }
                else
                {
                    //リストに値する。
                    lastArr.Add(prevlast[i].ToString());
                }
            }

            //前プラス演算子配列に返す。
            prevlast = lastArr;

            lastArr = new ArrayList();

            //前文字列
            for (i = 0; i < prevlast.Count; i++)
            {
                if (i < prevlast.Count - 1)
                {
                    // Attaches IS NULL, IS NOT NULL, ASC, DESC and a token starting with "(+)" to
                    // the token before them. It also joins INSERT INTO with the table name that
                    // follows it.
                    if (prevlast[i + 1].ToString().ToUpper() == "IS NULL"
                        || prevlast[i + 1].ToString().ToUpper() == "ASC"
                        || prevlast[i + 1].ToString().ToUpper() == "DESC"
                        || prevlast[i].ToString().ToUpper() == "INSERT INTO"
                        || prevlast[i + 1].ToString().ToUpper() == "IS NOT NULL"
                        || prevlast[i + 1].ToString().ToUpper().StartsWith("(+)")
                        )
                    {
                        lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString());
                        i++;
                    }
                    else
                    {
                        //リストに値する。
                        lastArr.Add(prevlast[i].ToString());
                    }
                }
                else
                {
                    //リストに値する。
                    lastArr.Add(prevlast[i].ToString());
                }
            }

            //前プラス演算子配列に返す。
            prevlast = lastArr;

            //前文字列
            lastArr = new ArrayList();

            //前文字列
            for (i = 0; i < prevlast.Count; i++)
            {
                if (i < prevlast.Count - 3)
                {
                    // Joins WHEN x THEN y into a single token, so each branch of a CASE is laid
                    // out on one line.
                    if (prevlast[i].ToString().ToUpper().Trim() == "WHEN"
                        && prevlast[i + 2].ToString().ToUpper().Trim() == "THEN")
                    {
                        lastArr.Add(prevlast[i].ToString() + " "
                            + prevlast[i + 1].ToString() + " "
                            + prevlast[i + 2].ToString() + " "
                            + prevlast[i + 3].ToString());
                        i = i + 3;
                    }
                    else
                    {
                        lastArr.Add(prevlast[i].ToString());
                    }
                }
                else
                {
                    lastArr.Add(prevlast[i].ToString());
                }
            }

            //前プラス演算子配列に返す。
            prevlast = lastArr;

            //前文字列
            lastArr = new ArrayList();

            //前文字列
            for (i = 0; i < prevlast.Count; i++)
            {
                if (i < prevlast.Count - 1)
                {
                    // Comma-first layout prefixes a comma to the token after it unless that token
                    // is "(", giving ",col". Comma-last layout appends a comma to the token before
                    // it unless that token is ")", giving "col,".
                    if (isKonmaFront)
                    {
                        if (prevlast[i].ToString() == "," && prevlast[i + 1].ToString().Trim() != "(")
                        {
                            lastArr.Add(prevlast[i].ToString() + prevlast[i + 1].ToString());
                            i++;
                        }
                        else
                        {
                            //リストに値する。
                            lastArr.Add(prevlast[i].ToString());
                        }
                    }
                    else
                    {
                        if (prevlast[i + 1].ToString() == "," && prevlast[i].ToString().Trim() != ")")
                        {
                            lastArr.Add(prevlast[i].ToString() + prevlast[i + 1].ToString());
                            i++;
                        }
                        else
                        {
                            //リストに値する。
                            lastArr.Add(prevlast[i].ToString());
                        }
                    }
                }
                else
                {
                    //リストに値する。
                    lastArr.Add(prevlast[i].ToString());
                }
            }

            //第２プラス演算子配列
            prevlast = lastArr;
            lastArr = new ArrayList();

            for (i = 0; i < prevlast.Count; i++)
            {
                if (i < prevlast.Count - 1)
                {
                    if (isKonmaFront)
                    {
                        // Comma-first: a ",col" token also takes the next token, such as an alias.
                        // This does not happen when that token starts with a comma or is a clause
                        // keyword or a parenthesis, so ",a" and "x" become ",a x".
                        if (prevlast[i].ToString().Trim().StartsWith(",")
                            && !prevlast[i + 1].ToString().Trim().StartsWith(",")
                            && prevlast[i + 1].ToString().Trim().ToUpper() != "FROM"
                            && prevlast[i + 1].ToString().Trim().ToUpper() != "("
                            && prevlast[i + 1].ToString().Trim().ToUpper() != ")"
                            && prevlast[i + 1].ToString().Trim().ToUpper() != "WHERE"
                            && prevlast[i + 1].ToString().Trim().ToUpper() != "ORDER BY"
                            && prevlast[i + 1].ToString().Trim().ToUpper() != "GROUP BY"
                            && prevlast[i + 1].ToString().Trim().ToUpper() != "HAVING")
                        {
                            lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString().Trim());
                            i++;

                        }
                        else
                        {
                            //リストに値する。
                            lastArr.Add(prevlast[i].ToString());
                        }
                    }
                    else
                    {
                        // Comma-last: a token takes a following token that ends with a comma, so a
                        // column and its alias stay together: "a" and "x," become "a x,". Tokens
                        // that start with a clause keyword, or that already end with a comma or a
                        // parenthesis, are not joined.
                        if (prevlast[i + 1].ToString().Trim().EndsWith(",")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("TOP")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("SELECT")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("DISTINCT")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("ALL")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("ORDER BY")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("GROUP BY")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("HAVING")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("SET")
                            && !prevlast[i].ToString().Trim().ToUpper().StartsWith("FROM")
                            && !prevlast[i].ToString().Trim().ToUpper().EndsWith(",")
                            && !prevlast[i].ToString().Trim().ToUpper().EndsWith(")")
                            && !prevlast[i].ToString().Trim().ToUpper().EndsWith("("))
                        {
                            lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString().Trim());
                            i++;

                            // The last item before FROM has no comma. So when FROM is three tokens
                            // ahead and the two in between have no comma, they are joined too:
                            // after "a x,", the tokens "b", "y" and "FROM" give "b y".
                            if (i < prevlast.Count - 3)
                            {
                                if (prevlast[i + 3].ToString().Trim().ToUpper() == "FROM"
                                    && !prevlast[i + 1].ToString().Trim().EndsWith(",")
                                    && !prevlast[i + 2].ToString().Trim().EndsWith(","))
                                {
                                    i++;
                                    lastArr.Add(prevlast[i].ToString() + " " + prevlast[i + 1].ToString().Trim());
                                    i++;
                                }
                            }

                        }
                        else
                        {
                            //リストに値する。
                            lastArr.Add(prevlast[i].ToString());
                        }
                    }
                }
                else
                {
                    //リストに値する。
                    lastArr.Add(prevlast[i].ToString());
                }
            }

            // Layout pass: each token becomes a line indented by level times the indent width.
            // level rises after SELECT, UPDATE, DELETE FROM and "(", and clause keywords are
            // printed one level out.
            StringBuilder objTempString = new StringBuilder();

            //インデックスの場所率
            int level = 0;
            //(の数
            int kakko = 0;
            //かっこある場合
            bool onblnKakkoSQL = false;
            // Keys are parenthesis depths whose "(" is directly followed by SELECT. The matching
            // ")" can then undo both the level added by "(" and the one added by SELECT.
            Hashtable setSql = new Hashtable();
            for (i = 0; i < lastArr.Count; i++)
            {
                string objContent = lastArr[i].ToString();
                //セミコロンあれば改行
                if (objContent.Trim() == ";")
                {
                    //内容置換
                    objTempString = new StringBuilder(objTempString.ToString().Trim() + objContent.Trim() + "\r\n");
                    // A semicolon ends the statement: trailing whitespace is trimmed, the
                    // semicolon and a line break are added, and level returns to 0.
                    level = 0;
                    continue;
                }

                //その前後の値「UNION」あったすれば、内容置換ケースを作成
                if (objContent.Trim().ToUpper() == "UNION")
                {
                    // UNION goes one level lower. It has no branch of its own, so the general case
                    // below prints it at that level, and the SELECT after it starts again from
                    // there.
                    level--;
                }

                //先頭の複数内容を改行[SELECT],[UPDATE],[DELETE FROM]
                if (objContent.Trim().ToUpper() == "SELECT" || objContent.Trim().ToUpper() == "UPDATE"
                    || objContent.Trim().ToUpper() == "DELETE FROM")
                {
                    //二次元配列分析。
                    objTempString.Append(addLeftSpace(objContent, level) + "\r\n");

                    // 下一行
                    level++;
                    // SELECT, UPDATE and DELETE FROM are printed at the current level, and the
                    // items under them one level deeper.
                    continue;
                }

                if (i < lastArr.Count - 2)
                {
                    // Only trimmed copies are compared; the printed text uses objContent as it is.
                    string strNext1 = lastArr[i + 1].ToString().Trim();
                    string strNext2 = lastArr[i + 2].ToString().Trim();
                    //INSERT [INTO]
                    if (strNext2.Trim().ToUpper() == "WHERE"
                            && !isKonmaFront
                            && objContent != "("
                            && strNext1 != "("
                            && objContent != ")"
                            && strNext1 != ")"
                            && objContent.IndexOf(",") < 0
                            && strNext1.IndexOf(",") < 0
                            && !IsSqlCommand(objContent)
                            && !IsSqlCommand(strNext1)
                        )
                    {
                        // In comma-last layout, a pair of plain tokens just before WHERE, such as
                        // a table and its alias, is printed on one line, with WHERE one level out
                        // and the level restored afterwards. Parentheses, commas and tokens
                        // containing SQL keywords prevent this.
                        objTempString.Append(addLeftSpace(objContent + " " + strNext1
                            , level) + "\r\n");
                        level--;

                        objTempString.Append(addLeftSpace(strNext2
                            , level) + "\r\n");
                        level++;
                        i = i + 2;
                        continue;
                    }
                }

                // (FROM [content],[content] WHERE [content]やこの様な場合対応)
                if (objContent.Trim().ToUpper() == "FROM" || objContent.Trim().ToUpper() == "WHERE"
                    || objContent.Trim().ToUpper() == "GROUP BY" || objContent.Trim().ToUpper() == "ORDER BY"
                    || objContent.Trim().ToUpper() == "HAVING" || objContent.Trim().ToUpper() == "SET")
                {
                    // ２行の前に表示内容置換
                    level--;
                    //二次元配列分析。
                    objTempString.Append(addLeftSpace(objContent, level) + "\r\n");
                    // ２行の後に表示
                    level++;
                    //スペースあれば、表示内容の最後に区切ろ文字入れないので
                    //ここで、このままに表示次の地点を少し判定
                    if (objContent.Trim().ToUpper() == "FROM")
                    {
                        // FROM, WHERE, GROUP BY, ORDER BY, HAVING and SET are printed one level
                        // out from the items around them, and the level is then restored. Example
                        // at the default indent of 4 after SELECT: the items sit at 4 spaces and
                        // FROM at 0.
                        if (isKonmaFront)
                        {
                            if (i < lastArr.Count - 2)
                            {
                                string strNextStringTemp1 = lastArr[i + 1].ToString().Trim();
                                string strNextStringTemp2 = lastArr[i + 2].ToString().Trim();

                                // Comma-first layout: the two tokens after FROM, such as a table
                                // and its alias, share one line. Neither may be a parenthesis or
                                // contain a keyword, and either the first has a comma or the
                                // second has none.
                                if (strNextStringTemp1 != "("
                                    && strNextStringTemp2 != "("
                                    && strNextStringTemp1 != ")"
                                    && strNextStringTemp2 != ")"
                                    && (strNextStringTemp1.IndexOf(",") >= 0
                                            || strNextStringTemp2.IndexOf(",") <= -1)
                                    && !IsSqlCommand(strNextStringTemp1)
                                    && !IsSqlCommand(strNextStringTemp2)
                                    )
                                {
                                    //二次元配列分析。
                                    objTempString.Append(addLeftSpace(lastArr[i + 1].ToString()
                                        + " " + lastArr[i + 2].ToString()
                                        , level) + "\r\n");
                                    i = i + 2;
                                }
                            }
                        }
                    }
                    // Clause keywords never reach the general cases below.
                    continue;
                }

                // (みぎかっこ欄処理)
                if (objContent.Trim().ToUpper() == "(")
                {
                    // 配列段落追加
                    objTempString.Append(addLeftSpace(objContent, level) + "\r\n");
                    // kakko is the current parenthesis depth and serves as the key in setSql.
                    kakko++;

                    level++;

                    // サブ・クエリの片づけ
                    if (i < lastArr.Count - 1)
                    {
                        if (lastArr[i + 1].ToString().ToUpper() == "SELECT")
                        {
                            // Marks this depth as a subquery. SELECT then raises the level once
                            // more, so inside a "(" printed at level 1 the SELECT prints at 2 and
                            // its items at 3.
                            setSql.Add(kakko, kakko);
                        }
                    }
                    continue;
                }
                // (ひだりカッコ欄処理)
                if (objContent.Trim().ToUpper() == ")")
                {
                    //！！！！サプクエリある時はインデント２節
                    if (setSql.ContainsKey(kakko))
                    {
                        setSql.Remove(kakko);
                        // A subquery's ")" drops two levels, back to the level of its "(": from 3
                        // in the example above to 1.
                        level = level - 2;
                    }
                    else
                    {
                        // Other groups drop one level, so the ")" lines up with its "(".
                        level--;
                    }

                    kakko--;
                    // 配列段落追加
                    objTempString.Append(addLeftSpace(objContent, level) + "\r\n");

                    continue;
                }


                // whereなら、表示
                if (i > 0)
                {
                    // The first condition after WHERE or HAVING is printed one level deeper than
                    // later ones that begin with AND. With indent 4 after SELECT, WHERE sits at
                    // column 0, "a = 1" at 8 spaces and "AND b = 2" at 4, so a lines up with b.
                    if ((lastArr[i - 1].ToString().ToUpper() == "WHERE" && !objContent.Trim().ToUpper().StartsWith("AND "))
                        || (lastArr[i - 1].ToString().ToUpper() == "HAVING" && !objContent.Trim().ToUpper().StartsWith("AND ")))
                    {
                        level++;
                        objTempString.Append(addLeftSpace(objContent, level) + "\r\n");
                        level--;
                        continue;
                    }
                }

                // The token after ON, such as a join condition, is printed one level deeper, and
                // then the level is restored.
                if (onblnKakkoSQL)
                {
                    //!段落を避ける関数
                    onblnKakkoSQL = false;
                    //SQLは、もう一段　置き換える
                    //二次元配列
                    level++;
                    //二次元配列分析。
                    objTempString.Append(addLeftSpace(objContent
                        , level) + "\r\n");
                    //SQLは、元その一段戻す
                    level--;
                }
                else
                {
                    // ON の次の行
                    if (objContent.ToUpper() == "ON")
                    {
                        //boolean値にTRUE値する。
                        onblnKakkoSQL = true;
                    }

                    // 二次元配列分析。
                    objTempString.Append(addLeftSpace(objContent
                        , level) + "\r\n");
                }
            }

            // 内容置換
            strContent = objTempString.ToString().TrimEnd();

            // 置き換えKonmaコメント
            for (i = 0; i < KonmaArrayList.Count; i++)
            {
                // Puts each saved block comment back in place of its placeholder, numbered from 01
                // as written earlier in this call. A comment's own line breaks are kept, so a
                // multi-line comment spans several output lines.
                strContent = strContent.Replace("KONMA__COMMENT__" + (i + 1).ToString("00")
                    , KonmaArrayList[i].ToString());
            }
            return strContent;
        }
        
        /// <summary>
        /// 所期文字つsqlFunction場合か判定
        /// </summary>
        /// <param name="content">内容</param>
        /// <returns> true:SQLコマンド文字列か判断する。 false:SQLコマンド文字列でない。</returns>
        private static bool IsSqlFunction(string content)
        {
            //SQLコマンド文字列を取得
            for (int i = 0; i < SQLFunctions.Length; i++)
            {
                // Matches only a whole token, trimmed and compared in upper case, against
                // SQLFunctions: "count" matches, "count(" does not.
                if (SQLFunctions[i] == content.Trim().ToUpper())
                {
                    return true;
                }
            }
            //判定：SQLコマンド文字列でない
            return false;
        }

        /// <summary>
        /// 内容左側に文字「Space」数追加
        /// 前提：内容中のSpaceは落ちなく
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="indent">インデント数</param>
        /// <returns>内容左側に文字「Space」数</returns>
        private static string addLeftSpace(string content, int indent)
        {
            //引数をチェック
            if (indent > 0)
            {
                //内容左側に文字「Space」数追加
                return StringUtil.addLeftSpace(content, mintIndentSpaceCount * indent);
            }
            //内容返す
            return content;
        }
        /// <summary>
        /// 指定文字で文字列書式を前後にスペースを入れる処理
        /// </summary>
        /// <param name="content">内容 </param>
        /// <param name="strChars">文字 </param>
        /// <returns>指定文字の前後にスペース文字を入れた引用符を含めて </returns>
        private static string SetSpaceInFrontBackOfChar(string content, string strChars)
        {
            // Flips on every quote, so a doubled quote inside a literal flips it twice and leaves
            // the state unchanged. The closing quote flips the state back before it is handled, so
            // it is collected with the outside text that follows.
            bool blnKuoTang = false; //引用符の置き換え
            // Collects outside-literal text until the next opening quote.
            System.Text.StringBuilder objBuilder = new System.Text.StringBuilder();//文字列
            System.Text.StringBuilder objTotalBuilder = new System.Text.StringBuilder();//文字列（合計）
            string strLine = ""; //デッラインに使用する文字列

            // Example: "a=b and c='x=y'" gives "a = b and c = 'x=y'", and the = inside the literal
            // is not padded.
            for (int i = 0; i < content.Length; i++)
            {
                //SQL文の内容中の文字判断(〇:'文字列引用符数追加,●:引用符中ならFalseになる)
                if (content[i].ToString() == "'")
                {
                    blnKuoTang = !blnKuoTang;
                }

                //SQL文の内容引用符エリア内
                if (blnKuoTang)
                {
                    //SQL文の内容がないストリング値
                    if (objBuilder.ToString().Length != 0)
                    {
                        // On an opening quote, the pending outside text is padded one character of
                        // strChars at a time, each occurrence c becoming " c ", and written before
                        // the quote. Only spaces are inserted, so padding one character does not
                        // change how later characters are found; adjacent operators get two spaces
                        // between them, e.g. "<=" becomes "<  =", and the spaces are merged later.
                        for (int j = 0; j < strChars.Length; j++)
                        {
                            if (j == 0)
                            {
                                //正規化されたSQL文に含まれている文字の前にSpace文字を入れる
                                strLine = objBuilder.ToString().Replace(strChars[j].ToString(),
                                    " " + strChars[j].ToString() + " ");
                                //最初に把握されたので、objBuilder内容を削除
                                objBuilder.Remove(0, objBuilder.Length);
                            }
                            else
                            {
                                //正規化されたSQL文に含まれている文字の前にSpace文字を入れる
                                strLine = strLine.Replace(strChars[j].ToString(),                                    " " + strChars[j].ToString() + " ");
                            }
                        }
                        //引用符エリア外の文字で把握した内容をobjTotalBuilderに追加の文字列に保存
                        objTotalBuilder.Append(strLine);
                    }

                    //------------------------------
                    //引用符エリア内の文字列はobjTotalBuilderに保存しておく
                    //------------------------------
                    objTotalBuilder.Append(content[i]);
                }
                //SQL文の内容引用符エリア外
                else
                {
                    //引用符エリア外にある場合objBuilder追加
                    objBuilder.Append(content[i]);
                }
            }

            // Pads and writes whatever outside text follows the last literal, or the whole content
            // when it holds no quote.
            for (int i = 0; i < strChars.Length; i++)
            {
                if (i == 0)
                {
                    //正規化されたSQL文に含まれている文字の前にSpace文字を入れる
                    strLine = objBuilder.ToString().Replace(strChars[i].ToString(),
                        " " + strChars[i].ToString() + " ");
                    //最初に把握されたので、objBuilder内容を削除
                    objBuilder.Remove(0, objBuilder.Length);
                }
                else
                {
                    //正規化されたSQL文に含まれている文字の前にSpace文字を入れる
                    strLine = strLine.Replace(strChars[i].ToString(),                        " " + strChars[i].ToString() + " ");
                }
            }
            //引用符エリア外の文字で把握した内容をobjTotalBuilderに追加の文字列に保存
            objTotalBuilder.Append(strLine);
            //内容返す。
            return objTotalBuilder.ToString();
        }

        /// <summary>
        /// SQLServerSelect文字列作成関数
        /// </summary>
        /// <param name="zobj"></param>
        /// <returns>選択作られたSQL</returns>
        public static string SQLServerSelect(object zobj)
        {
            // Builds a new SQLServer object for each call and returns what its Select produces for
            // the given object.
            SQLServer szl = new SQLServer();
            return szl.Select(zobj);
        }
        /// <summary>
        /// SQLServerInsert文字列作成関数
        /// </summary>
        /// <param name="zobj"></param>
        /// <returns>挿入れ作られたSQL</returns>
        public static string SQLServerInsert(object zobj)
        {
            // Same pattern as SQLServerSelect, returning the result of Insert.
            SQLServer szl = new SQLServer();
            return szl.Insert(zobj);
        }
        /// <summary>
        /// SQLServerDelete文字列作成関数
        /// </summary>
        /// <param name="zobj"></param>
        /// <returns>作られた削除SQL</returns>
        public static string SQLServerDelete(object zobj)
        {
            // Same pattern as SQLServerSelect, returning the result of Delete.
            SQLServer szl = new SQLServer();
            return szl.Delete(zobj);
        }

        /// <summary>
        /// SQLServerUpdate文字列作成関数
        /// </summary>
        /// <param name="zobj"></param>
        /// <returns>作られたアップグレードSQL</returns>
        public static string SQLServerUpdate(object zobj)
        {
            // Same pattern as SQLServerSelect, returning the result of Update.
            SQLServer szl = new SQLServer();
            return szl.Update(zobj);
        }
        /// <summary>
        /// OracleSelect文字列作成関数
        /// </summary>
        /// <param name="zobj"></param>
        /// <returns>選択作られたSQL</returns>
        public static string OracleSelect(object zobj)
        {
            // Builds a new Oracle object for each call and returns what its Select produces for
            // the given object.
            Oracle orac = new Oracle();
            return orac.Select(zobj);
        }
        /// <summary>
        /// OracleInsert文字列作成関数
        /// </summary>
        /// <param name="zobj"></param>
        /// <returns>挿入れ作られたSQL</returns>
        public static string OracleInsert(object zobj)
        {
            // Same pattern as OracleSelect, returning the result of Insert.
            Oracle orac = new Oracle();
            return orac.Insert(zobj);
        }
        /// <summary>
        /// OracleDelete文字列作成関数
        /// </summary>
        /// <param name="zobj"></param>
        /// <returns>作られた削除SQL</returns>
        public static string OracleDelete(object zobj)
        {
            // Same pattern as OracleSelect, returning the result of Delete.
            Oracle orac = new Oracle();
            return orac.Delete(zobj);
        }

        /// <summary>
        /// OracleUpdate文字列作成関数
        /// </summary>
        /// <param name="zobj"></param>
        /// <returns>作られたアップグレードSQL</returns>
        public static string OracleUpdate(object zobj)
        {
            // Same pattern as OracleSelect, returning the result of Update.
            Oracle orac = new Oracle();
            return orac.Update(zobj);
        }

        /// <summary>
        /// Delegates to the full overload with an InsertOption created from three true arguments;
        /// InsertOption defines what each argument sets.
        /// </summary>
        public static void DataSetToInsertSQL(string tablename, string sqlfilepath, DataSet dataSet, DBType dbType)
        {
            DataSetToInsertSQL(tablename, sqlfilepath, dataSet, dbType, new InsertOption(true, true, true));
        }

        /// <summary>
        /// DataSetすべてのデータInsert文で作成してファイルに抽出する。
        /// ※注意：テーブル一つのDataSetでなければならない。
        /// </summary>
        /// <param name="tablename">挿入するテーブル名</param>
        /// <param name="sqlfilepath">SQL抽出パス</param>
        /// <param name="dataSet">データ集合</param>
        /// <param name="dbType">データベースタイプ</param>
        public static void DataSetToInsertSQL(string tablename, string sqlfilepath, DataSet dataSet, DBType dbType, InsertOption insertOption)
        {
            //作られた文字列値把握用
            StringBuilder builder = new StringBuilder();
            // Holds the script text trimmed from the builder when a trailing comma is removed.
            string strReplace;
            // Nothing is written unless a path is given and the DataSet is not null. tablename and
            // DeleteWhere are placed into the SQL text as given.
            if (!StringUtil.IsNullOrZeroLengthString(sqlfilepath) && (object)dataSet != null)
            {
                //データセットの内容を参照する時に
                //勝手に読むので
                if (insertOption.TruncateFlg)
                {
                    builder.Append("----------------------------------------\r\n");
                    builder.Append("-- TRUNCATE文 \r\n");
                    builder.Append("----------------------------------------\r\n");

                    if (StringUtil.IsNullOrZeroLengthString(insertOption.DeleteWhere))
                    {
                        builder.Append("TRUNCATE TABLE " + tablename + ";\r\n\r\n");
                    }
                    else
                    {
                        builder.Append("DELETE FROM " + tablename + " WHERE " + insertOption.DeleteWhere + ";\r\n\r\n");
                    }
                    builder.Append("----------------------------------------\r\n");
                    builder.Append("-- INSERT文 \r\n");
                    builder.Append("----------------------------------------\r\n");
                }

                string rowStr = "";

                // Only the first table is read, and the script for every row is built in memory
                // before the file is written.
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    //Insertの前部分をまとめる追加
                    builder.Append("INSERT INTO " + tablename + " ");

                    // With AllFieldNamesOutputFlg a column list is written. A column whose value
                    // is DBNull in this row is left out of both the list and the values unless
                    // NullContentOutputFlg is set, so the lists for different rows can differ.
                    if (insertOption.AllFieldNamesOutputFlg)
                    {
                        //フィールド名を表示します。
                        builder.Append(" (");
                        for (int j = 0; j < dataSet.Tables[0].Columns.Count; j++)
                        {
                            if (Convert.IsDBNull(dataSet.Tables[0].Rows[i][j]))
                            {
                                if (insertOption.NullContentOutputFlg)
                                {
                                    //フィールド名
                                    if (j < dataSet.Tables[0].Columns.Count - 1)
                                    {
                                        builder.Append(dataSet.Tables[0].Columns[j].ColumnName + ", ");
                                    }
                                    else
                                    {
                                        //フィールド名
                                        builder.Append(dataSet.Tables[0].Columns[j].ColumnName + "");
                                    }
                                }
                                else
                                {
                                    //表示されない
                                }
                            }
                            else
                            {
                                //フィールド名
                                if (j < dataSet.Tables[0].Columns.Count - 1)
                                {
                                    builder.Append(dataSet.Tables[0].Columns[j].ColumnName + ", ");
                                }
                                else
                                {
                                    //フィールド名
                                    builder.Append(dataSet.Tables[0].Columns[j].ColumnName + "");
                                }
                            }

                        }
                        //フィールド名を表示した後にコマンド除去
                        if (builder.ToString().Trim().EndsWith(","))
                        {
                            //内容をrow変数に保存
                            rowStr = builder.ToString().Trim();
                            //最後の文字除去して
                            rowStr = rowStr.Substring(0, rowStr.Length - 1) + "";
                            //保存されたrow内容をビルダにAppend
                            builder = new StringBuilder(rowStr);
                        }

                        // When the last columns were left out, the list ends in ", ". The builder
                        // text was then trimmed and its final comma removed before this closing
                        // parenthesis.
                        builder.Append(") ");

                    }

                    // Values follow in column order and must match the column list built above.
                    builder.Append(" VALUES (");

                    for (int j = 0; j < dataSet.Tables[0].Columns.Count; j++)
                    {
                        if (Convert.IsDBNull(dataSet.Tables[0].Rows[i][j]))
                        {
                            // Without a column list the values go by position, so a null is
                            // written as NULL even when nulls are not written.
                            if (insertOption.NullContentOutputFlg || !insertOption.AllFieldNamesOutputFlg)
                            {
                                if (j < dataSet.Tables[0].Columns.Count - 1)
                                {
                                    // NULL is written unquoted.
                                    builder.Append(@"NULL, ");
                                }
                                else
                                {
                                    builder.Append(@"NULL");
                                }

                            }
                            else
                            {
                                //表示されない
                            }

                        }
                        else
                        {
                            // The form of the value is chosen by the column's .NET type name.
                            // Boolean becomes 1 or 0, String and Char are quoted after
                            // DBUtil.chgQuote, DateTime and TimeSpan depend on the database type,
                            // and anything else is written unquoted in its default string form.
                            switch (dataSet.Tables[0].Columns[j].DataType.Name)
                            {
                                case "Boolean":
                                    if ((bool)dataSet.Tables[0].Rows[i][j])
                                    {
                                        strReplace = "1";
                                    }
                                    else
                                    {
                                        strReplace = "0";
                                    }
                                    //ブリーンタイプ（TRUE,FALSE）置き換え
                                    //SQLServer,MySQLはDB TRUE = 1,FALSE = 0なので Query変換
                                    if (j < dataSet.Tables[0].Columns.Count - 1)
                                    {
                                        builder.Append("" + strReplace + ", ");
                                    }
                                    else
                                    {
                                        builder.Append("" + strReplace + "");
                                    }
                                    break;

                                case "String":
                                case "Char":
                                    //スチリングタイプはchgQuote関数で元SQL文を処理する。
                                    if (j < dataSet.Tables[0].Columns.Count - 1)
                                    {
                                        // DBUtil.convertNull and DBUtil.chgQuote prepare the text,
                                        // and the result is wrapped in single quotes.
                                        builder.Append("'" + DBUtil.chgQuote(DBUtil.convertNull(dataSet.Tables[0].Rows[i][j], "STRING").ToString()) + "', ");
                                    }
                                    else
                                    {
                                        builder.Append("'" + DBUtil.chgQuote(DBUtil.convertNull(dataSet.Tables[0].Rows[i][j], "STRING").ToString()) + "'");
                                    }
                                    break;

                                case "DateTime":
                                case "TimeSpan":
                                    //日付だったら
                                    //データベースによってクエリ変換<ORACLE,SQLServer違う>
                                    // A date is written in the form the mask below names, whatever
                                    // the culture; a time of day (TimeSpan) as it is.
                                    object date = dataSet.Tables[0].Rows[i][j];
                                    if (date is DateTime) date = ((DateTime)date).ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                                    // PostgreSQL's TO_DATE drops the time, so it takes TO_TIMESTAMP.
                                    string toDate = dbType == DBType.PostgreSQL ? "TO_TIMESTAMP('" : "TO_DATE('";

                                    // SQL Server, MySQL and ODBC take the text as a quoted string.
                                    // Oracle and PostgreSQL wrap it in TO_DATE or TO_TIMESTAMP
                                    // with the matching 'yyyy/mm/dd hh24:mi:ss' mask. Any other
                                    // DBType throws NotSupportedException, but only when a row
                                    // holds a non-null date or time value.
                                    switch (dbType)
                                    {
                                        //SQLServer,MySQL,ODBC DBの日付はStringクエリ
                                        case DBType.SQLServer:
                                        case DBType.MySQL:
                                        case DBType.ODBC:
                                            if (j < dataSet.Tables[0].Columns.Count - 1)
                                            {
                                                builder.Append(@"'" + date + @"', ");
                                            }
                                            else
                                            {
                                                builder.Append(@"'" + date + @"'");
                                            }
                                            break;
                                        case DBType.Oracle:
                                        case DBType.PostgreSQL:
                                            if (j < dataSet.Tables[0].Columns.Count - 1)
                                            {
                                                //ORACLEの時の日付型作成
                                                builder.Append(toDate + date + 
                                                    @"', 'yyyy/mm/dd hh24:mi:ss'), ");
                                            }
                                            else
                                            {
                                                //ORACLEの時の日付型作成
                                                builder.Append(toDate +
                                                    date + @"', 'yyyy/mm/dd hh24:mi:ss')");
                                            }
                                            break;
                                        default:
                                            throw new NotSupportedException("今該当データベースタイプはサポートされていません。");
                                    }

                                    break;
                                default:
                                    // Numbers and other types are concatenated as their string
                                    // form, with no quotes.
                                    if (j < dataSet.Tables[0].Columns.Count - 1)
                                    {
                                        builder.Append(@"" + dataSet.Tables[0].Rows[i][j] + @", ");
                                    }
                                    else
                                    {
                                        builder.Append(@"" + dataSet.Tables[0].Rows[i][j] + @"");
                                    }
                                    break;
                            }

                        }
                    }
                    //Insertの後半部分をまとめる追加

                    if (builder.ToString().Trim().EndsWith(","))
                    {
                        // Removes the trailing comma left when the last values were skipped as
                        // null; the row's closing parenthesis and semicolon follow.
                        rowStr = builder.ToString().Trim();
                        rowStr = rowStr.Substring(0, rowStr.Length - 1) + "";
                        builder = new StringBuilder(rowStr);
                    }

                    //クエリ終了の意味にコロンセミコロン
                    builder.Append(@");" + "\r\n");

                }

                // The whole script goes to FileIO in one call, with FileMode.Create.
                FileIO fio = new FileIO();
                lock (fio)
                {
                    fio.OStringFileDefault(sqlfilepath, builder.ToString(), FileMode.Create);
                }
            }
        }
        
        /// <summary>
        /// 段落字数の指定。デフォルト　４
        /// </summary>
        private static int mintIndentSpaceCount = 4;
        /// <summary>
        /// 退避したコメントを保存するもの
        /// </summary>
        private static ArrayList KonmaArrayList = new ArrayList();
    }
}
