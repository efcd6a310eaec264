/*
 * Axis producer defined by two source planes, each paired with a member through the matching 1 and
 * 2 getters.
 */
namespace com.renvonix.design
{
	using com.renvonix.geometry;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IGeometryProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITwoPlaneAxisProducer : IGeometryProducer
	{
		com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane1();
		
		com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane2();
		
		IMember getPlaneMember1();
		
		IMember getPlaneMember2();
	}
}
