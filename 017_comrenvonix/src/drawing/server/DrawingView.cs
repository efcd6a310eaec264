/*
 * Projects a design onto a drawing sheet as an abstract view and keeps the per-view state that
 * projection needs: display switches, extents, annotation locators and cached projection results.
 * Silhouette edges are built per solid body and stored in memberToProjectedSilhouetteEdgesMap, a
 * two-level map from member guid to face topology index to projected edges, which other views can
 * copy. View breakers and a clipping figure become up to two planar clipping bodies, built on
 * demand and cached until a breaker is added. Work that depends on the view's configuration
 * switches to it with setViewActiveConfiguration and restores the previous one in a finally block.
 */
using System;
using com.renvonix.drawing;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

using com.renvonix.topology;
using com.renvonix.design;
using com.renvonix.topology.server;
using com.renvonix.admin;
using com.renvonix.repository;
using com.renvonix.design.server;
using com.renvonix.server;
using com.renvonix.engineering;
using com.renvonix.drawing.server;
using com.renvonix.engineering.server;

using Math=java.lang.Math;
using Array=com.fenvovio.jgl.Array;
using Guid=com.renvonix.utils.Guid;

namespace com.renvonix.drawing.server
{
	/// <vjs.JavaFlags>0x400</vjs.JavaFlags>
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/drawing/IDrawingView;com/renvonix/geometry/IPlaneProducerXYZ;")]
	public abstract partial class DrawingView : SheetInhabitant, IDrawingView, IPlaneProducerXYZ
	{
		/// <summary>
		/// Holds whatever configuration ID setViewActiveConfiguration returned on the last
		/// activateViewConfiguration call, so that the next call with false can switch back to it.
		/// </summary>
		private java.lang.Integer testTestTest;

		/// <summary>
		/// The three override constants are the distinct bits 1, 2 and 4, so they can be combined
		/// in a single int with bitwise OR and tested independently.
		/// </summary>
		public const int OVERRIDE_HATCH = 1;

		public const int OVERRIDE_AUTO_OFFSET_HATCH_ANGLE = 2;

		public const int OVERRIDE_HATCHING_ANGLE_OFFSET = 4;

		private const double CHARACTER_WIDTH_CONVERTER = 0.141;

		private const double VIEW_TITLE_TEXT_SIZE_FACTOR = 1.33333333 /* 4.0/3.0 */;

		private const int DIAMETER_INDEX = 0;

		private const int TAPPED_THREAD_INDEX = 0;

		private const int THREAD_ANGLE_INDEX = 1;

		private const int THREAD_PLANE_INDEX = 2;

		private static readonly java.lang.Integer THREAD_MAJOR_FACE_ID = new java.lang.Integer(0);

		private static readonly java.lang.Integer THREAD_CAP_FACE_ID = new java.lang.Integer(1);

		/// <summary>
		/// Boxed once in the constructor so it can be handed straight to setViewActiveConfiguration
		/// each time work must run in this view's configuration.
		/// </summary>
		private java.lang.Integer activeConfigurationID;

		private string viewTitle;

		private string viewConfiguratioName;

		/// <vjs.JavaFlags>0</vjs.JavaFlags>
		public bool isProjected;

		/// <vjs.JavaFlags>0</vjs.JavaFlags>
		private Sequence projectedEdges;

		/// <vjs.JavaFlags>0</vjs.JavaFlags>
		private Sequence projectedVertices;

		// used in several locations to map a member guid to a hashmap of silhouette edges
		// indexed by face id
		/// <vjs.JavaFlags>0x4</vjs.JavaFlags>
		public HashMap memberToProjectedSilhouetteEdgesMap;

		/// <summary>
		/// Starts null rather than as an empty sequence, unlike the other adapter collections, so
		/// code reading it has to allow for null.
		/// </summary>
		private HashMap segmentPropertyAdapters;

		private Sequence instancePropertyAdapters;

		/// <summary>
		/// Filled by addViewBreaker; when it is non-empty the view reports two clipping bodies, and
		/// its first element is the annotation whose clipper-2 offset drives the clipping geometry.
		/// </summary>
		private Sequence viewBreakerSet;

		bool aro;// show hidden lines
		bool arp;// show tangent edges
		bool arq;// show with perspective
		bool arr;// show view title
		bool ars;// show exploded
		bool art;// show as flat pattern
		bool aru;// show scale
		bool arv;

		private DetailingOptions overrideDetailingOptions;
		private int overrideFlags;

		private AssemblyExplodedViewAdapter assemblyExplodedViewAdapter;

		private FigureUV clippingFigure;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private Sequence planarClippingBodies;

		private bool projectionDataPendingDelete;

		private bool hasBuiltCenterLines;

		private bool hasBuiltCenterMarks;

		private bool hasBuiltBendCenters;

		private bool hasBuiltCosmeticThreads;

		private bool hasBuiltHoleAnnotations;

		private bool hasBuiltExternalThreadCallouts;

		/// <summary>
		/// Assigned by StgOpenStorage inside getOpDataStreamForVersion and kept after that method
		/// returns; each call replaces the previous storage.
		/// </summary>
		private IStorage rootStorage;

