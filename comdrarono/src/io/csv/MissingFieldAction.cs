namespace com.drarono.io.csv
{
    /// <summary>
    /// Determines how TABLEParser handles fields that are present in the header, 
    /// but missing from the current line (i.e. there were too few delimiters).
    /// MissingFields does not consider embedded delimiters within quotes.
    /// </summary>
    /// <remarks>Examples:
    /// "An,example,", "{field missing}" -- MissingField occurs
    /// "An,example", "{field missing}" -- this is an "EOF" condition.
    /// </remarks>
    public enum MissingFieldAction
    {
        /// <summary>
        /// When TABLEParser discovers missing fields it triggers the ParseError event with MissingFieldErr error code.
        /// If ParseErrorAction is set to ThrowException, a MissingFieldCSVException is thrown,
        /// otherwise, the return value is decided by ParseErrorAction.
        /// </summary>
        TreatAsParseError,

        /// <summary>
        /// Missing fields are returned as Empty Strings.
        /// Missing fields are returned as empty strings. ParseError event is not thrown.
        /// </summary>
        ReturnEmptyValue,
 
        /// <summary>
        /// Missing fields are returned as null.
        /// Missing fields are returned as null. ParseError event is not thrown.
        /// </summary>
        ReturnNullValue,

        /// <summary>
        /// Missing fields are returned as the partial field.
        /// ReadNextRecord will return the field specified as partial field. ParseError event is not thrown. 
        /// </summary>
        ReturnPartiallyParsedValue
    }
}
