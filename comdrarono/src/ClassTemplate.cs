/*
 * An empty class with a parameterless constructor and an empty sample method.
 */
namespace com.DraroNo
{
	class ClassTemplate
	{
		public ClassTemplate()
		{
		}

		public void sample() {
		}
	}
}
