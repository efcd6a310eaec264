/*
 * Read-only contract that yields one double through getValue.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IDoubleValueProducer
	{
		double getValue();
	}
}
