/*
 * Runs a batch described in an XML file, reading it as a stream and acting on each element by its
 * dotted path. Build.RunMacro runs a stored macro over a data file, and Build.Copy, Move,
 * DeleteFile, DeleteFolder and MkDir do file work. For a macro, the data file's text, or one Excel
 * sheet turned into separated lines, goes into the active data sheet's text box. The macro's comma
 * list becomes show names and CommandList indexes on the main form, and CallAction(60) runs it. A
 * faulty step ends the run with false, except in console mode, where that element is skipped and
 * reading goes on.
 */
using System;
using System.Text;
using System.Web;
using System.IO;
using System.Xml;

using DraroNo;
using Net.SourceForge.Koogra.Excel;

using com.drarono.io.file;
using com.drarono.util;
using DraroNo.common;

using component.macro;
using component.vbstring;

namespace component.sqlerun {
	/// <summary>
	/// sqlERun のコマンドです．
	/// <br>フォーマットは，</br>
	/// <br>MacrosHelp.xmlを見てください．</br>
	/// </summary>
	public class SqlERun : com.drarono.server.xml.XMLParser {

		/// <summary>
		/// Has to be set before Run; AddLog and both RunMacro overloads cast its ActiveMdiChild to
		/// frmDraroNoDataSheet2, so the active child must be of that type when logging starts.
		/// </summary>
		public frmMain3 RunForm = null;
		/// <summary>
		/// Show names and their matching CommandList row indexes for the macro being run;
		/// SetMacroCommandArrayList replaces both before each run.
		/// </summary>
		private System.Collections.ArrayList mobjMacroShowName = new System.Collections.ArrayList();
		private System.Collections.ArrayList mobjMacroCommand = new System.Collections.ArrayList();

		/// <summary>
		/// コンストラクタです．
		/// </summary>
		public SqlERun() {}


		/// <summary>
		/// タブを取得します
		/// </summary>
		protected string GetSpace(int level){
			// Indent for nested log lines, built from level*4; RunMacro is passed intMsgLevel+1 so
			// its messages sit one step deeper than those of its element.
			return StringUtil.addLeftSpace("", level*4);
		}

		protected void AddLog(string content){
			((frmDraroNoDataSheet2)(this.RunForm.ActiveMdiChild)).SetMsg(content);
			// The message area gets every call, even an empty one; only non-empty text is echoed
			// to the console, after a line break.
			if(!StringUtil.IsNullOrZeroLengthString(content)){
				System.Console.WriteLine("\r\n" + content);
			}
		}

		/// <summary>
		/// sqlERun を実行する．
		/// </summary>
		/// <param name="xmlpath">実行するXMLファイルのパス</param>
		public bool Run(string xmlpath) {

			bool result = false;

			try {
				AddLog("★☆★☆★ DraroNo ﾊﾞｯﾁﾓｰﾄﾞ開始 ☆★☆★☆");
				// Run returns whatever ParseXml returns: false when a step stopped the run, true
				// when the whole file was read.
				result = this.ParseXml(xmlpath);
				AddLog("☆★☆★☆ DraroNo ﾊﾞｯﾁﾓｰﾄﾞ終了 ★☆★☆★");
			}catch(Exception e){
				// The failure (e.g. a malformed XML) is logged too, so sqlecon.log says why.
				AddLog(e.GetBaseException().Message);
				throw;
			}finally{

				// The finally block runs on failure too, so the log file also holds the error
				// line; FileMode.Create replaces any earlier sqlecon.log.
				if(GConsole.IsConsoleMode){
					com.drarono.io.file.FileIO fio = new com.drarono.io.file.FileIO();
					fio.OStringFileDefault("sqlecon.log", ((frmDraroNoDataSheet2)(this.RunForm.ActiveMdiChild)).GetMsg() ,System.IO.FileMode.Create);
				}
			}

			return result;
		}

		/// <summary>
		/// XMLParser としての解析（ParseXml と同じ）
		/// </summary>
		public override void parseXML(string fileXML) {
			this.ParseXml(fileXML);
		}

