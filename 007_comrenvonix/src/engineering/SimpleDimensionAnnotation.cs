/*
 * Abstract DimensionAnnotation subclass that adds only a no-argument constructor.
 */
namespace com.renvonix.engineering
{
	public abstract class SimpleDimensionAnnotation
		: DimensionAnnotation
	{
		public SimpleDimensionAnnotation()
		{
		}
	}
}
