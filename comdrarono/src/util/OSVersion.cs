/*
 * Lists Windows releases as named values, from Win32s through Vista, with None as the last member.
 */
namespace com.drarono.util {
	/// <summary>
	/// OSバージョン
	/// </summary>
    public enum OSVersion
    {
        Win32s,
        Windows95,
        Windows98,
        WindowsME,
        WindowsNT3,
        WindowsNT31,
        WindowsNT35,
        WindowsNT351,
        WindowsNT4,
        Windows2000,
        WindowsXP,
        WindowsVista,
        None
	}
}
