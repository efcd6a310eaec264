/*
 * Holds proxies to edges or faces of a part and resolves them into a list of edges on the current
 * solid body. getTargetProxies appends this operation's proxies to the base list. getEdges
 * resolves each proxy in the workspace. An edge contributes itself, or its tangent-continuous
 * chain; a face contributes its edges, or its thickness edges.
 */
using com.renvonix.design.server;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
public abstract class MultipleEdgeOperation : TopologyOperation, IMultipleEdgeOperation
{
	private Sequence targetProxies;
public MultipleEdgeOperation(DesignWorkspace workspace, Sequence targetProxies) : base(workspace)
{
	// Copies the caller's sequence into a separate container, so later changes to the caller's
	// sequence do not affect this operation.
	this.targetProxies = new com.fenvovio.jgl.Array();
	com.fenvovio.jgl.algorithms.Copying.copy(targetProxies, this.targetProxies);
}

public override Sequence getTargetProxies()
{
	Sequence result = base.getTargetProxies();
	com.fenvovio.jgl.algorithms.Copying.copy(targetProxies, result);
	return result;
}

public virtual Container getEdges()
{
	return getEdges(false, false);
}

public virtual Container getEdges(bool tangentPropagate, bool smPropagate)
{
	// Asking for both tangent and sheet-metal propagation at once fails this assertion.
	ErrorHandling.assert(!(tangentPropagate && smPropagate), "getEdges() incorrect arguements");
	Sequence edges = new com.fenvovio.jgl.Array();
	Design design = getWorkspace().getOwnedDesignLocal();
	// If the owned design is not a DesignPart, an empty sequence is returned.
	if (design is DesignPart)
	{
		com.renvonix.topology.server.SolidBody body = ((DesignPart)design).getSolidBodyLocal();
		if (body == null)
		{
			throw new SolidBodyNotFoundException(this);
		}
		for (com.fenvovio.jgl.ForwardIterator it = targetProxies.start(); !it.atEnd();)
		{
			OperationTargetProxy proxy = (OperationTargetProxy)it.nextElement();
			ITopologyObject target = proxy.findTopologyTarget(getWorkspace());
			if (target is IEdge)
			{
				if (tangentPropagate)
				{
					IEdge edge = (IEdge)target;
					// Tangent chains are added without a duplicate check, while face edges are
					// checked; targets that are neither edge nor face add nothing.
					Sequence tangentContinuousEdges = edge.getTangentContinuousEdges();
					for (com.fenvovio.jgl.ForwardIterator eit = tangentContinuousEdges.start(); (eit.hasMoreElements());)
					{
						edges.add(eit.nextElement());
					}
				}
				else
				{
					edges.add(target);
				}
			}
			else if (target is IFace)
			{
				Sequence edgesonFace = null;
				if (smPropagate)
				{
					edgesonFace = ((IFace)target).getThicknessEdges();
				}
				else
				{
					edgesonFace = ((IFace)target).getEdges();
				}
				for (com.fenvovio.jgl.ForwardIterator efaceit = edgesonFace.start(); !efaceit.atEnd();)
				{
					IEdge edgeonFace = (IEdge)efaceit.get();
					if (!edges.contains(edgeonFace))
					{
						edges.add(edgeonFace);
					}
					efaceit.advance();
				}
			}
		}
	}
	return edges;
}
}
}
