/*
 * One use of an edge within a loop, linked to its shared edge, its loop, a partner reference, a
 * parametric curve and a reversed flag.
 */
using com.ms.vjsharp.cor;
using com.renvonix.geometry;

namespace com.renvonix.topology
{
	[JavaInterface]
	[JavaInterfaces("1;com/renvonix/topology/ITopologyObject;")]
	public interface IEdgeReference : ITopologyObject
	{
		IEdge getEdge();
		
		ILoop getLoop();
		
		IEdgeReference getPartner();
		
		IParametricCurve getParametricCurve();
		
		bool isReversed();
		
		ISolidBody getOwningBody();
	}
}
