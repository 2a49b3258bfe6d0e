namespace com.drarono.server {
	/// <summary>
	/// DraroNoアプリケーション（webサービス）の状態
	/// </summary>
    public enum AppServerStateEnum {
		/// <summary>
		/// 一時停止
		/// </summary>
        Suspend,

		/// <summary>
		/// 起動中
		/// </summary>
		Starting,

		/// <summary>
		/// 正常に起動完了する
		/// </summary>
		Success,

		/// <summary>
		/// 例外を発生して起動不可能になりました。
		/// </summary>
		Failure,

		/// <summary>
		/// 完全停止
		/// </summary>
		Stop
	}
}
