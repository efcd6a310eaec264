/*
 * Builds and manages the scene for drawing sheets on a GeometryCanvas, and turns mouse picks into
 * drawing objects. The constructor registers one sponsor for each kind of drawing object, such as
 * sheets, views, part instances, dimensions, hatches and tagged fields, each keyed by its source
 * type. It then sets the canvas to flat shading without perspective and creates the helper frames.
 * Picking goes from findBestObject to the base class's hit test, and falls back to findBestView
 * when nothing is hit. findPickedObject then reads the selection filter, a bitmask built from the
 * mesh priority constants, to decide whether a hit becomes a part instance, a whole view, a view
 * topology instance or the raw source. getDraftingComponent maps sheet content to its owning
 * drafting component; getAllDraftingComponents and isGuidePrimitive are built on it.
 */
namespace com.renvonix.drawing.ui
{
	using Class = java.lang.Class;
	using Integer = java.lang.Integer;
	
	using DrawingTableAdapter = com.renvonix.drawing.client.DrawingTableAdapter;
	using TableBoundaryAdapter = com.renvonix.drawing.client.TableBoundaryAdapter;
	using TableCellAdapter = com.renvonix.drawing.client.TableCellAdapter;
	using ViewDesignInstance = com.renvonix.drawing.client.ViewDesignInstance;
	using ViewEdgeInstance = com.renvonix.drawing.client.ViewEdgeInstance;
	using ViewPartInstance = com.renvonix.drawing.client.ViewPartInstance;
	using ViewTopologyInstance = com.renvonix.drawing.client.ViewTopologyInstance;
	using BSplineModificationPlugin = com.renvonix.engineering.app.BSplineModificationPlugin;
	using ComponentFrameAdapter = com.renvonix.engineering.ui.ComponentFrameAdapter;
	using TaggedFieldAdapter = com.renvonix.engineering.ui.TaggedFieldAdapter;
	using IDesignMember = com.renvonix.design.IDesignMember;
	using TimeStampedTopology = com.renvonix.design.ui.TimeStampedTopology;
	using TopologyFrameBuilder = com.renvonix.design.ui.TopologyFrameBuilder;
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using ColorScheme = com.renvonix.utils.ColorScheme;
	using ExtentUV = com.renvonix.geometry.ExtentUV;
	using LineStyle = com.renvonix.geometry.LineStyle;
	using PointUV = com.renvonix.geometry.PointUV;
	using GeometryCanvas = com.renvonix.ui.directX.GeometryCanvas;
	using GeometryPickPath = com.renvonix.ui.directX.GeometryPickPath;
	using IVisualAdapter = com.renvonix.ui.directX.IVisualAdapter;
	using MeshAdapter = com.renvonix.ui.directX.MeshAdapter;
	using Array = com.fenvovio.jgl.Array;
	using Container = com.fenvovio.jgl.Container;
	using DList = com.fenvovio.jgl.DList;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using HashMap = com.fenvovio.jgl.HashMap;
	using HashSet = com.fenvovio.jgl.HashSet;
	using Sequence = com.fenvovio.jgl.Sequence;
	using SList = com.fenvovio.jgl.SList;
	using Pair = com.fenvovio.jgl.Pair;
	using HatchPattern = com.renvonix.geometry.HatchPattern;
	using DraftingContext = com.renvonix.drawing.client.DraftingContext;
	using DrawingContext = com.renvonix.drawing.client.DrawingContext;
	using Guid = com.renvonix.utils.Guid;
	using Profile = com.renvonix.utils.Profile;
	using ClientContext = com.renvonix.client.ClientContext;
	using IReferencePointUV = com.renvonix.constraint.IReferencePointUV;
	using DraftingListener = com.renvonix.drawing.app.DraftingListener;
	using IRedlineHolder = com.renvonix.engineering.IRedlineHolder;
	using ConstraintSymbol = com.renvonix.engineering.ConstraintSymbol;
	using IBlockComponent = com.renvonix.engineering.IBlockComponent;
	using IBlockDefinition = com.renvonix.engineering.IBlockDefinition;
	using IBlockDimension = com.renvonix.engineering.IBlockDimension;
	using IBlockInstance = com.renvonix.engineering.IBlockInstance;
	using IBlockPrimitive = com.renvonix.engineering.IBlockPrimitive;
	using ITaggedFieldDefinition = com.renvonix.engineering.ITaggedFieldDefinition;
	using IAnnotationHolder = com.renvonix.engineering.IAnnotationHolder;
	using DetailingConstants = com.renvonix.engineering.DetailingConstants;
	using EntityLayerManager = com.renvonix.engineering.EntityLayerManager;
	using Hatch = com.renvonix.engineering.Hatch;
	using IPrimitive = com.renvonix.engineering.IPrimitive;
	using LineManager = com.renvonix.engineering.LineManager;
	using TaggedFieldInstance = com.renvonix.engineering.TaggedFieldInstance;

