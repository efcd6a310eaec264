/*
 * Axis geometry producer that hands back its source topology face and an IMember alongside the
 * geometry it produces.
 */
namespace com.renvonix.design
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface ICylinderFaceAxisProducer : IGeometryProducer
	{
		com.renvonix.topology.IFace getSourceFace();
		
		IMember getFaceMember();
	}
}