		/// <vjs.JavaFlags>0x1084</vjs.JavaFlags>
		[NonSerialized()]
		public ExtentUV tempEdgeExtents;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private HashMap instancePropertyAdapterMap;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private AssemblyHelper assemblyHelper;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private ProjectionContext projectionContext;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private HashSet bendCenterLocators;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private HashSet centerLineLocators;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private HashSet centerMarkLocators;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private ExtentUV definitionExtents;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private ExtentUV dimensionExtents;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private ExtentUV dimensionExtentsNoPoints;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private ExtentUV clippedExtents;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private Sequence outdatedPrimitives;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private Sequence unresolvedDimensions;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private double autoExplodeDistance;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool hasBuiltDimensions;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private DetailingOptions defaultDetailingOptions;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private ISolidBody flatPatternBody;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private IDesign rootDesign;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool hasCheckedLoadedDesigns;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool hasProjectedLatestDesign;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool hasObsoleteConstituentRvr;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool haveOverridenFHLRequest;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private Sequence tempSegmentPropertyAdapters;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private Sequence tempExistingExternalThreadCallouts;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool isViewReprojectedWithPHL;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool hasCenterLinesFromOlderVersions;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool hasCenterMarksFromOlderVersions;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private bool hasDimensionTextPointsFromOlderVersions;

		/// <vjs.JavaFlags>0x1082</vjs.JavaFlags>
		[NonSerialized()]
		private Sequence originalTextPoints;

		/// <summary>
		/// Passes placement, plane, version and scale to the base class, creates every cached
		/// collection empty, stores the seven display switches in aro through aru, and finally
		/// reads the workspace's explode distance. The workspace lookup comes last because it calls
		/// setAutoExplodeDistance on a fully initialised object.
		/// </summary>
		public DrawingView(DrawingSheet sheet, DetailingOptions detailingOptions, PointUV projectedWorldOrigin, IPlaneProducerXYZ planeProducer, RepositoryVersionReference version, int activeConfigurationID, double scaleNumerator, double scaleDenominator, string viewTitle, bool showHiddenLines, bool showTangentEdges, bool showWithPerspective, bool showViewTitle, bool showExploded, bool showAsFlatPattern, bool showScale)
			: base(sheet, projectedWorldOrigin, planeProducer, version, scaleNumerator, scaleDenominator)
		{
			isProjected = true;
			memberToProjectedSilhouetteEdgesMap = new HashMap();
			segmentPropertyAdapters = null;
			instancePropertyAdapters = new Array();
			viewBreakerSet = new Array();
			// Two null slots, index 0 for the first clipper and index 1 for the second.
			// invalidatePlanarClippingBodies and getPlanarClippingBody both depend on both slots
			// existing.
			planarClippingBodies = new Array(2);
			projectionDataPendingDelete = false;
			tempEdgeExtents = ExtentUV.EMPTY_UV;
			bendCenterLocators = new HashSet();
			centerLineLocators = new HashSet();
			centerMarkLocators = new HashSet();
			definitionExtents = ExtentUV.EMPTY_UV;
			dimensionExtents = ExtentUV.EMPTY_UV;
			dimensionExtentsNoPoints = ExtentUV.EMPTY_UV;
			unresolvedDimensions = new Array();
			// Default used when there is no workspace or the workspace has no "Auto Explode
			// Distance" property.
			autoExplodeDistance = 0.1;
			hasBuiltDimensions = true;

			hasProjectedLatestDesign = false;
			hasObsoleteConstituentRvr = false;

			haveOverridenFHLRequest = false;

			tempSegmentPropertyAdapters = null;

			tempExistingExternalThreadCallouts = new Array();

			isViewReprojectedWithPHL = false;

			hasCenterLinesFromOlderVersions = false;
			hasCenterMarksFromOlderVersions = false;
			hasDimensionTextPointsFromOlderVersions = false;

			originalTextPoints = new Array();

			this.activeConfigurationID = new java.lang.Integer(activeConfigurationID);

			this.defaultDetailingOptions = detailingOptions;
			this.aro = showHiddenLines;
			this.arp = showTangentEdges;
			this.arq = showWithPerspective;
			this.arr = showViewTitle;
			this.ars = showExploded;
			this.art = showAsFlatPattern;
			this.aru = showScale;
			this.viewTitle = viewTitle;

			// Retrieve the autoExplodeDistance from the workspace.
			if (getWorkspace() != null)
			{
				object explodeDistObj = getWorkspace().getProperty("Auto Explode Distance");

				if (explodeDistObj != null)
				{
					// The property value is cast to java.lang.Double, so the workspace must store
					// it as a Double. A value of any other type would make the constructor throw.
					setAutoExplodeDistance(((java.lang.Double)(explodeDistObj)).doubleValue());
				}
			}
		}

		// ************************************************************************
		// 	Inheritable abstract methods
		// ************************************************************************

		/// <summary>
		/// Override this function in concrete subclasses
		/// </summary>
		/// <vjs.JavaFlags>0x402</vjs.JavaFlags>
		public abstract Guid getAssemblyExplodedViewID();

		/// <summary>
		/// Override this function in concrete subclasses
		/// </summary>
		/// <vjs.JavaFlags>0x402</vjs.JavaFlags>
		public abstract DrawingView getReferenceViewLocal();