	public sealed partial class DrawingSceneBuilder : com.renvonix.engineering.ui.SceneBuilder
	{
		/// <summary>
		/// A view frame that the conditional view specializer brings up to date.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterface]
		public interface IConditionalUpdate
		{
			/// <summary>
			/// The updateTaggedFieldInstances argument is an int rather than a bool.
			/// </summary>
			void updateState(bool viewHasChanged, int updateTaggedFieldInstances, bool updateMeshData, bool repositionDimension, com.renvonix.utils.IBusyBodyContextObject busyBodyContextObject);
		}

		/// <summary>
		/// A frame that holds annotations: their set frame and the unscaled frame they are drawn in.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterface]
		public interface IAnnotationFrame
		{
			com.renvonix.ui.directX.FrameAdapter getAnnotationSetFrame();

			com.renvonix.ui.directX.FrameAdapter getUnscaledFrame();
		}

		// Mesh priorities of the drawing's frames, one bit each (GeometryCanvas.debugMeshAdapterID
		// names them in the same order).
		public const int BOMVIEW_MESH_PRIORITY = 1, VIEWEXTENTS_MESH_PRIORITY = 2, PART_MESH_PRIORITY = 4, HATCH_MESH_PRIORITY = 8,
			ANNOTATION_MESH_PRIORITY = 16, REDLINE_MESH_PRIORITY = 32, CENTER_MARKS_PRIORITY = 64, VISIBLE_MESH_PRIORITY = 128,
			DIMENSION_MESH_PRIORITY = 256, HIDDEN_MESH_PRIORITY = 512, VIEWVERTICES_MESH_PRIORITY = 1024, SKETCH_MESH_PRIORITY = 2048,
			FHL_FACE_MESH_PRIORITY = 4096, FHL_TOPOLOGY_EDGE_MESH_PRIORITY = 8192, FHL_SILHOUETTE_EDGE_MESH_PRIORITY = 16384,
			TEXT_NOTE_MESH_PRIORITY = 32768;
		// Which tagged field instances an update refreshes.
		public const int DO_NOT_UPDATE_TAG_INSTANCES = 0, UPDATE_DESIGN_TAG_INSTANCES = 1, UPDATE_NON_DESIGN_TAG_INSTANCES = 2;
		// A part of this many topology items or more is shown by its extent box alone.
		public const long PART_USE_BOX_SIZE_THRESHOLD = 100000;
		/// <summary>Depth in a pick path of the configured part instance wrapper: view (6), hidden-line set, clipping body wrapper (9), then the part.</summary>
		private const int PART_INSTANCE_WRAPPER_INDEX = 10;

		// Colors of the current scheme, set by setSchemeColors.
		public static int BACKGROUND_COLOR, VIEWEXTENTS_COLOR, ACTIVE_VIEW_RECT_COLOR, HIDDEN_COLOR, VISIBLE_COLOR, HATCH_COLOR,
			TRUE_HATCH_COLOR, DIMENSION_COLOR, ANNOTATION_COLOR, SHEET_SIZE_COLOR;

