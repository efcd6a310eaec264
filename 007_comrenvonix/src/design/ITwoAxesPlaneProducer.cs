/*
 * Plane producer built from two source axes, each paired with a member. It is both a design
 * geometry producer and a remote XYZ plane producer, which is why the attribute carries the count
 * 2 and both names.
 */
namespace com.renvonix.design
{
	using com.renvonix.geometry;
	
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/design/IGeometryProducer;com/renvonix/geometry/IRemotePlaneProducerXYZ;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITwoAxesPlaneProducer : IGeometryProducer, com.renvonix.geometry.IRemotePlaneProducerXYZ
	{
		com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis1();
		
		com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis2();
		
		IMember getAxisMember1();
		
		IMember getAxisMember2();
	}
}
