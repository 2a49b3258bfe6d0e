/*
 * Holds process-wide flags; when IsConsoleMode is true, GMain skips several dialogs, shortcut
 * creation and update checks.
 */
namespace DraroNo.common
{
    //
    ///	<summary>Summary desctiption for GConsole./// </summary>
    //
    public class GConsole
    {
        public GConsole()
        {
        }
        public static bool IsConsoleMode = false;
        public static string SEBuildXML = "";
    }
}
