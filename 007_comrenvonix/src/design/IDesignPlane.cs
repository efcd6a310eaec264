/*
 * Declares a design plane that is both a plane producer and reference geometry, with UV extents
 * and a plane read per configuration id.
 */
using com.ms.vjsharp;
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/geometry/IRemotePlaneProducerXYZ;com/renvonix/design/IDesignReferenceGeometry;")]
    [com.ms.vjsharp.cor.JavaInterface()]
	public interface IDesignPlane : com.renvonix.geometry.IRemotePlaneProducerXYZ, com.renvonix.design.IDesignReferenceGeometry
	{
		
		com.renvonix.geometry.ExtentUV getExtents();
		
		com.renvonix.geometry.PlaneXYZ getPlane(java.lang.Integer configurationID);
	}
}
