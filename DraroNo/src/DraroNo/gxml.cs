/*
 * Holds the string names used for the program's XML settings and folders, grouped by feature. It
 * also reads a key file from the program's folder. tyek decrypts that file's content with the
 * embedded key and keeps the result in vipname; when the file is absent it throws instead.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DraroNo
{

	/// <summary>
	/// XMLの管理共通クラス
	/// </summary>
	public sealed class GXML //共通用クラス
	{
		public const string TITLE_META = "titlemeta";

		/// <summary>
		/// Setting names for the header, border and table colours used when formatting Excel
		/// output.
		/// </summary>
		public const string EXCELOUTFORMATHEADERBGCOLOR = "exceloutformatheaderbgcolor";
		public const string EXCELOUTFORMATBORDERCOLOR = "exceloutformatbordercolor";
		public const string EXCELOUTFORMATTABLEBGCOLOR = "exceloutformattablebgcolor";
		public const string EXCELOUTFORMATHEADERCOLOR = "exceloutformatheadercolor";
		public const string EXCELOUTFORMATTABLECOLOR = "exceloutformattablecolor";

		//言語フォルダ
		public const string Language = "Language";
		/// <summary>
		/// Most feature groups pair a name with a matching Menu name, as here and for Custom,
		/// Template, DataDic, Macro, Others and FileList.
		/// </summary>
		public const string LanguageMenu = "LanguageMenu";

		//前に挿入
		public const string Pre = "Pre";
		//後に挿入
		public const string Back = "Back";
		//切り出し
		public const string SpaceCount = "SpaceCount";
		//ヘッダ
		public const string Header = "Header";
		//フッタ
		public const string Footer = "Footer";
		//形式
		public const string FormatType = "FormatType";
		//スペースをタブへ
		public const string SpaceToTab = "SpaceToTab";

		//カスタム処理
		public const string Custom = "Custom";
		public const string CustomMenu = "CustomMenu";

		//テンプレート
		public const string Template = "Template";
		public const string TemplateMenu = "TemplateMenu";

		//データ辞書
		public const string DataDic = "DataDic";
		public const string DataDicMenu = "DataDicMenu";

		//区切り文字列
		public const string Separator = "Separator";

		//マクロ
		public const string Macro = "Macro";
		public const string MacroDefaultShowNames = "MacroDefaultShowNames";
		public const string MacroMenu = "MacroMenu";

		//その他
		public const string Others = "Others";
		public const string OthersMenu = "OthersMenu";
		public const string OthersFileSouji = "FileSouji";
		public const string OthersFolderRealSync = "FolderRealSync";

		//その他（フォルダ同期）
		public const string OthersFolderRealSync_TitleName = "TitleName";
		/// <summary>
		/// The values drop the OthersFolderRealSync_ prefix that the constant names carry, so the
		/// stored strings are bare names such as "Folder1".
		/// </summary>
		public const string OthersFolderRealSync_Folder1 = "Folder1";
		public const string OthersFolderRealSync_Folder11 = "Folder11";
		public const string OthersFolderRealSync_Folder2 = "Folder2";
		public const string OthersFolderRealSync_SubFolder = "SubFolder";
		public const string OthersFolderRealSync_FileReWrite = "FileReWrite";
		public const string OthersFolderRealSync_ExtNames = "ExtNames";
		public const string OthersFolderRealSync_DatetimeFilter = "DatetimeFilter";
		public const string OthersFolderRealSync_DateTimeType = "DateTimeType";
		public const string OthersFolderRealSync_FileDateTime = "FileDateTime";
		public const string OthersFolderRealSync_Dankai = "Dankai";
		public const string OthersFolderRealSync_KaraFolder = "KaraFolder";
		public const string OthersFolderRealSync_VSSCheck = "VSSCheck";
		public const string OthersFolderRealSync_VersionFolder = "VersionFolder";

		//その他（ともと）
		public const string OthersTomotoFormLeft = "TomotoFormLeft";
		/// <summary>
		/// Names for the stored left and top position of the Tomoto form.
		/// </summary>
		public const string OthersTomotoFormTop = "TomotoFormTop";

		//その他（ファイル複数置換え）
		public const string OthersFolderSubFilesContentReplace = "FolderSubFilesContentReplace";
		public const string OthersFolderSubFilesContentReplace_KensakuType = "KensakuType";
		public const string OthersFolderSubFilesContentReplace_Folder = "Folder";
		public const string OthersFolderSubFilesContentReplace_ExtendNames = "ExtendNames";
		public const string OthersFolderSubFilesContentReplace_ReplaceFrom = "ReplaceFrom";
		public const string OthersFolderSubFilesContentReplace_ReplaceTo = "ReplaceTo";
		public const string OthersFolderSubFilesContentReplace_IsSubFolder = "IsSubFolder";
		public const string OthersFolderSubFilesContentReplace_IsUTF8 = "IsUTF8";

		//ファイルリスト
		public const string FileList = "FileList";
		public const string FileListMenu = "FileListMenu";

        /// <summary>
        /// Key in the RSAKeyValue XML form read by .NET RSA classes; tyek passes it to GRsa.Decrypt
        /// together with the key file's text.
        /// </summary>
        private const string yek = @"<RSAKeyValue>RSA_PRIVATE_KEY_PLACEHOLDER</RSAKeyValue>";
		/// <summary>
		/// Starts empty and is filled only when tyek finds the key file.
		/// </summary>
		internal static string vipname = "";
        internal static void tyek() {
            // vip.key is looked up next to the executable, not in the current working directory.
            if (File.Exists(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "vip.key"))) {
                com.drarono.io.file.FileIO fio = new com.drarono.io.file.FileIO();
                // The file's content as returned by IFileString goes to the decrypt call, and the
                // result replaces vipname.
                var nd = fio.IFileString(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "vip.key"));
                vipname = GRsa.Decrypt(nd, yek);
            } else {
                // A missing file raises a plain Exception with no message, and vipname keeps
                // whatever it held before.
                throw new Exception("");
            }
        }
	}
}
