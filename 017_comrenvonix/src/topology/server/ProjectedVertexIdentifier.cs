/*
 * Keeps a lasting reference to a projected vertex: either a model vertex held by a proxy, or a
 * pseudo-vertex described by a ProjectedEdgeIdentifier and avf, which holds the projected vertex's
 * isEndPoint value. getTarget resolves the model vertex to its topology index, or first resolves
 * the projected edge through the nested identifier. It then builds a probe ProjectedVertex and
 * lets the view find the match, caching it for getCachedTarget. Results come back in makeTarget's
 * three-entry layout.
 */
using System;

namespace com.renvonix.topology.server
{
	public class ProjectedVertexIdentifier : com.renvonix.topology.server.ProjectedTopologyIdentifier
	{
		
		private com.renvonix.drawing.server.ProjectedVertex cachedProjectedVertex;
		private com.renvonix.design.ops.OperationTargetProxy topologyProxy;
		
		private com.renvonix.topology.server.ProjectedEdgeIdentifier projectedEdgeIdentifier;
		private bool avf;
		
		/// <summary>
		/// Exactly one of topologyProxy and projectedEdgeIdentifier is set: the proxy when the
		/// projected vertex has a model vertex, and otherwise the edge identifier together with
		/// avf.
		/// </summary>
		public ProjectedVertexIdentifier(com.renvonix.drawing.server.ProjectedVertex projectedVertex)
		{
			com.renvonix.topology.IVertex vertex;
			vertex = projectedVertex.getVertex();
			if (vertex != null)
			{
				topologyProxy = new com.renvonix.design.ops.OperationTargetProxy(vertex);
			}
			else
			{
				// otherwise this is a pseudo-vertex, and we want to create a projected edge identifier
				com.renvonix.drawing.IProjectedEdge projectedEdge;
				projectedEdge = projectedVertex.getProjectedEdge();
				// Cast to the server ProjectedEdge; any other implementation throws
				// InvalidCastException.
				projectedEdgeIdentifier = new com.renvonix.topology.server.ProjectedEdgeIdentifier((com.renvonix.drawing.server.ProjectedEdge) projectedEdge);
				avf = projectedVertex.isEndPoint();
			}
		}
		
		/// <summary>
		/// Leaves both the proxy and the edge identifier null, so getTarget throws
		/// NullProxyException for a visible member unless a setter supplies one.
		/// </summary>
		public ProjectedVertexIdentifier()
		{
		}
		
		/// <summary>
		/// Compares the vertex proxy. Pseudo-vertices have a null proxy, so they are compared
		/// by edge identifier and end-point flag.
		/// </summary>
		public override bool Equals(System.Object @object)
		{
			bool equals = false;
			if (@object is com.renvonix.topology.server.ProjectedVertexIdentifier)
			{
				com.renvonix.topology.server.ProjectedVertexIdentifier pvId;
				pvId = (com.renvonix.topology.server.ProjectedVertexIdentifier) @object;
				if (this.topologyProxy != null && (this.topologyProxy == pvId.topologyProxy || this.topologyProxy.Equals(pvId.topologyProxy)) || this.topologyProxy == null && pvId.topologyProxy == null && System.Object.Equals(this.projectedEdgeIdentifier, pvId.projectedEdgeIdentifier) && this.avf == pvId.avf)
				{
					equals = true;
				}
			}	// end of if
			return equals;
		}
		
		public virtual com.renvonix.design.ops.OperationTargetProxy getProxy()
		{
			return topologyProxy;
		}
		
		public virtual com.renvonix.topology.server.ProjectedEdgeIdentifier getProjectedEdgeIdentifier()
		{
			return projectedEdgeIdentifier;
		}
		
		public virtual bool isEndPoint()
		{
			return avf;
		}
		
		/// <summary>
		/// Finds the view's projected vertex: of the model vertex, or for a pseudo-vertex the start
		/// or end of the projected edge; caches it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override com.fenvovio.jgl.Sequence getTarget(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			if (isHidden(view, member))
			{
				return makeTarget(null, null, view);
			}
			com.renvonix.utils.Guid memberGuid = member == null ? com.renvonix.utils.Guid.NULL_GUID : member.getGuid();
			com.renvonix.drawing.server.ProjectedVertex probe;
			if (this.projectedEdgeIdentifier != null)
			{
				// The nested getTarget also updates that identifier's own cache.
				com.fenvovio.jgl.Sequence edgeTarget = this.projectedEdgeIdentifier.getTarget(workspace, view, member);
				// For a hidden member or a non-edge result, the first entry is a Boolean, so the
				// as cast gives null and this method returns null too.
				com.renvonix.drawing.server.ProjectedEdge projectedEdge = edgeTarget == null || edgeTarget.isEmpty() ? null : edgeTarget.at(0) as com.renvonix.drawing.server.ProjectedEdge;
				if (projectedEdge == null)
				{
					return null;
				}
				probe = new com.renvonix.drawing.server.ProjectedVertex(memberGuid, null, projectedEdge, this.avf);
			}
			else
			{
				com.renvonix.topology.ITopologyObject vertex = this.findTopologyTarget(this.topologyProxy, workspace, view, member);
				if (vertex == null)
				{
					return null;
				}
				// A model vertex is keyed only by its topology index in the body that getSolidBody
				// picks.
				probe = new com.renvonix.drawing.server.ProjectedVertex(memberGuid, null, this.getTopologyIndex(vertex, workspace, view, member));
			}
			probe.setDrawingView(view);
			com.renvonix.drawing.server.ProjectedVertex found = (com.renvonix.drawing.server.ProjectedVertex) view.findProjectedVertex(probe);
			if (found == null)
			{
				return null;
			}
			// Only a match is cached; a failed lookup keeps the previous vertex.
			this.cachedProjectedVertex = found;
			return makeTarget(found, found.getFigure(), view);
		}

		public override com.fenvovio.jgl.Sequence getCachedTarget(com.renvonix.drawing.server.DrawingView view)
		{
			// Null until a match has been cached, and no lookup in the view is made.
			return this.cachedProjectedVertex == null ? null : makeTarget(this.cachedProjectedVertex, this.cachedProjectedVertex.getFigure(), view);
		}

		public virtual void  setCachedProjectedVertex(com.renvonix.drawing.server.ProjectedVertex inputVertex)
		{
			cachedProjectedVertex = inputVertex;
		}
		
		/// <summary>
		/// The setters let a default-constructed instance describe either kind; setting both a
		/// proxy and an edge identifier makes getTarget use the edge identifier.
		/// </summary>
		public virtual void  setIsEndPoint(bool isEndPoint)
		{
			avf = isEndPoint;
		}
		
		public virtual void  setProxy(com.renvonix.design.ops.OperationTargetProxy proxy)
		{
			topologyProxy = proxy;
		}
		
		public virtual void  setProjectedEdgeIdentifier(com.renvonix.topology.server.ProjectedEdgeIdentifier projectedEdgeIdentifier)
		{
			this.projectedEdgeIdentifier = projectedEdgeIdentifier;
		}
		
		public override System.String ToString()
		{
			System.String retVal;
			retVal = new java.lang.StringBuffer().append("ProjectedVertexIdentifier: topologyProxy = ").append(topologyProxy).append("; projectedEdgeIdentifier = ").append(projectedEdgeIdentifier).append("; isEndPoint = ").append(avf).ToString();
			return retVal;
		}
	}
}
