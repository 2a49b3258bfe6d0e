namespace DraroNo.common
{
	/// <summary>
	/// Summary description for MaxValueEventHandler.
	/// </summary>
	internal delegate void MaxValueEventHandler(int i);
}
