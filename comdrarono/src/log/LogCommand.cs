/*
 * Holds the %...% placeholder tokens that Logger.writeLogger looks for in a configured template
 * and fills from exception fields.
 */
using System;

namespace com.drarono.log
{
	/// <summary>
	/// LogCommand の概要の説明です。
	/// </summary>
	internal class LogCommand
	{
		public const string PgID = "%PgID%";
		public const string FuncName = "%FuncName%";
		public const string ErrDate = "%ErrDate%";
		public const string SqlString = "%SqlString%";
		public const string Description = "%Description%";
		public const string ExceptionObj = "%Exception%";

		public LogCommand()
		{
		}
	}
}
