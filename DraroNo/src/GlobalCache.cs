/// <summary>
/// Declares twelve static Hashtable fields that can be reached from anywhere in the assembly. None
/// is created here, so each field stays null until some code assigns a table to it, and every
/// caller shares the same twelve.
/// </summary>
internal class GlobalCache
{

internal static System.Collections.Hashtable Cache1;
internal static System.Collections.Hashtable Cache2;
internal static System.Collections.Hashtable Cache3;
internal static System.Collections.Hashtable Cache4;
internal static System.Collections.Hashtable Cache5;
internal static System.Collections.Hashtable Cache6;
internal static System.Collections.Hashtable Cache7;
internal static System.Collections.Hashtable Cache8;
internal static System.Collections.Hashtable Cache9;
internal static System.Collections.Hashtable Cache10;
internal static System.Collections.Hashtable Cache11;
internal static System.Collections.Hashtable Cache12;

}
