/*
 * Selectable item that exposes only a delete call.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface ISelectable
	{
		void delete();
	}
}
