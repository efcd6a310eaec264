/*
 * Read-only contract that yields a PointXYZ through getPoint.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IPointProducerXYZ
	{
		PointXYZ getPoint();
	}
}
