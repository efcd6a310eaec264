/*
 * An item with a clipper set that can be scaled by a factor.
 */
namespace com.renvonix.drawing
{
	public interface IViewBreaker
	{
		com.fenvovio.jgl.Sequence getClipperSet();
		void  scaleBy(double scalingComponent);
	}
}