		/// <summary>
		/// Override this function in concrete subclasses
		/// </summary>
		/// <vjs.JavaFlags>0x402</vjs.JavaFlags>
		public abstract DrawingView getRootReferenceViewLocal();

		/// <summary>
		/// Override this function in concrete subclasses
		/// </summary>
		/// <vjs.JavaFlags>0x404</vjs.JavaFlags>
		public abstract FaceOperationAssociator getTappedHoleFaceOperationPairs();

		/// <summary>
		/// Override this function in concrete subclasses
		/// </summary>
		/// <vjs.JavaFlags>0x404</vjs.JavaFlags>
		public abstract FaceOperationAssociator getHoleMajorFaceOperationPairs();

		/// <summary>
		/// Override this function in concrete subclasses
		/// </summary>
		public abstract int getDesignModelUnits();

		/// <summary>
		/// Override this function in concrete subclasses
		/// </summary>
		public abstract bool mayHaveSectionedFaces();

		// ************************************************************************
		// 	Concrete methods
		// ************************************************************************

		public virtual void activateViewConfiguration(bool toSetActiveConfiguration)
		{
			// Switches the configuration and remembers the one it replaced. With a view
			// configuration of 3 and an active configuration of 1, calling with true activates 3
			// and stores 1; calling with false then activates 1 again and stores 3. Calls are
			// therefore meant to come in true/false pairs.
			testTestTest = setViewActiveConfiguration(toSetActiveConfiguration ? activeConfigurationID : testTestTest);
		}

		public virtual void addViewBreaker(IViewBreaker viewBreaker)
		{
			// Runs in this view's configuration and restores the previous configuration in the
			// finally block, even if one of the updates throws. The steps run in a fixed order:
			// add the breaker, drop the cached clipping bodies, give every visible dimension the
			// new clipper set, then refresh decorators, hole annotations, thread callouts and
			// leaders, and recompute dimension extents last from those results.
			DrawingView thisRef = this;
			java.lang.Integer previousConfigurationID = setViewActiveConfiguration(activeConfigurationID);
			try
			{
				viewBreakerSet.add(viewBreaker);

				// Without this, getPlanarClippingBody would keep returning bodies cached before
				// the breaker existed.
				thisRef.invalidatePlanarClippingBodies();

				Sequence clipperSet = getBoundaryClipperSet();
				com.fenvovio.jgl.ForwardIterator viewDimensionIter = this.getVisibleDimensions().start();
				while (viewDimensionIter.hasMoreElements())
				{
					BlockDimension blockDimension = (BlockDimension)viewDimensionIter.nextElement();
					// Every visible dimension receives the same clipper set object, fetched once
					// before the loop.
					blockDimension.getDimension().setClipperSet(clipperSet);
				}
				thisRef.updateDecoratorPrimitives(false);

				updateHoleAnnotations(null, true, true);

				updateExternalThreadCallouts(true);

				updateAnnotationLeaders();

				// Runs last because the extents are taken from the dimensions and annotations
				// refreshed above.
				thisRef.updateDimensionExtents();
			}
			finally
			{
				setViewActiveConfiguration(previousConfigurationID);
			}
		}

		/// <summary>
		/// Clears the whole silhouette map first and then builds one projected edge per mesh
		/// wrapper, without storing anything in the map. The result is a new list, and the map is
		/// left empty afterwards. A null member maps to Guid.NULL_GUID, so the body and the face
		/// indices come from the design's own body rather than from an assembly member.
		/// </summary>
		public virtual Sequence createProjectedFHLSilhouetteEdgesForMeshes(Sequence silhouetteEdgeMeshDataWrappers, IDesignMember designMember)
		{
			memberToProjectedSilhouetteEdgesMap.clear();
			IDesign design = getDesign();
			com.renvonix.design.server.Design designS = (com.renvonix.design.server.Design)(design);
			TopologyContext topologyContext = designS.getWorkspace().getTopologyContext();
			Guid sourceMemberGuid = Guid.NULL_GUID;
			if (designMember != null)
			{
				sourceMemberGuid = designMember.getGuid();
			}
			ISolidBody sourceBody = getDesignSolidBody(sourceMemberGuid, true);
			Array projectedEdges = new Array();
			com.fenvovio.jgl.ForwardIterator edge_wrapperIter = silhouetteEdgeMeshDataWrappers.start();
			while (edge_wrapperIter.hasMoreElements())
			{
				// Uses get() and advance() instead of nextElement(), so the explicit advance() at
				// the end of the loop is what moves to the next wrapper.
				FacetedSilhouetteEdgeMeshDataWrapper wrapper = (FacetedSilhouetteEdgeMeshDataWrapper)edge_wrapperIter.get();
				int sourceFaceTopologyIndex = topologyContext.findTopologyIndex(
					wrapper.silhouetteFace, sourceBody);
				ProjectedFHLEdge projectedEdge = new ProjectedFHLSilhouetteEdge(
					sourceMemberGuid, sourceFaceTopologyIndex, wrapper);
				projectedEdge.setDrawingView(this);
				projectedEdges.add(projectedEdge);
				edge_wrapperIter.advance();
			}

			Sequence rval = projectedEdges;

			return rval;
		}

