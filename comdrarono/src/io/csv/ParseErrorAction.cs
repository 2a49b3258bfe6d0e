namespace com.drarono.io.csv
{
	/// <summary>
	/// Determines how parse errors are handled.
	/// </summary>
    public enum ParseErrorAction
	{
		/// <summary>
        /// A ParseError event is raised and recovery is based on what the delegate assigned to the ParseError event returnes.
		/// </summary>
		RaiseEvent,

		/// <summary>
        /// TABLEParser reads all characters until the next end of line and then continues as 
		/// if it were a normal end of line.
		/// </summary>
		AdvanceToNextLine,

		/// <summary>
        /// A ParseException is thrown.
		/// </summary>
		ThrowException
	}
}
