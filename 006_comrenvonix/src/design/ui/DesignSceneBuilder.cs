/*
 * Builds and maintains the 3D scene for the current design on a GeometryCanvas. It keeps one child
 * frame of the scene frame per kind of object (parts, reference geometry, sketches, annotations,
 * dimensions, threads, exploded views) and refills them in updateDesignContext. It also resolves
 * picks and hot spots back to design objects according to the selection mode, pushes view mode,
 * visibility and silhouette changes to the per-part and per-surface wrapper frames, and sizes the
 * camera from the design extents. The highlight, rollover and current-plane observers are
 * refreshed after any change that alters what the frames show.
 */
namespace com.renvonix.design.ui
{

	using com.renvonix.client;
	using com.renvonix.design;
	using com.renvonix.design.client;
	using com.renvonix.design.sketchXYZ;
	using com.renvonix.engineering;
	using com.renvonix.engineering.ui;
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	using LString = com.renvonix.executive.locale.LString;
	using ISolidBody = com.renvonix.topology.ISolidBody;

	/// <summary>
	/// Builds the 3D scene for a design instance.
	/// </summary>

	public sealed partial class DesignSceneBuilder : SceneBuilder
	{
		/// <summary>
		/// The design context that supplies the current and root designs, the parts, the
		/// show-status flags and the busy-body progress context used throughout.
		/// </summary>
		private DesignContext context;

		/// <summary>The sketch, 2D or 3D, whose figure the scene leaves out while it is being edited.</summary>
		internal object hiddenSketch;

		/// <summary>Scheme colours, read from the colour scheme by setSchemeColors.</summary>
		internal static int BACKGROUND_COLOR, BACKGROUND_BOTTOM_COLOR, ANNOTATION_COLOR, DIMENSION_COLOR, REFERENCE_COLOR,
			OTHER_REFERENCE_COLOR, SKETCH_COLOR, COSMETIC_THREAD_COLOR, SHADED_COLOR, WIREFRAME_COLOR,
			DESIGN_SECTION_VIEW_COLOR, SURFACES_COLOR, UNBENT_BENDS_COLOR;

		/// <summary>
		/// Per-type sponsors, each built in the constructor with this builder and the class of
		/// object it handles.
		/// </summary>
		private FactorySponsor annotationSponsor, axisInstanceSponsor, coordinateSystemSponsor, cosmeticThreadSponsor,
			designSketchSponsor, designSketchXYZSponsor, displayAxisSponsor, partInstanceSponsor, planeInstanceSponsor,
			pointInstanceSponsor, redlineSponsor, surfaceInstanceSponsor, taggedFieldDefinitionSponsor, trailSegmentSponsor,
			vertexInstanceSponsor;

		/// <summary>
		/// Used by sortPick instead of the base ordering when the view mode is
		/// PRIORITY_PICK_VIEW_MODE and the display is not coarse.
		/// </summary>
		private com.fenvovio.jgl.BinaryPredicate priorityPickSortPredicate;

		/// <summary>
		/// Changed only through setShowSilhouetteEdges, which also rebuilds the silhouettes of
		/// every part.
		/// </summary>
		private bool showSilhouettes;

		/// <summary>The design's extents before the scene transform, as last given to the canvas.</summary>
		private ExtentXYZ lastDesignExtents;
		/// <summary>
		/// Owns the face sets of solid bodies; getFaceSet just forwards to it.
		/// </summary>
		private TopologyFrameBuilder topologyBuilder;
		private DesignSceneViewer viewer;
		/// <summary>
		/// Arrow frames registered through addToArrowFrameCollection and removed with
		/// removeFromArrowFrameCollection.
		/// </summary>
		private SList arrowFrameCollection;
		private bool defaultSizeReferenceGeometry;
		/// <summary>
		/// The last mode passed to setViewMode(int); compared there so an unchanged mode does no
		/// work.
		/// </summary>
		private int currentViewMode;
		private bool refinementsWereSet;
		private int segmentsPerCircle;
		/// <summary>
		/// Base for getAxisExtent and getPlaneExtent; starts at 25.
		/// </summary>
		private double visibleSpan;
		/// <summary>
		/// Put back to 1 whenever a view mode is applied to parts.
		/// </summary>
		private int edgePenWidth;
		private TransformXYZ currentDesignTransform;
		/// <summary>
		/// Its magnitude scales the dimension arrows in getDimensionArrowScale.
		/// </summary>
		private ScaleFactor currentUnitScaleFactor;
		/// <summary>
		/// Cleared each time view mode or part visibility is pushed to the parts.
		/// </summary>
		private com.fenvovio.jgl.HashSet updatedSolidBodies;
		private com.fenvovio.jgl.Array previousSurfaceBodies;
		private LineManager lineManager;
		private HashMap designExtentsMap;
		private FrameAdapter rootFrame;
		private FrameAdapter currentPlaneFrame;
		/// <summary>
		/// Null until set elsewhere; updateViewingExtents then falls back to a cube sized from the
		/// canvas span and uses the origin as the rotation point.
		/// </summary>
		private ExtentXYZ designExtents;
		/// <summary>
		/// Extra extents collected through addExtents during one updateViewingExtents pass; that
		/// method resets it to null first.
		/// </summary>
		private ExtentXYZ addOnExtents;
		private bool coarseDisplay;
		private DesignFramedObserver currentPlaneObserver;
		private DesignFramedObserver highlightObserver;
		private DesignFramedObserver rolloverObserver;
		private FrameAdapter originGlyphFrame;
		private FrameAdapter xyLabelFrame;
		private FrameAdapter yzLabelFrame;
		private FrameAdapter zxLabelFrame;
		private FrameAdapter partSetFrame;
		private FrameAdapter rootAxisSetFrame;
		private FrameAdapter rootPlaneSetFrame;
		private FrameAdapter rootPointSetFrame;
		private FrameAdapter rootSurfaceSetFrame;
		private FrameAdapter coordinateSystemSetFrame;
		private FrameAdapter annotationSetFrame;
		private FrameAdapter redlineSetFrame;
		private FrameAdapter dimensionSetFrame;
		private FrameAdapter sketchSetFrame;
		private FrameAdapter sketchXYZSetFrame;
		private FrameAdapter cosmeticThreadSetFrame;
		private FrameAdapter explodedViewSetFrame;
		/// <summary>
		/// Content types given to the collection frames: solid geometry (parts, surfaces) and
		/// reference objects (everything else).
		/// </summary>
		private const int GEOMETRY_CONTENT_TYPE = 4;
		private const int REFERENCE_CONTENT_TYPE = 5;

