using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using com.drarono.util;

namespace DraroNo
{
    partial class frmMain3
    {
        /// <summary>
        /// Returns true when the trimmed content ends with any key. Values are ignored, and an
        /// empty table gives false. It keeps a line that ends in a block tag joined to the next
        /// line.
        /// </summary>
        protected bool IsEndWithByHashTable(string content, System.Collections.Hashtable pobjHashtable)
        {
            foreach (string key in pobjHashtable.Keys)
            { 
                if (content.Trim().EndsWith(key))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Applies the named template to each line of the active sheet. Each line's separator-split
        /// fields act as parameters 1, 2 and so on, and lines failing a MUST, MUSTIN or MUSTEQUAL
        /// check are dropped.
        /// </summary>
        private void ActionctxTemplateMenu_Click(string pstrTemplateName)
        {
            // Only frmDraroNoDataSheet2 children are expected here; the cast lets null through to
            // the check below.
            frmDraroNoDataSheet2 objNowGrid = (frmDraroNoDataSheet2)this.ActiveMdiChild;
            if (objNowGrid == null)
            {
                Action55();
                return;
            }
            // The editor text is copied into F1Content first, so everything below works on the
            // current editor content.
            objNowGrid.F1Content = objNowGrid.Ctrl_txtSqlContent.Text;

            string parsetext = "";
            string templatename = pstrTemplateName;
            string separator = "";
            // The sheet text goes through ChangeTemplateKakko before parsing, and the whole result
            // goes back through RestoreTemplateKakko at 544; the two calls must stay paired.
            StringReader objSearchDatareader = new StringReader(ChangeTemplateKakko(objNowGrid.F1Content));
            string query = "";

            System.Text.StringBuilder datasheetS = new System.Text.StringBuilder();

            if (!StringUtil.IsNullOrZeroLengthString(objNowGrid.F1Content))
            {
                separator = SystemUtil.FindKeyValueCutNull("Template","Separator");
                if (StringUtil.IsNullOrZeroLengthString(separator))
                {
                    separator = ",";
                }

                // These are the starting value and step for #NUMBER#; the parse at 233 or 237 may
                // reset both through ref.
                int numberplus = 0;
                int numberisusediffrence = 1;
                // This first read only discovers which tag numbers and bracketed words the
                // template uses; the tags are replaced per line later.
                parsetext = GetTemplateContentByName(templatename);

                parsetext = GCom.RemoveCommentLine(parsetext);

                ArrayList ifnullcollection = new ArrayList();
                // Tag numbers 1 to 99 are probed, so a tag numbered 100 or more is never
                // collected.
                if (parsetext.IndexOf("#IF_NULL_PARAM") > -1)
                {
                    for (int i = 1; i < 100; i++)
                    {
                        if (parsetext.IndexOf(GTemplate.GetIF_NULL_PARAM(i)) > -1)
                        {
                            ifnullcollection.Add(i);
                        }
                    }
                }

                ArrayList ifnotnullcollection = new ArrayList();
                if (parsetext.IndexOf("#IF_NOTNULL_PARAM") > -1)
                {
                    for (int i2 = 1; i2 < 100; i2++)
                    {
                        if (parsetext.IndexOf(GTemplate.GetIF_NOTNULL_PARAM(i2)) > -1)
                        {
                            ifnotnullcollection.Add(i2);
                        }
                    }
                }

                ArrayList ifIncollection = new ArrayList();
                ArrayList ifIncollectionWord = new ArrayList();
                // Every occurrence of an IF_IN tag is recorded, so one number can appear several
                // times, each with its own word. ifIncollection and ifIncollectionWord are filled
                // together and read by the same index. The word is the text between the last '['
                // seen and the first ']' after the tag, so a tag followed by "[ab]" records "ab".
                // The brackets need not follow the tag directly. If a ']' comes before any '[',
                // that occurrence records nothing.
                if (parsetext.IndexOf("#IF_IN_PARAM") > -1)
                {
                    for (int i3 = 1; i3 < 100; i3++)
                    {
                        if (parsetext.IndexOf(GTemplate.GetIF_IN_PARAM(i3)) > -1)
                        {
                            int findIndex = parsetext.IndexOf(GTemplate.GetIF_IN_PARAM(i3));
                            if (findIndex > -1)
                            {
                                while (findIndex > -1)
                                {
                                    // Searching resumes from the last ']' found, so each pass
                                    // moves on to the next occurrence of the same tag.
                                    int intHidariIndex = parsetext.IndexOf(GTemplate.GetIF_IN_PARAM(i3), findIndex);
                                    if (intHidariIndex == -1)
                                        break;

                                    int startStart = -1;
                                    int findEnd = -1;

                                    while (intHidariIndex < parsetext.Length - 1)
                                    {
                                        intHidariIndex++;
                                        if (parsetext[intHidariIndex] == '[')
                                        {
                                            startStart = intHidariIndex;
                                        }
                                        else if (parsetext[intHidariIndex] == ']')
                                        {
                                            findEnd = intHidariIndex;
                                            findIndex = findEnd;
                                        }
                                        if (startStart != -1 && findEnd != -1)
                                        {
                                            if (findEnd <= startStart)
                                            {
                                                break;
                                            }

                                            ifIncollection.Add(i3);
                                            ifIncollectionWord.Add(parsetext.Substring(startStart + 1, findEnd - startStart - 1));
                                            break;
                                        }


                                    }

                                    // With no closing ']' after this occurrence, the scan for this
                                    // number ends.
                                    if (findEnd == -1)
                                        break;
                                }

                                if (findIndex <= -1)
                                    break;

                                findIndex = parsetext.IndexOf(GTemplate.GetIF_IN_PARAM(i3), findIndex);
                            }
                        }
                    }
                }

                ArrayList mustcollection = new ArrayList();
                if (parsetext.IndexOf("#MUSTPARAM") > -1)
                {
                    for (int i4 = 1; i4 < 100; i4++)
                    {
                        if (parsetext.IndexOf(GTemplate.GetMUSTPARAM(i4)) > -1)
                        {
                            mustcollection.Add(i4);
                        }
                    }
                }
                // Only the first occurrence of each MUSTIN tag is scanned. Its bracketed word is
                // found as for IF_IN, and the check at 331 reads it by the same index.
                ArrayList mustIncollection = new ArrayList();
                ArrayList mustIncollectionWord = new ArrayList();
                if (parsetext.IndexOf("#MUSTINPARAM") > -1)
                {
                    for (int i5 = 1; i5 < 100; i5++)
                    {
                        if (parsetext.IndexOf(GTemplate.GetMUSTINPARAM(i5)) > -1)
                        {
                            mustIncollection.Add(i5);
                            int findIndex = parsetext.IndexOf(GTemplate.GetMUSTINPARAM(i5));
                            int startStart = -1;
                            int findEnd = -1;

                            while (findIndex < parsetext.Length - 1)
                            {
                                findIndex++;
                                if (parsetext[findIndex] == '[')
                                {
                                    startStart = findIndex;
                                }
                                else if (parsetext[findIndex] == ']')
                                {
                                    findEnd = findIndex;
                                }
                                if (startStart != -1 && findEnd != -1)
                                {
                                    if (findEnd <= startStart)
                                    {
                                        break;
                                    }

                                    mustIncollectionWord.Add(parsetext.Substring(startStart + 1, findEnd - startStart - 1));
                                    break;
                                }


                            }
                        }
                    }
                }

                ArrayList mustEqualcollection = new ArrayList();
                ArrayList mustEqualcollectionWord = new ArrayList();
                if (parsetext.IndexOf("#MUSTEQUALPARAM") > -1)
                {
                    for (int i6 = 1; i6 < 100; i6++)
                    {
                        if (parsetext.IndexOf(GTemplate.GetMUSTEQUALPARAM(i6)) > -1)
                        {
                            mustEqualcollection.Add(i6);
                            int findIndex = parsetext.IndexOf(GTemplate.GetMUSTEQUALPARAM(i6));
                            int startStart = -1;
                            int findEnd = -1;

                            while (findIndex < parsetext.Length - 1)
                            {
                                findIndex++;
                                if (parsetext[findIndex] == '[')
                                {
                                    startStart = findIndex;
                                }
                                else if (parsetext[findIndex] == ']')
                                {
                                    findEnd = findIndex;
                                }
                                if (startStart != -1 && findEnd != -1)
                                {
                                    if (findEnd <= startStart)
                                    {
                                        break;
                                    }

                                    mustEqualcollectionWord.Add(parsetext.Substring(startStart + 1, findEnd - startStart - 1));
                                    break;
                                }

                            }
                        }
                    }
                }

                if (parsetext.IndexOf("#NUMBERDUMY#") > -1)
                {
                    GTemplate.TemplateParse_NUMBERDUMY(parsetext, ref numberplus, ref numberisusediffrence);
                }
                else
                {
                    GTemplate.TemplateParse_NUMBER(parsetext, ref numberplus, ref numberisusediffrence);
                }

                // Only the first character of the configured separator is used; the fallback at 46
                // keeps the string non-empty here.
                char[] separatorChar = new char[] { separator[0] };
                query = objSearchDatareader.ReadLine();
                // Only the first sheet line is offered to ParseConstVars. When it accepts that
                // line, the line is consumed and produces no output.
                if (GTemplate.ParseConstVars(query))
                {
                    query = objSearchDatareader.ReadLine();
                }


                int coupleString = 0;
                int differenceValue = 0;
                bool isGO = true;

                while (query != null)
                {
                    isGO = true;
                    // A line starting with "--" after trimming produces no output, not even a
                    // blank line. An empty line yields an empty output line.
                    if (!(query.Trim().StartsWith("--")))
                    {
                        if (StringUtil.IsNullOrZeroLengthString(query))
                            datasheetS.Append("\r\n");
                        else
                        {
                            // Tag numbers and words were collected from the menu template at 51.
                            // Tags in templates named here are acted on only where the same
                            // entries occur there. The whole line, marker included, is still split
                            // into fields at 306.
                            if (query.IndexOf("#APPLYTEMPLATE#") > -1)
                            {
                                // Template names lie between the two marker characters after
                                // #APPLYTEMPLATE# and are split on the separator character. Their
                                // bodies are joined by CRLF, and blank or unknown names add
                                // nothing.
                                string pstrTemplateNames = GCom.GetStringByStartEnd(query.Substring(query.IndexOf("#APPLYTEMPLATE#")), "ｬ", "ｭ");
                                pstrTemplateNames=pstrTemplateNames.Trim();
                                // An empty name list falls back to the template chosen from the
                                // menu.
                                if (StringUtil.IsNullOrZeroLengthString(pstrTemplateNames))
                                {
                                    parsetext = GetTemplateContentByName(templatename);
                                }
                                else
                                {
                                    string diffrentPS = "";
                                    string[] templatenames = pstrTemplateNames.Split(separatorChar);
                                    parsetext = "";
                                    for (int l = 0; l < templatenames.Length; l++)
                                    {
                                        if (!StringUtil.IsNullOrZeroLengthString(templatenames[l]))
                                        {
                                            diffrentPS = GetTemplateContentByName(templatenames[l]);
                                            if (!StringUtil.IsNullOrZeroLengthString(diffrentPS))
                                            {
                                                if (l == 0)
                                                {
                                                    parsetext = diffrentPS;
                                                }
                                                else
                                                {
                                                    if (!StringUtil.IsNullOrZeroLengthString(diffrentPS))
                                                    {
                                                        parsetext = parsetext + "\r\n" + diffrentPS;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // The template is re-read for every line because the steps below
                                // rewrite parsetext in place.
                                parsetext = GetTemplateContentByName(templatename);
                            }

                            parsetext = GCom.RemoveCommentLine(parsetext);


                            string[] parseStrings = query.Split(separatorChar);
                            //必須チェック
                            for (int l = 0; l < mustcollection.Count; l++)
                            {
                                // Each MUST tag is stripped from this line's copy of the template.
                                // Field n (1-based) must exist and be non-empty, or the line
                                // produces no output and the counter at 532 does not advance. Tags
                                // left behind after the break do not matter, because the text is
                                // then discarded.
                                parsetext = parsetext.Replace(GTemplate.GetMUSTPARAM(int.Parse(mustcollection[l].ToString())), "");
                                if (parseStrings.Length >= int.Parse(mustcollection[l].ToString()))
                                {
                                    if (!StringUtil.IsNullOrZeroLengthString(parseStrings[int.Parse(mustcollection[l].ToString()) - 1]))
                                        continue;

                                    isGO = false;
                                    break;
                                }
                                else
                                {
                                    isGO = false;
                                    break;
                                }
                            }

                            //INチェック
                            if (isGO)
                            {
                                for (int l = 0; l < mustIncollection.Count; l++)
                                {
                                    parsetext = parsetext.Replace(GTemplate.GetMUSTINPARAM(int.Parse(mustIncollection[l].ToString())) + "[" + mustIncollectionWord[l].ToString() + "]", "");
                                    if (parseStrings.Length >= int.Parse(mustIncollection[l].ToString()))
                                    {
                                        // The MUSTIN test is a case-sensitive substring match on
                                        // the untrimmed field, unlike the IF_IN test at 482. For
                                        // field "Tokyo" and word "tok" this check fails, while an
                                        // IF_IN block with the same word is kept.
                                        if (parseStrings[int.Parse(mustIncollection[l].ToString()) - 1].IndexOf(mustIncollectionWord[l].ToString()) >= 0)
                                            continue;
                                        isGO = false;
                                        break;
                                    }
                                    else
                                    {
                                        isGO = false;
                                        break;
                                    }
                                }
                            }

                            //一致チェック
                            if (isGO)
                            {
                                for (int l = 0; l < mustEqualcollection.Count; l++)
                                {
                                    parsetext = parsetext.Replace(GTemplate.GetMUSTEQUALPARAM(int.Parse(mustEqualcollection[l].ToString())) + "[" + mustEqualcollectionWord[l].ToString() + "]", "");
                                    if (parseStrings.Length >= int.Parse(mustEqualcollection[l].ToString()))
                                    {
                                        // Both sides are trimmed and then compared exactly, so " A
                                        // " matches "A" but "a" does not.
                                        if (parseStrings[int.Parse(mustEqualcollection[l].ToString()) - 1].Trim() == mustEqualcollectionWord[l].ToString().Trim())
                                            continue;
                                        isGO = false;
                                        break;
                                    }
                                    else
                                    {
                                        isGO = false;
                                        break;
                                    }
                                }
                            }

                            //変換開始
                            if (isGO)
                            {
                                //どちらのタグかのチェック 
                                Hashtable objHashtable = new Hashtable();
                                for (int l = 0; l < ifnullcollection.Count; l++)
                                {
                                    string startTag = GTemplate.GetIF_NULL_PARAM(int.Parse(ifnullcollection[l].ToString()));
                                    string endTag = GTemplate.GetEND_IF_NULL_PARAM(int.Parse(ifnullcollection[l].ToString()));
                                    if (!objHashtable.ContainsKey(startTag))
                                        objHashtable.Add(startTag, "");
                                    if (!objHashtable.ContainsKey(endTag))
                                        objHashtable.Add(endTag, "");
                                }

                                for (int l = 0; l < ifnotnullcollection.Count; l++)
                                {
                                    string startTag = GTemplate.GetIF_NOTNULL_PARAM(int.Parse(ifnotnullcollection[l].ToString()));
                                    string endTag = GTemplate.GetEND_IF_NOTNULL_PARAM(int.Parse(ifnotnullcollection[l].ToString()));
                                    if (!objHashtable.ContainsKey(startTag))
                                        objHashtable.Add(startTag, "");
                                    if (!objHashtable.ContainsKey(endTag))
                                        objHashtable.Add(endTag, "");
                                }

                                for (int l = 0; l < ifIncollection.Count; l++)
                                {
                                    string startTag = GTemplate.GetIF_IN_PARAM(int.Parse(ifIncollection[l].ToString())) + "[" + ifIncollectionWord[l].ToString() + "]";
                                    string endTag = GTemplate.GetEND_IF_IN_PARAM(int.Parse(ifIncollection[l].ToString()));
                                    if (!objHashtable.ContainsKey(startTag))
                                        objHashtable.Add(startTag, "");
                                    if (!objHashtable.ContainsKey(endTag))
                                        objHashtable.Add(endTag, "");
                                }

                                //IF文の中身が必要かどうかをチェック
                                System.Text.StringBuilder sbuild = new System.Text.StringBuilder();

                                // Lines that are exactly a block tag, or end with one, are trimmed
                                // and written without their line break, so the tag joins the next
                                // line. Template lines "X", "<start>", "body", "<end>", "Y" become
                                // "X\r\n<start>body\r\n<end>Y". Keeping that block with its tags
                                // removed then gives "X\r\nbody\r\nY", with no blank lines left
                                // behind.
                                StringReader myStringReader = new StringReader(parsetext);
                                string onelinestr = myStringReader.ReadLine();
                                string onelinestrNext = "";
                                while (onelinestr != null)
                                {
                                    onelinestrNext = myStringReader.ReadLine();
                                    if (objHashtable.ContainsKey(onelinestr.Trim()))
                                    {
                                        sbuild.Append(onelinestr.Trim());
                                    }
                                    else if (IsEndWithByHashTable(onelinestr.Trim(), objHashtable))
                                    {
                                        sbuild.Append(onelinestr.Trim());
                                    }
                                    else if (onelinestrNext != null)
                                    {
                                        sbuild.Append(onelinestr + "\r\n");
                                    }
                                    else
                                    {
                                        sbuild.Append(onelinestr);
                                    }
                                    onelinestr = onelinestrNext;
                                    
                                }
                                parsetext=sbuild.ToString();

                                //NULL
                                for (int l = 0; l < ifnullcollection.Count; l++)
                                {
                                    string startStart = GTemplate.GetIF_NULL_PARAM(int.Parse(ifnullcollection[l].ToString()));
                                    string endEnd = GTemplate.GetEND_IF_NULL_PARAM(int.Parse(ifnullcollection[l].ToString()));
                                    // A field beyond the end of the line counts the same as a
                                    // blank one. With two fields, an IF_NULL block numbered 3
                                    // keeps its body and loses only its tags.
                                    if (parseStrings.Length < int.Parse(ifnullcollection[l].ToString()))
                                    {
                                        parsetext = parsetext.Replace(startStart, "");
                                        parsetext = parsetext.Replace(endEnd, "");
                                    }
                                    else if (parseStrings[int.Parse(ifnullcollection[l].ToString()) - 1].Trim().Length == 0)
                                    {
                                        parsetext = parsetext.Replace(startStart, "");
                                        parsetext = parsetext.Replace(endEnd, "");
                                    }
                                    else
                                    {
                                        parsetext = StringUtil.Replace(parsetext, startStart, endEnd, "");
                                    }
                                }
                                //NOTNULL
                                for (int l = 0; l < ifnotnullcollection.Count; l++)
                                {
                                    string startStart = GTemplate.GetIF_NOTNULL_PARAM(int.Parse(ifnotnullcollection[l].ToString()));
                                    string endEnd = GTemplate.GetEND_IF_NOTNULL_PARAM(int.Parse(ifnotnullcollection[l].ToString()));
                                    // Mirror of the IF_NULL rule. A missing or blank field sends
                                    // the block to StringUtil.Replace with an empty replacement,
                                    // and a filled field keeps the body with its tags stripped.
                                    if (parseStrings.Length < int.Parse(ifnotnullcollection[l].ToString()))
                                    {
                                        parsetext = StringUtil.Replace(parsetext, startStart, endEnd, "");
                                    }
                                    else if (parseStrings[int.Parse(ifnotnullcollection[l].ToString()) - 1].Trim().Length == 0)
                                    {
                                        parsetext = StringUtil.Replace(parsetext, startStart, endEnd, "");
                                    }
                                    else
                                    {
                                        parsetext = parsetext.Replace(startStart, "");
                                        parsetext = parsetext.Replace(endEnd, "");
                                    }
                                }

                                //IN
                                for (int l = 0; l < ifIncollection.Count; l++)
                                {
                                    // The start tag includes the bracketed word, so it must match
                                    // the exact text "tag[word]" as written in the template.
                                    string taga = GTemplate.GetIF_IN_PARAM(int.Parse(ifIncollection[l].ToString())) + "[" + ifIncollectionWord[l].ToString() + "]";
                                    string taga2 = GTemplate.GetEND_IF_IN_PARAM(int.Parse(ifIncollection[l].ToString()));
                                    if (parseStrings.Length < int.Parse(ifIncollection[l].ToString()))
                                    {
                                        parsetext = StringUtil.Replace(parsetext, taga, taga2, "");
                                    }
                                    else if (parseStrings[int.Parse(ifIncollection[l].ToString()) - 1].ToUpper().Trim().IndexOf(ifIncollectionWord[l].ToString().ToUpper().Trim()) > -1)
                                    {
                                        string resultstr = StringUtil.GetStringByStartEnd(parsetext, taga, taga2);
                                        parsetext = StringUtil.Replace(parsetext, taga, taga2, resultstr);
                                    }
                                    else
                                    {
                                        parsetext = StringUtil.Replace(parsetext, taga, taga2, "");
                                    }
                                }




                                //パラメータ
                                for (int l2 = 0; l2 < parseStrings.Length; l2++)
                                {
                                    // Field values enter the text only after every conditional
                                    // block has been decided.
                                    parsetext = parsetext.Replace(GTemplate.GetPARAM(l2 + 1), parseStrings[l2]);
                                }
                                for (int l2 = 0; l2 < GTemplate.CONST_VARS.Length; l2++)
                                {
                                    // Empty constant entries are skipped, which leaves their tag
                                    // in the output.
                                    if (!StringUtil.IsNullOrZeroLengthString(GTemplate.CONST_VARS[l2]))
                                        parsetext = parsetext.Replace(GTemplate.GetCONST(l2 + 1), GTemplate.CONST_VARS[l2]);
                                }

                                if (parsetext.IndexOf("#NUMBERDUMY#") > -1)
                                {
                                    parsetext = GTemplate.TemplateParse_NUMBERDUMY(parsetext, ref coupleString, ref differenceValue);
                                    parsetext = parsetext.Replace("#NUMBERDUMY#","");
                                }
                                // Comment lines were removed at 303 before this point, so a "--"
                                // written as this tag survives into the output.
                                if (parsetext.IndexOf("#DOUBLEMINUS#") > -1)
                                {
                                    parsetext = parsetext.Replace("#DOUBLEMINUS#", "--");
                                }

                                // coupleString and differenceValue are declared outside the loop,
                                // so this numbering state carries from one output line to the
                                // next.
                                parsetext = GTemplate.TemplateParse_NUMBER(parsetext, ref coupleString, ref differenceValue);

                                // numberplus moves on by numberisusediffrence only after a line is
                                // emitted. If they stay at 0 and 1, the emitted lines get 0, 1, 2
                                // however many lines were skipped between them.
                                parsetext = parsetext.Replace("#NUMBER#", numberplus.ToString());

                                // #KM# becomes a comma only after TemplateContentInit, so that
                                // step never sees these commas.
                                parsetext = GTemplate.TemplateContentInit(parsetext);

                                parsetext = parsetext.Replace("#KM#", ",");

                                //MEMORYVAR
                                for (int l2 = 0; l2 < component.macro.Macro.MacroVariantArray.Length; l2++)
                                {
                                    // Macro variables are inserted last, so their contents pass
                                    // through none of the tag replacements above.
                                    parsetext = parsetext.Replace(GTemplate.GetMEMORYVAR(l2 + 1), component.macro.Macro.MacroVariantArray[l2]);
                                }

                                datasheetS.Append(parsetext + "\r\n");
                                numberplus += numberisusediffrence;
                            }
                        }
                    }
                    query = objSearchDatareader.ReadLine();
                }
            }
            else 
            {
                // With an empty sheet the named template is inserted as is, with no tag processing
                // and no comment removal.
                parsetext = GetTemplateContentByName(templatename);
                datasheetS.Append(parsetext);
            }
            // The whole editor text is replaced, not just the selection.
            objNowGrid.Ctrl_txtSqlContent.Text = RestoreTemplateKakko(datasheetS.ToString());

        } 
        /// <summary>
        /// For each sheet line, finds the first line of the DataDic entry pstrDataDicName that has
        /// a column equal to it after trimming. That dictionary line, or chosen columns of it, is
        /// written in place of the sheet line.
        /// </summary>
        private void ActionctxDataDicMenu_Click(string pstrDataDicName)
        {
            frmDraroNoDataSheet2 objNowGrid = (frmDraroNoDataSheet2)this.ActiveMdiChild;
            if (objNowGrid == null)
            {
                Action55();
                return;
            }
            objNowGrid.F1Content = objNowGrid.Ctrl_txtSqlContent.Text;

            string fetchDataDicName = pstrDataDicName;

            string separator = "";

            string fetchColNameString = "";
            bool preserve = false;

            string[] fetchColQueryArray = new string[0];
            StringReader objSearchDatareader = new StringReader(objNowGrid.F1Content);

            string onelinestr = "";
            string twolinestr = "";
            System.Text.StringBuilder datasheetS = new System.Text.StringBuilder();

            string comparisonName = fetchDataDicName;
            bool preserveflg = false;

            if (!StringUtil.IsNullOrZeroLengthString(objNowGrid.F1Content))
            {
                // This separator comes from the DataDic section, apart from the Template one, and
                // only its first character is used.
                separator = SystemUtil.FindKeyValueCutNull("DataDic","Separator");
                if (StringUtil.IsNullOrZeroLengthString(separator))
                {
                    separator = ",";
                }

                char[] separatorChar = new char[] { separator[0] };

                string datadicStr = SystemUtil.FindKeyValueCutNull("DataDic", comparisonName);
                datadicStr = GCom.RemoveCommentLine(datadicStr);

                onelinestr = objSearchDatareader.ReadLine();
                // An optional first line such as "#DATADIC#,3,2" (tag case-insensitive) selects
                // 1-based columns of the matched dictionary line; "#DATADIC_PRESERVE#" also puts
                // the sheet line in front. With the default separator, dictionary line
                // "A,Apple,Fruit" and sheet line "Apple", that header writes "Fruit,Apple" and the
                // PRESERVE form writes "Apple,Fruit,Apple".
                if (onelinestr.Trim().ToUpper().StartsWith("#DATADIC#") ||
                    onelinestr.Trim().ToUpper().StartsWith("#DATADIC_PRESERVE#"))
                {
                    if (onelinestr.Trim().ToUpper().StartsWith("#DATADIC_PRESERVE#"))
                    {
                        preserveflg = true;
                    }
                    preserve = true;
                    fetchColQueryArray = onelinestr.Split(separatorChar);
                    onelinestr = objSearchDatareader.ReadLine();

                }

                while (onelinestr != null)
                {

                    if (!(onelinestr.Trim().StartsWith("--")))
                    {
                        if (StringUtil.IsNullOrZeroLengthString(onelinestr))
                        {
                            datasheetS.Append("\r\n");
                        }
                        else
                        {
                            // The dictionary entry is read again from the start for every sheet
                            // line, so the first matching dictionary line always wins.
                            StringReader objSearchDatareader2 = new StringReader(datadicStr);

                            twolinestr = objSearchDatareader2.ReadLine();
                            fetchColNameString = "";

                            while (twolinestr != null)
                            {
                                //INパターン
                                string[] reasultarray = twolinestr.Split(separatorChar);
                                for (int i = 0; i < reasultarray.Length; i++)
                                {
                                    if (onelinestr.Trim() == reasultarray[i].Trim())
                                    {
                                        if (preserve)
                                        {
                                            // Entry 0 is the tag itself. Non-numeric entries and
                                            // numbers beyond the dictionary line's column count
                                            // are skipped. Selected columns are always joined with
                                            // ",", whatever the separator.
                                            for (int k2 = 1; k2 < fetchColQueryArray.Length; k2++)
                                            {
                                                if (NumberUtil.isNumber(fetchColQueryArray[k2].Trim()) && int.Parse(fetchColQueryArray[k2]) <= reasultarray.Length)
                                                {
                                                    fetchColNameString = fetchColNameString + reasultarray[int.Parse(fetchColQueryArray[k2].Trim()) - 1] + ",";
                                                }
                                            }
                                            // When no column was selected, the break leaves
                                            // fetchColNameString empty, so the search moves on to
                                            // the next dictionary line.
                                            if (!fetchColNameString.EndsWith(","))
                                            {
                                                break;
                                            }
                                            fetchColNameString = fetchColNameString.Substring(0, fetchColNameString.Length - 1);
                                        }
                                        else
                                        {
                                            fetchColNameString = twolinestr;
                                        }

                                        break;
                                    }

                                }

                                if (!StringUtil.IsNullOrZeroLengthString(fetchColNameString))
                                {
                                    break;
                                }
                                twolinestr = objSearchDatareader2.ReadLine();
                            }

                            if (!StringUtil.IsNullOrZeroLengthString(fetchColNameString))
                            {
                                if (preserveflg)
                                {
                                    datasheetS.Append(onelinestr + "," + fetchColNameString + "\r\n");
                                }
                                else
                                {
                                    datasheetS.Append(fetchColNameString + "\r\n");
                                }
                            }
                            else
                            {
                                // A sheet line with no match becomes an empty line, so matched
                                // lines keep their position.
                                datasheetS.Append("\r\n");
                            }
                        }
                    }

                    onelinestr = objSearchDatareader.ReadLine();

                }
            }
            else //IF文とパラメータが空の時はまるごとデータを出す。
            {
                string queryStr = SystemUtil.FindKeyValueCutNull("DataDic", comparisonName);
                queryStr = GDataDic.DataDicContentInit(queryStr);
                datasheetS.Append(queryStr);

            }
            objNowGrid.Ctrl_txtSqlContent.Text = datasheetS.ToString();

        }
        /// <summary>
        /// Only MenuItem senders are handled, and the item text is the template name.
        /// </summary>
        private void ctxTemplateMenu_Click(object sender, System.EventArgs e)
        {
            if (sender != null && sender is System.Windows.Forms.MenuItem)
            {
                ActionctxTemplateMenu_Click(((System.Windows.Forms.MenuItem)sender).Text);
            }
        }

        private void ctxDataDicMenu_Click(object sender, System.EventArgs e)
        {
            if (sender != null && sender is System.Windows.Forms.MenuItem)
            {
                ActionctxDataDicMenu_Click(((System.Windows.Forms.MenuItem)sender).Text);
            }
        }

        /// <summary>
        /// Rebuilt only when a Template section exists. TemplateMenu is always split on ",", not on
        /// the configured separator, and each trimmed item text is the template name passed on
        /// click.
        /// </summary>
        private void CreateTemplateMenu()
        {
            ctxTemplateMenu.MenuItems.Clear();

            com.drarono.server.monitor.CustomXMLMonitor objXMLMonitor = new com.drarono.server.monitor.CustomXMLMonitor();
            com.drarono.server.config.CustomSection objSection = null;

            objSection = (com.drarono.server.config.CustomSection)objXMLMonitor.Sectiones["Template"];

            if (objSection != null)
            {
                string templates = SystemUtil.FindKeyValueCutNull("Template", "TemplateMenu"); 

                if (!StringUtil.IsNullOrZeroLengthString(templates)) 
                {
                    char[] chars = new char[] { ',' };
                    string[] templateArray = templates.Split(chars);
                    if (templateArray.Length > 0)
                    {
                        MenuItem[] ctx = new MenuItem[templateArray.Length];
                        for (int i = 0; i < templateArray.Length; i++)
                        {
                            ctx[i] = new MenuItem();
                            ctx[i].Index = i;
                            ctx[i].Text = templateArray[i].Trim();
                            ctx[i].Click += new System.EventHandler(this.ctxTemplateMenu_Click);
                        }
                        this.ctxTemplateMenu.MenuItems.AddRange(ctx);
                    }
                }
            }
         }
        /// <summary>
        /// Same pattern as the template menu, using the DataDic section and its DataDicMenu value.
        /// </summary>
        private void CreateDataDicMenu()
        {
            ctxDataDicMenu.MenuItems.Clear();

            com.drarono.server.monitor.CustomXMLMonitor objXMLMonitor = new com.drarono.server.monitor.CustomXMLMonitor();
            com.drarono.server.config.CustomSection objSection = null;

            objSection = (com.drarono.server.config.CustomSection)objXMLMonitor.Sectiones["DataDic"];

            if (objSection != null)
            {
                string strmenu = SystemUtil.FindKeyValueCutNull("DataDic", "DataDicMenu"); 

                if (!StringUtil.IsNullOrZeroLengthString(strmenu))
                {
                    char[] chars = new char[] { ',' };
                    string[] menuArray = strmenu.Split(chars);
                    if (menuArray.Length > 0)
                    {
                        MenuItem[] ctx = new MenuItem[menuArray.Length];
                        for (int i = 0; i < menuArray.Length; i++)
                        {
                            ctx[i] = new MenuItem();
                            ctx[i].Index = i;
                            ctx[i].Text = menuArray[i].Trim();
                            ctx[i].Click += new System.EventHandler(this.ctxDataDicMenu_Click);
                        }
                        this.ctxDataDicMenu.MenuItems.AddRange(ctx);
                    }
                }
            }
        }
        /// <summary>
        /// One item is built per macro variable, and Index equals the array position that
        /// ctxVarSaveMenu_Click uses as the variable index, so the menu must hold only these items.
        /// Only the first ten items get Ctrl+Shift shortcuts, the tenth on 0; later items have
        /// none.
        /// </summary>
        public void CreateVarSaveMenu()
        {
           this.ctxVarSave.MenuItems.Clear();
           MenuItem[] ctx = new MenuItem[component.macro.Macro.MacroVariantArray.Length];
           for (int i = 0; i < ctx.Length; i++)
           {
               ctx[i] = new MenuItem();
               ctx[i].Index = i;
               ctx[i].Text = "変数" + (i + 1).ToString() + "に保存";
               ctx[i].ShowShortcut = true;
               ctx[i].Click += new System.EventHandler(this.ctxVarSaveMenu_Click);

               switch (i)
               {
                   case 0:
                       ctx[i].Shortcut = Shortcut.CtrlShift1;
                       break;
                   case 1:
                       ctx[i].Shortcut = Shortcut.CtrlShift2;
                       break;
                   case 2:
                       ctx[i].Shortcut = Shortcut.CtrlShift3;
                       break;
                   case 3:
                       ctx[i].Shortcut = Shortcut.CtrlShift4;
                       break;
                   case 4:
                       ctx[i].Shortcut = Shortcut.CtrlShift5;
                       break;
                   case 5:
                       ctx[i].Shortcut = Shortcut.CtrlShift6;
                       break;
                   case 6:
                       ctx[i].Shortcut = Shortcut.CtrlShift7;
                       break;
                   case 7:
                       ctx[i].Shortcut = Shortcut.CtrlShift8;
                       break;
                   case 8:
                       ctx[i].Shortcut = Shortcut.CtrlShift9;
                       break;
                   case 9:
                       ctx[i].Shortcut = Shortcut.CtrlShift0;
                       break;
                  
               }

            }
           this.ctxVarSave.MenuItems.AddRange(ctx);

          }
        /// <summary>
        /// varindex is 0-based and is shown 1-based.
        /// </summary>
        public void SetVarSaveMsg(int varindex)
        {
            this.SetStatusBar("変数" + (varindex + 1).ToString() + "に保存しました。");
        }

 
        private void ctxVarSaveMenu_Click(object sender, System.EventArgs e)
        {
            if (sender != null && sender is MenuItem)
            {
                MenuItem msender = sender as MenuItem;
                frmDraroNoDataSheet2 objNowGrid = GetfrmDraroNoDataSheet2Obj();
                // The current selection is stored in the variable at this item's Index.
                component.macro.Macro.MacroVariantArray[msender.Index] = objNowGrid.Ctrl_txtSqlContent.SelectedText;
                SetVarSaveMsg(msender.Index);
            }
        }

        /// <summary>
        /// Built like the save menu, with Ctrl+digit shortcuts and the same Index-to-variable rule.
        /// </summary>
        public void CreateVarLoadMenu()
        {

            this.ctxVarLoad.MenuItems.Clear();
            MenuItem[] ctx = new MenuItem[component.macro.Macro.MacroVariantArray.Length];
            for (int i = 0; i < ctx.Length;i++ )
            {
                ctx[i] = new MenuItem(); 
                ctx[i].Index = i;
                ctx[i].Text = "変数" + (i + 1).ToString() + "から取出し";
                ctx[i].ShowShortcut = true;
                ctx[i].Click += new System.EventHandler(this.ctxVarLoadMenu_Click);

                switch (i)
                {
                    case 0:
                        ctx[i].Shortcut = Shortcut.Ctrl1;
                        break;
                    case 1:
                        ctx[i].Shortcut = Shortcut.Ctrl2;
                        break;
                    case 2:
                        ctx[i].Shortcut = Shortcut.Ctrl3;
                        break;
                    case 3:
                        ctx[i].Shortcut = Shortcut.Ctrl4;
                        break;
                    case 4:
                        ctx[i].Shortcut = Shortcut.Ctrl5;
                        break;
                    case 5:
                        ctx[i].Shortcut = Shortcut.Ctrl6;
                        break;
                    case 6:
                        ctx[i].Shortcut = Shortcut.Ctrl7;
                        break;
                    case 7:
                        ctx[i].Shortcut = Shortcut.Ctrl8;
                        break;
                    case 8:
                        ctx[i].Shortcut = Shortcut.Ctrl9;
                        break;
                    case 9:
                        ctx[i].Shortcut = Shortcut.Ctrl0;
                        break;

                }

            }

            this.ctxVarLoad.MenuItems.AddRange(ctx);

        }
        public void SetVarLoadMsg(int varindex)
        {
            this.SetStatusBar("変数" + (varindex + 1).ToString() + "を表示しました。");
        }
        private void ctxVarLoadMenu_Click(object sender, System.EventArgs e)
        {
            if (sender != null && sender is MenuItem)
            {
                MenuItem msender = sender as MenuItem;

                frmDraroNoDataSheet2 objNowGrid = GetfrmDraroNoDataSheet2Obj();
                // The stored text replaces the current selection.
                objNowGrid.Ctrl_txtSqlContent.SelectedText = component.macro.Macro.MacroVariantArray[msender.Index];
                SetVarLoadMsg(msender.Index);
            }
        }
        private void ctxLanguageMenu_Popup(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Same pattern as the template menu, using the Language section and its LanguageMenu
        /// value.
        /// </summary>
        private void CreateLanguageMenu()
        {
            ctxLanguageMenu.MenuItems.Clear();

            com.drarono.server.monitor.CustomXMLMonitor objXMLMonitor = new com.drarono.server.monitor.CustomXMLMonitor();
            com.drarono.server.config.CustomSection objSection = null;

            objSection = (com.drarono.server.config.CustomSection)objXMLMonitor.Sectiones["Language"];

            if (objSection != null)
            {
                string languages = SystemUtil.FindKeyValueCutNull("Language", "LanguageMenu"); 

                if (!StringUtil.IsNullOrZeroLengthString(languages))
                {
                    char[] chars = new char[] { ',' };
                    string[] languageArray = languages.Split(chars);
                    if (languageArray.Length > 0)
                    {
                        MenuItem[] ctx = new MenuItem[languageArray.Length];
                        for (int i = 0; i < languageArray.Length; i++)
                        {
                            ctx[i] = new MenuItem();
                            ctx[i].Index = i;
                            ctx[i].Text = languageArray[i].Trim();
                            ctx[i].Click += new System.EventHandler(this.ctxLanguageMenu_Click);
                        }
                        this.ctxLanguageMenu.MenuItems.AddRange(ctx);
                    }
                }
            }
        }

 

 

    }
}
