/*
 * Returns a FigureUV, and copy returns another ICenterMarkMaker of the same interface.
 */
namespace com.renvonix.drawing
{
	public interface ICenterMarkMaker
	{
		com.renvonix.geometry.FigureUV getFigure();
		
		ICenterMarkMaker copy();
	}
}
