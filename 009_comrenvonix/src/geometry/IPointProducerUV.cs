/*
 * Read-only contract that yields a PointUV through getPoint.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IPointProducerUV
	{
		PointUV getPoint();
	}
}
