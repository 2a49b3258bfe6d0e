using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;


using System.Data.OleDb;

using System.Data.SqlClient;

using MRU;

using System.Net.Sockets ;

namespace DraroNo
{
	/// <summary>
	/// frmMain の概要の説明です。
	/// </summary>
	public partial class frmMain3 : System.Windows.Forms.Form, MRU.IMRUClient
	{
	
		/// <summary>
		/// Used as the base name for new, unsaved windows; mintSubWindowSeedIndex starts at 1 and
		/// supplies the number added to it.
		/// </summary>
		const string SubWindowDefaultName = "無題";
		/// <summary>
		/// Each entry is a "label|pattern" pair joined by '|', so labels must not contain '|' and
		/// the pair count must stay even. The order sets the FilterIndex a dialog reports, with
		/// *.sql first and the catch-all last.
		/// </summary>
		protected const string FileFilter = "Sqlスクリプト(*.sql)|*.sql" +
			"|VBファイル(*.vb)|*.vb" +
			"|C#ファイル(*.cs)|*.cs" +
			"|Javaファイル(*.java)|*.java" +
			"|テキストファイル(*.txt)|*.txt" +
			"|Javascript(*.js)|*.js"+
			"|ﾊﾞｯﾁﾌｧｲﾙ(*.bat)|*.bat"+
			"|HTML(*.htm;*.html;*.inc)|*.htm;*.html;*.inc"+
			"|XML(*.xml)|*.xml"+
			"|PHP(*.php)|*.php"+
			"|CPP(*.c;*.cpp)|*.c;*.cpp" +

			"|Ruby(*.rb)|*.rb" +
			"|すべてのファイル(*.*)|*.*";
			
		/// <summary>
		/// Stays null until a data editor is opened, so callers must check for null before using
		/// it.
		/// </summary>
		protected frmDataEditor mobjfrmDataEditor = null;
	

		/// <summary>
		/// Starts false; the form itself never sets it to true.
		/// </summary>
		public bool IsMainThread = false;
		
		//----用途 : Window管理用配列
		public ArrayList mobjSubWindowNameArrayList = new ArrayList();
		//----用途 : Window管理用ハッシュテーブル
		public Hashtable mobjSubWindowHashtable = new Hashtable();
		//----用途 : Window名用のシード
		int mintSubWindowSeedIndex = 1;

		//----用途：txtContentのテキストの初期表示退避用(選択肢を追加したら更新すべし。。やだな。。)
		string mstrTxtContentText = "";
		//----用途：起動時のパラメータファイル名退避用領域
		private string mstrStartParamFilePath = "";

		//----用途：SQL実行 : 実行中フラグ

		private bool mblnRunFlg = false;

		//----用途：内部イベントハンドラー用変数
		private string mstrSelectedCustomPattern = "";

		/// <summary>
		/// Index into the custom pattern context menu; 0 is the first entry.
		/// </summary>
		private int mintCustomPatternMenuItemIndex = 0;

		/// <summary>
		/// Empty until an encoding is picked from ctxEncodeList.
		/// </summary>
		private string mstrEncodeSelected = "";

		/// <summary>
		/// Empty means no new profile file name has been given.
		/// </summary>
		protected string mstrNewProfileFile = "";

		/// <summary>
		/// Holds a highlight name between selecting it and applying it; empty means none is
		/// pending.
		/// </summary>
		private string mstrTempHighLightName = "";

		/// <summary>
		/// Instances are never shared between forms, since each window gets its own list.
		/// </summary>
		private ArrayList mobjSHITEICOLUMN_COMMAND = new ArrayList();

