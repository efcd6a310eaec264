/*
 * Declares an empty class that has only the default constructor.
 */
namespace com.renvonix.utils
{
	public class TestChanges
	{
	}
}
