namespace com.drarono.util.sql {
	/// <summary>
	/// SQL型のEnum
	/// </summary>
    enum SQLDataType
    {
		/// <summary>
		/// NOTSUPPORTED is the value for types outside the four listed.
		/// </summary>
		BOOLEAN,
		NUMBER,
		STRING,
		DATE,
		NOTSUPPORTED
	}
}
