using System;

namespace com.renvonix.topology.server
{
	/// <summary>
	/// Identifies a projected edge by a proxy to its model edge or, for a silhouette, to the face,
	/// plus an index telling apart several projected edges that share that target.
	/// </summary>
	public class ProjectedEdgeIdentifier : com.renvonix.topology.server.ProjectedTopologyIdentifier
	{
		
		private com.renvonix.drawing.server.ProjectedEdge cachedProjectedEdge;
		private com.renvonix.design.ops.OperationTargetProxy topologyProxy;
		private int index;
		
		private com.renvonix.design.ops.OperationTargetProxy primaryAdjacentEdgeProxy;
		private com.renvonix.design.ops.OperationTargetProxy secondaryAdjacentEdgeProxy;
		
		public ProjectedEdgeIdentifier(com.renvonix.drawing.server.ProjectedEdge projectedEdge)
		{
			primaryAdjacentEdgeProxy = null;
			secondaryAdjacentEdgeProxy = null;
			index = projectedEdge.getIdentifierIndex();
			com.renvonix.topology.ITopologyObject targetObject;
			// A silhouette has no model edge of its own, so the face is stored and the bounding
			// edges are kept as adjacent proxies.
			if (projectedEdge.isSilhouette())
			{
				targetObject = projectedEdge.getFace();
				com.fenvovio.jgl.Sequence adjEdges;
				adjEdges = projectedEdge.getOrderedAdjacentEdges();
				// Adjacent proxies are set only when exactly two ordered edges exist; with any
				// other count both stay null.
				if (adjEdges != null && ((com.fenvovio.jgl.Container) adjEdges).size() == 2)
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
			// When the projected edge has neither edge nor face, topologyProxy stays null and
			// findTopologyTarget will throw NullProxyException.
			if (targetObject != null)
			{
				topologyProxy = new com.renvonix.design.ops.OperationTargetProxy(targetObject);
			}
		}
		
		public ProjectedEdgeIdentifier()
		{
			primaryAdjacentEdgeProxy = null;
			secondaryAdjacentEdgeProxy = null;
		}
		
		/// <summary>
		/// Only the target proxy and index take part; adjacent-edge proxies are ignored, so two
		/// silhouettes differing only in those compare equal.
		/// </summary>
		public override bool Equals(System.Object @object)
		{
			bool equals = false;
			if (@object is com.renvonix.topology.server.ProjectedEdgeIdentifier)
			{
				com.renvonix.topology.server.ProjectedEdgeIdentifier peId;
				peId = (com.renvonix.topology.server.ProjectedEdgeIdentifier) @object;
				// Two null proxies compare equal, so identifiers from the parameterless
				// constructor match when their indexes match.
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
			int identifierIndex = index;
			return identifierIndex;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getProxy()
		{
			com.renvonix.design.ops.OperationTargetProxy proxy = topologyProxy;
			return proxy;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getPrimaryAdjacentEdgeProxy()
		{
			com.renvonix.design.ops.OperationTargetProxy primaryProxy = primaryAdjacentEdgeProxy;
			return primaryProxy;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getSecondaryAdjacentEdgeProxy()
		{
			com.renvonix.design.ops.OperationTargetProxy secondaryProxy = secondaryAdjacentEdgeProxy;
			return secondaryProxy;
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
		
		public override System.String ToString()
		{
			System.String retVal;
			retVal = new java.lang.StringBuffer().append("ProjectedEdgeIdentifier: index = ").append(index).append("; proxy = ").append((object) topologyProxy).ToString();
			return retVal;
		}
	}
}
