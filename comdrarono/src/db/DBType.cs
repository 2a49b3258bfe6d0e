namespace com.drarono.db
{
    /// <summary>
    /// DB 类型
    /// </summary>
    public enum DBType
    {
        /// <summary>
        /// Not specified.
        /// 未特定
        /// </summary>
        None,
        
        /// <summary>
        /// Oracle 数据库
        /// </summary>
        Oracle,

        /// <summary>
        /// Sql Server 数据库
        /// </summary>
        SQLServer,

        /// <summary>
        /// Provider for OLE DB data sources.
        /// OLE DB 数据源提供者
        /// </summary>
        OleDB,

        /// <summary>
        /// MySQL 数据库
        /// </summary>
        MySQL,

        /// <summary>
        /// PostgreSQL 数据库
        /// </summary>
        PostgreSQL,

        /// <summary>
        /// .Net Framework data provider for ODBC.
        /// .Net Framework data provider for ODBC.
        /// </summary>
        ODBC
    }
}
