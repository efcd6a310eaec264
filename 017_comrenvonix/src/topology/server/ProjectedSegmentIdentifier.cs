/*
 * Identifies one segment of a projected edge by wrapping a ProjectedEdgeIdentifier and a segment
 * index. getTarget and getCachedTarget both let the edge identifier produce its three-entry result
 * and pass it to getProjectedSegmentProperties. That method builds a probe ProjectedSegment from
 * the edge and this index and has the view find the match. The class keeps no cache of its own;
 * the cached path depends on the edge identifier's cached edge.
 */
using System;

namespace com.renvonix.topology.server
{
	public class ProjectedSegmentIdentifier : com.renvonix.topology.server.ProjectedTopologyIdentifier
	{
		
		private com.renvonix.topology.server.ProjectedEdgeIdentifier edgeIdentifier;
		private int index;
		
		public ProjectedSegmentIdentifier(com.renvonix.drawing.server.ProjectedSegment projectedSegment)
		{
			com.renvonix.drawing.IProjectedEdge edge;
			edge = projectedSegment.getProjectedEdge();
			// The edge has to be a server ProjectedEdge; any other implementation makes the cast
			// throw InvalidCastException.
			edgeIdentifier = new com.renvonix.topology.server.ProjectedEdgeIdentifier((com.renvonix.drawing.server.ProjectedEdge) edge);
			index = projectedSegment.getIdentifierIndex();
		}
		
		/// <summary>
		/// edgeIdentifier stays null until setProjectedEdgeIdentifier is called, and both getTarget
		/// and getCachedTarget dereference it.
		/// </summary>
		public ProjectedSegmentIdentifier()
		{
		}
		
		public override bool Equals(System.Object @object)
		{
			bool equals = false;
			if (@object is com.renvonix.topology.server.ProjectedSegmentIdentifier)
			{
				com.renvonix.topology.server.ProjectedSegmentIdentifier psId;
				psId = (com.renvonix.topology.server.ProjectedSegmentIdentifier) @object;
				// Edge identifiers are compared through ProjectedEdgeIdentifier.Equals, by proxy
				// and edge index, and then the segment indices are compared.
				if (this.edgeIdentifier == psId.edgeIdentifier || this.edgeIdentifier != null && this.edgeIdentifier.Equals(psId.edgeIdentifier))
				{
					if (this.index == psId.index)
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
		
		public virtual com.renvonix.topology.server.ProjectedEdgeIdentifier getProjectedEdgeIdentifier()
		{
			return edgeIdentifier;
		}
		
		public virtual void  setIndex(int index)
		{
			this.index = index;
		}
		
		public virtual void  setProjectedEdgeIdentifier(com.renvonix.topology.server.ProjectedEdgeIdentifier edgeIdentifier)
		{
			this.edgeIdentifier = edgeIdentifier;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override com.fenvovio.jgl.Sequence getTarget(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.drawing.server.DrawingView view, com.renvonix.design.server.DesignMember member)
		{
			return getProjectedSegmentProperties(this.edgeIdentifier.getTarget(workspace, view, member), view);
		}

		public override com.fenvovio.jgl.Sequence getCachedTarget(com.renvonix.drawing.server.DrawingView view)
		{
			return getProjectedSegmentProperties(this.edgeIdentifier.getCachedTarget(view), view);
		}

		public override System.String ToString()
		{
			System.String retVal;
			retVal = new java.lang.StringBuffer().append("ProjectedSegmentIdentifier: index = ").append(index).append("; edgeIdentifier = ").append(edgeIdentifier).ToString();
			return retVal;
		}

		private com.fenvovio.jgl.Sequence getProjectedSegmentProperties(com.fenvovio.jgl.Sequence cachedTargetProperties, com.renvonix.drawing.server.DrawingView view)
		{
			com.fenvovio.jgl.Sequence target = new com.fenvovio.jgl.Array();
			com.renvonix.drawing.server.ProjectedSegment cachedTarget = null;
			System.Object from = null;
			com.renvonix.geometry.FigureUV faceFigure = null;
			java.lang.Boolean bVisible = new java.lang.Boolean(false);
			// A null or empty edge result gives null.
			if (cachedTargetProperties != null && !cachedTargetProperties.isEmpty())
			{
				// The input is read in makeTarget's layout; a Boolean first entry, as for a hidden
				// member, leaves from null.
				from = cachedTargetProperties.at(0) is com.renvonix.drawing.server.ProjectedEdge ? ((com.renvonix.drawing.server.ProjectedEdge) cachedTargetProperties.at(0)) : null; 
				faceFigure = cachedTargetProperties.at(1) is com.renvonix.geometry.FigureUV ? ((com.renvonix.geometry.FigureUV) cachedTargetProperties.at(1)) : null; 
				bVisible = (java.lang.Boolean) cachedTargetProperties.at(2);
				if (from != null)
				{
					// The probe carries -1 in both integer slots before this.index, which places
					// it on the edge.
					cachedTarget = new com.renvonix.drawing.server.ProjectedSegment((com.renvonix.drawing.server.ProjectedEdge) from, null, null, null, - 1, - 1, this.index);
				}
				if (cachedTarget != null)
				{
					cachedTarget.setDrawingView(view);
					com.renvonix.drawing.IProjectedSegment ps;
					ps = view.findProjectedSegment(cachedTarget);
                    target.@add(ps);
					if (view != null && !view.getIsProjected())
						// if sketch view, show the figure
					{
                        target.@add(ps.getFigure());
					}
					else
					{
                        target.@add(new java.lang.Boolean(false));
					}
				}
				else
				{
                    target.@add(new java.lang.Boolean(false));
                    target.@add(faceFigure);
				}
                // The third entry is copied from the edge result.
                target.@add(bVisible);
			}
			else
			{
				return null;
			}
			return target;
		}

	}
}
