/*
 * Point producer defined by two source axes, each paired with a member through the matching 1 and
 * 2 getters.
 */
namespace com.renvonix.design
{
	using com.renvonix.geometry;
	
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IGeometryProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface ITwoAxisPointProducer : IGeometryProducer
	{
		com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis1();
		
		IMember getAxisMember1();
		
		com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis2();
		
		IMember getAxisMember2();
	}
}
