/*
 * Keeps a cached figure for one edge and refreshes it on request. updateFigure resolves the edge
 * through the workspace's owned design, maps it to a FigureXYZ and stamps the figure with the
 * edge's full autograph. getCachedFigureXYZ returns whatever the last successful update, or the
 * constructor, left behind. With the two-argument constructor the cache stays null until an update
 * succeeds.
 */
using com;
using com.renvonix.acis;
using com.renvonix.design.ops;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.fenvovio.jgl;
using java.io;
using java.lang;
namespace com.renvonix.design.server{public class EdgeFigureXYZHolder : DesignComponent
{
	private OperationTargetProxy edgeProxy;

	private FigureXYZ figureXYZCache;

	public EdgeFigureXYZHolder(OperationTargetProxy edgeProxy, DesignWorkspace workspace)
		: base(workspace)
	{
		this.edgeProxy = edgeProxy;
	}

	public EdgeFigureXYZHolder(OperationTargetProxy edgeProxy, DesignWorkspace workspace, FigureXYZ figure)
		: base(workspace)
	{
		this.edgeProxy = edgeProxy;
		figureXYZCache = figure;
	}

	/// <summary>
	/// Returns true only when a new figure was produced. On failure the old cache is kept unless
	/// clearCacheOnFailure is true, so the caller chooses between a stale figure and none.
	/// </summary>
	public virtual bool updateFigure(bool clearCacheOnFailure)
	{
		IEdge edge = getEdge();
		if (edge == null)
		{
			if (clearCacheOnFailure)
			{
				figureXYZCache = null;
			}
			return false;
		}
		FigureXYZ figure = edge.mapToFigureXYZ();
		if (figure == null)
		{
			if (clearCacheOnFailure)
			{
				this.figureXYZCache = null;
			}
			return false;
		}
		this.figureXYZCache = figure;
		string fullAutograph = edge.getFullAutograph();
		// The signature is set on the new figure after it is cached, tying it to the edge it came
		// from.
		this.figureXYZCache.setSignature(fullAutograph);
		return true;
	}

	public virtual FigureXYZ getCachedFigureXYZ()
	{
		return figureXYZCache;
	}

	public virtual OperationTargetProxy getEdgeProxy()
	{
		return edgeProxy;
	}

	/// <summary>
	/// The owned design is cast to DesignPart. When it has no solid body and no surfaces, null is
	/// returned without resolving the proxy. Otherwise the proxy's target is returned only if it is
	/// an IEdge.
	/// </summary>
	private IEdge getEdge()
	{
		Design ownedDesignLocal = getWorkspace().getOwnedDesignLocal();
		SolidBody solidBodyLocal = ((DesignPart)(object)ownedDesignLocal).getSolidBodyLocal();
		if (solidBodyLocal == null)
		{
			Sequence surfaces = ((DesignPart)(object)ownedDesignLocal).getSurfaces();
			if (surfaces.size() <= 0)
			{
				return null;
			}
		}
		ITopologyObject topologyObject = edgeProxy.findTopologyTarget(getWorkspace());
		if (topologyObject is IEdge)
		{
			return (IEdge)topologyObject;
		}
		return null;
	}
}
}
