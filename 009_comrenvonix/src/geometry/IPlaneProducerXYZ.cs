/*
 * Read-only contract that yields a PlaneXYZ through getPlane.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	public interface IPlaneProducerXYZ
	{
		PlaneXYZ getPlane();
	}
}
