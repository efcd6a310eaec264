/*
 * Declares a design point that is both a point producer and reference geometry, whose position is
 * read per boxed configuration id.
 */
using com.ms.vjsharp;
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/geometry/IRemotePointProducerXYZ;com/renvonix/design/IDesignReferenceGeometry;")]
    [com.ms.vjsharp.cor.JavaInterface()]
	public interface IDesignPoint : com.renvonix.geometry.IRemotePointProducerXYZ, com.renvonix.design.IDesignReferenceGeometry
	{
		
		com.renvonix.geometry.PointXYZ getPoint(java.lang.Integer configurationID);
	}
}