		/// <summary>
		/// Distinct bit values written into the pick path by findPickedObject; assemblyFilters and
		/// partFilters repeat them as the literals 1, 2, 4 and 8, so changing one means changing
		/// both.
		/// </summary>
		private const int SUBASSEMBLY_MESH_ID = 1;
		private const int SURFACE_MESH_ID = 2;
		private const int PART_MESH_ID = 4;
		private const int FEATURE_MESH_ID = 8;

		private const int DIMENSION_COLOR_INDEX = 5;
		private const int DEFAULT_SKETCH_NODE_SIZE = 4;
		/// <summary>
		/// The view mode in which picks are ordered by priority first.
		/// </summary>
		private const int PRIORITY_PICK_VIEW_MODE = 2;

		public DesignSceneBuilder(DesignSceneViewer viewer, GeometryCanvas canvas, DesignContext context, TopologyFrameBuilder topologyBuilder) : base(canvas, context)
		{
			// Working state starts in fixed defaults: view mode 1, one segment per circle, span
			// 25, pen width 1 and identity transform and scale.
			arrowFrameCollection = new SList();
			defaultSizeReferenceGeometry = false;
			showSilhouettes = defaultShowSilhouettes;
			currentViewMode = 1;
			refinementsWereSet = false;
			segmentsPerCircle = 1;
			visibleSpan = 25;
			edgePenWidth = 1;
			currentDesignTransform = TransformXYZ.IDENTITY_TRANSFORM;
			currentUnitScaleFactor = ScaleFactor.IDENTITY_SCALEFACTOR;
			updatedSolidBodies = new com.fenvovio.jgl.HashSet();
			previousSurfaceBodies = new com.fenvovio.jgl.Array();
			lineManager = new LineManager();
			// Each sponsor below is given this builder and the runtime class of the interface or
			// type it sponsors.
			priorityPickSortPredicate = new PriorityPickSortPredicate_class(this);
			trailSegmentSponsor = new TrailSegmentSponsor(this, java.lang.Class.FromType(typeof(ITrailSegment)));
			coordinateSystemSponsor = new CoordinateSystemSponsor(this, java.lang.Class.FromType(typeof(CoordinateSystemXYZ)));
			displayAxisSponsor = new DisplayAxisSponsor(this, java.lang.Class.FromType(typeof(DisplayAxis)));
			planeInstanceSponsor = new PlaneInstanceSponsor(this, java.lang.Class.FromType(typeof(PlaneInstance)));
			axisInstanceSponsor = new AxisInstanceSponsor(this, java.lang.Class.FromType(typeof(AxisInstance)));
			pointInstanceSponsor = new PointInstanceSponsor(this, java.lang.Class.FromType(typeof(PointInstance)));
			annotationSponsor = new AnnotationSponsor(this, java.lang.Class.FromType(typeof(IAnnotationHolder)));
			redlineSponsor = new RedlineSponsor(this, java.lang.Class.FromType(typeof(IRedlineHolder)));
			partInstanceSponsor = new PartInstanceSponsor(this, java.lang.Class.FromType(typeof(PartInstance)));
			surfaceInstanceSponsor = new SurfaceInstanceSponsor(this, java.lang.Class.FromType(typeof(SurfaceInstance)));
			taggedFieldDefinitionSponsor = new TaggedFieldSponsor(this, java.lang.Class.FromType(typeof(ITaggedFieldDefinition)));
			addOnExtents = null;

			this.context = context;
			this.topologyBuilder = topologyBuilder;
			this.viewer = viewer;

			designExtentsMap = new HashMap();

			// The canvas root is kept apart from the scene frame; the collection frames below hang
			// from the scene frame.
			rootFrame = canvas.getRoot();

			canvas.setViewportMode(3);

			// create the collection frames from the SceneBuilder's root level scene frame
			FrameAdapter sceneFrame = getSceneFrame();
			// Every collection frame is a direct child of the scene frame, tagged as geometry or
			// reference content; the redline set also overrides colours.
			partSetFrame = sceneFrame.newChild();
			partSetFrame.setContentType(GEOMETRY_CONTENT_TYPE);
			rootAxisSetFrame = sceneFrame.newChild();
			rootAxisSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			rootPlaneSetFrame = sceneFrame.newChild();
			rootPlaneSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			rootPointSetFrame = sceneFrame.newChild();
			rootPointSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			rootSurfaceSetFrame = sceneFrame.newChild();
			rootSurfaceSetFrame.setContentType(GEOMETRY_CONTENT_TYPE);

			coordinateSystemSetFrame = sceneFrame.newChild();
			coordinateSystemSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			annotationSetFrame = sceneFrame.newChild();
			annotationSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			redlineSetFrame = sceneFrame.newChild();
			redlineSetFrame.setColorOverride(true);
			redlineSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			dimensionSetFrame = sceneFrame.newChild();
			dimensionSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			sketchSetFrame = sceneFrame.newChild();
			sketchSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			sketchXYZSetFrame = sceneFrame.newChild();
			sketchXYZSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			cosmeticThreadSetFrame = sceneFrame.newChild();
			cosmeticThreadSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			explodedViewSetFrame = sceneFrame.newChild();
			explodedViewSetFrame.setContentType(REFERENCE_CONTENT_TYPE);

			// The grid, highlight, rollover, arrow and preview setup follow the collection frames;
			// rollover setup needs the highlight frames to exist first.
			setupGridFrame();

			//  setup highlight frames
			setupHighlightFrames();

			//	setup Rollover Frames - this won't be used until the   HighlightFrames have been created
			setupRolloverFrames();

			//setup the arrow frame - esp. for expression editor
			setupArrowFrame();

			// The current-plane frame lives in the canvas's volatile set, ignores the z-buffer and
			// is never picked, so it draws over the model without catching clicks.
			currentPlaneFrame = canvas.getVolatileSet().newChild();
			currentPlaneFrame.setZBufferOverride(true);
			currentPlaneFrame.setSkipPick(true);
			currentPlaneFrame.setContentType(REFERENCE_CONTENT_TYPE);

			//set up the preview frames
			setupPreviewFrames();
		}

