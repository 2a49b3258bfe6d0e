using System;

namespace com.drarono.db {
    /// <summary>
    /// トランザクション密度リスト
    /// </summary>
    public enum TransactionIsolationLevel {
        /// <summary>
        /// DB機能の共有ロック。（推奨）
        /// </summary>
        DBDefault,

        /// <summary>
        /// 共有ロック　Lock = Share　（共有ロック）
        /// </summary>
        ReadCommitted,

        /// <summary>
        /// ロック無し，読みコミットされていないデータ
        /// </summary>
        ReadUncommitted,

        /// <summary>
        /// 予約（更新）ロック
        /// </summary>
        RepeatableRead,

        /// <summary>
        /// 最強のレベル
        /// </summary>
        Serializable
    }
}
