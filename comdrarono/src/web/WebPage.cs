/*
 * Base page that runs a fixed sequence of overridable hooks around the ASP.NET lifecycle and
 * carries selected field values across postbacks in session state. On first load it records the
 * page ID in ViewState. On postback it reads that ID back, fetches the saved hashtable of field
 * values from Session under it, and writes the values into fields by reflection. On unload it
 * snapshots the same fields again and saves the table, unless a redirect or server error occurred.
 * It also logs errors as LZException, passes one-shot values through Session, and detects repeated
 * form posts with a per-render token held in the application cache.
 */
using System;
using System.Collections;
using System.Web;
using System.Threading;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Reflection;
using System.Diagnostics;

using com.drarono.exception;
using com.drarono.log;
using com.drarono.util;
using com.drarono.server;
using System.Web.UI.WebControls;

namespace com.drarono.web {
    /// <summary>
    /// WEBのページを処理の基礎クラス
    /// </summary>
    public class WebPage : System.Web.UI.Page {
        /// <summary>
        /// このハーシュテーブル変数名
        /// </summary>
        private const string PgID_NAME = "PgID_0283570364107237423";

        /// <summary>
        /// このハーシュテーブル変数名
        /// </summary>
        private const string PgID_NM_NAME = "PgID_NM_872870857098724756";

        /// <summary>
        /// リクエストパラメータ受け側で利用
        /// </summary>
        private readonly Object syncObject = new Object();

        /// <summary>
        /// このページID
        /// </summary>
        private string stPgID = "";

        /// <summary>
        /// PgIDの名
        /// </summary>
        private string mstrPgID_NM = "";

        /// <summary>
        /// WEBアプリケーションのパスを取得する
        /// </summary>
        protected string WebAppName {
            // Virtual root of the application as ASP.NET reports it, for example "/Shop" for an
            // application mounted there.
            get {
                return Request.ApplicationPath;
            }
        }

        /// <summary>
        /// PgIDを取得または設定する
        /// </summary>
        protected string PgID {
            get {
                // When no ID was assigned, or only whitespace, the executing file's virtual path
                // stands in, e.g. "/Shop/Order.aspx"; this value also becomes the session key for
                // the cached field table.
                if (stPgID != null &&
                    stPgID.Trim().Length > 0) {
                    return stPgID;
                } else {
                    return Request.CurrentExecutionFilePath;
                }
            }
            set {
                // Assigning null or blank does not leave the ID empty; the getter falls back to
                // the file path again.
                stPgID = value;
            }
        }

        /// <summary>
        /// PgID_NMを取得または設定する
        /// </summary>
        protected string PgID_NM {
            get {
                return mstrPgID_NM;
            }
            set {
                mstrPgID_NM = value;
            }
        }

        /// <summary>
        /// サーバ発生エラー
        /// </summary>
        protected System.Exception ServerLastError {
            // Kept in Session rather than on the page, so the error recorded by OnError is still
            // readable from another page later in the same session; any non-Exception value stored
            // under that name makes the cast throw.
            get { return (System.Exception) Session[ServerLastError_Name]; }
            set { Session[ServerLastError_Name] = value; }
        }

        /// <summary>
        /// ログ処理
        /// </summary>
        protected LogHandling moLogHandling = 
            com.drarono.server.Application.moLogHandling;


        /// <summary>
        /// JavaBeansセッション保存用変数
        /// </summary>
        private Hashtable moObjs = new Hashtable();

        /// <summary>
        /// JavaBeans保存用変数名
        /// </summary>
        private string moObjs_NAME =
            "moObjs_780237458210617906776127650123129";

        /// <summary>
        /// サーバ発生エラー保存用変数名
        /// </summary>
        private string ServerLastError_Name =
            "ServerLastError_78945214789658639582471147853753195";

        /// <summary>
        /// ページ遷移フラグ
        /// </summary>
        private bool isPageRedirect = false;

