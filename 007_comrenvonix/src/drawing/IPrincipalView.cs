/*
 * A drawing view that also reports whether it is the front view, matching newPrincipalView's
 * isFrontView flag by name.
 */
namespace com.renvonix.drawing
{
	public interface IPrincipalView : IDrawingView
	{
		bool getIsFrontView();
	}
}
