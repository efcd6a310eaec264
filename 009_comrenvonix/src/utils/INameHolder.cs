/*
 * Extends the name producer so that the name can also be set.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface INameHolder : INameProducer
	{
		void setName(string name);
	}
}
