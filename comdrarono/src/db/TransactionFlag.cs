namespace com.drarono.db {
    /// <summary>
    /// トランザクションフラグリスト
    /// </summary>
    public enum TransactionFlag {
        /// <summary>
        /// Transaction Start
        /// </summary>
        Begin,
        /// <summary>
        /// Transaction rollBack
        /// </summary>
        RollBack,
        /// <summary>
        /// Transaction Commit
        /// </summary>
        Commit
    }
}
