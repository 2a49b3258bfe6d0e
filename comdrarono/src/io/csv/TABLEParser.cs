using System;

using com.drarono.exception;

namespace com.drarono.io.csv
{
	/// <summary>
    /// ParseErrorDelegate handler type for notifying delegate fo parse errors. This allows for "on-the-fly" recovery of data or
	/// for logging of the errors that ocurred during the parsing.
	/// </summary>
    public delegate void ParseErrorEventHandler(Object sender, ParseErrorEventArgs e);
}
