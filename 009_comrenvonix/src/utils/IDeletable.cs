/*
 * A single query that tells whether the object can be deleted.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IDeletable
	{
		bool canDelete();
	}
}