		/// <summary>
		/// Works out the viewing direction in the member's local coordinates: the plane normal
		/// taken as a point is the "from" point and the origin is the "to" point, both mapped
		/// through the inverse member transform. A part design uses the identity transform and
		/// Guid.NULL_GUID. The face's edges are stored in that member's face map under
		/// faceTopologyIndex, creating the map on first use.
		/// </summary>
		private java.util.Enumeration createFaceProjectedFHLSilhouetteEdges(IFace sourceFace, int faceTopologyIndex, DesignMember member, ISolidBody sourceBody, bool needParallel)
		{
			PointXYZ projFromPt = null;
			PointXYZ projToPt = null;
			IDesign design = getDesign();
			com.renvonix.design.server.Design designS = (com.renvonix.design.server.Design)(design);
			TopologyContext topologyContext = designS.getWorkspace().getTopologyContext();

			Guid designMemberGuid = null;
			if (design is IDesignPart)
			{
				TransformXYZ worldTransform = TransformXYZ.IDENTITY_TRANSFORM;
				TransformXYZ inverseWorldTransform = worldTransform.invert(); 
				PlaneXYZ projectionPlane = getPlane();
				// Taking the normal as a point together with the origin gives a direction from the
				// normal's tip back through the origin, which is what getFHLSilhouetteEdges
				// receives as from and to.
				projFromPt = inverseWorldTransform.transform(projectionPlane.normal.asPoint());			
				projToPt = inverseWorldTransform.transform(new PointXYZ(0, 0, 0));
				designMemberGuid = Guid.NULL_GUID;
			}
			else
			{
				TransformXYZ memberTransform = member.getTransform();
				TransformXYZ inverseMemberTransform = memberTransform.invert(); 
				PlaneXYZ projectionPlane = getPlane();
				projFromPt = inverseMemberTransform.transform(projectionPlane.normal.asPoint());
				projToPt = inverseMemberTransform.transform(new PointXYZ(0, 0, 0)); 
				designMemberGuid = member.getGuid();
			}

			HashMap projectedEdgesHashedByFaces = 
				(HashMap) memberToProjectedSilhouetteEdgesMap.@get(designMemberGuid);
			if (projectedEdgesHashedByFaces == null)
			{
				projectedEdgesHashedByFaces = new HashMap(true);			// true == suppress duplicates
				memberToProjectedSilhouetteEdgesMap.@add(designMemberGuid, projectedEdgesHashedByFaces);
			}

			Sequence silhouetteEdges = null;
			// Uses the identity transform because projFromPt and projToPt have already been
			// brought into the face's own coordinates.
			silhouetteEdges = sourceFace.getFHLSilhouetteEdges(TransformXYZ.IDENTITY_TRANSFORM, projFromPt, projToPt, needParallel);

			if (silhouetteEdges.size() > 0)
			{  
				com.fenvovio.jgl.ForwardIterator edgeIter = silhouetteEdges.start();
				while (edgeIter.hasMoreElements())
				{
					ISilhouetteEdge silhouetteEdge = (ISilhouetteEdge)
						edgeIter.get();		
					// A value of -1 marks a missing adjacent edge; the same convention is used for
					// the secondary edge and in createBodysProjectedFHLSilhouetteEdges.
					int primaryAdjacentTopologyIndex = -1;
					if (silhouetteEdge.getPrimaryAdjacentEdge() != null)
					{
						primaryAdjacentTopologyIndex = topologyContext.findTopologyIndex(
							silhouetteEdge.getPrimaryAdjacentEdge(), sourceBody);
					}
					
					int secondaryAdjacentTopologyIndex = -1;
					if (silhouetteEdge.getSecondaryAdjacentEdge() != null)
					{
						secondaryAdjacentTopologyIndex = topologyContext.findTopologyIndex(
							silhouetteEdge.getSecondaryAdjacentEdge(), sourceBody);
					}
					
					ProjectedFHLEdge projectedEdge = new ProjectedFHLSilhouetteEdge(designMemberGuid, 
						silhouetteEdge, faceTopologyIndex, primaryAdjacentTopologyIndex, 
						secondaryAdjacentTopologyIndex, silhouetteEdge.getIdentifierIndex());

					projectedEdge.setDrawingView(this);
					projectedEdgesHashedByFaces.@add(new java.lang.Integer(faceTopologyIndex), projectedEdge);

					edgeIter.advance();
				}
				// Returns the entries stored under this face index, including any that were
				// already there before this call.
				return projectedEdgesHashedByFaces.values(new java.lang.Integer(faceTopologyIndex));
			}
			else
			{
				// When the face has no silhouette edges, a boxed 0 is stored under its index so
				// that the face is recorded as processed, and the method returns null.
				// cloneViewsProjectedFHLSilhouetteEdges drops these markers because they are not
				// ProjectedFHLSilhouetteEdge instances.
				projectedEdgesHashedByFaces.@add(
					new java.lang.Integer(faceTopologyIndex),
					new java.lang.Integer(0));

			}

			return null;
		}

