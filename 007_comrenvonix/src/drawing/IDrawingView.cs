/*
 * Declares a projected drawing view. It exposes its design, version, configuration and
 * exploded-view data, the clipping bodies and clipper sets that trim it, and the projected edges,
 * vertices and hatches it holds, along with the display switches it reports. Members and projected
 * FHL edges are looked up by Guid. The can/find pairs at the end let a caller test whether a
 * center decorator, thread, hole annotation or thread callout can be made for an edge and face,
 * and find existing ones. It extends ISheetInhabitant and IPlaneProducerXYZ.
 */
using System;
namespace com.renvonix.drawing
{
	public interface IDrawingView:ISheetInhabitant, com.renvonix.geometry.IPlaneProducerXYZ
	{
		/// <summary>
		/// A plain fraction of one tenth, so applied to a size of 50 it gives 5.
		/// </summary>
		public const double ACTIVE_VIEW_RECT_OFFSET_FACTOR = 0.1;
		void activateViewConfiguration(bool toSetActiveConfiguration);
		bool canBreakView();
		double getAutoExplodeDistance();
		com.renvonix.drawing.IAssemblyExplodedViewAdapter getAssemblyExplodedViewAdapter();
		com.renvonix.design.IAssemblyExplodedView getAssemblyExplodedView();
		/// <summary>
		/// getPlanarClippingBody, removePlanarClippingBody and getClippedModelTransform are all
		/// keyed by the same int indexId, and getNumberClippingBodies gives how many bodies there
		/// are.
		/// </summary>
		com.renvonix.topology.ISolidBody getPlanarClippingBody(int indexId);
		void  removePlanarClippingBody(int indexId, com.renvonix.topology.ISolidBody targetBody);
		int getNumberClippingBodies();
		com.renvonix.geometry.TransformXYZ getClippedModelTransform(int indexId);
		com.fenvovio.jgl.Sequence getBoundaryClipperSet();
		/// <summary>
		/// The overload with includeDetailViewClipper lets the caller choose whether a detail-view
		/// clipper is part of the returned set.
		/// </summary>
		com.fenvovio.jgl.Sequence getBoundaryClipperSet(bool includeDetailViewClipper);
		com.renvonix.geometry.FigureUV getClippingFigure();
		com.fenvovio.jgl.Sequence getClipperSet();
		com.fenvovio.jgl.Sequence getDecoratingFigures();
		com.renvonix.design.IDesign getDesign();
		com.renvonix.geometry.ExtentUV getDefinitionExtents();
		int getDesignModelUnits();
		com.renvonix.repository.RepositoryVersionReference getDesignVersion();
		com.fenvovio.jgl.Sequence getDependentViews();
		com.renvonix.design.IDesignDimension getDesignDimension(com.renvonix.engineering.DimensionUV dimension);
		com.fenvovio.jgl.Sequence getEdgeSegmentsByLineStyle(com.renvonix.geometry.LineStyle lineStyle, com.renvonix.engineering.EntityLayerManager layerManager);
		com.fenvovio.jgl.Sequence getEdgeSegmentLineStyles(com.renvonix.engineering.EntityLayerManager layerManager);
		com.renvonix.geometry.ExtentUV getExtents();
		com.renvonix.geometry.ExtentUV getEdgeExtents();
		com.renvonix.topology.ISolidBody getFlattenedProjectionBody();
		com.fenvovio.jgl.Sequence getHatches();
		bool getHasProjectedLatestDesign();
		com.fenvovio.jgl.Sequence getHiddenMembers();
		com.renvonix.engineering.Hatch getRootHatch();
		com.renvonix.engineering.IAnnotationHolder getIFigureProducerHolder();
		bool getIsProjected();
		com.renvonix.design.IDesignMember getMember(com.renvonix.utils.Guid memberGuid);
		bool getMemberCanSectionCut(com.renvonix.utils.Guid memberGuid);
		/// <summary>
		/// Re-declares ISheetInhabitant.getMovementVector with the same signature, hiding it. One
		/// implicit implementation satisfies both, but explicit implementations must be written for
		/// each interface.
		/// </summary>
		com.renvonix.geometry.VectorUV getMovementVector(com.renvonix.geometry.VectorUV RawMovement);
		com.fenvovio.jgl.Pair getPHLProjectedData();
		com.renvonix.geometry.PlaneXYZ getPlane();
		com.fenvovio.jgl.Sequence getProjectedEdges();
		int getProjectedEdgeCount();
		/// <summary>
		/// FHL silhouette edges are fetched per member Guid, while getProjectedEdges and
		/// getProjectedVertices take no member.
		/// </summary>
		com.fenvovio.jgl.Sequence getProjectedFHLSilhouetteEdges(com.renvonix.utils.Guid memberGuid);
		com.renvonix.geometry.VectorXYZ getViewVector(com.renvonix.design.IDesignMember targetMember);
		com.renvonix.geometry.TransformXYZ getProjectedMemberTransform(com.renvonix.design.IDesignMember member);
		com.fenvovio.jgl.Sequence getProjectedVertices();
		IDrawingView getReferenceView();
		com.fenvovio.jgl.Sequence getTransformedClipperSet();
		double getUnitConvertedScale();
		com.renvonix.engineering.Annotation getViewDefinitionAnnotation();
		String getViewTitle();
		/// <summary>
		/// An int configuration id, whereas IDrawingSheet.getDesignVersionConfigID returns a
		/// java.lang.Integer.
		/// </summary>
		int getActiveConfigurationID();
		bool isFlatViewOfSheetMetalPart();
		bool mayHaveSectionedFaces();
		void  setHasCheckedLoadedDesigns(bool hasCheckedLoadedDesigns);
		/// <summary>
		/// These display queries take no arguments; the same-named methods on
		/// IDrawingSessionReplicated take a view and a bool.
		/// </summary>
		bool showAsFlatPattern();
		bool showExploded();
		bool showExplodedViewAuxData();
		bool showHiddenLines();
		bool showScale();
		bool showTangentEdges();
		bool showViewTitle();
		bool showWithPerspective();
		/// <summary>
		/// Every can/find member takes the same triple of edge, face and source member Guid, but
		/// the results differ. Center and hole lookups return one object, while thread and callout
		/// lookups return a Sequence.
		/// </summary>
		bool canCreateCenterDecorator(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		com.renvonix.engineering.IDecoratorPrimitive findCenterDecorativePrimitiveForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		bool canCreateInternalThread(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		bool canCreateExternalThread(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		com.fenvovio.jgl.Sequence findInternalThreadForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		com.fenvovio.jgl.Sequence findExternalThreadForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		bool canCreateHoleAnnotation(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		com.renvonix.engineering.IAnnotationHolder findHoleAnnotationForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		bool canCreateExternalThreadCallout(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
		com.fenvovio.jgl.Sequence findExternalThreadCalloutsForEdge(com.renvonix.topology.IEdge edgeTarget, com.renvonix.topology.IFace faceTarget, com.renvonix.utils.Guid sourceMemberGuid);
	}
}
