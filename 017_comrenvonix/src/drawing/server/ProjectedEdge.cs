/*
 * Holds one model edge or silhouette as seen in a drawing view, as an ordered list of
 * ProjectedSegment pieces plus integer indices into the member's solid body. A single
 * topologyIndex is read as an edge index when the edge is not a silhouette and as a face index
 * when it is, so getEdge and getProjectionEdge answer only for non-silhouettes and getFace only
 * for silhouettes. Lookups are resolved on demand through the inherited topology context, solid
 * body and drawing view, preferring a loaded body, or a projection body found by member guid.
 * Segments point back to their owning edge, and setSegments and copy keep that back link in step.
 */
using System;
using System.Windows.Forms;

using com.ms.com;
using com.ms.win32;
using com.ms.dll;
using java.awt;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;

using com.fenvovio.jgl;

using com.renvonix;

using com.renvonix.drawing;

// START USING STATEMENTS

// END USING STATEMENTS


namespace com.renvonix.drawing.server
{
	[JavaInterfaces("1;com/renvonix/drawing/IProjectedEdge;")]
	[Serializable()]
	public sealed class ProjectedEdge : ProjectedTopology, com.renvonix.drawing.IProjectedEdge
	{
		private bool silhouette;
		private bool tangent;
		/// <summary>
		/// Ordered pieces of this edge; getStartPoint reads the first and getEndPoint the last, so
		/// both rely on the list holding at least one segment.
		/// </summary>
		private com.fenvovio.jgl.Sequence segments;
		/// <summary>
		/// Edge index for a non-silhouette, face index for a silhouette; a negative value makes
		/// each lookup by it return null.
		/// </summary>
		private int topologyIndex;
		private int primaryAdjacentEdgeIndex;
		private int secondaryAdjacentEdgeIndex;
		private int identifierIndex;
		/// <summary>
		/// Stored only through setHasMultipleSegments; nothing here derives it from the segment
		/// count.
		/// </summary>
		private bool multipleSegments;
		public ProjectedEdge(com.renvonix.utils.Guid memberGuid, bool isSilhouette,
			bool isTangent, int topologyIndex,
			int primaryAdjacentEdgeIndex, int secondaryAdjacentEdgeIndex,
			int identifierIndex)
		{
			this.multipleSegments = false;
			this.segments = new com.fenvovio.jgl.Array();
			this.topologyIndex = -1;
			this.primaryAdjacentEdgeIndex = -1;
			this.secondaryAdjacentEdgeIndex = -1;
			this.identifierIndex = -1;
			setMemberGuid(memberGuid);
			this.silhouette = isSilhouette;
			this.tangent = isTangent;
			this.topologyIndex = topologyIndex;
			this.primaryAdjacentEdgeIndex = primaryAdjacentEdgeIndex;
			this.secondaryAdjacentEdgeIndex = secondaryAdjacentEdgeIndex;
			this.identifierIndex = identifierIndex;
		}
		/**
		 * @throws com.renvonix.topology.IntegrityException
		 */
		public void checkIntegrity()
    {
    }
		public void check(int checkLevel, com.fenvovio.jgl.Sequence badTopologyObjects, com.renvonix.topology.CheckTopologyDescription checkTopologyDescription)
    {
			badTopologyObjects = null;
			checkTopologyDescription = null;
    }
		public com.renvonix.topology.IEdge getEdge()
		{
			return (isSilhouette() ? null : findEdge(topologyIndex));
		}
		public com.renvonix.topology.IFace getFace()
		{
			return (isSilhouette() ? findFace(topologyIndex) : null);
		}
		public com.renvonix.geometry.FigureUV getFigure()
		{
			// Silhouettes have no model edge, so they yield no figure here.
			com.renvonix.topology.IEdge edge = getEdge();
			if (edge == null) {
				return null;
			} else {
				IDrawingView view = getDrawingView();
				com.renvonix.design.IDesign design = view.getDesign();
				com.renvonix.geometry.TransformXYZ memberTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
				// For an assembly outside section views, the view plane is carried into the
				// member's own coordinates by the inverse member transform, so the edge geometry,
				// stored in part coordinates, is projected unchanged; e.g. a member shifted by +10
				// in x sees the plane shifted by -10 in x. Otherwise the identity transform leaves
				// the plane as it is.
				if (design is com.renvonix.design.IDesignAssembly && !(view is SectionView) && !(view.getReferenceView() is SectionView)) {
					com.renvonix.design.IDesignAssembly assembly = (com.renvonix.design.IDesignAssembly)design;
					com.renvonix.design.IDesignMember member = assembly.getMemberByGuid(getMemberGuid());
					memberTransform = member.getTransform();
				}
				com.renvonix.geometry.PlaneXYZ plane = memberTransform.invert().transform(view.getPlane());
				return edge.mapToFigureUV(plane);
			}
		}
		public int getIdentifierIndex()
		{
			return identifierIndex;
		}
		public com.fenvovio.jgl.Sequence getSegments()
		{
			return segments;
		}
		public com.renvonix.geometry.PointXYZ getStartPoint()
		{
			IProjectedSegment segment = (IProjectedSegment)getSegments().front();
			return segment.getStartPoint();
		}
		public com.renvonix.geometry.PointXYZ getEndPoint()
		{
			IProjectedSegment segment = (IProjectedSegment)getSegments().back();
			return segment.getEndPoint();
		}
		public bool isSilhouette()
		{
			return silhouette;
		}
		public bool isTangent()
		{
			return tangent;
		}
		public ProjectedEdge copy()
		{
			ProjectedEdge projectedEdge = new ProjectedEdge(getMemberGuid(), silhouette, tangent, topologyIndex, primaryAdjacentEdgeIndex, secondaryAdjacentEdgeIndex, identifierIndex);
			com.fenvovio.jgl.Array segmentsCopy = new com.fenvovio.jgl.Array();
			// Each segment is copied and pointed at the new edge, so the copy shares no segment
			// objects with this one.
			ForwardIterator segmentIter = segments.start();
			while (segmentIter.hasMoreElements()) {
				ProjectedSegment segment = ((ProjectedSegment)segmentIter.nextElement()).copy();
				segment.setProjectedEdge(projectedEdge);
				segmentsCopy.add(segment);
			}
			projectedEdge.setSegments(segmentsCopy);
			return projectedEdge;
		}
		public com.fenvovio.jgl.Sequence getOrderedAdjacentEdges()
		{
			// Only silhouettes carry adjacent edges; the result lists primary then secondary, and
			// an entry is null when its index is negative or no body is available to resolve it.
			if (isSilhouette()) {
				com.fenvovio.jgl.Array edgeSequence = new com.fenvovio.jgl.Array();
				edgeSequence.add(findEdge(primaryAdjacentEdgeIndex));
				edgeSequence.add(findEdge(secondaryAdjacentEdgeIndex));
				return edgeSequence;
			}
			return null;
		}
		public com.renvonix.topology.IEdge getProjectionEdge()
		{
			return (isSilhouette() ? null : findProjectionEdge(topologyIndex));
		}
		public int getPrimaryAdjacentEdgeIndex()
		{
			return primaryAdjacentEdgeIndex;
		}
		public int getSecondaryAdjacentEdgeIndex()
		{
			return secondaryAdjacentEdgeIndex;
		}
		public int getTopologyIndex()
		{
			return topologyIndex;
		}
		public bool hasMultipleSegments()
		{
			return multipleSegments;
		}
		public bool isSectioned()
		{
			return false;
		}
		public void setHasMultipleSegments(bool hasMultipleSegments)
		{
			this.multipleSegments = hasMultipleSegments;
		}
		public void setIsSectioned(bool isSectioned)
		{
		}
		public void setSegments(com.fenvovio.jgl.Sequence segments)
		{
			// The given segments are added by reference, not copied, and each is re-pointed to
			// this edge so its delegated view, guid and section-cut queries go through this edge.
			this.segments.clear();
			ForwardIterator segmentIter = segments.start();
			while (!(segmentIter.atEnd())) {
				ProjectedSegment segment = (ProjectedSegment)segmentIter.nextElement();
				segment.setProjectedEdge(this);
				this.segments.add(segment);
			}
		}
		private com.renvonix.topology.IEdge findEdge(int edgeIndex)
		{
		    // Negative indices, such as the -1 default, mean no element.
		    if (edgeIndex < 0) {
		        return null;
		    } else {
		        com.renvonix.topology.server.TopologyContext topContext = getTopologyContext();
				com.renvonix.topology.ISolidBody solidBody = getSolidBody();
				com.renvonix.topology.ISolidBody loadedSolidBody = null;
				
				// A light body is swapped for its loaded body when one exists, and only then is
				// the topology context used; otherwise the index is taken positionally from the
				// body's own edge list. findFace follows the same order for faces.
				if (solidBody is com.renvonix.design.light.LightPartWorkspace.LightSolidBody) {
					loadedSolidBody = ((com.renvonix.design.light.LightPartWorkspace.LightSolidBody)solidBody).getLoadedSolidBody();
				}
				
		        if (topContext != null && loadedSolidBody != null) {
		            return topContext.findTopologyEdge(edgeIndex, loadedSolidBody);
		        } else if (solidBody != null) {
		            return (com.renvonix.topology.IEdge)solidBody.getEdges().at(edgeIndex);
		        } else {
					return null;		            
		        }
			}
		}
		private com.renvonix.topology.IFace findFace(int faceIndex)
		{
		    if (faceIndex < 0) {
		        return null;
		    } else {
		        com.renvonix.topology.server.TopologyContext topContext = getTopologyContext();
				com.renvonix.topology.ISolidBody solidBody = getSolidBody();
				com.renvonix.topology.ISolidBody loadedSolidBody = null;
				
				if (solidBody is com.renvonix.design.light.LightPartWorkspace.LightSolidBody) {
					loadedSolidBody = ((com.renvonix.design.light.LightPartWorkspace.LightSolidBody)solidBody).getLoadedSolidBody();
				}
				
		        if (topContext != null && loadedSolidBody != null) {
		            return topContext.findTopologyFace(faceIndex, loadedSolidBody);
		        } else if (solidBody != null) {
		            return (com.renvonix.topology.IFace)solidBody.getFaces().at(faceIndex);
		        } else {
					return null;		            
		        }
			}
		}
		private com.renvonix.topology.IEdge findProjectionEdge(int edgeIndex)
		{
			if (edgeIndex < 0) {
				return null;
			} else {
				// The projection context is read from the concrete DrawingView, so the view must
				// be one.
				com.renvonix.topology.server.ProjectionContext projContext = ((DrawingView)getDrawingView()).getProjectionContext();
				if (projContext == null) return null;
				
				com.renvonix.topology.server.TopologyContext topContext = getTopologyContext();
				// The projection body is looked up by member guid, first in the projection context
				// and then, if absent, through the topology context's search of the projection
				// body container; a TopologyException there yields null rather than propagating.
				com.renvonix.topology.ISolidBody projBody = projContext.getProjectionBodyByGuid(getMemberGuid());
				if (projBody == null && topContext != null) {
					try {
						projBody = topContext.findProjectionBodyByGuid(
									projContext.getProjectionBodyContainer(), getMemberGuid());
					} catch (com.renvonix.topology.TopologyException) {
						return null;
					}
				}
				if (topContext != null && projBody != null) {
					return topContext.findTopologyEdge(edgeIndex, projBody);
				} else {
					return null;		            
				}
			}
		}
		public void debugDump(String prefix) {
			if (prefix == null) {
				prefix = "";
			}
			java.lang.System.@out.println(prefix + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			// Each nesting level indents three more spaces, so segment dumps sit two levels below
			// the edge's own line.
			prefix = prefix + "   ";
			java.lang.System.@out.println(prefix + "isSilhouette               = " + (silhouette ? "true" : "false"));
			java.lang.System.@out.println(prefix + "isTangent                  = " + (tangent ? "true" : "false"));
			java.lang.System.@out.println(prefix + "topologyIndex              = " + topologyIndex);
			java.lang.System.@out.println(prefix + "primaryAdjacentEdgeIndex   = " + primaryAdjacentEdgeIndex);
			java.lang.System.@out.println(prefix + "secondaryAdjacentEdgeIndex = " + secondaryAdjacentEdgeIndex);
			java.lang.System.@out.println(prefix + "identifierIndex            = " + identifierIndex);
			java.lang.System.@out.println(prefix + "number of segments         = " + segments.size());
			prefix = prefix + "   ";
			ForwardIterator it = segments.start();
			while (it.hasMoreElements()) {
				ProjectedSegment segment = (ProjectedSegment)it.get();
				segment.debugDump(prefix);
				it.advance();
			}
		}
	}
}
