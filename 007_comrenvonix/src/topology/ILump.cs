/*
 * A lump of a solid body: lists its shells, faces and edges and returns the owning body.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/topology/ITopologyObject;")]
[com.ms.vjsharp.cor.JavaInterface]public interface ILump : ITopologyObject
	{
		
		com.fenvovio.jgl.Sequence getShells();
		
		com.fenvovio.jgl.Sequence getFaces();
		
		com.fenvovio.jgl.Sequence getEdges();
		
		ISolidBody getOwningBody();
	}
}
