/*
 * Represents a vertex of a drawing projection, created in one of two ways. It is built either from
 * a topology index, which is resolved against the design solid body or a projection body, or from
 * a projected edge plus a flag choosing that edge's start or end. getPoint computes the UV
 * position lazily, from the topology vertex if one is found and otherwise from the edge, and
 * caches it. copy picks the matching constructor by testing whether topologyIndex is -1.
 */
using System;
using com.ms.vjsharp.lang;
using com.renvonix.drawing;
using com.renvonix.drawing.server;
using com.renvonix.design;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.design.server;
using com.renvonix.topology.server;
using com.renvonix.utils;

namespace com.renvonix.drawing.server
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/IProjectedVertex;")]
	sealed public class ProjectedVertex : com.renvonix.drawing.server.ProjectedTopology, com.renvonix.drawing.IProjectedVertex
	{
		/// <summary>
		/// Cached UV position, null until a constructor supplies it or getPoint computes it.
		/// </summary>
		private com.renvonix.geometry.PointUV point;
		
		/// <summary>
		/// -1 marks a vertex built from an edge; copy and both find methods rely on this.
		/// </summary>
		private int topologyIndex;
		
		private com.renvonix.drawing.server.ProjectedEdge projectedEdge;
		
		private bool endPoint;
		
		public ProjectedVertex(com.renvonix.utils.Guid memberGuid, com.renvonix.geometry.PointUV point, int topologyIndex)
		{
			// Set before the index is assigned; in the edge constructor it stays -1.
			this.topologyIndex = -1;
			base.setMemberGuid(memberGuid);
			this.point = point;
			this.topologyIndex = topologyIndex;
		}
		
		public ProjectedVertex(com.renvonix.utils.Guid memberGuid, com.renvonix.geometry.PointUV point, com.renvonix.drawing.server.ProjectedEdge projectedEdge, bool isEndPoint)
		{
			this.topologyIndex = -1;
			base.setMemberGuid(memberGuid);
			this.point = point;
			this.projectedEdge = projectedEdge;
			this.endPoint = isEndPoint;
		}
		
		public com.renvonix.geometry.FigureUV getFigure()
		{
			return new com.renvonix.geometry.NodeUV(this.getPoint());
		}
		
		public com.renvonix.geometry.PointUV getPoint()
		{
			if (this.point == null)
			{
				// An index of -1 makes this null, so edge-built vertices fall through to the edge
				// branch.
				com.renvonix.topology.IVertex topVertex = this.getVertex();
				if (topVertex != null)
				{
					this.point = this.view.getPlane().mapXYZtoUV(topVertex.getPoint());
				}
				else
				{
					// endPoint false takes the edge's start point and
					// true takes its end point.
					this.point = this.view.getPlane().mapXYZtoUV((this.endPoint == false) ? this.projectedEdge.getStartPoint() : this.projectedEdge.getEndPoint());
				}
			}
			return this.point;
		}
		
		public com.renvonix.drawing.IProjectedEdge getProjectedEdge()
		{
			return this.projectedEdge;
		}
		
		public com.renvonix.topology.IVertex getProjectionVertex()
		{
			return this.findProjectionVertex(this.topologyIndex);
		}
		
		public com.renvonix.topology.IVertex getVertex()
		{
			return this.findVertex(this.topologyIndex);
		}
		
		public bool isEndPoint()
		{
			return this.endPoint;
		}
		
		public com.renvonix.drawing.server.ProjectedVertex copy()
		{
			ProjectedVertex result;
			// Passes the point field rather than getPoint(), so an uncomputed point stays null in
			// the copy and is computed there on first use.
			if (this.topologyIndex == -1)
			{
				result = new com.renvonix.drawing.server.ProjectedVertex(this.getMemberGuid(), this.point, this.projectedEdge, this.isEndPoint());
			}
			else
			{
				result = new com.renvonix.drawing.server.ProjectedVertex(this.getMemberGuid(), this.point, this.topologyIndex);
			}
			
			return result;
		}
		
		public int getTopologyIndex()
		{
			return this.topologyIndex;
		}
		
		/// <summary>
		/// Replaces the edge used by getPoint's fallback and returned by getProjectedEdge; a point
		/// already cached is not recomputed.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public void setProjectedEdge(com.renvonix.drawing.server.ProjectedEdge projectedEdge)
		{
			this.projectedEdge = projectedEdge;
		}
		
		private IVertex findProjectionVertex(int vertexIndex)
		{
			IVertex result;
			// Any negative index, including -1, yields null without touching the view.
			if (vertexIndex < 0)
				result = null;
			else
			{
					// The cast throws InvalidCastException if the drawing view is another
					// IDrawingView implementation.
					DrawingView drawingView = ((DrawingView) (this.getDrawingView()));

					ProjectionContext projectionContext = drawingView.getProjectionContext();
					if (projectionContext == null)
						result = null;
					else
					{
						TopologyContext tcx = getTopologyContext();

						// The projection context is tried first; the container search through the
						// topology context runs only when that gives null and a context exists.
						ISolidBody projectionBody = projectionContext.getProjectionBodyByGuid(this.getMemberGuid());
						if (projectionBody == null && tcx != null)
						{
							com.renvonix.utils.Guid assemblyMemberGuid = this.getMemberGuid();
							
							try
							{
								projectionBody = tcx.findProjectionBodyByGuid(projectionContext.getProjectionBodyContainer(), assemblyMemberGuid);
							}
							catch (TopologyException)
							{
								result = null;
								return result;
							}
						}
						
						// Both a topology context and a body are needed to resolve the index.
						result = ((tcx == null || projectionBody == null) ? null : tcx.findTopologyVertex(vertexIndex, projectionBody));
					}
			}
			
			return result;
		}
		
		private IVertex findVertex(int vertexIndex)
		{
			IVertex result;
			if (vertexIndex < 0)
				result = null;
			else
			{
				TopologyContext tcx = this.getTopologyContext();
				
				// getSolidBody returns null when there is no topology context, which this check
				// then turns into a null vertex.
				ISolidBody sb = this.getSolidBody();
				
				result = ((tcx == null || sb == null) ? null : tcx.findTopologyVertex(vertexIndex, sb));
			}
			
			return result;
		}
	}
}
