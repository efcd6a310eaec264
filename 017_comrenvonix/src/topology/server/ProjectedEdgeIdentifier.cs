/*
 * Keeps a lasting reference to one projected edge of a drawing view: a proxy for the model edge,
 * or for a silhouette a proxy for the face plus proxies for its two adjacent edges, together with
 * an identifier index. getTarget turns the proxies back into topology through findTopologyTarget
 * and converts them to topology indices. It then builds a probe ProjectedEdge and lets the view
 * find the matching one, which it caches for getCachedTarget. Equality looks only at the main
 * proxy and the index, and results come back in the three-entry layout of makeTarget.
 */
using System;

namespace com.renvonix.topology.server
{
	public class ProjectedEdgeIdentifier : com.renvonix.topology.server.ProjectedTopologyIdentifier
	{
		
		/// <summary>
		/// Set only by a successful getTarget or by setCachedProjectedEdge; a failed lookup leaves
		/// the previous value.
		/// </summary>
		private com.renvonix.drawing.server.ProjectedEdge cachedProjectedEdge;
		private com.renvonix.design.ops.OperationTargetProxy topologyProxy;
		private int index;
		
		private com.renvonix.design.ops.OperationTargetProxy primaryAdjacentEdgeProxy;
		private com.renvonix.design.ops.OperationTargetProxy secondaryAdjacentEdgeProxy;
		
		public ProjectedEdgeIdentifier(com.renvonix.drawing.server.ProjectedEdge projectedEdge)
		{
			primaryAdjacentEdgeProxy = null;
			secondaryAdjacentEdgeProxy = null;
			// A silhouette targets its face. Adjacent edges are kept only when the sequence holds
			// exactly two, front as primary and back as secondary, so one or three adjacent edges
			// leave both proxies null.
			index = projectedEdge.getIdentifierIndex();
			com.renvonix.topology.ITopologyObject targetObject;
			if (projectedEdge.isSilhouette())
			{
				targetObject = projectedEdge.getFace();
				com.fenvovio.jgl.Sequence adjEdges;
				adjEdges = projectedEdge.getOrderedAdjacentEdges();
				if (adjEdges != null && adjEdges.size() == 2)
				{
					com.renvonix.topology.IEdge primaryAdjacentEdge;
					primaryAdjacentEdge = (com.renvonix.topology.IEdge) adjEdges.front();
					if (primaryAdjacentEdge != null)
					{
						primaryAdjacentEdgeProxy = new com.renvonix.design.ops.OperationTargetProxy(primaryAdjacentEdge);
					}
					com.renvonix.topology.IEdge secondaryAdjacentEdge;
					secondaryAdjacentEdge = (com.renvonix.topology.IEdge) adjEdges.back();
					if (secondaryAdjacentEdge != null)
					{
						secondaryAdjacentEdgeProxy = new com.renvonix.design.ops.OperationTargetProxy(secondaryAdjacentEdge);
					}
				}
			}
			else
			{
				targetObject = projectedEdge.getEdge();
			}
			// A null target leaves topologyProxy null, and getTarget then fails with
			// NullProxyException from findTopologyTarget unless the member is hidden.
			if (targetObject != null)
			{
				topologyProxy = new com.renvonix.design.ops.OperationTargetProxy(targetObject);
			}
		}
		
		/// <summary>
		/// Leaves the proxies null and the index zero; setProxy and setIndex have to supply them
		/// before getTarget is used.
		/// </summary>
		public ProjectedEdgeIdentifier()
		{
			primaryAdjacentEdgeProxy = null;
			secondaryAdjacentEdgeProxy = null;
		}
		
		public override bool Equals(System.Object @object)
		{
			bool equals = false;
			if (@object is com.renvonix.topology.server.ProjectedEdgeIdentifier)
			{
				com.renvonix.topology.server.ProjectedEdgeIdentifier peId;
				peId = (com.renvonix.topology.server.ProjectedEdgeIdentifier) @object;
				// Two null proxies count as equal, and the adjacent-edge proxies are not compared.
				if (this.topologyProxy == peId.topologyProxy || this.topologyProxy != null && this.topologyProxy.Equals(peId.topologyProxy))
				{
					if (this.index == peId.index)
					{
						equals = true;
					}
				}
			}	// end of if
			return equals;
		}
		
