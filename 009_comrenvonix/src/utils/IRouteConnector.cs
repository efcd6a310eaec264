/*
 * Runs one action on an object with a single argument.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IRouteConnector
	{
		void execute(object @object, object argument);
	}
}
