/*
 * A lump's shell: gives its solid body, lump and owning body, and lists its edges and faces on top
 * of the edge, face and vertex source contracts.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterface]
[com.ms.vjsharp.cor.JavaInterfaces("4;com/renvonix/topology/ITopologyObject;com/renvonix/topology/IEdgeSource;com/renvonix/topology/IFaceSource;com/renvonix/topology/IVertexSource;")]
	public interface IShell : ITopologyObject, IEdgeSource, IFaceSource, IVertexSource
	{
		
		ISolidBody getSolidBody();
		
		ILump getLump();
		
		ISolidBody getOwningBody();
		
		com.fenvovio.jgl.Sequence getEdges();
		
		com.fenvovio.jgl.Sequence getFaces();
	}
}