		private SheetViewer viewer;
		/// <summary>
		/// Hides the base class's context field with the drawing-specific type. The same object is
		/// passed to the base constructor and then stored here, so both fields refer to one
		/// context.
		/// </summary>
		private new DrawingContext context;
		/// <summary>
		/// Public, so code outside the builder can reach the topology frame builder passed to the
		/// constructor.
		/// </summary>
		public TopologyFrameBuilder topologyBuilder;
		/// <summary>
		/// Sheet searched by findBestView; while it is null, findBestView returns null without
		/// testing anything.
		/// </summary>
		private IDrawingSheet activeSheet;
		/// <summary>
		/// Wrapper of the active sheet; highlightActiveDraftingComponent forwards to it without a
		/// null check.
		/// </summary>
		private DrawingSheetWrapper activeSheetWrapper;
		/// <summary>
		/// The one block definition frame currently hidden; setHiddenDefinition shows the old one
		/// again before replacing it.
		/// </summary>
		private BlockDefinitionWrapper hiddenDefinition;
		private SheetsUpdateHelper sheetsUpdateHelper;
		private DrawingFramedObserver highlightObserver, rolloverObserver;
		public IDrawingView viewBeingSegmented;
		public bool recreateDimensionBitmaps;
		private bool showExtents, deferredRedraw, drv;
		/// <summary>
		/// Starts as ExtentUV.EMPTY_UV; getOverallExtents returns this field as is.
		/// </summary>
		public ExtentUV overallExtents;
		/// <summary>
		/// Maps each block dimension to its view dimension; getDraftingComponent and
		/// getViewDimension read it.
		/// </summary>
		public HashMap viewDimensionsMap;
		private HashSet updatedSolidBodies, updatedConfiguredPartInstanceIdentifiers;
		private HatchPattern hatchPattern;
		private LineManager linePatternManager;
		private com.renvonix.geometry.LinePattern hiddenLinePattern, centerLinePattern;
		private Sequence pendingNotes;
		private com.renvonix.utils.FactorySponsor drawingSheetSponsor;
		private com.renvonix.utils.FactorySponsor drawingViewSponsor;
		private com.renvonix.utils.FactorySponsor configuredPartSponsor;
		private com.renvonix.utils.FactorySponsor orientedPartSponsor;
		private com.renvonix.utils.FactorySponsor silhouetteEdgeSponsor;
		private com.renvonix.utils.FactorySponsor clippingBodySponsor;
		private com.renvonix.utils.FactorySponsor bomViewSponsor;
		private com.renvonix.utils.FactorySponsor drawingTableSponsor;
		private com.renvonix.utils.FactorySponsor tableBoundarySponsor;
		private com.renvonix.utils.FactorySponsor tableCellSponsor;
		private com.renvonix.utils.FactorySponsor imageViewSponsor;
		private ProjectedSegmentSponsor projectedSegmentSponsor;
		private ProjectedVertexSponsor projectedVertexSponsor;
		private BlockDefinitionSponsor blockDefinitionSponsor;
		private com.renvonix.utils.FactorySponsor primitiveSponsor;
		private BlockInstanceSponsor blockInstanceSponsor;
		private ReferencePointSponsor referencePointSponsor;
		private RedlineSponsor redlineSponsor;
		private AnnotationSponsor annotationSponsor;
		private HatchSponsor hatchSponsor;
		private com.renvonix.utils.FactorySponsor viewDimensionSponsor;
		private com.renvonix.utils.FactorySponsor taggedFieldSponsor;
		private TaggedFieldInstanceSponsor taggedFieldInstanceSponsor;
		/// <summary>
		/// The base constructor runs first with the canvas and context. The sponsors are then
		/// created, the fields are set, the canvas mode is chosen, and the grid, rollover,
		/// highlight, arrow and preview frames are set up last.
		/// </summary>
		public DrawingSceneBuilder(SheetViewer viewer, DrawingContext context, GeometryCanvas canvas, TopologyFrameBuilder topologyBuilder) : base(canvas, context)
		{
			showExtents = false;
			overallExtents = ExtentUV.EMPTY_UV;
			viewDimensionsMap = new HashMap();
			updatedSolidBodies = new HashSet();
			updatedConfiguredPartInstanceIdentifiers = new HashSet();
			hatchPattern = DetailingConstants.DEFAULT_HATCH_PATTERN;
			linePatternManager = new LineManager();
			// The hidden and center line patterns are looked up by id once, from a line manager
			// owned by this builder.
			hiddenLinePattern = linePatternManager.getPatternById("DASHED");
			centerLinePattern = linePatternManager.getPatternById("CENTER");
			pendingNotes = new Array();
			deferredRedraw = false;
			drawingSheetSponsor = new DrawingSheetWrapperSponsor(this, Class.FromType(typeof(IDrawingSheet)));
			drawingViewSponsor = new DrawingViewWrapperSponsor(this, Class.FromType(typeof(IDrawingView)));
			configuredPartSponsor = new ConfiguredPartInstanceWrapperSponsor(this, Class.FromType(typeof(ConfiguredPartInstanceIdentifier)));
			orientedPartSponsor = new OrientedPartInstanceWrapperSponsor(this, Class.FromType(typeof(OrientedPartInstanceIdentifier)));
			silhouetteEdgeSponsor = new SilhouetteEdgeMeshAdapterSponsor(this, Class.FromType(typeof(IProjectedFHLSilhouetteEdge)));
			clippingBodySponsor = new PlanarClippingBodyWrapperSponsor(this, Class.FromType(typeof(DrawingViewPlanarClippingBodyIdentifier)));
			bomViewSponsor = new BOMViewWrapperSponsor(this, Class.FromType(typeof(IBOMView)));
			drawingTableSponsor = new DrawingTableFrameAdapterSponsor(this, Class.FromType(typeof(DrawingTableAdapter)));
			tableBoundarySponsor = new TableBoundaryFrameAdapterSponsor(this, Class.FromType(typeof(TableBoundaryAdapter)));
			tableCellSponsor = new TableCellFrameAdapterSponsor(this, Class.FromType(typeof(TableCellAdapter)));
			imageViewSponsor = new ImageViewWrapperSponsor(this, Class.FromType(typeof(IImageView)));
			projectedSegmentSponsor = new ProjectedSegmentSponsor(this, Class.FromType(typeof(IProjectedSegment)));
			projectedVertexSponsor = new ProjectedVertexSponsor(this, Class.FromType(typeof(IProjectedVertex)));
			blockDefinitionSponsor = new BlockDefinitionSponsor(this, Class.FromType(typeof(IBlockDefinition)));
			// Unlike the other sponsors, the primitive and block instance sponsors also take the
			// canvas, a null argument and the value 2.
			primitiveSponsor = new BlockComponentSponsor(this, this.canvas, null, Class.FromType(typeof(IPrimitive)), 2);
			blockInstanceSponsor = new BlockInstanceSponsor(this, this.canvas, null, Class.FromType(typeof(IBlockInstance)), 2);
			referencePointSponsor = new ReferencePointSponsor(this, Class.FromType(typeof(IReferencePointUV)));
			redlineSponsor = new RedlineSponsor(this, Class.FromType(typeof(IRedlineHolder)));
			annotationSponsor = new AnnotationSponsor(this, Class.FromType(typeof(IAnnotationHolder)));
			hatchSponsor = new HatchSponsor(this, Class.FromType(typeof(Hatch)));
			viewDimensionSponsor = new DimensionSponsor(this, Class.FromType(typeof(ViewDimension)));
			taggedFieldSponsor = new TaggedFieldDefinitionSponsor(this, Class.FromType(typeof(ITaggedFieldDefinition)));
			taggedFieldInstanceSponsor = new TaggedFieldInstanceSponsor(this, Class.FromType(typeof(TaggedFieldInstance)));

			this.viewer = viewer;
			this.context = context;
			this.topologyBuilder = topologyBuilder;

			canvas.setPerspective(false);
			canvas.setFlatShading(true);

			// The viewport mode is changed only when the advanced render state is exactly 1.
			if (ApplicationContext.getAdvancedRenderState() == 1)
			{
				canvas.setViewportMode(16);
			}

			setupGridFrame();
			setupRolloverFrames();
			setupHighlightFrames();
			setupArrowFrame();
			setupPreviewFrames();
		}

