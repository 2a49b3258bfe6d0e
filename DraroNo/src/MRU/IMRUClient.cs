namespace MRU
{
	/// <summary>
	/// The MRU callback interface that best fits the file-opening model of
	/// your application.
	/// </summary>
	internal interface IMRUClient
	{
		/// <summary>
		/// Open an MRU menu item.
		/// </summary>
		void OpenMRUFile(string fileName);

	} //end interface

} //end namespace
