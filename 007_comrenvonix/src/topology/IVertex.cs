/*
 * Declares a vertex that returns its point, latest point and owning body, and also serves as an
 * edge, face and point source.
 */
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using com.renvonix.geometry;

namespace com.renvonix.topology
{
	[JavaInterfaces("4;com/renvonix/topology/ITopologyObject;com/renvonix/topology/IEdgeSource;com/renvonix/topology/IFaceSource;com/renvonix/geometry/IRemotePointProducerXYZ;")]
	[JavaInterface()]
	public interface IVertex : ITopologyObject, IEdgeSource, IFaceSource, IRemotePointProducerXYZ
	{
		PointXYZ getPoint();
		
		PointXYZ getLatestPoint();
		
		ISolidBody getOwningBody();		
		
		VectorXYZ[] getAdjactiveDirections();
	}
}