		/// <summary>
		/// Asks the whole body for its silhouettes in one call and then files each edge under the
		/// topology index of its own silhouette face. The member's face map is added only when at
		/// least one edge came back, so a body with no silhouettes leaves no entry for its guid.
		/// </summary>
		private void createBodysProjectedFHLSilhouetteEdges(ISolidBody sourceBody, TopologyContext topologyContext,
			Guid sourceMemberGuid, PointXYZ fromPt, PointXYZ toPt, bool needParallel)
		{
			Sequence silhouetteEdges = sourceBody.getFHLSilhouetteEdges(TransformXYZ.IDENTITY_TRANSFORM, 
				fromPt, toPt, needParallel);

			if (silhouetteEdges.size() > 0)
			{
				HashMap projectedEdgesHashedByFaces = 
					new HashMap(true);			// true == suppress duplicates

				com.fenvovio.jgl.ForwardIterator edgeIter = silhouetteEdges.start();
				while (edgeIter.hasMoreElements())
				{
					ISilhouetteEdge silhouetteEdge = (ISilhouetteEdge)
						edgeIter.get();		
					int sourceFaceTopologyIndex = topologyContext.findTopologyIndex(
						silhouetteEdge.getSilhouetteFace(), sourceBody);
					
					int primaryAdjacentTopologyIndex = -1;
					if (silhouetteEdge.getPrimaryAdjacentEdge() != null)
					{
						primaryAdjacentTopologyIndex = topologyContext.findTopologyIndex(
							silhouetteEdge.getPrimaryAdjacentEdge(), sourceBody);
					}
					
					int secondaryAdjacentTopologyIndex = -1;
					if (silhouetteEdge.getSecondaryAdjacentEdge() != null)
					{
						secondaryAdjacentTopologyIndex = topologyContext.findTopologyIndex(
							silhouetteEdge.getSecondaryAdjacentEdge(), sourceBody);
					}
					
					ProjectedFHLEdge projectedEdge = new ProjectedFHLSilhouetteEdge(sourceMemberGuid, 
						silhouetteEdge, sourceFaceTopologyIndex, primaryAdjacentTopologyIndex, 
						secondaryAdjacentTopologyIndex, silhouetteEdge.getIdentifierIndex());

					projectedEdge.setDrawingView(this);
					projectedEdgesHashedByFaces.@add(
						new java.lang.Integer(sourceFaceTopologyIndex), projectedEdge);

					edgeIter.advance();
				}
				memberToProjectedSilhouetteEdgesMap.@add(sourceMemberGuid, projectedEdgesHashedByFaces);
			}
		}

		/// <vjs.JavaFlags>0x4</vjs.JavaFlags>
		public virtual HashMap cloneViewsProjectedFHLSilhouetteEdges(DrawingView targetView)
		{
			// Builds a separate two-level map for targetView and leaves this view's map unchanged.
			// Each edge is copied with shallowCopy and pointed at targetView. Each copy is filed
			// under the face index it reports rather than under the original key. Face markers
			// that are not edges are skipped, so faces with no silhouettes have no entry in the
			// clone.
			HashMap clone = new HashMap();
			for (java.util.Enumeration mapIter = memberToProjectedSilhouetteEdgesMap.keys();
				mapIter.hasMoreElements();)
			{
				// for each member
				Guid memberGuid = (Guid) mapIter.nextElement();
				HashMap fhlProjectedEdgesHashedByFaces = (HashMap) memberToProjectedSilhouetteEdgesMap.@get(memberGuid);
				HashMap copyProjectedEdgesHashedByFaces = new HashMap(true);// true == suppress duplicates
				for (java.util.Enumeration faceIter = fhlProjectedEdgesHashedByFaces.elements();
					faceIter.hasMoreElements();)
				{
					//for each cached face command
					object faceEntry = faceIter.nextElement();
					if (!(faceEntry is ProjectedFHLSilhouetteEdge))
						continue;
					ProjectedFHLSilhouetteEdge fhlSilCmd = (ProjectedFHLSilhouetteEdge) faceEntry;
					ProjectedFHLSilhouetteEdge fhlSilCmdCopy= fhlSilCmd.shallowCopy();
					fhlSilCmdCopy.setDrawingView(targetView);
					
					//cache the copy
					java.lang.Integer faceIndex = new java.lang.Integer(fhlSilCmdCopy.getSilhouetteFaceIndex());
					copyProjectedEdgesHashedByFaces.@add(faceIndex, fhlSilCmdCopy);
				}
				clone.@add(memberGuid, copyProjectedEdgesHashedByFaces);
			}
			return clone;
		}