		/// <summary>
		/// Returns the visible inhabitant of the active sheet whose extents, grown by 10% of their
		/// largest dimension, contain the grid point under the cursor. A currently selected
		/// inhabitant wins at once; otherwise the first match in iteration order is kept. For
		/// example, if views A then B both contain the point and only B is selected, B is returned;
		/// if neither is selected, A is returned.
		/// </summary>
		public ISheetInhabitant findBestView(int currentX, int currentY)
		{
			if (activeSheet == null)
			{
				return null;
			}

			PointUV gridPoint = getGridPoint(currentX, currentY, false);
			ISheetInhabitant bestView = null;
			Sequence selectedElements = getContext().getCurrentSelectedElements();

			for (ForwardIterator inhabitants = activeSheet.getInhabitants().start(); !inhabitants.atEnd();)
			{
				ISheetInhabitant current = (ISheetInhabitant) inhabitants.nextElement();
				// The margin lets a click just outside a view's edge still find it.
				ExtentUV selectionExtent = current.getExtents().expandAsRatioOfMaximumDimension(0.1d);

				if (!current.getVisible()|| !selectionExtent.includes(gridPoint))
				{
					continue;
				}

				if (selectedElements.contains(current))
				{
					bestView = current;
					break;
				}

				if (bestView == null)
				{
					bestView = current;
				}
			}

			return bestView;
		}

		/// <summary>
		/// The base hit test comes first; the sheet inhabitant search runs only when it finds
		/// nothing and the caller asked for views.
		/// </summary>
		public override object findBestObject(int currentX, int currentY, bool findBestView, int selectionFilter)
		{
			object @object = base.findBestObject(currentX, currentY, findBestView, selectionFilter);

			if (@object == null)
			{
				if (findBestView)
				{
					@object = this.findBestView(currentX, currentY);
				}
			}

			return @object;
		}

