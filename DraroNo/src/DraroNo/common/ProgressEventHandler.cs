namespace DraroNo.common
{
	/// <summary>
	/// ProgressEventHandler
	/// </summary>
	internal delegate void ProgressEventHandler(int i);
}
