/*
 * Declares an empty class with only a public parameterless constructor.
 */
namespace com.renvonix.engineering.server
{
	#region Imports


	#endregion

	public class ShapePatternHelper
	{
		public ShapePatternHelper()
		{
		}
	}
}
