/*
 * Empty class whose internal constructor limits creation to its own assembly.
 */
namespace com.renvonix.design.ui
{
	public class PlaceHolder
	{
		internal PlaceHolder()
		{
		}
	}
}