		public void addExtents(ExtentXYZ extents)
		{
			// The first caller stores its extents as they are; each later one is combined with
			// them through ExtentXYZ.add, so several add-ons accumulate into one box.
			if (object.ReferenceEquals(addOnExtents, null))
			{
				addOnExtents = extents;
			}
			else
			{
				addOnExtents = extents.add(addOnExtents);
			}
		}

		public void addToArrowFrameCollection(FrameAdapter inputArrowFrame)
		{
			arrowFrameCollection.add(inputArrowFrame);
		}

		public override object findHotSpotObject(HotSpot hotSpot)
		{
			// In part-selection mode a hot topology instance stands for its owning part; any other
			// source is returned unchanged.
			object src = hotSpot.getSource();
			return ((src is TopologyInstance) && selectParts() ? ((MatingInstance) src).getOwner() : src);
		}

		public override object findPickedObject(GeometryPickPath pickPath)
		{
			// Imprecise picks are dropped unless they hit the face mesh.
			if (!pickPath.isPrecise() && (pickPath.getMeshID() != FACE_MESH_PRIORITY))
			{
				return null;
			}

			// The last frame of the path holds the picked primitive; deeper frames are reached by
			// index from the top.
			int fcnt = pickPath.countFrames();
			IVisualAdapter adap = pickPath.getLastFrame();
			object uobj = adap.getSource();

			// There are cases where we get the VisualAdapter with the source of TimeStampedTopology, but it is not valid.
			// Look for that case and bail out before doing the work that goes along with it.

			if ((fcnt > 5)
				&& (uobj is TimeStampedTopology)
				&& (!getRestrictedPick() || ((TimeStampedTopology) uobj).isValid()))
			{
				// With a valid or unrestricted topology hit and more than five frames, the frame
				// at index 5 decides the result: a part, or else a surface at index 6.
				IVisualAdapter adapTemp = pickPath.getFrame(5);
				object pickSrc = adapTemp.getSource();
				if (pickSrc is PartInstance)
				{
					// The selection mode is tested in order parts, subassemblies, then features or
					// topology; the first that holds wins, and the mesh ID is rewritten to match
					// the kind of object returned.
					if (selectParts())
					{
						//This is only required here, otherwise we need to adjust the MeshID on exit
						pickPath.overrideMeshID(PART_MESH_ID);
						return pickSrc;
					}
					else if (selectSubAssemblies())
					{
						pickPath.overrideMeshID(SUBASSEMBLY_MESH_ID);
						// A part whose assembly is dedicated to it gives no subassembly; otherwise
						// its inclusion is looked up in the current design, which must then be an
						// assembly.
						if(((PartInstance)pickSrc).isDedicatedAssemblyOwner())
						{
							return null;
						}
						else
						{
							IDesignInclusion inc = ((PartInstance)pickSrc).getMember().getInclusion();
							AssemblyInstance ai = (AssemblyInstance)context.getCurrentDesign();
							InclusionInstance ii = ai.findInclusion(inc);
							if (object.ReferenceEquals(ii, null))
								return null;
							else
								return ii.getIncludedDesign();
						}
					}
					else
					{
						PartInstance part = (PartInstance) pickSrc;
						// Feature mode returns the design state whose state ID equals that of the
						// picked topology; the mesh ID is set to FEATURE_MESH_ID as soon as the
						// loop visits a state.
						if (selectFeatures())
						{
							int stateID = ((TimeStampedTopology) uobj).topology.getStateID();
							for (ForwardIterator each = part.getDesign().getStates().start(); each.hasMoreElements(); )
							{
								IDesignState state = (IDesignState) each.nextElement();
								pickPath.overrideMeshID(FEATURE_MESH_ID);
								if (stateID == state.getStateID())
								{
									return state;
								}
							}
						}

						// The part's vertices, edges and faces are refreshed before the topology
						// is mapped to its topology instance.
						part.updateVertices();
						part.updateEdges();
						part.updateFaces();

						return ((PartInstance) pickSrc).findTopologyInstance(((TimeStampedTopology) uobj).topology);
					}
				}
				else if (context.getShowStatus("Show Surfaces") && (pickPath.countFrames() > 6))
				{
					// The part can be missing in some cases when we are zoomed in and exploded so we look for the surface.

					IVisualAdapter adapTempSurface = pickPath.getFrame(6);
					// Surfaces are considered only while "Show Surfaces" is on and the path is
					// deep enough to have frame 6.
					object pickSrcSurface = adapTempSurface.getSource();
					if (pickSrcSurface is SurfaceInstance)
					{
						if (selectSurfaces())
						{
							pickPath.overrideMeshID(SURFACE_MESH_ID);
							return pickSrcSurface;
						}
						else
						{
							// Outside surface-selection mode the hit maps to the surface's
							// topology instance instead of the surface itself.
							return ((SurfaceInstance) pickSrcSurface).findTopologyInstance(((TimeStampedTopology) uobj).topology);
						}
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			else
			{
				// Look for the case of a surface with topology being hot - case: a scarf cut that has been exploded along its axis.
				if (context.getShowStatus("Show Surfaces") && (pickPath.countFrames() > 6))
				{
					IVisualAdapter adapTempSurface2 = pickPath.getFrame(6);
					object pickSrcSurface2 = adapTempSurface2.getSource();
					if (pickSrcSurface2 is SurfaceInstance)
					{
						if (selectSurfaces())
						{
							pickPath.overrideMeshID(SURFACE_MESH_ID);
							return pickSrcSurface2;
						}
						return ((!(uobj is TimeStampedTopology)) ?  uobj :  ((SurfaceInstance) pickSrcSurface2).findTopologyInstance(((TimeStampedTopology) uobj).topology));
					}
				}
			}

			// Only this tail can reach the code below: a cosmetic thread operation is replaced by
			// its design state.
			if (uobj is IExternalCosmeticThreadOperation)
			{
				uobj = ((IDesignOperation) uobj).getState();
			}
			else if (uobj is java.lang.Character)
			{
				// text editing mode
				int textIndex = pickPath.countFrames() - 6;
				// A character hit belongs to text being edited; the text frame sits six levels
				// above the end of the path, so with 9 frames the index is 3, and if that frame is
				// not a text primitive the pick gives null.
				if (textIndex > 0)
				{
					IVisualAdapter adapTemp = pickPath.getFrame(textIndex);
					if (adapTemp is TextPrimitiveFrameAdapter)
					{
						return adapTemp.getSource();
					}
				}
				uobj = null;
			}

			return uobj;
		}

		public bool pickSurfaces()
		{
			// Always false here.
			return false;
		}

		public override double getDimensionArrowScale()
		{
			// For example, a magnitude of 1 and a visible span of 50 give 50 / ARROW_SCALE_FACTOR;
			// the arrows grow as the view zooms out.
			return currentUnitScaleFactor.magnitude * getCanvas().getVisibleSpan() / DIMENSION_ARROW_SCALE_FACTOR;
		}

		public ExtentXYZ getDesignExtents()
		{
			return designExtents;
		}

		public DesignSceneViewer getDesignSceneViewer()
		{
			return viewer;
		}

		public double getAxisExtent()
		{
			// With the default span of 25 this gives 20.25.
			return 0.81 * visibleSpan;
		}

		public override ColorScheme getColorScheme()
		{
			// Both a missing colour scheme profile and a value that is not a ColorScheme lead to
			// the default scheme.
			Profile displayColorSchemeProfile = (Profile) ClientContext.getSingleton().getUserProfile().getValue("DESIGN_COLOR_SCHEME_KEY");

			if (displayColorSchemeProfile == null)
			{
				return ColorScheme.getDefaultScheme();
			}
			object scheme = displayColorSchemeProfile.getValue("Current Color Scheme");

			return (scheme is ColorScheme ?  (ColorScheme) scheme : ColorScheme.getDefaultScheme());
		}

		public override Pair getSketchNodeImageIdInfo(bool useMediumNodeSize)
		{
			// check the user's pref (which is global)
			object useLarger = (useMediumNodeSize ? new java.lang.Integer(3) : context.getGeneralOptionInteger("Design Sketch Node Size"));

			if (useLarger is java.lang.Integer)
			{
				return getSketchNodeImageIdInfo(((java.lang.Integer) useLarger).intValue());
			}
			else
			{
				return getSketchNodeImageIdInfo(DEFAULT_SKETCH_NODE_SIZE);
			}
		}

		public override int getDimensionColor()
		{
			// Read from the current scheme on each call, so a scheme change takes effect without
			// caching.
			return getColorScheme().getColor(DIMENSION_COLOR_INDEX);
		}

		public FrameAdapter getFaceSet(ISolidBody solidBody)
		{
			return topologyBuilder.getFaceSet(solidBody);
		}

		/// <summary>
		/// Retrieve the visible color of an instance
		/// </summary>

		/// <param name="part"> the instance whose color we are to retrieve                                     </param>
		/// <returns> the current color of that instance                                                 </returns>

		public int getPartColor(PartInstance part)
		{
			// The part's frame on the canvas is its DesignPartInstanceWrapper, which knows the
			// colour actually drawn.
			DesignPartInstanceWrapper wrapper = (DesignPartInstanceWrapper) getCanvas().findFrameForObject(part);

			return wrapper.getVisibleColor();
		}

		/// <summary>
		/// Calculates the display distance of a design plane from the visible span
		/// </summary>
		public double getPlaneExtent()
		{
			// With the default span of 25 this gives 16.825, a little less than the axis extent of
			// 20.25.
			return 0.673 * visibleSpan;
		}

		public double getUnitBasedExtents()
		{
			// A fixed value of 17.78, independent of the span.
			return 7 * 2.54;
		}


		/* Frames  */

		public FrameAdapter getCoordinateSystemFrame()
		{
			// These getters hand out the collection frames themselves, so callers add to or clear
			// the live scene.
			return coordinateSystemSetFrame;
		}

		public FrameAdapter getPointFrame()
		{
			return rootPointSetFrame;
		}

		public FrameAdapter getSurfaceFrame()
		{
			return rootSurfaceSetFrame;
		}

		/// <summary>Silhouettes are off until the user's general options turn them on (DesignSceneViewer).</summary>
		private static readonly bool defaultShowSilhouettes = false;

		/// <summary>Dimension arrows are scaled to the visible span as the other arrows are (SceneBuilder.ARROW_SCALE_FACTOR).</summary>
		private const double DIMENSION_ARROW_SCALE_FACTOR = ARROW_SCALE_FACTOR;

		/// <summary>The filters the selection filter page lists (command name, filter bits), for assemblies and parts.</summary>
		private static readonly Sequence assemblyFilters = newFilters(new string[] { "CMD_FILTER_ASSEMBLY", "CMD_FILTER_PART", "CMD_FILTER_FACE", "CMD_FILTER_EDGE", "CMD_FILTER_PLANE", "CMD_FILTER_AXIS", "CMD_FILTER_POINT", "CMD_FILTER_DIMENSION", "CMD_FILTER_ANNOTATION", "CMD_FILTER_REDLINE" }, new int[] { 1, 4, FACE_MESH_PRIORITY, EDGE_MESH_PRIORITY, PLANE_MESH_PRIORITY, AXIS_MESH_PRIORITY, POINT_MESH_PRIORITY, DIMENSION_MESH_PRIORITY, ANNOTATION_MESH_PRIORITY, REDLINE_MESH_PRIORITY });
		/// <summary>
		/// Each name here is paired by position with the filter bit at the same index, so both
		/// arrays must stay the same length and order.
		/// </summary>
		private static readonly Sequence partFilters = newFilters(new string[] { "CMD_FILTER_FEATURE", "CMD_FILTER_FACE", "CMD_FILTER_EDGE", "CMD_FILTER_VERTEX", "CMD_FILTER_SURFACE", "CMD_FILTER_PLANE", "CMD_FILTER_AXIS", "CMD_FILTER_POINT", "CMD_FILTER_DIMENSION", "CMD_FILTER_ANNOTATION", "CMD_FILTER_REDLINE" }, new int[] { 8, FACE_MESH_PRIORITY, EDGE_MESH_PRIORITY, VERTEX_HOTSPOT_PRIORITY, 2, PLANE_MESH_PRIORITY, AXIS_MESH_PRIORITY, POINT_MESH_PRIORITY, DIMENSION_MESH_PRIORITY, ANNOTATION_MESH_PRIORITY, REDLINE_MESH_PRIORITY });

		/// <summary>
		/// Builds a list of (localized command name, Integer filter) pairs; the loop runs over
		/// commandIDs, so filters needs at least as many entries.
		/// </summary>
		private static Sequence newFilters(string[] commandIDs, int[] filters)
		{
			Sequence result = new com.fenvovio.jgl.Array();
			for (int i = 0; i < commandIDs.Length; i++)
			{
				result.add(new Pair(LString.getLocalizedString(commandIDs[i]), new java.lang.Integer(filters[i])));
			}
			return result;
		}

		/// <summary>The dimmed colour of a part that is not being edited: each of red, green and blue halfway to the grey level, brightened by the factor.</summary>
		private static int dimColor(int color, double factor, int grey)
		{
			// Only indices 1 to 3 are changed, leaving the alpha at index 0. Example: a channel of
			// 201 with grey 128 and factor 1.2 gives (201+128)/2 = 164 by integer division, then
			// 196.8, truncated to 196; results above 255 are clamped.
			int[] argb = ColorScheme.getARGBComponentsFromInt(color);
			for (int i = 1; i < 4; i++)
			{
				argb[i] = System.Math.Min(255, (int)((argb[i] + grey) / 2 * factor));
			}
			return ColorScheme.getARGBColorInt(argb[0], argb[1], argb[2], argb[3]);
		}

		/// <summary>The edge colour of a face colour that has none of its own: the face colour at half brightness.</summary>
		private static int getEdgeColorFromFaceColor(int faceColor)
		{
			// Shifting right by one and masking with 0x7f7f7f halves each colour byte: 0xFF80C040
			// becomes 0x406020, with the opacity taken from the face colour.
			return ColorScheme.setColorIntOpacity((faceColor >> 1) & 0x7f7f7f, faceColor);
		}

		/// <summary>The colour of the faces a section creates: the face colour's complement, so the cut stands out.</summary>
		private static int getSectionFaceColor(int faceColor)
		{
			// Every bit is inverted, so RGB 0x80C040 becomes 0x7F3FBF, while the opacity is again
			// taken from the original colour.
			return ColorScheme.setColorIntOpacity(~faceColor, faceColor);
		}

		/// <summary>The colour half transparent.</summary>
		private static int makeColorTransparent(int color)
		{
			// The opacity argument has 0x7f in the alpha byte.
			return ColorScheme.setColorIntOpacity(color, 0x7f000000);
		}

		/// <summary>Shows the cosmetic threads of the current part.</summary>
		private void updateCosmeticThreadSet(IBusyBodyContextObject key, bool showProgress)
		{
			// The set is emptied first and only refilled when the current design is a part, so
			// assemblies show no cosmetic threads.
			cosmeticThreadSetFrame.removeAllChildren();
			DesignInstance design = context.getCurrentDesign();
			if (design != null && design.isPart())
			{
				IDesign current = design.getDesign();
				// Only external cosmetic thread operations up to the design's current state are
				// drawn, each through a CosmeticThreadSpecializer.
				updateFrameSet(current.getOperations(java.lang.Class.FromType(typeof(IExternalCosmeticThreadOperation)), false, false, current.getCurrentState()), cosmeticThreadSetFrame, true, new CosmeticThreadSpecializer(this));
			}
		}

		/// <summary>Orders picks by priority, the higher first, and picks of one priority by distance from the camera (as PickSortPredicate).</summary>
		public class PriorityPickSortPredicate_class : BinaryPredicate
		{
			/// <summary>
			/// The builder argument is not kept.
			/// </summary>
			public PriorityPickSortPredicate_class(DesignSceneBuilder b)
			{
			}

			/// <summary>
			/// Returns true when first should come before second: priority 3 before priority 1; for
			/// equal priorities, true when first is at least as far from the camera.
			/// </summary>
			public virtual bool execute(object first, object second)
			{
				PickData firstData = (PickData)first;
				PickData secondData = (PickData)second;
				if (firstData.getPriority() != secondData.getPriority())
				{
					return firstData.getPriority() > secondData.getPriority();
				}
				return firstData.getDistanceFromCamera() >= secondData.getDistanceFromCamera();
			}
		}

		public override Sequence getSelectionFilters()
		{
			int filter = getSelectionFilter();
			// The list depends only on whether the current design is an assembly or a part.
			return (context.getCurrentDesign().isAssembly()?assemblyFilters:partFilters);
		}

		public int getCurrentViewMode()
		{
			return currentViewMode;
		}

		public int getViewMode(Set parts)
		{
			// The view modes of all given parts that have a frame are ORed together, so modes 1
			// and 2 give 3; a null set or parts without frames give 0.
			int viewMode = 0;
			if (parts != null)
			{
				GeometryCanvas canvas = getCanvas();
				for (ForwardIterator each = parts.start(); each.hasMoreElements(); )
				{
					object partObject = each.nextElement();
					DesignPartInstanceWrapper wrapper = (DesignPartInstanceWrapper) canvas.findFrameForObject(partObject);

					if (wrapper != null)
					{
						viewMode |= wrapper.viewMode;
					}
				}
			}
			return viewMode;
		}

		public void refresh()
		{
			// All three observers are refreshed together after a scene change.
			currentPlaneObserver.refresh();
			highlightObserver.refresh();
			rolloverObserver.refresh();
		}

		public void removeFromArrowFrameCollection(FrameAdapter inputArrowFrame)
		{
			arrowFrameCollection.remove(inputArrowFrame);
		}

		public void setHiddenSketch(IDesignSketch hiddenSketch)
		{
			// Both overloads share the one hiddenSketch field, so hiding a 3D sketch replaces a
			// hidden 2D one; only the matching set is rebuilt, and only when the reference
			// changes.
			if (!object.ReferenceEquals(this.hiddenSketch, hiddenSketch))
			{
				this.hiddenSketch = hiddenSketch;
				updateSketchSet(context.getEngineeringSession().getBusyBodyContext(), true);
			}
		}

		public void setHiddenSketch(IDesignSketchXYZ hiddenSketch)
		{
			if (!object.ReferenceEquals(this.hiddenSketch, hiddenSketch))
			{
				this.hiddenSketch = hiddenSketch;
				updateSketchXYZSet(context.getEngineeringSession().getBusyBodyContext(), true);
			}
		}

		public void setMeshDataForPart(PartInstance part, DataMeshHolder overrideMesh)
		{
			// Parts without a frame on the canvas are skipped.
			DesignPartInstanceWrapper wrapper = (DesignPartInstanceWrapper) getCanvas().findFrameForObject(part);

			if (wrapper != null)
			{
				wrapper.setMeshData(overrideMesh);
			}
		}

		public void setRootFrameBackgroundColor(int color)
		{
            getCanvas().setBackColor(new com.ms.wfc.ui.Color(color));
		}

		public override void setRotationObject(object rotationObject)
		{
			object previousRotationObject = getRotationObject();
			// Viewing extents are recomputed only when the rotation object actually changes.
			if (!previousRotationObject.Equals(rotationObject))
			{
				base.setRotationObject(rotationObject);
				updateViewingExtents();
			}
		}

		public void setShowSilhouetteEdges(bool value)
		{
			if (showSilhouettes != value)
			{
				showSilhouettes = value;
				updateSilhouettes(true);
			}
		}

		public void setViewMode(int currentViewMode)
		{
			// The new mode is applied to every part and then to the canvas viewport; an unchanged
			// mode does nothing.
			if (currentViewMode != this.currentViewMode)
			{
				this.currentViewMode = currentViewMode;
				setViewMode(currentViewMode, context.getAllParts());
				getCanvas().setViewportMode(currentViewMode);
			}
		}

		public void setViewMode(int currentViewMode, Container selectedParts)
		{
			// This overload does not store the mode in currentViewMode; a null container does
			// nothing.
			if (selectedParts != null)
			{
				// Reset the edge pen width backdoor since we are setting a new display mode.
				edgePenWidth = 1;

				updatedSolidBodies.clear();
				GeometryCanvas canvas = getCanvas();
				IBusyBodyContextObject key = context.getEngineeringSession().getBusyBodyContext();
				try
				{
					// Progress counts one step per part, and the finally block stops it even if a
					// wrapper throws.
					BusyBodyManager.delayedStart(key, selectedParts.size());
					for (ForwardIterator each = selectedParts.start(); each.hasMoreElements(); )
					{
						object partObject = each.nextElement();
						PartInstance part = (PartInstance) partObject;

						Sequence surfaces = part.getSurfaces();
						// Each part's surfaces get the mode before the part's own wrapper; frames
						// that are not on the canvas are skipped.
						for (ForwardIterator surfaceIterator = surfaces.start(); !surfaceIterator.atEnd(); )
						{
							object surfaceObject = surfaceIterator.nextElement();
							SurfaceInstance surface = (SurfaceInstance) surfaceObject;

							SurfaceInstanceWrapper surfaceWrapper = (SurfaceInstanceWrapper) canvas.findFrameForObject(surface);

							if (surfaceWrapper != null)
							{
								surfaceWrapper.setViewMode(currentViewMode);
							}
						}

						DesignPartInstanceWrapper wrapper = (DesignPartInstanceWrapper) canvas.findFrameForObject(part);

						if (wrapper != null)
						{
							wrapper.setViewMode(currentViewMode);
						}
						BusyBodyManager.consume(key);
					}
					// Observers are refreshed once after all parts, not per part.
					highlightObserver.refresh();
					rolloverObserver.refresh();
				}
				finally
				{
					BusyBodyManager.stop(key);
				}
			}
		}

		/// <summary>
		/// Same walk as setViewMode, without progress reporting or observer refresh, and the part
		/// wrappers receive false as their second argument.
		/// </summary>
		public void setViewModeNoUpdate(int currentViewMode, Container selectedParts)
		{
			if (selectedParts != null)
			{
				// Reset the edge pen width backdoor since we are setting a new display mode.
				edgePenWidth = 1;

				updatedSolidBodies.clear();
				GeometryCanvas canvas = getCanvas();
				for (ForwardIterator each = selectedParts.start(); each.hasMoreElements(); )
				{
					object partObject = each.nextElement();
					PartInstance part = (PartInstance) partObject;

					Sequence surfaces = part.getSurfaces();
					for (ForwardIterator surfaceIterator = surfaces.start(); !surfaceIterator.atEnd(); )
					{
						object surfaceObject = surfaceIterator.nextElement();
						SurfaceInstance surface = (SurfaceInstance) surfaceObject;

						SurfaceInstanceWrapper surfaceWrapper = (SurfaceInstanceWrapper) canvas.findFrameForObject(surface);

						if (surfaceWrapper != null)
						{
							surfaceWrapper.setViewMode(currentViewMode);
						}
					}

					DesignPartInstanceWrapper wrapper = (DesignPartInstanceWrapper) canvas.findFrameForObject(part);

					if (wrapper != null)
					{
						wrapper.setViewMode(currentViewMode, false);
					}
				}
			}
		}

		public void showPartsVisible(bool visibility, Container selectedParts)
		{
			// Each listed part that has a frame is shown or hidden, then the highlight and
			// rollover observers are refreshed.
			updatedSolidBodies.clear();
			GeometryCanvas canvas = getCanvas();
			for (ForwardIterator each = selectedParts.start(); !each.atEnd(); )
			{
				object partObject = each.nextElement();
				DesignPartInstanceWrapper wrapper = (DesignPartInstanceWrapper) canvas.findFrameForObject(partObject);

				if (wrapper != null)
				{
					wrapper.showPartVisible(visibility);
				}
			}
			highlightObserver.refresh();
			rolloverObserver.refresh();
		}

		public override Set sortPick(GeometryPick pickToSort)
		{
			// Priority ordering is used only in PRIORITY_PICK_VIEW_MODE and only when the display
			// is not coarse; otherwise the base ordering applies.
			if (this.currentViewMode == PRIORITY_PICK_VIEW_MODE && !coarseDisplay)
			{
				return base.sortPick(pickToSort, priorityPickSortPredicate);
			}
			else
			{
				return base.sortPick(pickToSort);
			}
		}

		public void updateDesignContext(DesignInstance design, bool showModelOnly, IBusyBodyContextObject key, bool rebuildScene, bool refineMeshes)
		{
			try
			{
				// A null key is replaced by the session's busy-body context so every later
				// progress call has one.
				if (object.ReferenceEquals(key, null))
				{
					key = context.getEngineeringSession().getBusyBodyContext();
				}
				DesignInstance currentDesign = context.getCurrentDesign();

				if (rebuildScene)
				{
					// Ten progress weights are registered; the rebuild path consumes exactly ten
					// steps, three before the reference branch, six in it or in its else branch,
					// and one in the finally block.
					BusyBodyManager.delayedStart(key, new int[] { 1, 15, 71, 2, 2, 2, 1, 2, 2, 2 });

					// rebuild the scene
					BusyBodyManager.setProgressText(key, LString.getLocalizedString("DLG_DesignSceneBuilder_747"));
				}

				updateCurrentDesign(key);

				Profile userProfile = ClientContext.getSingleton().getUserProfile();
				Profile generalOptionsProfile = (Profile) userProfile.getValue(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				// Only a stored Boolean TRUE turns default-size reference geometry on; a missing
				// value turns it off.
				setDefaultSizeReferenceGeometry(java.lang.Boolean.TRUE.Equals(generalOptionsProfile.getValue("Default size reference geometries")));

				if (rebuildScene)
				{
					BusyBodyManager.consume(key);
					BusyBodyManager.setProgressText(key, LString.getLocalizedString("DLG_DesignSceneBuilder_750"));
				}

				// update the size of the scene
				ExtentXYZ allExtents =currentDesign.getDesign().getExtentsAll(context.getAssemblyExplodedView());

				// All-design extents are passed only when the current design is the root design;
				// otherwise null is passed.
				updateDesignExtents(key, design, rebuildScene, (object.ReferenceEquals(currentDesign, context.getRootDesign()) ? allExtents : null));
				if (rebuildScene)
				{
					BusyBodyManager.consume(key);
				}
				updateInstanceSet(design, key, rebuildScene, refineMeshes);
				if (rebuildScene)
				{
					BusyBodyManager.consume(key);
				}

				// References, sketches, annotations, threads, dimensions and exploded views are
				// rebuilt only when not showing the model alone and the target design is null or
				// the current design.
				if (!showModelOnly && (design == null || design.Equals(currentDesign)))
				{
					if (rebuildScene)
					{
						BusyBodyManager.setProgressText(key, LString.getLocalizedString("DLG_DesignSceneBuilder_753"));
					}
					// only update references, if showing the current design 
					if (rebuildScene)
					{
						BusyBodyManager.consume(key);
						BusyBodyManager.setProgressText(key, LString.getLocalizedString("RENVONIX_UPDATING_REFERENCES"));
					}
					updateReferenceSets(key, rebuildScene);
					if (rebuildScene)
					{
						BusyBodyManager.consume(key);
						BusyBodyManager.setProgressText(key, LString.getLocalizedString("DLG_DesignSceneBuilder_755"));
					}
					updateSketchSet(key, rebuildScene);
					updateSketchXYZSet(key, rebuildScene);
					if (rebuildScene)
					{
						BusyBodyManager.consume(key);
						BusyBodyManager.setProgressText(key, LString.getLocalizedString("DLG_DesignSceneBuilder_749"));
					}

					updateAbstractAnnotationSet(key, rebuildScene);

					updateCosmeticThreadSet(key, rebuildScene);

					if (rebuildScene)
					{
						BusyBodyManager.consume(key);
					}
					updateDimensionSet(getDimensionsWithUpdatedFormats(), key, rebuildScene);

					if (rebuildScene)
					{
						BusyBodyManager.consume(key);
					}
					updateExplodedViewSet(currentDesign);

					if (rebuildScene)
					{
						BusyBodyManager.consume(key);
					}
				}
				else if (rebuildScene)
				{
					// Six steps are consumed here to match the six the reference branch would have
					// used, so the progress total still reaches ten.
					BusyBodyManager.consume(key);
					BusyBodyManager.consume(key);
					BusyBodyManager.consume(key);
					BusyBodyManager.consume(key);
					BusyBodyManager.consume(key);
					BusyBodyManager.consume(key);
				}
			}
			finally
			{
				// The observers are refreshed even when an update throws, and the nested finally
				// still consumes the last step and stops progress.
				try
				{
					// update the scene only after the objects were added
					refresh();
				}
				finally
				{
					if (rebuildScene)
					{
						BusyBodyManager.consume(key);
						BusyBodyManager.stop(key);
					}
				}
			}
		}

		public void updateSilhouettes(bool rebuildScene)
		{
			// Uses the session's busy-body context as the progress key.
			IBusyBodyContextObject key = context.getEngineeringSession().getBusyBodyContext();
			updateSilhouettes(key, rebuildScene);
		}

		public void updateSilhouettes(IBusyBodyContextObject key, bool rebuildScene)
		{
			Container partCollection = context.getAllParts();
			try
			{
				if (rebuildScene)
				{
					// One progress step per part; the loop also stops early once the user cancels.
					BusyBodyManager.delayedStart(key, partCollection.size());
					BusyBodyManager.setProgressText(key, LString.getLocalizedString("DLG_DesignSceneBuilder_748"));
					BusyBodyManager.setAllowCancel(key, true);
				}
				GeometryCanvas canvas = getCanvas();
				for (ForwardIterator each = partCollection.start(); !each.atEnd() && !BusyBodyManager.getCanceled(key); )
				{
					PartInstance part = (PartInstance) each.get();

					//update surface instances
					Sequence surfaces = part.getSurfaces();
					// Each surface of a part is updated before the part's own wrapper, as in
					// setViewMode.
					for (ForwardIterator surfaceIterator = surfaces.start(); !surfaceIterator.atEnd(); )
					{
						SurfaceInstance surface = (SurfaceInstance) surfaceIterator.nextElement();

						SurfaceInstanceWrapper surfaceWrapper = (SurfaceInstanceWrapper) canvas.findFrameForObject(surface);

						if (surfaceWrapper != null)
						{
							surfaceWrapper.updateSilhouettes(key, rebuildScene);
						}
					}
					DesignPartInstanceWrapper partInstance = (DesignPartInstanceWrapper) canvas.findFrameForObject(part);

					if (partInstance != null)
					{
						partInstance.updateSilhouettes(key, rebuildScene);
					}
					if (rebuildScene)
					{
						BusyBodyManager.consume(key);
					}
					each.advance();
				}
			}
			finally
			{
				if (rebuildScene)
				{
					// Cancelling is switched off again before progress stops, whether the loop
					// finished, was cancelled or threw.
					BusyBodyManager.setAllowCancel(key, false);
					BusyBodyManager.stop(key);
				}
			}
		}

		/// <summary>
		/// updates the vertices of the current design
		/// </summary>

		public void updateVertices()
		{
			// update only the current design at this time
			DesignInstance currentPart = context.getCurrentDesign();
			// Only the current design's frame is updated; nothing happens if it has none.
			DesignPartInstanceWrapper partInstance = (DesignPartInstanceWrapper) getCanvas().findFrameForObject(currentPart);

			if (partInstance != null)
			{
				partInstance.updateVertices();
			}
		}

		public void updateSurfaceInstanceVertices(SurfaceInstance surface)
		{
			// Surfaces without a frame on the canvas are skipped.
			SurfaceInstanceWrapper surfaceWrapper = (SurfaceInstanceWrapper) getCanvas().findFrameForObject(surface);

			if (surfaceWrapper != null)
			{
				surfaceWrapper.updateVertices();
			}
		}

		public void updateViewingExtents()
		{
			// Null means the builder's current rotation point is used.
			updateViewingExtents(null);
		}

		/// <summary>
		/// as it sounds... we need to recalc this often, thus the method
		/// </summary>
		public void updateViewingExtents(PointXYZ rotationPoint)
		{
			// Without design extents a cube is used with half-side span × 0.673 / 2; a span of 40
			// gives a cube from -13.46 to 13.46 on each axis.
			GeometryCanvas canvas = getCanvas();
			double unit = canvas.getVisibleSpan() * 0.673 / 2;
			ExtentXYZ extents = (designExtents == null)?new ExtentXYZ(new PointXYZ(unit, unit, unit),new PointXYZ(-unit, -unit, -unit)):designExtents;

			// Stored before the scene transform, since the canvas is later given untransformed
			// extents.
			lastDesignExtents = extents;

			TransformXYZ sceneTransform = canvas.getSceneTransform();
			extents = sceneTransform.transform(extents);

			ExtentXYZ ext;
			// Cleared before the canvas callback so that only extents added during this pass
			// through addExtents are counted.
			this.addOnExtents = null;

			// NB: CANVAS or ADDON or SOMETHING else can call addExtents() and tweak the addOnExtents
			canvas.onCalculateViewingExtents();

			if (!object.ReferenceEquals(addOnExtents, null))
			{
				ext = sceneTransform.transform(addOnExtents);
				extents = ext.add(extents);
			}

			// set the center
			setDefaultRotationPoint(designExtents!=null?designExtents.getCentroid():com.renvonix.geometry.PointXYZ.ORIGIN_XYZ);

			if (rotationPoint == null)
			{
				rotationPoint = getRotationPoint();
			}

			PointXYZ rp = sceneTransform.transform(rotationPoint);

			// consider the extents in the listeners
			GeometryListener listener = getDesignSceneViewer().getListenerContext().getCurrentListener();
			// A design listener's preview extents, if any, are added so the preview also fits in
			// view.
			if (listener is DesignListener)
			{
				ext = ((DesignListener) listener).getPreviewExtents();
				if (!object.ReferenceEquals(ext, null))
				{
					ext = sceneTransform.transform(ext);
					extents = ext.add(extents);
				}
			}

			// now find the optimal depth
			double radius = extents.lower.distance(extents.upper);
			// The radius starts at the box diagonal and grows to the farthest corner from the
			// rotation point. Example: box (0,0,0)–(3,4,0) has diagonal 5; with rotation point
			// (0,0,2) the far corner is √29 ≈ 5.385 away, so the setback is 5.385 + 2 = 7.385.
			PointXYZ[] corners = extents.getCorners();
			for (int i = 0; i < corners.Length; i++)
			{
				radius = System.Math.Max(radius, rp.distance(corners[i]));
			}
			// A zero radius, such as from a single-point box at the rotation point, leaves the
			// camera and scene extents unchanged.
			if (radius != 0)
			{
				canvas.setCameraSetback(radius + System.Math.Abs(rp.z));
				canvas.setSceneExtents(lastDesignExtents);
			}

		}

		public override void updateZoom()
		{
			// Null means no particular target; the overload taking one decides what to do with it.
			updateZoom(null);
		}
	}
}
