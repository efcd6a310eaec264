/*
 * Pairs a source object with a text string, each exposed through a getter.
 */
namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IAdapter
	{
		object getSource();

		string getText();
	}
}