		/// <summary>
		/// Maps a pick path to the object a click should select. The last frame is the mesh that
		/// was hit, and frame 6 holds the drawing view. When parts are selectable, a hit on an edge
		/// becomes its part instance, or the matching sub-part of an assembly instance, and the
		/// mesh id is reset to PART_MESH_PRIORITY. Otherwise the whole view is returned if only
		/// views are selectable or the view is too small to pick inside. After that, edges and
		/// silhouette edges are resolved further, and any other hit returns the mesh's own source.
		/// </summary>
		public override object findPickedObject(GeometryPickPath pickPath)
		{
			DrawingSceneBuilder outerInstance = this;

			int count = pickPath.countFrames() - 1;
			IVisualAdapter frame = pickPath.getFrame(count);

			if (selectParts())
			{
				object source = frame.getSource();
				ViewDesignInstance partInstanceId = null;
				Guid memberGuid = null;

				// Projected segments and silhouette edges carry their view and member guid, so the
				// part instance comes from the context without walking the pick path.
				if (source is IProjectedSegment || source is IProjectedFHLSilhouetteEdge)
				{
					IProjectedTopology projectedTopology = (IProjectedTopology) source;
					partInstanceId = context.getViewDesignInstance(projectedTopology.getDrawingView());
					memberGuid = projectedTopology.getMemberGuid();
				}
				else if (pickPath.getMeshID() == FHL_TOPOLOGY_EDGE_MESH_PRIORITY)
				{
					object topology = null;
					ViewTopologyInstance viewTopology = null;

					// Frame 6 is read only when the path is deep enough to hold it.
					if (pickPath.countFrames() > 6)
					{
						topology = pickPath.getFrame(6).getSource();
					}

					if (topology is IDrawingView)
					{
						viewTopology = (ViewTopologyInstance) outerInstance.getViewTopologyInstance(pickPath, (IDrawingView)topology);
					}

					if (viewTopology is ViewEdgeInstance)
					{
						partInstanceId = viewTopology.getPart();
						IDesignMember member = ((ViewPartInstance) partInstanceId).getMember();

						if (member != null)
						{
							memberGuid = member.getGuid();
						}
					}
				}

				// A single part is returned directly. For a non-part instance, its sub-parts are
				// searched for the one whose member guid matches the hit edge's. If none matches,
				// control falls through to the view-level checks below.
				if (partInstanceId != null && partInstanceId.isPart())
				{
					// 4 equals PART_MESH_PRIORITY, so later code treats the hit as a part.
					pickPath.overrideMeshID(4);
					return partInstanceId;
				}
				else if (partInstanceId != null)
				{
					Container subparts = new SList();
					partInstanceId.collectAllSubParts(subparts);

					for (ForwardIterator it = subparts.start(); it.hasMoreElements();)
					{
						ViewPartInstance subpart = (ViewPartInstance) it.nextElement();
						IDesignMember member = subpart.getMember();

						if (member != null && member.getGuid().Equals(memberGuid))
						{
							pickPath.overrideMeshID(4);
							return subpart;
						}
					}
				}
			}

			int meshId = pickPath.getMeshID();
			object topOfPickPathSource = null;

			// A mesh id of 0 leaves topOfPickPathSource null, which skips the view-level checks.
			if (pickPath.countFrames() > 6 && meshId != 0)
			{
				topOfPickPathSource = pickPath.getFrame(6).getSource();
			}

			if (topOfPickPathSource is ISheetInhabitant)
			{
				ISheetInhabitant v = (ISheetInhabitant) topOfPickPathSource;

				if (selectOnlyViews() || !pickInsideView(v))
				{
					// 2 equals VIEWEXTENTS_MESH_PRIORITY, so the pick is reported as the view
					// itself.
					pickPath.overrideMeshID(2);
					return v;
				}
			}

			// For a view extents mesh, the object is the source of the frame just above the hit
			// mesh, not the mesh itself.
			if (meshId == 2)
			{
				return pickPath.getFrame(count - 1).getSource();
			}

			if (meshId == FHL_TOPOLOGY_EDGE_MESH_PRIORITY)
			{
				if (topOfPickPathSource is IDrawingView)
				{
					return getViewTopologyInstance(pickPath, (IDrawingView) topOfPickPathSource);
				}
			}
			else if (meshId == FHL_SILHOUETTE_EDGE_MESH_PRIORITY)
			{
				object source = frame.getSource();

				if (source is IProjectedFHLSilhouetteEdge)
				{
					// Frame 9 is the clipping body wrapper. When it is not a clipping body, the
					// edge gets -1 as its clipping region id.
					object pickSource = pickPath.getFrame(9).getSource();
					int clippingRegionId = -1;

					if (pickSource is DrawingViewPlanarClippingBodyIdentifier)
					{
						clippingRegionId = ((DrawingViewPlanarClippingBodyIdentifier) pickSource).getClippingRegionId();
					}

					((IProjectedFHLSilhouetteEdge) source).setClippingRegionId(clippingRegionId);

					return source;
				}
			}

			return frame.getSource();
		}

