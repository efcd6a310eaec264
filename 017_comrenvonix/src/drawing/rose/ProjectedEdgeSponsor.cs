/*
 * Converts a ProjectedEdge to and from a "ProjectedEdge" Rose entity. Export writes the silhouette
 * and tangent flags, the member GUID as a string, the segments as a "ProjectedSegment" aggregate,
 * the topology and adjacency indices and a multi-segment flag. Import reads the scalars, builds
 * the edge and then fills in its segments. A failure while loading segments is wrapped in a nested
 * runtime exception that reports a corrupt file and keeps the underlying exception for its stack
 * trace and text.
 */
using System;
using System.Collections;
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using java.lang;
using IComparer = java.util.Comparator;

namespace com.renvonix.drawing.rose
{
	
	public sealed partial class ProjectedEdgeSponsor:ProjectedObjectSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ProjectedEdgeSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.drawing.server.ProjectedEdge)), "ProjectedEdge")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override void  exportObject(RoseObject entity, System.Object source)
		{
			
			com.renvonix.drawing.server.ProjectedEdge projectedEdge = (com.renvonix.drawing.server.ProjectedEdge) source;
			entity.putBoolean(projectedEdge.isSilhouette(), "isSilhouette");
			entity.putBoolean(projectedEdge.isTangent(), "isTangent");
			
			String guidString;
			// An edge with no member GUID is written as the NULL_GUID string, so the attribute is
			// never null.
			if (projectedEdge.getMemberGuid() != null)
			{
				guidString = projectedEdge.getMemberGuid().ToString();
			}
			else
			{
				guidString = com.renvonix.utils.Guid.NULL_GUID.ToString();
			}
			entity.putString(guidString, "memberGuid");
			// Each segment becomes one member of the aggregate, exported by the "ProjectedSegment"
			// sponsor.
			entity.putAggregate(newExportAggregate("ProjectedSegment", projectedEdge.getSegments()), "segments");
			entity.putInteger(projectedEdge.getTopologyIndex(), "topologyIndex");
			
			entity.putInteger(projectedEdge.getPrimaryAdjacentEdgeIndex(), "primaryAdjacentEdgeIndex");
			entity.putInteger(projectedEdge.getSecondaryAdjacentEdgeIndex(), "secondaryAdjacentEdgeIndex");
			entity.putInteger(projectedEdge.getIdentifierIndex(), "identifierIndex");
			entity.putBoolean(projectedEdge.hasMultipleSegments(), "hasMultipleSegments");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public sealed override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			String guidString = entity.getString("memberGuid");
			// A missing or empty attribute is parsed as the NULL_GUID string, so the constructor
			// always receives a Guid object.
			if (guidString == null || com.ms.vjsharp.lang.StringImpl.length(guidString) == 0)
			{
				guidString = com.renvonix.utils.Guid.NULL_GUID.ToString();
			}
			com.renvonix.utils.Guid memberGuid = new com.renvonix.utils.Guid(guidString);

			bool silhouette = entity.getBoolean("isSilhouette");
			bool tangent = entity.getBoolean("isTangent");
			int topologyIndex = entity.getInteger("topologyIndex");
			
			int primaryAdjacentEdgeIndex = entity.getInteger("primaryAdjacentEdgeIndex");
			int secondaryAdjacentEdgeIndex = entity.getInteger("secondaryAdjacentEdgeIndex");
			int identifierIndex = entity.getInteger("identifierIndex");
			bool hasMultipleSegments = entity.getBoolean("hasMultipleSegments");
			com.renvonix.drawing.server.ProjectedEdge projectedEdge = new com.renvonix.drawing.server.ProjectedEdge(memberGuid, silhouette, tangent, topologyIndex, primaryAdjacentEdgeIndex, secondaryAdjacentEdgeIndex, identifierIndex);
			// Segments are set after construction, and the multi-segment flag comes from its
			// stored value rather than from the loaded segments.
			projectedEdge.setSegments(getImportedProjectedSegments(entity));
			projectedEdge.setHasMultipleSegments(hasMultipleSegments);
			return projectedEdge;
		}
		
		
		/// <summary>
		/// The edge's segments from its "segments" aggregate; a failure is reported as a corrupt
		/// file, keeping the original exception.
		/// </summary>
		private com.fenvovio.jgl.Sequence getImportedProjectedSegments(RoseObject entity)
		{
			com.fenvovio.jgl.Sequence segments = new com.fenvovio.jgl.Array();
			try
			{
				// Fills the sequence in aggregate order.
				getImportAggregate(entity.getAggregate("segments"), segments);
			}
			catch (java.lang.Exception e)
			{
				// The wrapper carries a corrupt-file message for the user while the cause stays
				// inside it.
				throw new SegmentLoadException(this, e);
			}
			return segments;
		}

		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private class SegmentLoadException:java.lang.RuntimeException
		{
			/// <summary>
			/// The cause, used by printStackTrace and ToString.
			/// </summary>
			private java.lang.Exception originalException;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private ProjectedEdgeSponsor outerSponsor;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public SegmentLoadException(ProjectedEdgeSponsor enclosingType, java.lang.Exception original):base("File corrupt: One of the projected edges failed to load.  Please check your drawing.")
			{
				this.outerSponsor = enclosingType;
				// A null enclosing sponsor throws NullReferenceException after the field has
				// already been assigned.
				if (enclosingType == null)
				{
					throw new System.NullReferenceException();
				}
				originalException = original;
			}
			
			public override void  printStackTrace()
			{
				// Prints the wrapped cause's stack trace instead of this exception's own.
				originalException.printStackTrace();
			}
			
			public override System.String ToString()
			{
				String retString = base.ToString();
				// The result is this exception's text, a newline, then the cause's text.
				retString = new StringBuffer().append(retString).append("\n").append(originalException.ToString()).ToString();
				return retString;
			}
		}
	}
}