		/// <summary>
		/// プロパティファイルを読み込む
		/// </summary>
		protected bool ParseXml(string xmlpath){

			XmlTextReader reader = null;

			string curElem = "";
			int intMsgLevel = 1;

			try {
				reader = new XmlTextReader(xmlpath);
				// With no resolver, external DTDs and entities named in the file are not fetched.
				reader.XmlResolver = null;

				while (reader.Read()) {
					XmlNodeType nType = reader.NodeType;

					switch (nType) {
						case XmlNodeType.Element:
							// A non-empty element is pushed onto the path and popped again at its
							// EndElement. An empty element such as <Copy/> gets no EndElement from
							// the reader, so it is only appended for matching; pushing it would
							// leave the path one level too deep.
							if (!reader.IsEmptyElement) {
								this.addNode(reader.Name);
								curElem = getCurPath();
							} else {
								curElem = getCurPath() + "." + reader.Name;
							}


							// Paths are matched exactly, so steps must be direct children of a
							// Build root: <Build><Copy .../></Build> gives Build.Copy, and
							// anything else falls to the default case.
							switch(curElem){
							  case "Build.RunMacro":

								AddLog("[RunMacro]");

								string datafilename = reader.GetAttribute("DataFilePath");
								string macroname = reader.GetAttribute("MacroName");
								string strExcelSheetName = reader.GetAttribute("ExcelSheetName");
								string strSheetHasHeader = reader.GetAttribute("SheetHasHeader");

								// DataFilePath and MacroName are both required; GetAttribute
								// returns null for an attribute that is absent.
								if(!StringUtil.IsNullOrZeroLengthString(datafilename)
									&& !StringUtil.IsNullOrZeroLengthString(macroname)){

									AddLog(GetSpace(intMsgLevel) + "マクロ名称:[" + macroname + "]");
									AddLog(GetSpace(intMsgLevel) + "データﾌｧｲﾙ:[" + datafilename + "]");

									try{
										// Used only as an existence check: any exception from the
										// lookup is taken to mean the macro is not defined.
										SystemUtil.FindKeyValue("Macro", macroname);
									}catch{

										AddLog(GetSpace(intMsgLevel) + "[" + macroname + "]マクロは存在しません");

										if(GConsole.IsConsoleMode){
											// This break leaves only the inner switch, so in
											// console mode the rest of this element is skipped and
											// the reader moves on to the next node; outside
											// console mode the return ends the whole run.
											break;
										}

										return false;
									}

									if(!FileUtil.IsFileExist(datafilename)){

										AddLog(GetSpace(intMsgLevel) + "[" + datafilename + "]ファイルは存在しません");

										if(GConsole.IsConsoleMode){
											break;
										}

										return false;
									}

									// Excel is chosen when the trimmed, upper-cased name ends in
									// XLS: "data.xls " and "DATA.XLS" go to the sheet reader,
									// while "data.xlsx" and "data.csv" are read as text.
									if(datafilename.Trim().ToUpper().EndsWith("XLS")){

										if(StringUtil.IsNullOrZeroLengthString(strExcelSheetName)){
											AddLog(GetSpace(intMsgLevel) + "シート名称[ExcelSheetName]を指定してください");

											if(GConsole.IsConsoleMode){
												break;
											}

											return false;
										}else{

											AddLog(GetSpace(intMsgLevel) + "シート名称:[" + strExcelSheetName + "]");
										}

										// SheetHasHeader must be present even though only the
										// value TRUE, in any letter case, changes anything; any
										// other value means the first row is data.
										if(StringUtil.IsNullOrZeroLengthString(strSheetHasHeader)){
											AddLog(GetSpace(intMsgLevel) + "シートヘッダーFG[SheetHasHeader]を指定してください");

											if(GConsole.IsConsoleMode){
												break;
											}

											return false;
										}else{

											AddLog(GetSpace(intMsgLevel) + "ヘッダーFG:[" + strSheetHasHeader + "]");
										}


										RunMacro(macroname, datafilename, strExcelSheetName, strSheetHasHeader, intMsgLevel + 1);
									}else{

										RunMacro(macroname, datafilename, intMsgLevel + 1);
									}


								}else{
									AddLog(GetSpace(intMsgLevel) + "マクロ指定エラー" );

									if(GConsole.IsConsoleMode){
										break;
									}

									return false;
								}

								break;
							  case "Build.Copy":

								AddLog("[Copy]");

								string strCopySrc = reader.GetAttribute("Src");
								string strCopyDes = reader.GetAttribute("Des");

								if(!StringUtil.IsNullOrZeroLengthString(strCopySrc)
									&& !StringUtil.IsNullOrZeroLengthString(strCopyDes)){
									AddLog(GetSpace(intMsgLevel) + strCopySrc + "⇒" + strCopyDes);
									FileUtil.copyFile(strCopySrc, strCopyDes);
								}else{
									AddLog(GetSpace(intMsgLevel) + "パス指定エラー");

									if(GConsole.IsConsoleMode){
										break;
									}

									return false;
								}

								break;
							  case "Build.Move":

								AddLog("[Move]");

								string strMoveSrc = reader.GetAttribute("Src");
								string strMoveDes = reader.GetAttribute("Des");

								if(!StringUtil.IsNullOrZeroLengthString(strMoveSrc)
									&& !StringUtil.IsNullOrZeroLengthString(strMoveDes)){
									AddLog(GetSpace(intMsgLevel) + strMoveSrc + "⇒" + strMoveDes);
									FileUtil.moveFile(strMoveSrc, strMoveDes);
								}else{
									AddLog(GetSpace(intMsgLevel) + "パス指定エラー");

									if(GConsole.IsConsoleMode){
										break;
									}

									return false;
								}

								break;
							  case "Build.DeleteFile":

								AddLog("[DeleteFile]");

								string strDeleteFilePath = reader.GetAttribute("Path");

								if(!StringUtil.IsNullOrZeroLengthString(strDeleteFilePath)){
									AddLog(GetSpace(intMsgLevel) + strDeleteFilePath);
									FileUtil.deleteFile(strDeleteFilePath);
								}else{
									AddLog(GetSpace(intMsgLevel) + "パス指定なし");

									if(GConsole.IsConsoleMode){
										break;
									}

									return false;
								}

								break;
							  case "Build.DeleteFolder":

								AddLog("[DeleteFolder]");

								string strDeleteFolderPath = reader.GetAttribute("Path");

								if(!StringUtil.IsNullOrZeroLengthString(strDeleteFolderPath)){
									AddLog(GetSpace(intMsgLevel) + strDeleteFolderPath);
									FileUtil.deleteDirectoryContent(strDeleteFolderPath);
									FileUtil.deleteDirectory(strDeleteFolderPath);
								}else{
									AddLog(GetSpace(intMsgLevel) + "パス指定なし");

									if(GConsole.IsConsoleMode){
										break;
									}

									return false;
								}

								break;
							  case "Build.MkDir":

								AddLog("[MkDir]");

								string strMkDirPath = reader.GetAttribute("Path");

								if(!StringUtil.IsNullOrZeroLengthString(strMkDirPath)){
									AddLog(GetSpace(intMsgLevel) + strMkDirPath);
									FileUtil.createDirectory(strMkDirPath);
								}else{
									AddLog(GetSpace(intMsgLevel) + "パス指定なし");

									if(GConsole.IsConsoleMode){
										break;
									}


									return false;
								}

								break;

							  default:

								// Any other element, including the Build root itself with path
								// "Build", is only logged with a -- marker.
								AddLog("--[" + reader.Name + "]");

								break;
							}

							break;
						case XmlNodeType.EndElement:
							// Pops the element that was pushed at its start tag, keeping
							// getCurPath in step with the nesting.
							this.removeNode();
							break;
						case XmlNodeType.None:
						case XmlNodeType.Attribute:
						case XmlNodeType.Text:
						case XmlNodeType.CDATA:
						case XmlNodeType.EntityReference:
						case XmlNodeType.Entity:
						case XmlNodeType.ProcessingInstruction:
						case XmlNodeType.Comment:
						case XmlNodeType.Document:
						case XmlNodeType.DocumentType:
						case XmlNodeType.DocumentFragment:
						case XmlNodeType.Notation:
						case XmlNodeType.Whitespace:
						case XmlNodeType.SignificantWhitespace:
						case XmlNodeType.EndEntity:
						case XmlNodeType.XmlDeclaration:
							break;
						default:
							throw new Exception("XMLタイプ：「" + reader.NodeType +
									"」サポートできません。");
					}
				}

				return true;

			} catch (Exception e) {
				throw e;
			} finally {
				// Runs on every exit, including the return false branches and thrown errors, so
				// the reader is closed whichever way the loop is left.
				if (reader != null) {
					reader.Close();
					reader = null;
				}
			}
		}
		/// <summary>
		/// ファイルの中身を取得する:Excel版
		/// </summary>
		protected string GetDataFileContentByExcel(string datafilename, string strExcelSheetName, string strSheetHasHeader, int intMsgLevel){
			// Turns one sheet into text: rows become lines joined by CRLF, and the cells in a row
			// are joined by the configured separator, or by a comma when none is set.
			StringBuilder content = new StringBuilder();

			bool getSheetFlg = false;

			Workbook wb = new Workbook(datafilename);

			foreach(Worksheet sheet in wb.Sheets){
				// Sheet names match after trimming and upper-casing, so " Data" finds sheet
				// "DATA"; only the first match is read, and then the loop breaks.
				if(sheet.Name.Trim().ToUpper() == strExcelSheetName.Trim().ToUpper()){

					getSheetFlg = true;

					string strSeparator = SystemUtil.FindKeyValueCutNull("Template","Separator");

					if(StringUtil.IsNullOrZeroLengthString(strSeparator)){
						strSeparator = ",";
					}

					int intStartIdx = sheet.Rows.FirstRow;

					// With a header, reading starts one row later: FirstRow 0 and SheetHasHeader
					// "true" give a start index of 1.
					if(strSheetHasHeader.Trim().ToUpper() == "TRUE"){
						intStartIdx++;
					}

					for(int rowIdx=intStartIdx;rowIdx <= sheet.Rows.LastRow;rowIdx++){
						// A line break goes before every row except the first, including rows that
						// come back null, so those rows stay as blank lines. For example, two rows
						// holding A,B and C,D give A,B then CRLF then C,D.
						if(rowIdx != intStartIdx){
							content.Append("\r\n");
						}

						Row row = sheet.Rows[(ushort)rowIdx];

						if(row != null){

							for(int colIdx=row.Cells.FirstCol;colIdx <= row.Cells.LastCol;colIdx++){

								Cell cell = row.Cells[(byte)colIdx];

								if(colIdx == row.Cells.FirstCol){
									content.Append(cell.FormattedValue());
								}else{
									content.Append(strSeparator + cell.FormattedValue());
								}
							}
						}

					}

					break;
				}
			}

			// A missing sheet is only logged; an empty string is returned and the macro still runs
			// on it.
			if(!getSheetFlg){
				AddLog(GetSpace(intMsgLevel) + "[" + strExcelSheetName + "]シートは存在しません");
			}

			return content.ToString();

		}
		/// <summary>
		/// マクロを実行する:Excel版
		/// </summary>
		protected void RunMacro(string macroname, string datafilename, string strExcelSheetName, string strSheetHasHeader, int intMsgLevel){
			//マクロデータの作成
			string pstrMacroDefaultShowNames = SystemUtil.FindKeyValue("Macro", macroname);
			// The setting holds the macro as comma-separated show names, which become the two
			// lists handed to the main form.
			SetMacroCommandArrayList(pstrMacroDefaultShowNames);

			frmDraroNoDataSheet2 frm = (frmDraroNoDataSheet2)this.RunForm.ActiveMdiChild;

			if(frm != null){
				frm.Ctrl_txtSqlContent.Text = this.GetDataFileContentByExcel(datafilename, strExcelSheetName, strSheetHasHeader, intMsgLevel);

				// The flag is raised only around CallAction(60); the finally block lowers it even
				// when the macro throws.
				this.RunForm.MacroRunCtrlF10 = true;

				try{
					//マクロの実行
					this.RunForm.MacroShowName = mobjMacroShowName;
					this.RunForm.MacroCommand = mobjMacroCommand;
					this.RunForm.CallAction(60);
				}finally{
					this.RunForm.MacroRunCtrlF10 = false;
				}
			}
		}

