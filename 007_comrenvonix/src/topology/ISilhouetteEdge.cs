/*
 * An edge bounding a silhouette on a face, linked to two adjacent edges and carrying an index.
 */
namespace com.renvonix.topology
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/topology/IEdge;")]
[com.ms.vjsharp.cor.JavaInterface]public interface ISilhouetteEdge : IEdge
	{
		
		IEdge getPrimaryAdjacentEdge();
		
		IEdge getSecondaryAdjacentEdge();
		
		IFace getSilhouetteFace();
		
		int getIdentifierIndex();
	}
}