		/// <summary>
		/// Resolves a hit mesh to the context's topology instance for the view. It unwraps a
		/// time-stamped topology, takes the member from the part instance wrapper frame, and takes
		/// the clipping region from frame 9 (-1 when absent). It reads frames 9 and
		/// PART_INSTANCE_WRAPPER_INDEX directly, so the pick path must reach that depth. It returns
		/// null when the mesh has no source.
		/// </summary>
		private object getViewTopologyInstance(GeometryPickPath pickPath, IDrawingView view)
		{
			int count = pickPath.countFrames() - 1;
			IVisualAdapter frame = pickPath.getFrame(count);

			object topology = null;
			IDesignMember member = null;

			topology = ((MeshAdapter) frame).getSource();

			if (topology is TimeStampedTopology)
			{
				topology = ((TimeStampedTopology) topology).topology;
			}

			object pickPathPartInstance = pickPath.getFrame(PART_INSTANCE_WRAPPER_INDEX).getSource();

			if (pickPathPartInstance is DrawingPartInstanceIdentifier)
			{
				member = ((DrawingPartInstanceIdentifier) pickPathPartInstance).getMember();
			}

			object pickPathClippingRegion = pickPath.getFrame(9).getSource();
			int clippingRegionId = -1;

			if (pickPathClippingRegion is DrawingViewPlanarClippingBodyIdentifier)
			{
				clippingRegionId = ((DrawingViewPlanarClippingBodyIdentifier) pickPathClippingRegion).getClippingRegionId();
			}

