/*
 * A single query that tells whether the object can be cut or copied.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface ICopyable
	{
		bool canCutorCopy();
	}
}
