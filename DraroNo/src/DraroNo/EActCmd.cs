namespace DraroNo
{
	/// <summary>
	/// frmMain3.Gen_Act_Cmd に渡すコマンド番号です。値は呼び出す frmMain3.ActionN の番号です。
	/// </summary>
	public class EActCmd
	{
		/// <summary>データ編集（Action49）</summary>
		public const int eTableEditor = 49;
		/// <summary>文字列DISTINCT（Action56）</summary>
		public const int eStringDistinct = 56;
		/// <summary>頭文字を大文字に変換（Action57）</summary>
		public const int eFirstToUpper = 57;
		/// <summary>全角へ（Action58）</summary>
		public const int eToZenkaku = 58;
		/// <summary>半角へ（Action59）</summary>
		public const int eToHankaku = 59;
		/// <summary>マクロ設定（Action60）</summary>
		public const int eMacroSetup = 60;
		/// <summary>マクロ実行（Action61）</summary>
		public const int eMacroRun = 61;
		/// <summary>言語設定（Action62）</summary>
		public const int eLanguageSetup = 62;
		/// <summary>Sql切り出し（Action63）</summary>
		public const int eGetSqlFromCode = 63;
		/// <summary>機能ノウハウ（Action64）</summary>
		public const int eFunctionsDemo = 64;
		/// <summary>ブロック取得（Action65）</summary>
		public const int eBlockGet = 65;
		/// <summary>テスト文字列作成（Action66）</summary>
		public const int eMakeTestString = 66;
		/// <summary>ウィンドウ表示名称変更（Action67）</summary>
		public const int eWindowLableUpdate = 67;
		/// <summary>Insertコメント（Action68）</summary>
		public const int eInsertComment = 68;
		/// <summary>空行削除（Action69）</summary>
		public const int eKaraLineDelete = 69;
		/// <summary>次へ検索（Action70）</summary>
		public const int eFindNext = 70;
		/// <summary>コメント（Action71）</summary>
		public const int eComment = 71;
		/// <summary>ログウィンドウ（Action72）</summary>
		public const int eLogWindow = 72;
		/// <summary>常に最上位（Action73）</summary>
		public const int eTopMost = 73;
		/// <summary>全画面編集モード（Action76）</summary>
		public const int eFullScreenMode = 76;
		/// <summary>全機能編集モード（Action77）</summary>
		public const int eFullFunctionMode = 77;
		/// <summary>ジャンプ（Action79）</summary>
		public const int eJump = 79;
		/// <summary>Excel内容を整理貼付（Action80）</summary>
		public const int eExcelPaste = 80;
		/// <summary>ﾊﾞｯﾁ実行（Action81）</summary>
		public const int eBatchSqlScript = 81;
		/// <summary>ファイル変更チェック（Action82）</summary>
		public const int eTreeViewRefresh = 82;
		/// <summary>テンプレートバックアップ（Action83）</summary>
		public const int eTemplateBackup = 83;
		/// <summary>ハイライト行表示（Action84）</summary>
		public const int eHighlightShow = 84;
		/// <summary>テーブル一覧（Action85）</summary>
		public const int eTableList = 85;
		/// <summary>保存せず終了（Action86）</summary>
		public const int eExitRightNow = 86;
		/// <summary>データブラウザー（Action87）</summary>
		public const int eDataBrowser = 87;
		/// <summary>Sqlデバッグモード（Action88）</summary>
		public const int eSqlDebugMode = 88;
	}
}
