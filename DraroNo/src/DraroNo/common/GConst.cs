namespace DraroNo.common
{
	//
	///	<summary>Summary desctiption for GConst./// </summary>
	//
	public class GConst
	{
		/// <summary>
		/// Holds no members; the constructor is the only thing declared.
		/// </summary>
		public GConst()
		{			
		}
	}
}