		/// <summary>
		/// マクロを実行する
		/// </summary>
		protected void RunMacro(string macroname, string datafilename, int intMsgLevel){
			//マクロデータの作成
			string pstrMacroDefaultShowNames = SystemUtil.FindKeyValue("Macro", macroname);
			SetMacroCommandArrayList(pstrMacroDefaultShowNames);

			string strDataFileContent = new com.drarono.io.file.FileIO().IFileString(datafilename);

			frmDraroNoDataSheet2 frm = (frmDraroNoDataSheet2)this.RunForm.ActiveMdiChild;

			if(frm != null){
				com.drarono.io.file.FileIO fio = new com.drarono.io.file.FileIO();
				// The file is decoded with the encoding that the text box carries.
				frm.Ctrl_txtSqlContent.Text = fio.IFileString(datafilename, frm.Ctrl_txtSqlContent.Encoding);

				this.RunForm.MacroRunCtrlF10 = true;
				try{
					//マクロの実行
					this.RunForm.MacroShowName = mobjMacroShowName;
					this.RunForm.MacroCommand = mobjMacroCommand;
					this.RunForm.CallAction(60);
				}finally{
					this.RunForm.MacroRunCtrlF10 = false;
				}
			}
		}

		/// <summary>
		///マクロ実行前に、マクロデータを整形する
		/// </summary>
		protected void SetMacroCommandArrayList(string pstrMacroDefaultShowNames){
			// Fresh lists are made on each call, so a macro never inherits steps from the previous
			// one.
			mobjMacroShowName = new System.Collections.ArrayList();
			mobjMacroCommand = new System.Collections.ArrayList();

			char[] chrSep = {','};
			String[] strArrTmp = pstrMacroDefaultShowNames.Split(chrSep);

			for(int idx = 0;idx < strArrTmp.Length;idx++){
				// Empty pieces from doubled or trailing commas, as in "a,,b,", are skipped.
				if(!StringUtil.IsNullOrZeroLengthString(strArrTmp[idx])){
					mobjMacroShowName.Add(strArrTmp[idx]);

					for(int idx1 = 0;idx1 < component.macro.Macro.CommandList.GetLength(0);idx1++){
						// The first CommandList row whose label starts the name wins, and its row
						// index, not its code, is stored: the name 全角への変換 gives index 1 (code 58).
						// A name that matches no label is kept as a show name with no index, so
						// the two lists then no longer line up one to one.
						if(strArrTmp[idx].StartsWith(Macro.CommandList[idx1,1])){
							mobjMacroCommand.Add(idx1);
							break;
						}
					}
				}
			}
		}

	}
}
