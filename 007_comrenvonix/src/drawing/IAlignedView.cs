/*
 * Extends IDrawingView with a bool alignment query and a TransformXYZ getter.
 */
namespace com.renvonix.drawing
{
	public interface IAlignedView
	        : IDrawingView
	{
		bool isAligned();

	        com.renvonix.geometry.TransformXYZ getTransform();
	}
}