		//----用途：ファイルの最終オープンフォルダのPath相対パスを保持
		/// <summary>
		/// ファイルの最終オープンフォルダのPath相対パスを保持
		/// </summary>
		protected string mstrLastOpenedFolder = "";
		//----用途：内部イベントハンドラー用変数
		/// <summary>
		/// 内部イベントハンドラー用変数
		/// </summary>
		private bool mblnSaveCancelFlg = false;
		/// <summary>
		/// 内部イベントハンドラー用変数
		/// </summary>
		protected int LastSearchPostion = 0;
		/// <summary>
		/// 内部イベントハンドラー用変数  : SQL書式制御用変数
		/// ※保存値 END ord 区切り文字編集時 表示位置指定
		/// </summary>
		private int mintKugiri = 0;
		/// <summary>
		/// 出力モード
		///		0:フル出力
		///		1:英字追加
		///		2:選択範囲のみ
		///		
		/// </summary>
		private int mintOutPutRange = 0;
		/// <summary>
		/// 出力する場合にダブルクォーテーションで囲むかどうか
		/// TRueの場合は、囲む
		/// </summary>
		private bool IsDbQuotationWrap = false;

		/// <summary>
		/// ヘッダー出力かどうか
		/// TRueの場合は、出力する
		/// </summary>
		public bool IsHeaderOutPut = true;

		//---------------------------- SQL実行関係

		/// <summary>
		/// テーブル定義作成 出力用配列
		/// </summary>
		protected Hashtable mobjTableItems = new Hashtable();

        /// <summary>
        /// テーブル定義作成 処理用クラスインスタンス
        /// </summary>
		protected CTableItem mobjLengthCTableItem = new CTableItem();
		
		/// <summary>
		/// テーブル定義作成 処理用時刻判別インスタンス
		/// </summary>
		protected DateTime mobjDateTime = System.DateTime.Now;

		/// <summary>
		/// 内部イベントハンドラー用変数
		/// </summary>
		public bool Action22_DialogShowFlg = true;

        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        private bool RdoAllClear = true;
        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        private bool RdoClearOption = true;
        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        private bool ChkSpace = true;
        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        private bool ChkTab = true;
        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        private bool ChkCustomize = true;
        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        public string TxtCustomizeText = ",./<>?_;:+*@`[]{}!#$%&'()=~|^-（）";

		/// <summary>
		/// Counts selections; starts at 0.
		/// </summary>
		private int mintSelectCount = 0;

		//----用途 : テーブル一覧 : Filter用
		private string mstrTableFilter = "";

        //----用途 : テーブル一覧 : Filterする場所
		/// <summary>
		/// テーブル一覧 : Filterする場所
		/// 0 どこでも
		/// 1 前方一致
		/// 2 後方一致
		/// </summary>
		private int mintFilterType = 0;

		//----リサイズとタブとテキストボックスのチェックを超簡易的にするためのhack
		EventArgs resizeEA = null;

	


		//----プリント用のテキスト
		string printingText;

		//----プリント用のフォント
		Font printFont = null;

		//----マクロ保存内容
        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        private ArrayList mobjMacroCommand = new ArrayList();

		//----マクロ保存用表示名
        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        private ArrayList mobjMacroShowName = new ArrayList();

		//----VBコードマクロ化用実行フラグ
		protected bool mblnMacroRunFlg = false;
        /// <summary>
        /// 内部イベントハンドラー用変数
        /// </summary>
        private bool blnMacroRunCtrlF10 = false;
		//----VBコードマクロ化用パス
		private string mstrSeBuildFilePath = "";

		//--テンプレートバックアップ先パス
		private string mstrTemplateBackUpFolder = "";
	
		/// <summary>
		/// Never created in the constructor, so it is null until assigned later.
		/// </summary>
		private MRU2Manager mruManager;
		/// <summary>
		/// InitializeComponent must run before any control field is read, or those fields are still
		/// null.
		/// </summary>
		public frmMain3() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// When called from the finalizer (disposing false), managed objects may already be
			// gone, so only an explicit Dispose releases the designer components.
			if( disposing ) {
				// components is null if no designer component needed a container.
				if( components != null ) {
					components.Dispose();
				}
			}
			// Must run on both paths so the form's window handle is freed.
			base.Dispose( disposing );
		}
	}
}
