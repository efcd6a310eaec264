/*
 * Exposes a name and a target object through getters.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IBridge
	{
		string getName();

		object getTarget();
	}
}
