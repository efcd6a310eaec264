/*
 * Mesh producer identified by an int handle and a mesh factory's int handle.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IHandleMeshProducer : IMeshProducer
	{
		int getHandle();

		int getMeshFactoryHandle();
	}
}
