using System;

namespace DraroNo.common
{
    #region デリゲート
    /// <summary>
    /// 最大値取得デリゲート
    /// </summary>
    public delegate void MaxValueEventHandler(int pintMaxValue);
    /// <summary>
    /// 現在値取得デリゲート
    /// </summary>
    public delegate void ProgressEventHandler(int pintProgressCount);
    /// <summary>
    /// 現在メッセージ表示デリゲート
    /// </summary>
    public delegate void FormMessageEventHandler(string strMessage);
    #endregion

    /// <summary>
    /// 画面の処理を外出しするためのインターフェイス
    /// Progressクラスｄとともに使用する
    /// </summary>
    internal interface IProgress
    {
        /// <summary>
        /// 現在値取得イベント
        /// </summary>
        event ProgressEventHandler ProgressEvent;
        /// <summary>
        /// 最大値取得イベント
        /// </summary>
        event MaxValueEventHandler MaxValueEvent;
        /// <summary>
        /// フォームのメッセージラベルに表示するメッセージ
        /// </summary>
        event FormMessageEventHandler FormMessageEvent;
        /// <summary>
        /// キャンセル実行時のイベント
        /// </summary>
        void ProgressCancel();
        /// <summary>
        /// 別スレッドで実行されるイベント
        /// </summary>
        void ProgressExecute();
    }

    /// <summary>
    /// 画面の処理を外出しするためのインターフェイス
    /// </summary>
    internal class IProgressImpl : IProgress
    {
        /// <summary>
        /// Raising any of these with no subscriber throws NullReferenceException, so a handler must
        /// be attached before ProgressExecute. ProgressForm attaches all three in its constructor.
        /// </summary>
        public event ProgressEventHandler ProgressEvent;
        public event MaxValueEventHandler MaxValueEvent;
        public event FormMessageEventHandler FormMessageEvent;
        /// <summary>
        /// Only Cancel clears this flag. Cancelling never interrupts Run, so a Run override has to
        /// check the flag to stop early.
        /// </summary>
        protected bool isContinue = true;
        /// <summary>
        /// コンストラクタ
        /// IProgressImplを作成するたびにコールされるはず
        /// </summary>
        public IProgressImpl()
        {
			this.isContinue = true;
        }
        /// <summary>
        /// 継承先で実行されているメソッドをよんでいるメソッド
        /// </summary>
        public void ProgressExecute()
        {
            // The bar maximum is 100 unless Run sets its own. It is set before Run so that early
            // progress values already fit the bar.
            SetProgressMaxValue(100);
            //MEMO：例外は画面表示部でキャッチされます
            Run();
        }

        /// <summary>
        /// 継承先で実行されているキャンセルをよんでいるメソッド
        /// </summary>
        public void ProgressCancel()
        {
            Cancel();
        }

        /// <summary>
        /// キャンセル処理
        /// 継承クラス内で使用される
        /// </summary>
        private void Cancel()
        {
            // Called from the cancel button handler on the UI thread.
            isContinue = false;
        }

        /// <summary>
        /// 実行部分
        /// 継承先でオーバーライドされて使用される
        /// </summary>
        protected virtual void Run()
        {
        }

        /// <summary>
        /// 進捗バーの最大値を設定する
        /// </summary>
        /// <param name="maxvalue"></param>
        protected void SetProgressMaxValue(int maxvalue)
        {
            this.MaxValueEvent(maxvalue);
        }

        /// <summary>
        /// 進捗バーを進める
        /// </summary>
        /// <param name="currentvalue"></param>
        protected void SetProgressEventValue(int currentvalue)
        {
            this.ProgressEvent(currentvalue);
        }

        /// <summary>
        /// 進捗メッセージ欄の文字列を更新する
        /// </summary>
        /// <param name="message"></param>
        protected void SetProgressMessageValue(string message)
        {
            this.FormMessageEvent(message);
        }

    }
}