		/// <vjs.JavaFlags>0x4</vjs.JavaFlags>
		public virtual void createViewsProjectedFHLSilhouetteEdges(ProjectionContext projectionContext, IBusyBodyContextObject busyBodyContextObject)
		{
			// Clears the silhouette map and rebuilds it from scratch. For a part there is one body
			// under Guid.NULL_GUID: the projection context's body if a context is given, otherwise
			// the flattened body for a flat sheet-metal view, otherwise the part's solid body. For
			// an assembly, every member returned for the active configuration is processed, and
			// members without a body are skipped.
			DrawingView thisRef = this;
			memberToProjectedSilhouetteEdgesMap.clear();
			IDesign design = getDesign();
			com.renvonix.design.server.Design designS = (com.renvonix.design.server.Design)(design);
			TopologyContext topologyContext = designS.getWorkspace().getTopologyContext();
			bool showBusy = false;
			// The busy bar appears only when a context object is supplied and there are at least
			// 10 members. With 30 members, divisions is 3.0 and the bar advances at member 3, 6
			// and so on up to 30, giving 10 steps. Above 50 members there are 20 steps; with 120
			// members the bar advances every 6 members.
			int busyTickCount = 10; 
			double divisions = 1;	// number of updates to make to busy bar
			int xx = 0;	//keep track of progress
			if (design is IDesignPart)
			{
				com.renvonix.design.server.DesignPart designPart = (DesignPart)(design);
				ISolidBody sourceBody = null;
				if (projectionContext != null)
				{
					sourceBody = projectionContext.getProjectionBodyByGuid(Guid.NULL_GUID); 
				}
				else
				{
					if (isFlatViewOfSheetMetalPart())
						sourceBody = getFlattenedProjectionBody();
					else
						sourceBody = designPart.getSolidBody();
				}
				
				if (sourceBody != null)
				{
					TransformXYZ worldTransform = TransformXYZ.IDENTITY_TRANSFORM;
					TransformXYZ inverseWorldTransform = worldTransform.invert(); 
					PlaneXYZ projectionPlane = getPlane();
					PointXYZ fromPt = inverseWorldTransform.transform(projectionPlane.normal.asPoint());			
					PointXYZ toPt = inverseWorldTransform.transform(new PointXYZ(0, 0, 0));
					bool needParallel= true;
					thisRef.createBodysProjectedFHLSilhouetteEdges(sourceBody, topologyContext,
						Guid.NULL_GUID, fromPt, toPt, needParallel);
				}
			}
			else
			{
				IDesignAssembly designAssembly =  (IDesignAssembly)(design);
				Sequence memberIter = designAssembly.getAllMembersForDrawings(false, false,       
					new java.lang.Integer(getActiveConfigurationID()));
				if (busyBodyContextObject != null && memberIter.size() >= busyTickCount)
				{
					showBusy = true;
					if (memberIter.size() > 50)
						busyTickCount = 20;
					divisions = (double) memberIter.size() / busyTickCount;
				}
				try
				{
					if (showBusy)
						BusyBodyManager.start(busyBodyContextObject, busyTickCount);
					int nn = 0;
					com.fenvovio.jgl.ForwardIterator userMemberIterBase = memberIter.start();
					while (userMemberIterBase.hasMoreElements())
					{					
						nn++;
						// Advances the bar once each time the member count passes the next
						// multiple of divisions; xx counts how many steps have been consumed.
						if (showBusy && nn - xx * divisions >= divisions)
						{
							xx++;
							BusyBodyManager.consume(busyBodyContextObject);
						}	
						DesignMember assemblyMember =  (DesignMember)(userMemberIterBase.get());		
						ISolidBody sourceBody = null;	
						
						if (projectionContext != null)
						{
							sourceBody = projectionContext.getProjectionBodyByGuid(assemblyMember.getGuid());
						}
						else
						{
							Array processedMembersArray = new Array();
							IDesignPart part = assemblyMember.getPart(new java.lang.Integer(getActiveConfigurationID()), processedMembersArray);
							// getPart fills processedMembersArray, and its first element is taken
							// as the configuration to ask the part's solid body for.
							java.lang.Integer designPartComponent = (java.lang.Integer)processedMembersArray.front();

							sourceBody = part.getSolidBodyForConfiguration(designPartComponent);
						}

						if (sourceBody != null)
						{							
							TransformXYZ worldTransform = TransformXYZ.IDENTITY_TRANSFORM;
							// With a projection context the identity transform is kept. Without
							// one, the view direction is moved into the part's local coordinates
							// through the inverse member transform.
							if (projectionContext == null)
							{
								TransformXYZ memberTransform = assemblyMember.getTransform();
								worldTransform = memberTransform.invert(); 
							}
							
							PlaneXYZ projectionPlane = getPlane();
							PointXYZ fromPt = worldTransform.transform(projectionPlane.normal.asPoint());			
							PointXYZ toPt = worldTransform.transform(new PointXYZ(0, 0, 0));
							bool needParallel = true;
							thisRef.createBodysProjectedFHLSilhouetteEdges(sourceBody, 
								topologyContext, assemblyMember.getGuid(), fromPt, toPt, needParallel);
						}
						userMemberIterBase.advance();
					}
				}
				finally
				{
					// Stopping in finally keeps the busy bar balanced with its start even when
					// projecting a member throws.
					if (showBusy)
						BusyBodyManager.stop(busyBodyContextObject);
				}
			}
		}

		/// <summary>
		/// The hole-operation data that the design of the version keeps in its stored file, or
		/// null when the design is not loaded or its file holds none.
		/// </summary>
		public virtual System.Runtime.InteropServices.ComTypes.IStream getHoleOpDataForVersion(RepositoryVersionReference version)
		{
			return getOpDataStreamForVersion(version, "HOLE_OPERATIONS_DATA");
		}

