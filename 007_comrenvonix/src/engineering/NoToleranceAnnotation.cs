/*
 * Adds nothing to SimpleDimensionAnnotation; the private constructor stops other classes creating
 * it.
 */
namespace com.renvonix.engineering
{
	public class NoToleranceAnnotation : SimpleDimensionAnnotation
	{
		private NoToleranceAnnotation()
		{
		}
	}
}