        /// <summary>
        /// チェック権限
        /// </summary>
        protected virtual void checkRight() {
        }

        /// <summary>
        /// チェック権限処理
        /// </summary>
        protected virtual void checkRightHandling() {
        }

        /// <summary>
        /// 最前画面初期ロード前処理
        /// </summary>
        protected virtual void Page_Load1() {
        }

        /// <summary>
        /// 最前画面初期ロード後処理
        /// </summary>
        protected virtual void Page_Load2() {
        }

        /// <summary>
        /// 画面オブジェクト初期化処理
        /// </summary>
        protected virtual void Page_Obj_New() {
        }

        /// <summary>
        /// 画面データ初期化処理
        /// </summary>
        protected virtual void Page_Data_Init() {
        }

        /// <summary>
        /// 画面コントロール初期化処理
        /// </summary>
        protected virtual void Page_Ctl_Init() {
        }

        /// <summary>
        /// 画面データグリッド初期化処理
        /// </summary>
        protected virtual void Page_Dgd_Init() {
        }

        /// <summary>
        /// ポストバック時の再ロード処理
        /// </summary>
        protected virtual void Page_Reload() {
        }

        /// <summary>
        /// 開放設定する
        /// </summary>
        protected virtual void Page_Unload() {
        }

        /// <summary>
        /// 開放前設定する1
        /// </summary>
        protected virtual void Page_Unload1() {
        }

        /// <summary>
        /// 開放前設定する2
        /// </summary>
        protected virtual void Page_Unload2() {
        }

        /// <summary>
        /// 開放前設定する3
        /// </summary>
        protected virtual void Page_Unload3() {
        }

        /// <summary>
        /// 開放後設定する
        /// </summary>
        protected virtual void Page_Unload4() {
        }