		/// <summary>
		/// The external-thread data that the design of the version keeps in its stored file, or
		/// null when the design is not loaded or its file holds none.
		/// </summary>
		public virtual System.Runtime.InteropServices.ComTypes.IStream getExternalThreadOpDataForVersion(RepositoryVersionReference version)
		{
			return getOpDataStreamForVersion(version, "EXTERNAL_THREAD_OPERATIONS_DATA");
		}

		/// <summary>
		/// Opens the named stream of the stored file of the version's design, read-only, as
		/// BOMSource does; the file's storage stays in rootStorage.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IStream getOpDataStreamForVersion(RepositoryVersionReference version, string streamName)
		{
			System.Runtime.InteropServices.ComTypes.IStream stream = null;
			// The cast with "as" gives null for a design of any other type, which leads to the
			// same null result as a missing file.
			Design design = getWorkspace().getDesignForVersion(version, false) as Design;
			java.io.File storageFile = (design == null) ? null : design.getWorkspace().getSerializedWorkspaceFile();
			if (storageFile == null || !storageFile.exists())
			{
				return null;
			}
			try
			{
				// The file is opened transacted and read-only without denying other openers. The
				// stream itself is opened with STGM_SHARE_EXCLUSIVE, which structured storage
				// requires for streams.
				Ole32API.StgOpenStorage(storageFile.getAbsolutePath(), null, STGM.STGM_TRANSACTED | STGM.STGM_SHARE_DENY_NONE | STGM.STGM_READ, System.IntPtr.Zero, 0, ref rootStorage);
				rootStorage.OpenStream(streamName, System.IntPtr.Zero, System.Convert.ToUInt32(STGM.STGM_READ | STGM.STGM_SHARE_EXCLUSIVE), 0, ref stream);
			}
			catch (System.Exception)
			{
			}
			return stream;
		}

		/// <summary>
		/// Relies on the two slots created in the constructor. The next getPlanarClippingBody call
		/// rebuilds whichever slot it is asked for.
		/// </summary>
		private void invalidatePlanarClippingBodies()
		{
			planarClippingBodies.put(1, null);
			planarClippingBodies.put(0, null);
		}

		/// <summary>
		/// Compares by reference, so the slot is cleared only if it still holds this exact body; a
		/// body cached later is left alone.
		/// </summary>
		public virtual void removePlanarClippingBody(int indexId, ISolidBody targetBody)
		{
			if (planarClippingBodies.at(indexId) == targetBody)
				planarClippingBodies.put(indexId, null);
		}

		/// <summary>
		/// Breakers take precedence: any breaker gives 2 even when there is also a clipping figure,
		/// a clipping figure alone gives 1, and otherwise the result is 0.
		/// </summary>
		public virtual int getNumberClippingBodies()
		{
			if (viewBreakerSet.size() > 0)
				return 2;
			else if (getClippingFigure() != null)
				return 1;
			else
				return 0;
		}

		/// <summary>
		/// Returns the broken view annotation used for clipping, the first one in viewBreakerSet.
		/// </summary>
		public virtual BrokenViewAnnotation getBrokenViewAnnotationForClipping()
		{			
			// The first breaker has to be a BrokenViewAnnotation for the cast to succeed.
			if (viewBreakerSet.isEmpty())
				return null;
			else
				return (BrokenViewAnnotation) viewBreakerSet.front(); 
		}

		/// <summary>
		/// Returns the cached body for indexId when there is one. Otherwise it combines the view's
		/// clipping figure with the transformed clipper at indexId, turns each into a planar body
		/// on the view plane, intersects them when both exist, and caches the result. When there is
		/// no figure at all it returns null and caches nothing.
		/// </summary>
		public virtual ISolidBody getPlanarClippingBody(int indexId)
		{
			ISolidBody clippingBody = null;

			if (planarClippingBodies.size() > indexId)
				clippingBody = (ISolidBody) planarClippingBodies.at(indexId);

			if (clippingBody != null)
				return clippingBody;
			
			FigureUV clipperFigure1 = null;

			clipperFigure1 = getClippingFigure();
			
			FigureUV clipperFigure2 = null;

			Sequence xformedClipperSet = getTransformedClipperSet();
			if (!xformedClipperSet.isEmpty())
			{
				// Whenever the transformed clipper set is non-empty, it must have an entry at
				// indexId.
				ViewClipper clipper = (ViewClipper) xformedClipperSet.at(indexId);
				clipperFigure2 = clipper.getClippingFigure();
			}

			if (clipperFigure1 != null || clipperFigure2 != null)
			{
				DrawingWorkspace workspace = (DrawingWorkspace)
					getSheet().getOwner().getOwner();
				TopologyContext topologyContext = workspace.getTopologyContext();
				ISolidBody clipperBody1 = null;
				if (clipperFigure1 != null)
				{
					// offset figure1 if this is for clipper2
					if (clipperFigure2 != null && 
						indexId == 1)
					{
						BrokenViewAnnotation brokenViewAnnotation = getBrokenViewAnnotationForClipping();
						VectorUV offsetInSheetSpace = brokenViewAnnotation.getViewClipper2Offset();
						TransformUV viewToSheet = this.viewToSheet().invert();
						// save an extra copy by using start as the translation vector not a duplicate
						// and then using the LineUV.asVector method to produce the translation values
						LineUV translationLine = new LineUV(
							PointUV.ORIGIN_UV, 
							offsetInSheetSpace.asPoint());
						// Transforming a line from the origin and taking its vector cancels the
						// translation part of the transform. If the inverse of viewToSheet()
						// scales by 1/2 and shifts by (10,0), an offset of (4,2) maps to endpoints
						// (10,0) and (12,1), giving the vector (2,1).
						translationLine.applyTransform(viewToSheet);

						offsetInSheetSpace = translationLine.asVector();

						TransformUV backup = TransformUV.newTranslation(
							-offsetInSheetSpace.u, -offsetInSheetSpace.v);
						clipperFigure1.applyTransform(backup);

					}
					clipperBody1 = SolidBodyFactory.getSingleton().newPlanarBodyByFigures(
						null,
						topologyContext, getPlane(), 
						new Array(1, clipperFigure1),
						true);
				}

				ISolidBody clipperBody2 = null;
				if (clipperFigure2 != null)
				{					
					clipperBody2 = SolidBodyFactory.getSingleton().newPlanarBodyByFigures(
						null,
						topologyContext, getPlane(), 
						new Array(1, clipperFigure2),
						true);					
				}

				if (clipperBody1 != null && clipperBody2 != null)
				{
					// When both bodies exist, the clipping region is the part where the clipper
					// figure and the view's clipping figure overlap.
					clippingBody = SolidBodyFactory.getSingleton().intersectBodies(
						topologyContext, clipperBody2, clipperBody1);
				}
				else
				{
					clippingBody = (clipperBody1 != null) ?
						clipperBody1 : clipperBody2;
				}

				// The body is cached in its slot until invalidatePlanarClippingBodies or a
				// matching removePlanarClippingBody clears it.
				planarClippingBodies.put(indexId, clippingBody);
				return clippingBody;
			}
			return null;
		}

