/*
 * Identifies a model edge by a single proxy and turns it into a ProjectedFHLEdge keyed by the
 * member's guid and the edge's index in its solid body. Unlike its sibling identifiers, getTarget
 * builds the ProjectedFHLEdge itself instead of asking the view for a match. It caches that edge
 * on every successful call and turns any exception into a null result. Results use the same
 * three-entry layout as makeTarget.
 */
using System;

namespace com.renvonix.topology.server
{
	public partial class ProjectedFHLEdgeIdentifier : com.renvonix.topology.server.ProjectedTopologyIdentifier
	{
		
		private com.renvonix.drawing.server.ProjectedFHLEdge cachedProjectedFHLEdge;
		private com.renvonix.design.ops.OperationTargetProxy topologyProxy;
		
		
		public ProjectedFHLEdgeIdentifier(com.renvonix.topology.IEdge targetEdge)
		{
			// The edge itself is not kept, only a proxy that findTopologyTarget resolves again on
			// each getTarget.
			topologyProxy = new com.renvonix.design.ops.OperationTargetProxy(targetEdge);
		}
		/// <summary>
		/// Leaves the proxy null; for a visible member, getTarget then catches the
		/// NullProxyException and returns null.
		/// </summary>
		public ProjectedFHLEdgeIdentifier()
		{
		}
		
		public override bool Equals(System.Object @object)
		{
			bool equals = false;
			if (@object is com.renvonix.topology.server.ProjectedFHLEdgeIdentifier)
			{
				com.renvonix.topology.server.ProjectedFHLEdgeIdentifier e;
				e = (com.renvonix.topology.server.ProjectedFHLEdgeIdentifier) @object;
				// Only the proxy is compared, so two instances made with the default constructor
				// are equal.
				if (this.topologyProxy == e.topologyProxy || this.topologyProxy != null && this.topologyProxy.Equals(e.topologyProxy))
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
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override com.fenvovio.jgl.Sequence getTarget(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			com.fenvovio.jgl.Sequence target = new com.fenvovio.jgl.Array();
			try
			{
				bool bVisible = true;
				if (member != null) 
				{
					com.renvonix.drawing.server.DesignInstancePropertyAdapter dipa;
					dipa = view.getInstancePropertyAdapter(member);
					// A member without a property adapter counts as hidden; with no member, the
					// edge counts as visible.
					bVisible = dipa != null && dipa.getIsVisible();
				}
				if (!bVisible)
				{
                    target.@add(new java.lang.Boolean(false));
                    target.@add(new java.lang.Boolean(false));
                    target.@add(new java.lang.Boolean(false));
					return target;
				}
				//find the topology object for writing the face/feature in this configuration
				com.renvonix.topology.ITopologyObject targetObject;
				targetObject = this.findTopologyTarget(this.topologyProxy, workspace, view, member);
				// A proxy that resolves to a face or vertex gives null, just like one that no
				// longer resolves.
				if (targetObject == null || !(targetObject is com.renvonix.topology.IEdge))
				{
					return null;
				}
				//create an array of design member configuration ids
				//get the solid body for the active configuration of the design member
				com.fenvovio.jgl.Sequence graveyard;
				graveyard = new com.fenvovio.jgl.Array();
				java.lang.Integer activeConfiguration;
				activeConfiguration = new java.lang.Integer(view.getActiveConfigurationID());
				// The first configuration id that getPart puts into graveyard picks the topology
				// context. When none is added, the view's active configuration is used, so front
				// has an entry to read.
				if (member != null)
				{
					member.getPart(activeConfiguration, graveyard);
				}
				if (graveyard.isEmpty())
					{
                    graveyard.@add(activeConfiguration);
				}

				//do this to ensure that the topology context is relative to the body for the active configuration
				com.renvonix.topology.server.TopologyContext topologyContext;
				topologyContext = workspace.getTopologyContextForConfiguration((java.lang.Integer) graveyard.front(), false);
				
				com.renvonix.topology.ISolidBody body;
				body = this.getSolidBody(targetObject, view, member);
				//create the key for the figures
				System.Int32 bodyIndex;
				// bodyIndex is the key of the figure: the edge's index in the body chosen by
				// getSolidBody, under that context.
				bodyIndex = topologyContext.findTopologyIndex(targetObject, body);

				com.renvonix.utils.Guid memberGuid;
				memberGuid = member == null ? com.renvonix.utils.Guid.NULL_GUID : member.getGuid();

				com.renvonix.drawing.server.ProjectedFHLEdge pfhle;
				pfhle = new com.renvonix.drawing.server.ProjectedFHLEdge(memberGuid, bodyIndex);
				pfhle.setDrawingView(view);
				cachedProjectedFHLEdge = pfhle;
                target.@add(cachedProjectedFHLEdge);
				// The third entry is always false here, as it is in makeTarget.
				if (!view.getIsProjected()) // if sketch view, show the figure
				{
                    target.@add(cachedProjectedFHLEdge.getFigure());
				}
				else
				{
                    target.@add(new java.lang.Boolean(false));
				}
                target.@add(new java.lang.Boolean(false));
			}
			catch ( System.Exception)
			{
				return null;
			}
			return target;
		}
		
		public override com.fenvovio.jgl.Sequence getCachedTarget(com.renvonix.drawing.server.DrawingView view)
		{
			return this.cachedProjectedFHLEdge == null ? null : makeTarget(this.cachedProjectedFHLEdge, this.cachedProjectedFHLEdge.getFigure(), view);
		}

		public virtual void  setCachedProjectedFHLEdge(com.renvonix.drawing.server.ProjectedFHLEdge inputEdge)
		{
			cachedProjectedFHLEdge = inputEdge;
		}
		
		public virtual void  setProxy(com.renvonix.design.ops.OperationTargetProxy proxy)
		{
			topologyProxy = proxy;
		}
	} // end of class ProjectedFHLEdgeIdentifier
}