        /// <summary>
        /// 検証
        /// </summary>
        /// <returns>検証結果</returns>
        protected virtual bool checkInput() {
            // Page.IsValid reflects validators that have already run; ASP.NET throws if it is read
            // before validation has taken place, so call this from a postback event handler.
            if (Page.IsValid) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// 検証２
        /// </summary>
        /// <returns>検証結果</returns>
        protected virtual bool checkLogic() {
            // The default accepts everything; override it to add checks beyond the page
            // validators.
            return true;
        }

        /// <summary>
        /// 画面ロード内部処理
        /// </summary>
        private void Page_Obj_New_NAIBU() {

        }


        /// <summary>
        /// リクエストされたオブジェクトをキャッシュ削除する
        /// </summary>
        private void Page_Obj_Del() {
            // Removes from Session every entry whose key matches a key of moObjs, i.e. a cached
            // field name; the lock is on the same object that addRequestParam and getRequestParam
            // lock.
            if (moObjs != null) {
                lock (Session) {
                    foreach (string key in moObjs.Keys) {
                        Session.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// キャッシュ登録処理
        /// </summary>
        private void Page_Save_Cache() {
            // Stores the whole field table under moObjs_NAME, which both load paths set to PgID
            // beforehand: first load in OnLoad, postback in Page_Obj_Cache.
            addRequestParam(moObjs_NAME, moObjs);
        }

        /// <summary>
        /// キャッシュからオブジェクトを復元する
        /// </summary>
        private void Page_Obj_Cache() {
            // Reads back the ID values written on first load; if ViewState lacks them the cast
            // yields null and PgID falls back to the file path, so the same session key is still
            // derived.
            PgID = (string) ViewState[PgID_NAME];
            PgID_NM = (string) ViewState[PgID_NM_NAME];

            // Because the page ID is the session key, pages that share an ID within one session
            // read and write the same field table.
            moObjs_NAME = PgID;
            // Read without removing, so a refresh or a second postback still finds the table; it
            // is null if nothing was saved or the session was lost, which getCache tolerates.
            moObjs = (Hashtable) getRequestParam(moObjs_NAME, false);
            // Must follow the assignment above: getCache copies each stored value into the field
            // of the same name on this instance.
            getCache();
        }

        /// <summary>
        /// 画面を遷移処理する
        /// </summary>
        protected void sendRedirect(string forwardsName, string forwardName) {
            // isPageRedirect is set before the redirect call so OnUnload, which checks it, skips
            // re-saving the fields even if the redirect ends the request.
            try {
                // ページ遷移
                isPageRedirect = true;

                // 遷移の時、今まで保存オブジェクトをキャッシュ削除する
                Page_Obj_Del();

                // Any ThreadAbortException thrown during the redirect is caught below; every other
                // exception reaches the caller.
                WebUtil.sendRedirect(
                            Server,
                            Response,
                            Request,
                            forwardsName,
                            forwardName);
            } catch (ThreadAbortException) {
            }
        }

        /// <summary>
        /// 画面を遷移処理する
        /// </summary>
        protected void sendRedirect(string forwardName) {
            // Same steps as the two-argument overload, with the forward looked up by name alone.
            try {
                // ページ遷移
                isPageRedirect = true;

                // 遷移の時、今まで保存オブジェクトをキャッシュ削除する
                Page_Obj_Del();

                WebUtil.sendRedirect(
                            Server,
                            Response,
                            Request,
                            forwardName);
            } catch (ThreadAbortException) {
            }
        }

        /// <summary>
        /// 画面を遷移処理する
        /// </summary>
        protected string findForward(string forwardName) {
            // Only looks the target up and returns it; nothing is redirected here.
            return WebUtil.findForward(forwardName);
        }

        /// <summary>
        /// 画面を遷移処理する
        /// </summary>
        protected string findForward(string forwardsName, string forwardName) {
            // Same lookup, qualified by a forwards group name.
            return WebUtil.findForward(forwardsName, forwardName);
        }

        /// <summary>
        /// キー値を取る
        /// </summary>
        /// <param name="key">設定項目キー</param>
        /// <returns>キー値</returns>
        protected string findKeyValue(string key) {
            // Reads a configuration value by key through SystemUtil; the overload below also
            // passes a section name.
            return SystemUtil.FindKeyValue(key);
        }

        /// <summary>
        /// キー値を取る
        /// </summary>
        /// <param name="key">設定項目キー</param>
        /// <returns>キー値</returns>
        protected string findKeyValue(string section, string key) {
            return SystemUtil.FindKeyValue(section, key);
        }

        /// <summary>
        /// リクエストする変数を登録する
        /// </summary>
        protected void addRequestParam(string key, Object obj) {

            // The lock keeps the null check and the write together with respect to the other
            // helpers here that lock Session.
            lock (Session) {
                if (Session[key] == null) {
                    Session[key] = obj;
                } else {
                    // Net effect: the value is always written, except that an existing entry under
                    // this one fixed key is never replaced, so the first value stored there stays
                    // until removed.
                    if (!key.Equals("LogHandling_NAME_21738940712653478127340283740173847020374")) {
                        Session[key] = obj;
                    }
                }
            }
        }

        /// <summary>
        /// リクエストする変数を取る
        /// </summary>
        protected Object getRequestParam(string key) {
            // One-shot read: addRequestParam("x", 5) then getRequestParam("x") gives 5, and a
            // repeat call gives null because the entry was removed on the first fetch.
            Object obj;
            lock (Session) {
                obj = Session[key];
                if (obj != null) {
                    Session.Remove(key);
                }
            }
            return obj;
        }

        /// <summary>
        /// リクエストする変数を取る
        /// </summary>
        /// <param name="removeFlg">取った変数を削除するかどうか</param>
        /// <returns>オブジェクト</returns>
        protected Object getRequestParam(string key, bool removeFlg) {
            // With removeFlg false the entry stays in Session; Page_Obj_Cache reads the field
            // table this way so it survives repeated postbacks.
            Object obj;
            lock (Session) {
                obj = Session[key];
                if (removeFlg &&
                    obj != null) {
                    Session.Remove(key);
                }
            }
            return obj;
        }

        /// <summary>
        /// キャッシュに登録する
        /// </summary>
        /// <param name="key">キャッシュキー名</param>
        protected void addCache(string key) {

            // Searches the runtime page class and its base classes, so public and protected
            // fields of the code-behind class are found.
            FieldInfo field = this.GetType().GetField(
                key,
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.NonPublic);

            // When the field is missing, moObjs is left unchanged and the miss is only logged, so
            // a misspelled key shows up only in the log.
            if (field != null) {
                // Hashtable.Add throws on a duplicate key, so an earlier snapshot of the same
                // field is removed first and replaced with the field's current value.
                if (moObjs.ContainsKey(key)) {
                    moObjs.Remove(key);
                }
                moObjs.Add(key, field.GetValue(this));
            } else {
                LZException lzex = new LZException();
                lzex.PgID = PgID;
                lzex.FuncName = "WebPage.addCache(" + key + ")";
                lzex.Description = "「" + key + "」をキャッシュに追加失敗、原因は該当オブジェクトの宣言範囲は必ずpublicとprotectedをしてください。(WebPage.addCache(string key))";
                Logger.writeLogger(lzex);
            }
        }

        /// <summary>
        /// キャッシュ取得処理
        /// </summary>
        private void getCache() {
            // Null when no table was found in Session; no fields are then restored and they keep
            // the values they had when the page was created.
            if (moObjs == null) {
                return;
            }
            // Each stored key names a field; SetValue throws ArgumentException if the stored value
            // no longer fits the field's type, and OnLoad then wraps that in an LZException.
            foreach (string key in moObjs.Keys) {
                //（publicで定義したのであれば、GetField(key)で宜し、）全属性を備える
                FieldInfo field = this.GetType().GetField(
                    key,
                    BindingFlags.Instance |
                    BindingFlags.Public |
                    BindingFlags.NonPublic);
                if (field != null) {
                    field.SetValue(this, moObjs[key]);
                } else {
                    // A field that no longer exists under the stored name is skipped and logged,
                    // and the remaining fields are still restored.
                    LZException lzex = new LZException();
                    lzex.PgID = PgID;
                    lzex.FuncName = "WebPage.getCache()";
                    lzex.Description = "「" + key + "」からキャッシュを取得失敗。(WebPage.getCache())";
                    Logger.writeLogger(lzex);
                }
            }
        }

        /// <summary>
        /// ページスタート
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e) {
            // Fixed order: server state check, Page_Load1, rights check, the standard Load event,
            // then either the first-load hooks or the postback restore with Page_Reload, and
            // finally Page_Load2.
            try {
                // A StartUpException from here is answered by writing its message to the response
                // and ending it, before any page hook runs.
                com.drarono.server.Application.checkApplicationServerState();

                // 最前処理
                Page_Load1();

                // チェック権限
                try {
                    // A RightException turns into a call to checkRightHandling and loading
                    // continues. A ThreadAbortException is not wrapped, and the runtime re-raises
                    // it at the end of its catch. Any other exception is wrapped and rethrown, and
                    // the outer handler overwrites its PgID with the formatted name.
                    checkRight();
                } catch (RightException) {
                    checkRightHandling();
                } catch (ThreadAbortException) {
                } catch (Exception ex) {
                    LZException lzex = new LZException(ex);
                    lzex.PgID = PgID; 
                    lzex.FuncName = "WebPage.OnLoad(...)";
                    lzex.ErrDate = DateTime.Now;
                    throw lzex;
                }

                // base.OnLoad raises the Load event, so Load handlers of derived pages run after
                // the rights check and before the first-load or postback hooks.
                base.OnLoad(e);

                // First request: the init hooks run in this order, and the page ID is then saved
                // in ViewState so later postbacks can find the cached field table.
                if (!Page.IsPostBack) {
                    Page_Obj_New_NAIBU();
                    Page_Obj_New();
                    Page_Data_Init();
                    Page_Ctl_Init();
                    Page_Dgd_Init();

                    // Saved after the hooks, so an ID set in Page_Obj_New or another init hook is
                    // the one recorded.
                    ViewState[PgID_NAME] = PgID;
                    ViewState[PgID_NM_NAME] = PgID_NM;

                    // OnUnload saves the field table under this key.
                    moObjs_NAME = PgID;
                } else {
                    // Fields are restored before Page_Reload, so that hook sees the values saved
                    // at the end of the previous request.
                    Page_Obj_Cache();
                    Page_Reload();
                }

                // 後ろ処理
                Page_Load2();
            } catch (StartUpException sue) {
                Response.Write(sue.Message);
                // Response.End stops the request; an exception thrown inside a catch block is not
                // caught by the other clauses of the same try.
                Response.End();
            } catch (LZException lzex) {
                // LZExceptions, including one wrapped from a rights-check failure, get the
                // formatted page name and are rethrown so OnError logs them with it.
                lzex.PgID = GetLogPgIDFormat();
                throw lzex;
            } catch (ThreadAbortException) {
            } catch (Exception ex) {
                // Any other exception is wrapped with the formatted page name and the load step
                // name; ThreadAbortException, caught just above, is left unwrapped.
                LZException lzex = new LZException(ex);
                lzex.PgID = GetLogPgIDFormat();
                lzex.FuncName = "Page_Load(...)";
                lzex.ErrDate = DateTime.Now;
                throw lzex;
            }
        }

        /// <summary>
        /// LOGにロギングするPgIDを返します。
        /// </summary>
        private string GetLogPgIDFormat() {
            // Example: PgID_NM "Order entry" and PgID "/Shop/Order.aspx" give "Order
            // entry[/Shop/Order.aspx]"; with no name set, the result starts with the bracket.
            return PgID_NM + "[" + PgID + "]";
        }

        /// <summary>
        /// エラーページスタート
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnError(EventArgs e) {
            try {
                // Saved in Session first, so a later page can still read the error even if the
                // logging below fails.
                ServerLastError = Server.GetLastError();

                // moLogHandling is copied from Application when the page is created and may be
                // null; Logger.writeLogger is the fallback.
                if (moLogHandling == null) {
                    moLogHandling = Logger.writeLogger;
                }

                // Matches on the simple type name, upper-cased, so the namespace is ignored, and a
                // subclass of LZException with its own name falls to the default branch rather
                // than the LZEXCEPTION case.
                switch (Server.GetLastError().GetType().Name.ToUpper()) {
                    case "EXCEPTION": {
                        // Only a type named exactly Exception lands here; it is wrapped with the
                        // page name and the current time.
                        LZException lzex = new LZException(Server.GetLastError());
                        lzex.PgID = GetLogPgIDFormat();
                        lzex.FuncName = "WebPage.OnError(EventArgs e)";
                        lzex.ErrDate = DateTime.Now;
                        moLogHandling(lzex);
                        break;
                    }
                    case "LZEXCEPTION": {
                        // An LZException is logged as it is; its PgID is filled only when empty,
                        // so an ID set where it was raised, or by OnLoad, is kept.
                        LZException lzex = (LZException)Server.GetLastError();
                        if (StringUtil.IsNullOrZeroLengthString(lzex.PgID)) {
                            lzex.PgID = GetLogPgIDFormat();
                        }
                        moLogHandling(lzex);
                        break;
                    }
                    case "UPLOADFILEEXCEPTION": {
                        // Wrapped the same way as a plain Exception, without the extra description
                        // the default branch adds.
                        LZException lzex = new LZException(Server.GetLastError());
                        lzex.PgID = GetLogPgIDFormat();
                        lzex.FuncName = "WebPage.OnError(EventArgs e)";
                        lzex.ErrDate = DateTime.Now;
                        moLogHandling(lzex);
                        break;
                    }
                    // Rights failures and thread aborts, such as those from redirects, are not
                    // logged.
                    case "RIGHTEXCEPTION":
                    case "THREADABORTEXCEPTION": {
                        // do not nothing!
                        break;
                    }
                    default: {
                        // Any other type is wrapped, and its type name is appended to the
                        // description so the log shows what was thrown.
                        LZException lzex = new LZException(Server.GetLastError());
                        lzex.PgID = GetLogPgIDFormat();
                        lzex.FuncName = "WebPage.OnError(EventArgs e)";
                        lzex.ErrDate = DateTime.Now;
                        lzex.Description = "不正常な例外は発生しました。---> "
                            + Server.GetLastError().GetType().Name;
                        moLogHandling(lzex);
                        break;
                    }
                }
            } catch (Exception ex) {
                // If recording or logging the error fails, that failure is wrapped and passed to
                // moLogHandling, so nothing leaves OnError unless this call throws as well.
                LZException lzex = new LZException(ex);
                lzex.PgID = GetLogPgIDFormat();
                lzex.FuncName = "WebPage.OnError(EventArgs e)";
                lzex.ErrDate = DateTime.Now;
                moLogHandling(lzex);
            }
        }

        /// <summary>
        /// ページを開放する
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnUnload(EventArgs e) {
            // Order: Page_Unload1, field snapshot and save, Page_Unload2, Page_Unload,
            // Page_Unload3, the base Unload event, then Page_Unload4; a hook must change cached
            // fields in Page_Unload1 or earlier for the change to be saved.
            Page_Unload1();

            // After sendRedirect nothing is snapshotted or saved for this page.
            if (!isPageRedirect) {
                // 遷移の場合、javaBeanをに保持しない
                if (Server.GetLastError() == null) {
                    // 保存対象フィールドの現在値をキャッシュに登録する
                    ArrayList key_origins = new ArrayList();
                    // Keys are copied into a list first because addCache removes and re-adds each
                    // key, and changing a Hashtable while enumerating it throws
                    // InvalidOperationException.
                    if (moObjs != null) {
                        foreach (string key in moObjs.Keys) {
                            key_origins.Add(key);
                        }
                    }
                    // Each field registered earlier with addCache is read again, so the saved
                    // table holds the values as they stand at unload, not as they were when
                    // addCache was first called.
                    foreach (string key in key_origins) {
                        addCache(key);
                    }
                }
                // After an error the table is not written back, so the entry from the previous
                // request stays in Session as it was.
                if (Server.GetLastError() == null) {
                    Page_Save_Cache();
                }
            }

            Page_Unload2();

            Page_Unload();

            Page_Unload3();

            // Page_Unload4 runs after the base Unload event, so it sees the state left by all
            // Unload handlers.
            base.OnUnload(e);

            Page_Unload4();
        }


        /// <summary>
        /// Raises the Init event.  使用WEBページ多重重複送信不當コントロール対応
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnInit(EventArgs e) {
            // Context can be null, in which case the token check is skipped and isFirstSubmit
            // keeps its default of false.
            if (Context != null) {
                // Value of the hidden token field rendered by OnPreRender; null on a first GET or
                // on a form without that field.
                oneClickID = Context.Request.Form.Get(FirstSubmitIDkey);
                // A post counts as first when it carries no token or its token is not yet cached;
                // e.g. a double click sends the same token twice, and only the earlier request can
                // find the cache empty.
                isFirstSubmitValid = ((oneClickID == null) || (Context.Cache.Get(oneClickID) == null));

                if (isFirstSubmitValid && (oneClickID != null)) {
                    // Absolute expiry of ScriptTimeout seconds from now, with no sliding window;
                    // e.g. a ScriptTimeout of 90 marks a resend of that token as a repeat for 90
                    // seconds, after which it counts as first again.
                    Context.Cache.Insert(oneClickID, true, null, DateTime.Now.AddSeconds(Context.Server.ScriptTimeout), TimeSpan.Zero);
                }
            }

            // The token check runs before base.OnInit so Init handlers can already read
            // isFirstSubmit.
            base.OnInit(e);
        }

        /// <summary>
        /// Raises the PreRender event.  使用WEBページ多重重複送信不當コントロール対応
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnPreRender(EventArgs e) {
            base.OnPreRender(e);

            if (Page != null) {
                // A new GUID per render gives each rendered form its own token, which the next
                // post sends back to OnInit.
                String uniqueString = Guid.NewGuid().ToString();
                Page.RegisterHiddenField(FirstSubmitIDkey, uniqueString);
                // Shows the token in ASP.NET trace output when tracing is enabled.
                Page.Trace.Write("OneClick ID", uniqueString);
            }
        }

        /// <summary>
        /// 独自ログに出力する
        /// </summary>
        /// <param name="logFilePre">ログファイル名</param>
        /// <param name="content">ログ内容</param>
        protected void writeLogger(string logFilePre, string content) {
            SystemUtil.WriteLogger(logFilePre, content);
        }

        /// <summary>
        /// Loggerに出力する
        /// </summary>
        /// <param name="content">ログ内容</param>
        private void writeLogger(string content) {
            // Private plain-text variant; no page name is added to the content.
            SystemUtil.WriteLogger(content);
        }

        /// <summary>
        /// 独自ログに出力する
        /// </summary>
        /// <param name="logName">独自ログファイル</param>
        /// <param name="lzException">LZException</param>
        protected void writeLogger(string logName, LZException lzException) {
            // Fills PgID with the formatted page name only when it is blank, keeping an ID the
            // caller already set.
            if (lzException.PgID == null ||
                lzException.PgID.Trim().Length == 0) {
                lzException.PgID = GetLogPgIDFormat();
            }

            Logger.writeLogger(logName, lzException);
        }

        /// <summary>
        /// 独自ログに出力する
        /// </summary>
        /// <param name="lzException">ログ内容</param>
        protected void writeLogger(LZException lzException) {
            // Same filling rule as the overload above, written to the default log.
            if (lzException.PgID == null ||
                lzException.PgID.Trim().Length == 0) {
                lzException.PgID = GetLogPgIDFormat();
            }

            Logger.writeLogger(lzException);
        }






        #region DraroNo.webで拡張した処理

        #region Declare Declare Declare

        /// <summary>
        /// 使用WEBページ多重重複送信不當コントロール対応uniqueIDフィールド名
        /// </summary> 
        private static readonly string FirstSubmitIDkey = "__DraroNo_WebControls_OneClickID_30194751639006762016659876567596555231078324";

        /// <summary>
        /// 初回データ送信有無フラグ
        /// </summary>
        private bool isFirstSubmitValid;

        /// <summary>
        /// ボタン多重重複送信不當防止の処理済みユニークなキー
        /// </summary>
        private string oneClickID;

        #endregion

        #region Properties(Method) Properties(Method) Properties(Method)

        /// <summary>
        /// 初回データ送信有無フラグを取得する
        /// </summary>
        protected bool isFirstSubmit { get { return isFirstSubmitValid; } }

        /// <summary>
        /// WEBページ、エンターキーからタブキーに置き換え
        /// </summary>
        /// <param name="webControl">WebControl</param>
        public void Tab_To_Enter(WebControl webControl) {
            // Appends to any existing onkeydown script rather than replacing it, so calling this
            // twice appends the key swap twice.
            string strEventHandler = "";
            strEventHandler = webControl.Attributes["onkeydown"];
            if (strEventHandler == null) strEventHandler = "";
            webControl.Attributes.Remove("onkeydown");
            // Rewrites Enter (key code 13) as Tab (key code 9) in the client script, so Enter
            // moves to the next field instead of submitting.
            webControl.Attributes.Add("onkeydown", strEventHandler +
                "if(event.keyCode==13) event.keyCode=9;");
        }

        /// <summary>
        /// WEBページ、コントロールからコントロールを設定する
        /// </summary>
        /// <param name="webControl">WebControl</param>
        /// <param name="controlID">移動コントロールID</param>
        /// <param name="controlName">移動コントロール名</param>
        /// <param name="eventKeys">eventKeyCode、例： { ( 13 )[enter]}</param>
        protected void To_NextControl(WebControl webControl,
            string controlID, string controlName, ArrayList eventKeys) {

            // 移動JBファンクション
            if (! IsStartupScriptRegistered("setFocusFunction")) {
                // Registered once per page under a fixed key, however many controls call this; the
                // script finds the target by id first, then by name in each form, and focuses it
                // only if it is enabled.
                RegisterStartupScript("setFocusFunction", "" +
                "\r\n" +
                "<script language='javascript' type='text/javascript'>" +
                "\r\n" +
                "function DraroNo_setFocus( id, name)  {" + "\r\n" +
                "    var targetControl = DraroNo_setFocus_FindControl( id, name );" + "\r\n" +
                "    if ( targetControl != null && targetControl.focus ) {" + "\r\n" +
                "        if (targetControl.disabled == false) targetControl.focus();" + "\r\n" +
                "\t}" + "\r\n" +
                "}" + "\r\n" +
                "function DraroNo_setFocus_FindControl( id, name ) {" + "\r\n" +
                "\tif ( typeof(document.getElementById) != 'undefined' ) {" + "\r\n" +
                "\t\t\tvar focusControl = document.getElementById(id);" + "\r\n" +
                "\t\t\tif ( focusControl != null ) " + "\r\n" +
                "\t\t\t{" + "\r\n" +
                "\t\t\t\treturn focusControl;" + "\r\n" +
                "\t\t\t}" + "\r\n" +
                "\t\t}" + "\r\n" +
                "\t\tfor( var i = 0; i < document.forms.length; i++ ) " + "\r\n" +
                "\t{" + "\r\n" +
                "\t\tvar theForm = document.forms[i];" + "\r\n" +
                "\t\tvar focusControl = theForm[name];" + "\r\n" +
                "\t\tif ( focusControl != null ) " + "\r\n" +
                "\t{" + "\r\n" +
                "\t\treturn focusControl;" + "\r\n" +
                "\t}" + "\r\n" +
                "}" + "\r\n" +
                "return null;" + "\r\n" +
                "}" + "\r\n" +
                "</script>");
            }

            // The existing onkeydown script is kept, and the new key check is appended after it.
            string strEventHandler = "";
            strEventHandler = webControl.Attributes["onkeydown"];
            if (strEventHandler == null) strEventHandler = "";
            webControl.Attributes.Remove("onkeydown");

            string code = "";
            int i = 0;
            // Each entry must be a string or the foreach cast throws; e.g. {"13", "9"} builds "
            // event.keyCode == 13 || event.keyCode == 9", and eventKeys needs at least one entry
            // for the if condition to be non-empty.
            foreach (string eventKey in eventKeys) {
                if (i == 0) {
                    code += " event.keyCode == " + eventKey + "";
                } else {
                    code += " || event.keyCode == " + eventKey + "";
                }
                i = 1;
            }

            // Matching keys call DraroNo_setFocus and return false, which cancels the key's
            // default action; other keys fall through to the browser.
            webControl.Attributes.Add(
                    "onkeydown",
                    strEventHandler + "javascript:"
                    + "if(" + code + ") "
                    + "{DraroNo_setFocus('" + controlID + "', '" + controlName + "'"
                    + ");return false;}");
        }

        /// <summary>
        /// 取得Query String，as key
        /// </summary>
        /// <param name="keyName">key</param>
        public string getQueryString(string keyName) {
            // Never returns null: a missing request or a missing key both yield an empty string,
            // so callers cannot tell an absent key from an empty value.
            if ((this.Request == null)) {
                return "";
            }
            if ((this.Request.QueryString[keyName] == null)) {
                return "";
            }
            return this.Request.QueryString[keyName];
        }

        #endregion

        #endregion
    }
}
