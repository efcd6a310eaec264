/*
 * Pairs an ICurve with a PointUV and exposes each through its own getter.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IParametricCurve
	{
		ICurve getCurve();

		PointUV getPoint();
	}
}
