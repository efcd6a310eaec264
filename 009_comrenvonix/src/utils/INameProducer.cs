/*
 * Yields a name string through getName.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface INameProducer
	{
		string getName();
	}
}
