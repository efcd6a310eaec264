/*
 * Extends the plane producer so that the held PlaneXYZ can also be replaced.
 */
namespace com.renvonix.geometry
{
	[ComExtensions.JavaInterface]
	[System.Runtime.InteropServices.Guid("fddf095e-a61b-11d5-9af5-000021f334de")]
	public interface IPlaneHolderXYZ : IPlaneProducerXYZ
	{
		void setPlane(PlaneXYZ plane);
	}
}
