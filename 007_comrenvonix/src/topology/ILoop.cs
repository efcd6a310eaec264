/*
 * A face's loop: gives its face, edges, edge references, owning body and whether it is outer.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]
[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/topology/ITopologyObject;")]
	public interface ILoop : ITopologyObject
	{
		
		IFace getFace();
		
		com.fenvovio.jgl.Sequence getEdgeReferences();
		
		com.fenvovio.jgl.Sequence getEdges();
		
		ISolidBody getOwningBody();
		
		bool isOuter();
	}
}