		/// <summary>
		/// Returns null when there is no broken view and for index 0, since the first clipper stays
		/// in place. For index 1 it converts the clipper-2 offset from sheet to view units and then
		/// into model space, and returns a pure translation by that amount.
		/// </summary>
		public virtual TransformXYZ getClippedModelTransform(int indexId)
		{
			BrokenViewAnnotation brokenViewAnnotation = getBrokenViewAnnotationForClipping();
			if (brokenViewAnnotation == null)
				return null;

			if (indexId == 0)
				return null;

			VectorUV offsetInSheetSpace = brokenViewAnnotation.getViewClipper2Offset();
			TransformUV viewToSheet = this.viewToSheet().invert();
			// save an extra copy by using start as the translation vector not a duplicate
			// and then using the LineUV.asVector method to produce the translation values
			LineUV translationLine = new LineUV(
				PointUV.ORIGIN_UV, 
				offsetInSheetSpace.asPoint());
			translationLine.applyTransform(viewToSheet);

			offsetInSheetSpace = translationLine.asVector();
					
			PlaneXYZ sheetToModelPlane = getPlane();
			TransformXYZ planeToModelTransform = sheetToModelPlane.asTransform();

			VectorXYZ offsetInModelSpace = new VectorXYZ(
				offsetInSheetSpace.u, 
				offsetInSheetSpace.v, 
				0);

			LineXYZ transformedReferenceLine = new LineXYZ(
				new PointXYZ(0, 0, 0), 
				offsetInModelSpace);

			// The same line trick applies here, so only the plane's orientation moves the offset.
			// For a plane whose u axis maps to x and whose v axis maps to z, a view offset of
			// (2,1) becomes the translation (2,0,1).
			transformedReferenceLine.applyTransform(planeToModelTransform);
			
			offsetInModelSpace = transformedReferenceLine.getEnd().subtract(
				transformedReferenceLine.getStart()).asVector();
			TransformXYZ translation2 = TransformXYZ.newTranslation(
				offsetInModelSpace.x, offsetInModelSpace.y, offsetInModelSpace.z);

			return translation2;
		}

		public virtual IAssemblyExplodedViewAdapter getAssemblyExplodedViewAdapter()
		{
			return assemblyExplodedViewAdapter;
		}

		public virtual Sequence getDecoratingFigures()
		{
			Sequence viewDecoratingFigures = null;
			
			return viewDecoratingFigures;
		}

		public virtual ExtentUV getDefinitionExtents()
		{
			return definitionExtents;
		}

		/// <summary>
		/// Returns the base class's dependent inhabitants unchanged, so the sequence may contain
		/// inhabitants that are not views.
		/// </summary>
		public Sequence getDependentViews()
		{
			return base.getDependentInhabitants();
		}

		/// <summary>
		/// Returns the first dependent SectionView whose defining annotation is the same object as
		/// the given one, compared by reference, or null if there is none.
		/// </summary>
		public virtual SectionView getDependentSectionView(SectionAnnotation annotation)
		{			
			com.fenvovio.jgl.ForwardIterator dependentViewsIter = this.getDependentViews().start();
			while (dependentViewsIter.hasMoreElements())
			{
				object inhabitant = dependentViewsIter.nextElement();
				if (inhabitant is SectionView)
				{
					if (((SectionView)inhabitant).getViewDefinitionAnnotation() == annotation)
					{
						return (SectionView)inhabitant;
					}
				}
			}
			return null;
		}
	}
}
