/*
 * Axis producer defined by two source points, each paired with a member through the matching 1 and
 * 2 getters.
 */
namespace com.renvonix.design
{
	using com.renvonix.geometry;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IGeometryProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITwoPointAxisProducer : IGeometryProducer
	{
		com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint1();
		
		com.renvonix.geometry.IRemotePointProducerXYZ getSourcePoint2();
		
		IMember getPointMember1();
		
		IMember getPointMember2();
	}
}
