/*
 * Declares a DimensionAnnotation subtype that adds no members of its own.
 */
namespace com.renvonix.engineering
{
	public class BasicToleranceAnnotation : DimensionAnnotation
	{
		/// <summary>
		/// Being private, this constructor lets only code inside this class create instances.
		/// </summary>
		private BasicToleranceAnnotation()
		{
		}
	}

}
