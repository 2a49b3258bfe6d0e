namespace DraroNo.common
{
    /// <summary>
    /// Summary description for FormMessageEventHandler.
    /// </summary>
    internal delegate void FormMessageEventHandler(string message);
}