		public virtual int getIndex()
		{
			return index;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getProxy()
		{
			return topologyProxy;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getPrimaryAdjacentEdgeProxy()
		{
			return primaryAdjacentEdgeProxy;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getSecondaryAdjacentEdgeProxy()
		{
			return secondaryAdjacentEdgeProxy;
		}
		
		public virtual void  setCachedProjectedEdge(com.renvonix.drawing.server.ProjectedEdge inputEdge)
		{
			cachedProjectedEdge = inputEdge;
		}
		
		public virtual void  setIndex(int index)
		{
			this.index = index;
		}
		
		public virtual void  setProxy(com.renvonix.design.ops.OperationTargetProxy proxy)
		{
			topologyProxy = proxy;
		}
		
		public virtual void  setPrimaryAdjacentEdgeProxy(com.renvonix.design.ops.OperationTargetProxy proxy)
		{
			primaryAdjacentEdgeProxy = proxy;
		}
		
		public virtual void  setSecondaryAdjacentEdgeProxy(com.renvonix.design.ops.OperationTargetProxy proxy)
		{
			secondaryAdjacentEdgeProxy = proxy;
		}
		
		/// <summary>
		/// Finds the view's projected edge of the model edge (or, for a silhouette, of the face and
		/// its adjacent edges) and caches it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override com.fenvovio.jgl.Sequence getTarget(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			if (isHidden(view, member))
			{
				return makeTarget(null, null, view);
			}
			com.renvonix.topology.ITopologyObject targetObject = this.findTopologyTarget(this.topologyProxy, workspace, view, member);
			if (targetObject == null)
			{
				return null;
			}
			// Whether this is a silhouette comes from the type the proxy resolves to, not from the
			// edge given to the constructor.
			bool silhouette = targetObject is com.renvonix.topology.IFace;
			int topologyIndex = this.getTopologyIndex(targetObject, workspace, view, member);
			// For a plain edge both adjacent indices are -1, matching what getAdjacentEdgeIndex
			// returns for a missing proxy.
			int primaryIndex = silhouette ? getAdjacentEdgeIndex(primaryAdjacentEdgeProxy, workspace, view, member) : -1;
			int secondaryIndex = silhouette ? getAdjacentEdgeIndex(secondaryAdjacentEdgeProxy, workspace, view, member) : -1;
			// With no member, the probe carries NULL_GUID.
			com.renvonix.utils.Guid memberGuid = member == null ? com.renvonix.utils.Guid.NULL_GUID : member.getGuid();
			com.renvonix.drawing.server.ProjectedEdge probe = new com.renvonix.drawing.server.ProjectedEdge(memberGuid, silhouette, false, topologyIndex, primaryIndex, secondaryIndex, this.index);
			probe.setDrawingView(view);
			// The probe only carries key values and the view; the match, if any, is what gets
			// cached and returned.
			com.renvonix.drawing.server.ProjectedEdge found = (com.renvonix.drawing.server.ProjectedEdge) view.findProjectedEdge(probe);
			if (found == null)
			{
				return null;
			}
			this.cachedProjectedEdge = found;
			return makeTarget(found, found.getFigure(), view);
		}

		public override com.fenvovio.jgl.Sequence getCachedTarget(com.renvonix.drawing.server.DrawingView view)
		{
			// Answers from the last match without a lookup, so it is null until getTarget has
			// succeeded once or the cache was set.
			return this.cachedProjectedEdge == null ? null : makeTarget(this.cachedProjectedEdge, this.cachedProjectedEdge.getFigure(), view);
		}

		/// <summary>
		/// Gives -1 for a null proxy or one that no longer resolves, instead of throwing as
		/// findTopologyTarget does for null.
		/// </summary>
		private int getAdjacentEdgeIndex(com.renvonix.design.ops.OperationTargetProxy proxy, com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			if (proxy == null)
			{
				return -1;
			}
			com.renvonix.topology.ITopologyObject adjacentEdge = this.findTopologyTarget(proxy, workspace, view, member);
			return adjacentEdge == null ? -1 : this.getTopologyIndex(adjacentEdge, workspace, view, member);
		}

		public override System.String ToString()
		{
			System.String retVal;
			retVal = new java.lang.StringBuffer().append("ProjectedEdgeIdentifier: index = ").append(index).append("; proxy = ").append(topologyProxy).ToString();
			return retVal;
		}
	}
}
