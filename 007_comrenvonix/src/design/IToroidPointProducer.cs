/*
 * Geometry producer fed by one source face together with a related member.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IGeometryProducer;"), com.ms.vjsharp.cor.JavaInterface]
	public interface IToroidPointProducer : IGeometryProducer
	{
		com.renvonix.topology.IFace getSourceFace();
		
		IMember getFaceMember();
	}
}
