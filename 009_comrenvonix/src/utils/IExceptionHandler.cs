/*
 * Takes a Throwable before other handling and answers with a boolean.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IExceptionHandler
	{
		bool preprocessException(java.lang.Throwable exception);
	}
}
