namespace MRU
{
	/// <summary>
	/// If your application has a method for opening files that's usable from
	/// the MRU menuitem--that is, you can pass only a string containing the
	/// full path to the file--then your class should implement this interface.
	/// </summary>
	internal interface IMRU2Client
	{
		/// <summary>
		/// Open an MRU menu item.
		/// </summary>
		void OpenMRUFile(string fileName);
	} //end interface
} //end namespace