			if (topology != null)
			{
				return context.getViewTopologyInstance(view, member, topology, clippingRegionId);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Both the annotation bit (16) and the text note bit must be set; a filter of 16 alone
		/// returns false.
		/// </summary>
		public bool canSelectAnnotations()
		{
			return ((getSelectionFilter() & 16) == 16) && ((getSelectionFilter() & TEXT_NOTE_MESH_PRIORITY) == TEXT_NOTE_MESH_PRIORITY);
		}

		public bool canSelectDimensions()
		{
			return ((getSelectionFilter() & DIMENSION_MESH_PRIORITY) == DIMENSION_MESH_PRIORITY);
		}

		public bool canSelectSketches()
		{
			return ((getSelectionFilter() & SKETCH_MESH_PRIORITY) == SKETCH_MESH_PRIORITY);
		}

		/// <summary>
		/// Tests the PART_MESH_PRIORITY bit.
		/// </summary>
		private bool selectParts()
		{
			return ((getSelectionFilter() & 4) == 4); 
		}

		/// <summary>
		/// True only when the filter is exactly the view extents bit; 2 plus any other bit returns
		/// false.
		/// </summary>
		public bool selectOnlyViews()
		{
			return ((getSelectionFilter() == 2));
		}

		/// <summary>
		/// The drawing scene builder has its own color scheme, obtained from the
		/// user's profile
		/// </summary>
		public override ColorScheme getColorScheme()
		{
			// The scheme is read from the "Current Color Scheme" entry of the drawing color scheme
			// profile. If the profile is missing or the entry is not a ColorScheme, the drawing
			// default is returned.
			Profile profile = (Profile) ClientContext.getSingleton().getUserProfile().getValue("DRAWING_COLOR_SCHEME_KEY");

			if (profile != null)
			{
				object colorSchemeR = profile.getValue("Current Color Scheme");

				if (colorSchemeR is ColorScheme)
				{
					return (ColorScheme) colorSchemeR;
				}
			}

			return ColorScheme.getDrawingDefaultScheme();
		}

		public override int getSketchNodeColor(ColorScheme sourceColorScheme)
		{
			// The fixed value returned below is used when the option is not an Integer.
			object colorObj = context.getGeneralOptionInteger("Drawing Sketch Node Color");

			if (colorObj is Integer)
			{
				return ((Integer) colorObj).intValue();
			}

			return -8355712;
		}

		public override Pair getSketchNodeImageIdInfo(bool useMediumNodeSize)
		{
			// The medium node size forces size 3 and skips the option. If the option is not an
			// Integer, size 1 is used.
			object nodeSizeObject = useMediumNodeSize ? new Integer(3) : context.getGeneralOptionInteger("Drawing Sketch Node Size");

			if (nodeSizeObject is Integer)
			{
				return getSketchNodeImageIdInfo(((Integer) nodeSizeObject).intValue());
			}

			return getSketchNodeImageIdInfo(1);
		}

		/// <summary>
		/// Groups container elements by their owning drafting component, each mapped to a DList in
		/// iteration order. Elements with no component are dropped. With returnblockEntities set,
		/// the sketch entity of each element is stored instead of the element, while grouping still
		/// uses the original element. For example, x and y owned by A and z owned by B give A→[x,
		/// y] and B→[z].
		/// </summary>
		public HashMap getAllDraftingComponents(Container container, bool returnblockEntities)
		{
			HashMap returnMap = new HashMap();

			for (ForwardIterator i = container.start(); !i.atEnd();)
			{
				object blockInhabitant = i.nextElement();
				IDraftingComponent draftingComponent = getDraftingComponent(blockInhabitant);
				if (draftingComponent == null)
				{
					continue;
				}

				if (returnblockEntities)
				{
					blockInhabitant = DrawingContext.getSketchEntity(blockInhabitant);
				}

				DList blockInhabitants = (DList) returnMap.get(draftingComponent);

				if (blockInhabitants == null)
				{
					// The first element found for a component creates its list; later elements are
					// appended.
					blockInhabitants = new DList(1, blockInhabitant);

					returnMap.add(draftingComponent, blockInhabitants);
				}
				else
				{
					blockInhabitants.add(blockInhabitant);
				}
			}

			return returnMap;
		}

		/// <summary>
		/// Tries each kind of sheet content in a fixed order. A container is replaced by its first
		/// element. View dimensions give their owner; block dimensions go through
		/// viewDimensionsMap. Block components, constraint symbols (by their primitive), tagged
		/// field definitions and reference points go through the owner of their canvas frame.
		/// Projected topology gives its drawing view. A B-spline point gives the active drafting
		/// component when the canvas listener is a DraftingListener. Anything else, or a lookup
		/// that finds no frame, returns null.
		/// </summary>
		public IDraftingComponent getDraftingComponent(object blockInhabitant)
		{
			if (blockInhabitant is Container)
			{
				blockInhabitant = ((Container) blockInhabitant).start().get();
			}

			if (blockInhabitant is IViewDimension)
			{
				return ((IViewDimension)blockInhabitant).getOwner();
			}

			if (blockInhabitant is IBlockDimension)
			{
				// A block dimension with no map entry falls through to the later checks instead of
				// returning at once.
				IViewDimension frameAdapter = (IViewDimension) viewDimensionsMap.get(blockInhabitant);

				if (frameAdapter != null)
				{
					return frameAdapter.getOwner();
				}
			}

			if (blockInhabitant is IBlockComponent)
			{
				ComponentFrameAdapter frameAdapter = (ComponentFrameAdapter) canvas.findVisualForObject(blockInhabitant);

				if (frameAdapter != null)
				{
                    return (IDraftingComponent)frameAdapter.getOwner();
				}
			}

			if (blockInhabitant is ConstraintSymbol)
			{
				object primitive = ((ConstraintSymbol) blockInhabitant).getPrimitive();
				ComponentFrameAdapter frameAdapter = (ComponentFrameAdapter) canvas.findVisualForObject(primitive);

				if (frameAdapter != null)
				{
                    return (IDraftingComponent)frameAdapter.getOwner();
				}
			}

			if (blockInhabitant is ITaggedFieldDefinition)
			{
				TaggedFieldAdapter frameAdapter = (TaggedFieldAdapter) canvas.findVisualForObject(blockInhabitant);

				if (frameAdapter != null)
				{
                    return (IDraftingComponent)frameAdapter.getOwner();
				}
			}

			if (blockInhabitant is IReferencePointUV)
			{
				ReferencePointFrameAdapter frameAdapter = (ReferencePointFrameAdapter) canvas.findVisualForObject(blockInhabitant);

				if (frameAdapter != null)
				{
					return frameAdapter.getOwner();
				}
			}

			if (blockInhabitant is IProjectedSegment)
			{
				return ((IProjectedSegment) blockInhabitant).getDrawingView();
			}
			else if (blockInhabitant is IProjectedVertex)
			{
				return ((IProjectedVertex) blockInhabitant).getDrawingView();
			}
			else if (blockInhabitant is IProjectedFHLSilhouetteEdge)
			{
				return ((IProjectedFHLSilhouetteEdge) blockInhabitant).getDrawingView();
			}
			else if (blockInhabitant is ViewTopologyInstance)
			{
				return ((ViewTopologyInstance) blockInhabitant).getOwner().getView();
			}
			else if (blockInhabitant is BSplineModificationPlugin.BSplinePoint && getCanvas().getListener() is DraftingListener)
			{
				return ((DraftingContext)((DraftingListener)getCanvas().getListener()).getContext()).getActiveDraftingComponent();
			}

			return null;
		}

		public HatchPattern getHatchPattern()
		{
			return hatchPattern;
		}

		/// <summary>
		/// Builds a new layer manager from the drawing's entity layers on every call, so repeated
		/// calls repeat that work.
		/// </summary>
		public EntityLayerManager getLayerManager()
		{
			EntityLayerManager layerManager = new EntityLayerManager(false);

			layerManager.setEntityLayers(context.getDrawing().getEntityLayers());

			return layerManager;
		}

		public override double getLeaderScaleFactor()
		{
			return getSceneScaleFactor();
		}

		/// <summary>
		/// Returns the extents of the contents of the canvas in WCS coordinates.
		/// </summary>
		public ExtentUV getOverallExtents()
		{
			return overallExtents;
		}

		public override double getSceneScaleFactor()
		{
			GeometryCanvas canvas = getCanvas();

			// While printing, the print scale replaces the on-screen scale, so text and leader
			// sizes follow the printed output.
			return (!canvas.isPrinting()) ? canvas.getScaleFactor() : (canvas.getPrintScale());
		}

		public override double getSceneTextScaleFactor()
		{
			// There are roughly 72 points in an inch and roughly 25.4 mm's in an inch
			return ((getSceneScaleFactor() * 25.4) / 72d);
		}

		/// <summary>
		/// Chooses an entity layer id from the segment's visibility. Visibility 1 maps to -3 when
		/// the segment is tangent with state 1, and to -2 otherwise; any other visibility maps to
		/// 3. The weight is taken from that layer's line style, or 0 when the layer has no style.
		/// </summary>
		public double getSegmentLineWeight(IProjectedSegment segment)
		{
			int id = segment.getVisibility();

			if (id == 1)
			{
				if ((segment.isTangent()) && (segment.getState() == 1))
				{
					id = -3;
				}
				else
				{
					id = -2;
				}
			}
			else
			{
				id = 3;
			}

			LineStyle geoLineStyle = getLayerManager().getEntityLayerById(id).getLineStyle();

			return ((geoLineStyle == null) ? 0.0d : geoLineStyle.getWeight());
		}

		public IViewDimension getViewDimension(IBlockDimension blockDimension)
		{
			// The map value is cast to ViewDimension, so only that class can be stored in
			// viewDimensionsMap.
			return (ViewDimension) viewDimensionsMap.get(blockDimension);
		}

		public override bool isForDrawings()
		{
			return true;
		}

		/// <summary>
		/// A null view or one with empty tight extents counts as pickable inside. Otherwise height
		/// plus width, times the scene scale, must be at least 70. For example, a 20 by 10 view at
		/// scale 2 gives 60, so false is returned and the whole view is picked.
		/// </summary>
		public bool pickInsideView(ISheetInhabitant view)
		{
			if (view == null)
			{
				return true;
			}

			ExtentUV extents = view.getTightExtents();

			if (!extents.isEmpty())
			{
				double extentSize = extents.getHeight() + extents.getWidth();

				if ((extentSize * getSceneScaleFactor()) < 70d)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Only one definition is hidden at a time: the previous one is shown again first. A
		/// definition with no frame on the canvas leaves nothing hidden. The canvas is invalidated
		/// in every case.
		/// </summary>
		public void setHiddenDefinition(IBlockDefinition definition)
		{
            GeometryCanvas canvas = getCanvas();

            if (hiddenDefinition != null)
            {
                hiddenDefinition.setHidden(false);
            }

            hiddenDefinition = (BlockDefinitionWrapper)canvas.findFrameForObject(definition);

            if (hiddenDefinition != null)
            {
                hiddenDefinition.setHidden(true);
            }

            canvas.invalidate();
		}

		public void highlightActiveDraftingComponent(IDraftingComponent activeDraftingComponent)
		{
            activeSheetWrapper.highlightActiveDraftingComponent(activeDraftingComponent);
		}

		/// <summary>
		/// Returns false when the primitive has no owning drafting component; otherwise checks that
		/// component's guide primitives.
		/// </summary>
		public bool isGuidePrimitive(IBlockPrimitive primitive)
		{
			IDraftingComponent draftingComponent = getDraftingComponent(primitive);

			if (draftingComponent != null)
			{
				return (draftingComponent.getBlockDefinition().getGuidePrimitives().contains(primitive));
			}

			return false;
		}

		/// <summary>
		/// Passes true as the third argument of the three-argument overload and returns its result.
		/// </summary>
		public bool updateDrawingContext(object @event, bool recreateViews)
		{
			bool lostSelections = updateDrawingContext(@event, recreateViews, true);

			return lostSelections;
		}
	}
}
