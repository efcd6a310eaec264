/*
 * Turns pointer positions on a block-definition canvas into selectable scene objects and sketch
 * reference points, and holds the per-editor state used while drawing: alerters, hot spots,
 * preview collections, mediators and cursor sponsors. A pick starts in findObjectsAtLocation,
 * which keeps only objects the BlockDefinitionContext lets the user select. The find* filters then
 * narrow that list, and getReferencePoint chooses one of these results from the hit and the
 * Ctrl/Shift keys: an existing point, a substitute object's point, a grid point, an intersection,
 * midpoint or nearest point, or a projected free point. New points are created through the
 * session, can be passed to every canvas as constraint hot spots, and are handed to the active
 * plugin's inferRelations. The constructor has to run first, because it builds the mediators from
 * the context and registers sponsors on the active canvas.
 */
using com.renvonix.constraint;
using java.lang;
using java.util;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.client;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;

namespace com.renvonix.engineering.app
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/ui/ISketchListener;")]
	public abstract partial class BlockListener : com.renvonix.engineering.app.PropertyAnnotationListener, com.renvonix.engineering.ui.ISketchListener
	{
		/// <summary>
		/// Selection filter bits: the aligned coordinate-system bits that every block plugin clears,
		/// 2D sketches and performed features as the design scene's SKETCH and FEATURE mesh bits;
		/// no load is drawn in this version, so LOADS selects nothing.
		/// </summary>
		public const int ALIGNED_CS = 0x40000000, ALIGNED_CS_CSYS = 0x04000000, SKETCHES_2D = 0x2000, PERFORMED_FEATURES = 8, LOADS = 0;
		/// <summary>
		/// Built in the constructor for the Hatch class and registered there as a visual sponsor on
		/// the active canvas.
		/// </summary>
		private com.renvonix.utils.FactorySponsor hatchSponsor;


		/// <summary>
		/// These colour values are static, so one assignment is seen by every listener;
		/// getLightPreviewColor, getDarkPreviewColor and getBlockSelectPreviewColor return three of
		/// them.
		/// </summary>
		public static int DIMENSION_COLOR;

		public static int INFERENCE_COLOR;

		public static int PRIMITIVE_COLOR;

		public static int PRIMITIVE_MAGNITUDE_UNDEFINED_COLOR;

		public static int PRIMITIVE_MAGNITUDE_DEFINED_COLOR;

		public static int PRIMITIVE_FULLY_DEFINED_COLOR;

		public static int SKETCH_NODE_COLOR;

		public static int TRUE_HATCH_COLOR;

		public static int PREVIEW_COLOR_LIGHT;

		public static int PREVIEW_COLOR_DARK;

		public static int PREVIEW_BLOCKSELECT_COLOR;

		public static int ROLLOVER_COLOR;

		public static int HIGHLIGHT_COLOR;

		public static int INSTANCE_COLOR;

		public static int CENTERLINE_COLOR;

		/// <summary>
		/// The static cursor sponsors are shared by all instances. Each ties one figure or block
		/// type to the MOVE_CURSOR id, and circleSponsor alone is typed as the FactorySponsor base.
		/// </summary>
		public static readonly com.renvonix.utils.FactorySponsor circleSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(CircleUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor circularArcSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(CircularArcUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor circularPatternSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(IBlockPatternPrimitive)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor centerLineCursorSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(CenterLineUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor compositeSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(CompositeFigureUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor textFigureSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(TextFigureUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor dimensionSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(IBlockDimension)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor instanceSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(IBlockInstance)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor ellipseSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(EllipseUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor ellipticalArcSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(EllipticalArcUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor hotSpotSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(HotSpot)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor lineSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(LineUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor pointSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(PointUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor referencePointSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(IReferencePointUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor splineSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(SplineUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor bsplineSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(BSplineCurveUV)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor taggedFieldDefinitionCursorSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(ITaggedFieldDefinition)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor taggedFieldInstanceCursorSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(TaggedFieldInstance)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor constraintSymbolCursorSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(ConstraintSymbol)), "MOVE_CURSOR");

		public static readonly com.renvonix.ui.CursorSponsor annotationCursorSponsor = new com.renvonix.ui.CursorSponsor(java.lang.Class.FromType(typeof(Annotation)), "MOVE_CURSOR");

		private const int SNAP_TO_END_POINTS_PIXELS = 10;

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.renvonix.constraint.IReferencePointUV m_vpss_refRelativePoint;

		private com.renvonix.utils.Alerter modeAlerter;

		private com.renvonix.utils.Alerter positionAlerter;

		private com.renvonix.utils.Alerter inferenceAlerter;

		private com.renvonix.utils.Alerter constraintSymbolAlerter;

		private com.renvonix.utils.Alerter m_vpss_relativePickAlerter;

		private com.renvonix.engineering.ui.RolloverHelper rolloverHelper;

		private com.renvonix.engineering.IBlockDefinitionSession session;

		private com.renvonix.engineering.client.BlockDefinitionContext context;

		private com.renvonix.engineering.ui.ISceneProvider sceneProvider;

		private com.renvonix.engineering.app.BlockDefinitionPlugin activePlugin;

		private com.renvonix.engineering.app.BlockDefinitionPlugin defaultPlugin;

		private bool isValidOrientationForDragging;

		private int previousSelectionFilter;

		/// <summary>
		/// While true, getContextRollover reports silentSelection instead of the context's
		/// rollover.
		/// </summary>
		private bool isinSilentPluginMode;

		private bool suspendUpdates;

		private object silentSelection;

		private com.renvonix.ui.PopupMenu canvasPopupMenu;

		private com.renvonix.geometry.TransformXYZ transform;

		private com.renvonix.engineering.app.NamedBlockMediator namedBlockMediator;

		private com.renvonix.engineering.client.MeasurementToolMediator measurementToolMediator;

		private com.renvonix.engineering.client.EquationEditorMediator equationEditorMediator;

		/// <summary>
		/// Handed out only as a MemberwiseClone from getConstraintHotSpots, not as this reference.
		/// </summary>
		private com.fenvovio.jgl.Sequence constraintHotSpots;

		private com.fenvovio.jgl.Sequence hintLines;

		private com.fenvovio.jgl.Sequence figureOverlayAdapters;

		private com.renvonix.engineering.app.BlockInferenceConsort inferenceConsort;

		private com.fenvovio.jgl.Sequence taggedFieldInstanceAdapters;

		private string currentCursorId;

		private string desiredCursorId;

		private com.renvonix.engineering.LineManager lineManager;

		private com.fenvovio.jgl.HashMap blockSubSceneMap;

		private com.renvonix.utils.AdapterSelector selector;

		private com.fenvovio.jgl.HashSet frameSet;

		/// <summary>
		/// Starts at ORIGIN_UV. getReferencePoint replaces it only when leaveConstrained is true
		/// and a point was produced, building a new PointUV from that point's u and v.
		/// </summary>
		private com.renvonix.geometry.PointUV lastPoint;

		private double worldThreshold;

		private double angleSnapThreshold;

		private double arrowScaleFactor;

		private bool overrideArrowScale;

		private bool recreateTaggedFieldInstanceBitmaps;

		private double unitConversionFactorInListener;

		private bool referencePointsInSelectionArea;

		private double displayUnitConversionFactorInListener;

		private com.renvonix.engineering.Measurement statusBarDistanceFormat;

		/// <summary>
		/// When checkForSubstituteObject is requested, getReferencePoint casts this to
		/// IBlockPrimitive and asks it for the reference point at substitutePoint. The two fields
		/// are therefore read together, and a non-primitive object would make that cast throw.
		/// </summary>
		private object substituteObject;

		private com.renvonix.geometry.PointUV substitutePoint;

		/// <summary>
		/// Null until setHighlightPoints runs and again after clearHighlightPoints, so
		/// getHighlightPoints can return null.
		/// </summary>
		private com.fenvovio.jgl.Sequence highlightPoints;

		private com.renvonix.engineering.ui.DOFLegendAdapter dofLegendAdapter;

		private com.renvonix.engineering.ui.IEngineeringWorkspaceEditor owner;

		private com.renvonix.engineering.app.ConstraintSymbolFrameBuilder constraintSymbolFrameBuilder;

		private java.util.Observer positionObserver;

		private java.util.Observer profileObserver;

		private java.util.Observer contextObserver;

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract bool canSelectDecoratorPrimitives();

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract bool displayGuidePrimitives();

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract com.renvonix.engineering.EntityLayerManager getEntityLayerManager();

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract int getPrimitivePenWidth();

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract bool isRequiredForDelay();

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract bool showReferenceNodes();

		[com.ms.vjsharp.cor.JavaFlags(1028)]
		public abstract void updateAfterTerminatePlugin();

		public BlockListener(com.renvonix.engineering.ui.ISceneProvider sceneProvider, com.renvonix.engineering.client.BlockDefinitionContext context, string actionTextResourceID) : base(sceneProvider, actionTextResourceID)
		{
			this.hatchSponsor = new BlockListener.AnonymousClassFactorySponsor(this, java.lang.Class.FromType(typeof(Hatch)));
			this.modeAlerter = new com.renvonix.utils.Alerter();
			this.positionAlerter = new com.renvonix.utils.Alerter();
			this.inferenceAlerter = new com.renvonix.utils.Alerter();
			this.constraintSymbolAlerter = new com.renvonix.utils.Alerter();
			this.m_vpss_relativePickAlerter = new com.renvonix.utils.Alerter();
			// The rollover helper starts with EDITSKETCH_CURSOR; the cursor chosen at the end of
			// the constructor replaces this default.
			this.rolloverHelper = new com.renvonix.engineering.ui.RolloverHelper((Cursor)com.renvonix.executive.locale.LImage.getLocalizedImage("EDITSKETCH_CURSOR"));
			this.isValidOrientationForDragging = true;
			this.constraintHotSpots = new com.fenvovio.jgl.Array();
			this.hintLines = new com.fenvovio.jgl.Array();
			this.figureOverlayAdapters = new com.fenvovio.jgl.Array();
			this.taggedFieldInstanceAdapters = new com.fenvovio.jgl.Array();
			this.lineManager = new com.renvonix.engineering.LineManager();
			this.blockSubSceneMap = new com.fenvovio.jgl.HashMap();
			this.selector = new com.renvonix.utils.AdapterSelector();
			this.frameSet = new com.fenvovio.jgl.HashSet();
			this.lastPoint = com.renvonix.geometry.PointUV.ORIGIN_UV;
			this.arrowScaleFactor = 1.0;
			this.unitConversionFactorInListener = 1.0;
			this.referencePointsInSelectionArea = false;
			this.displayUnitConversionFactorInListener = 1.0;
			this.substituteObject = null;
			this.substitutePoint = null;
			this.highlightPoints = null;
			this.dofLegendAdapter = null;
			this.positionObserver = new BlockListener.AnonymousClassPropertyChangeListener1(this);
			this.profileObserver = new BlockListener.AnonymousClassObserver_2(this);
			this.contextObserver = new BlockListener.AnonymousClassObserver_3(this);
			// Provider, owner and context are stored before the mediators are created, because the
			// mediators are built from context and its mediator context.
			this.sceneProvider = sceneProvider;
			this.owner = sceneProvider.getBrowser();
			this.context = context;
			this.namedBlockMediator = new com.renvonix.engineering.app.NamedBlockMediator(context);
			this.measurementToolMediator = new com.renvonix.engineering.client.MeasurementToolMediator(context, context.getMediatorContext(), new BlockMeasurementToolVisitor());
			this.equationEditorMediator = new com.renvonix.engineering.client.EquationEditorMediator(context, context.getMediatorContext());
			// Both the frame builder and the inference consort receive this listener as their
			// owner while construction is still in progress.
			this.constraintSymbolFrameBuilder = new com.renvonix.engineering.app.ConstraintSymbolFrameBuilder(this, this.getProfileOptionsKey());
			this.inferenceConsort = new com.renvonix.engineering.app.BlockInferenceConsort(this);
			this.enableZoom();
			this.enableMovement();
			this.registerPopups();
			this.registerSetLayerConnectors();
			this.getActiveCanvas().registerVisualSponsor(this.hatchSponsor);
			this.registerCursorSponsors();
			com.renvonix.engineering.app.BlockAdapterSponsorFactory.registerAllSponsors(this.selector, this);
			// Uses getCurrentCursorId when it returns a value, otherwise EDITSKETCH_CURSOR. The
			// same cursor becomes the rollover helper's default and the active canvas cursor.
			Cursor defaultCursor = (Cursor)com.renvonix.executive.locale.LImage.getLocalizedImage(this.getCurrentCursorId() != null ? this.getCurrentCursorId() : "EDITSKETCH_CURSOR");
			this.rolloverHelper.setDefaultCursor(defaultCursor);
            this.getActiveCanvas().setCursor(defaultCursor);
			this.rolloverHelper.setBrowser(this.owner.getStandardBrowser());
		}

		public virtual void addConstraintHotSpot(com.renvonix.constraint.IReferencePointUV refPoint)
		{
			// The info is a Pair of a boxed Integer image id and a nested Pair of boxed width and
			// height, read here with useMediumNodeSize false. For example, (5, (9, 9)) unpacks to
			// image 5 with a 9x9 bitmap, and those values plus refPoint go to a function run on
			// every canvas.
			com.fenvovio.jgl.Pair sketchNodeImageIdInfo = this.getSketchNodeImageIdInfo(false);
			int sketchNodeImageId = ((java.lang.Integer)sketchNodeImageIdInfo.first).intValue();
			com.fenvovio.jgl.Pair inferenceBitmapSize = (com.fenvovio.jgl.Pair)sketchNodeImageIdInfo.second;
			int inferenceBitmapWidth = ((java.lang.Integer)inferenceBitmapSize.first).intValue();
			int inferenceBitmapHeight = ((java.lang.Integer)inferenceBitmapSize.second).intValue();
			this.processAllCanvases(new BlockListener.AnonymousClassGeometryCanvasFunction1(this, refPoint, sketchNodeImageId, inferenceBitmapWidth, inferenceBitmapHeight));
		}

		public virtual void addFigureOverlayAdapters(com.renvonix.ui.directX.FigureOverlayAdapter overlayAdapter)
		{
			((com.fenvovio.jgl.Container)this.figureOverlayAdapters).add(overlayAdapter);
		}

		public override void cancel()
		{
			// Cancels through the context first, then returns to the default plugin via
			// activateDefault.
			this.context.cancel();
			this.activateDefault();
		}

		public virtual bool canSwitchToSketchPlugin(Class newPluginClass)
		{
			// The base answer allows every switch; overriding members may refuse one.
			return true;
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void clearPreview()
		{
			this.processAllSubScenes(new BlockListener.AnonymousClassIBlockSubSceneFunction(this));
		}

		public virtual void clearHighlightPoints()
		{
			this.highlightPoints = null;
		}

		public virtual void clearInferenceHotSpot()
		{
			BlockListener me = this;
			// The hot spot is removed once and the field nulled, so a repeat call does nothing;
			// sub-scenes are refreshed only after the removal.
			if (this.inferenceHotSpot != null)
			{
                inferenceHotSpot.remove();
				inferenceHotSpot = null;
				me.processAllSubScenes(new BlockListener.AnonymousClassIBlockSubSceneFunction1(this));
			}
		}

		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void clearSelectionPreview()
		{
			this.processAllSubScenes(new BlockListener.ClearSelectionPreviewFunction(this));
		}

		/// <summary>
		/// Keeps each hit from the scene builder only when the context allows selecting it, in the
		/// scene builder's order, which the findFirst* methods use to pick the first match. Returns
		/// an empty Array, never null, when nothing qualifies.
		/// </summary>
		public virtual com.fenvovio.jgl.Container findObjectsAtLocation(int currentX, int currentY)
		{
			com.fenvovio.jgl.Sequence engineeringPrimitives = new com.fenvovio.jgl.Array();
			java.util.Enumeration sceneObjects = this.getSceneBuilder().findObjectsAtLocation(currentX, currentY).elements();
			while (sceneObjects.hasMoreElements())
			{
				object sceneObject = sceneObjects.nextElement();
				if (this.context.canSelectObject(sceneObject))
				{
                    engineeringPrimitives.add(sceneObject);
				}
			}
			return engineeringPrimitives;
		}

		/// <summary>
		/// Returns the first selectable dimension in iteration order, or null for an empty
		/// container or one without dimensions.
		/// </summary>
		public virtual IBlockDimension findFirstDimension(com.fenvovio.jgl.Container objects)
		{
			com.renvonix.engineering.IBlockDimension returnValue = null;
			com.fenvovio.jgl.ForwardIterator enumObjects = objects.start();
			for (; !enumObjects.atEnd(); enumObjects.advance())
			{
				object engPrim = enumObjects.get();
				if ((engPrim is com.renvonix.engineering.IBlockDimension) && this.context.canSelectObject(engPrim))
				{
					returnValue = (com.renvonix.engineering.IBlockDimension)engPrim;
					return returnValue;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// A primitive qualifies only if it is hit at the screen point, selectable, and listed in
		/// the definition's display primitives. Primitives absent from that list are skipped even
		/// when hit first.
		/// </summary>
		public virtual IBlockPrimitive findFirstDisplayPrimitive(int screenX, int screenY)
		{
			com.renvonix.engineering.IBlockPrimitive returnValue = null;
			com.fenvovio.jgl.Container objects = this.findObjectsAtLocation(screenX, screenY);
			com.fenvovio.jgl.Sequence displayPrimitives = this.context.getDefinition().getDisplayPrimitives();
			com.fenvovio.jgl.ForwardIterator enumObjects = objects.start();
			for (; !enumObjects.atEnd(); enumObjects.advance())
			{
				object engPrim = enumObjects.get();
				if ((engPrim is com.renvonix.engineering.IBlockPrimitive) && this.context.canSelectObject(engPrim) && displayPrimitives.contains(engPrim))
				{
					returnValue = (com.renvonix.engineering.IBlockPrimitive)engPrim;
					return returnValue;
				}
			}
			return returnValue;
		}

		public virtual IBlockPrimitive findFirstPrimitive(int screenX, int screenY)
		{
			return this.findFirstPrimitive(this.findObjectsAtLocation(screenX, screenY));
		}

		/// <summary>
		/// Same first-match rule without the display-list test, so any selectable IBlockPrimitive
		/// qualifies.
		/// </summary>
		public virtual IBlockPrimitive findFirstPrimitive(com.fenvovio.jgl.Container objects)
		{
			com.renvonix.engineering.IBlockPrimitive returnValue = null;
			com.fenvovio.jgl.ForwardIterator enumObjects = objects.start();
			for (; !enumObjects.atEnd(); enumObjects.advance())
			{
				object engPrim = enumObjects.get();
				if ((engPrim is com.renvonix.engineering.IBlockPrimitive) && this.context.canSelectObject(engPrim))
				{
					returnValue = (com.renvonix.engineering.IBlockPrimitive)engPrim;
					return returnValue;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// With onlySelectables false every IBlockPrimitive is kept; with true, those the context
		/// rejects are skipped. Non-primitives are dropped in both cases, and input order is
		/// preserved.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence findAnyPrimitives(com.fenvovio.jgl.Container objects, bool onlySelectables)
		{
			com.fenvovio.jgl.Sequence returnValue = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator enumObjects = objects.start();
			for (; !enumObjects.atEnd(); enumObjects.advance())
			{
				object engPrim = enumObjects.get();
				if (engPrim is com.renvonix.engineering.IBlockPrimitive)
				{
					if (onlySelectables && !this.context.canSelectObject(engPrim))
						continue;
                    returnValue.add(engPrim);
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Besides returning the first selectable reference point, this rolls it over in the
		/// rollover helper. Calling it therefore changes hover state even when the caller ignores
		/// the result.
		/// </summary>
		public virtual com.renvonix.constraint.IReferencePointUV findFirstReferencePoint(com.fenvovio.jgl.Container objects)
		{
			com.renvonix.constraint.IReferencePointUV returnValue = null;
			com.fenvovio.jgl.ForwardIterator enumObjects = objects.start();
			for (; !enumObjects.atEnd(); enumObjects.advance())
			{
				object refPoint = enumObjects.get();
				if ((refPoint is com.renvonix.constraint.IReferencePointUV) && this.context.canSelectObject(refPoint))
				{
					this.getRolloverHelper().rolloverObject(refPoint);
					returnValue = (com.renvonix.constraint.IReferencePointUV)refPoint;
					return returnValue;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Unlike the other finders, this one does not consult canSelectObject: it returns the
		/// figure of the first IBlockPrimitive found, or null.
		/// </summary>
		public virtual com.renvonix.geometry.FigureUV findMidPointSource(com.fenvovio.jgl.Container objects)
		{
			com.renvonix.geometry.FigureUV returnValue = null;
			com.fenvovio.jgl.ForwardIterator enumObjects = objects.start();
			for (; !enumObjects.atEnd(); enumObjects.advance())
			{
				object primitive = enumObjects.get();
				if (primitive is com.renvonix.engineering.IBlockPrimitive)
				{
					com.renvonix.engineering.IBlockPrimitive engPrim = (com.renvonix.engineering.IBlockPrimitive)primitive;
					returnValue = engPrim.getFigure();
					return returnValue;
				}
			}
			return returnValue;
		}

		public virtual ITaggedFieldDefinition findFirstTextObject(com.fenvovio.jgl.Container objects)
		{
			com.renvonix.engineering.ITaggedFieldDefinition returnValue = null;
			com.fenvovio.jgl.ForwardIterator enumObjects = objects.start();
			for (; !enumObjects.atEnd(); enumObjects.advance())
			{
				object tagObj = enumObjects.get();
				if ((tagObj is com.renvonix.engineering.ITaggedFieldDefinition) && this.context.canSelectObject(tagObj))
				{
					returnValue = (com.renvonix.engineering.ITaggedFieldDefinition)tagObj;
					return returnValue;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Collects every matching reference point rather than the first; onlySelectables has the
		/// same meaning as in findAnyPrimitives.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence findReferencePoints(com.fenvovio.jgl.Container objects, bool onlySelectables)
		{
			com.fenvovio.jgl.Sequence refPoints = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator enumObjects = objects.start();
			for (; !enumObjects.atEnd(); enumObjects.advance())
			{
				object refPoint = enumObjects.get();
				if (refPoint is com.renvonix.constraint.IReferencePointUV)
				{
					if (onlySelectables && !this.context.canSelectObject(refPoint))
						continue;
                    refPoints.add(refPoint);
				}
			}
			return refPoints;
		}

		public virtual void forceTaggedFieldInstanceBitmapRecreation(bool recreate)
		{
			this.recreateTaggedFieldInstanceBitmaps = recreate;
		}

		public virtual com.renvonix.engineering.app.BlockDefinitionPlugin getActivePlugin()
		{
			return this.activePlugin;
		}

		public override com.renvonix.engineering.client.BlockDefinitionContext getBlockDefinitionContext()
		{
			return this.context;
		}

		public virtual com.renvonix.utils.ColorScheme getColorScheme()
		{
			return this.getSceneBuilder().getColorScheme();
		}

		/// <summary>
		/// Pair layout is (Integer image id, Pair(Integer width, Integer height)), as unpacked by
		/// addConstraintHotSpot.
		/// </summary>
		public virtual com.fenvovio.jgl.Pair getSketchNodeImageIdInfo(bool useMediumNodeSize)
		{
			return this.getSceneBuilder().getSketchNodeImageIdInfo(useMediumNodeSize);
		}

		/// <summary>
		/// Derives a point from the selectable primitives in priority order: an intersection of the
		/// first two, then a midpoint of the chosen primitive, then the nearest point on it. A
		/// spline is never the chosen primitive, and the result is null when none remains.
		/// </summary>
		public virtual com.renvonix.constraint.IReferencePointUV getConstrainedPoint(com.fenvovio.jgl.Container objects, int screenX, int screenY, bool leaveConstrained)
		{
			BlockListener me = this;
			com.fenvovio.jgl.Sequence primitives = me.findAnyPrimitives(objects, true);
			// Any earlier inference hot spot is cleared before a new candidate is built.
			me.clearInferenceHotSpot();
			int size = primitives.size();
			com.renvonix.engineering.IBlockPrimitive referencedPrimitive = null;
			com.renvonix.constraint.IReferencePointUV returnValue;
			// Only the first two primitives are considered; with three or more hits the rest are
			// ignored. For example, a line and a circle hit together try an intersection first; if
			// that returns null, the line, being first, becomes the referenced primitive.
			if (size > 1)
			{
				com.renvonix.engineering.IBlockPrimitive firstPrimitive = null;
				com.renvonix.engineering.IBlockPrimitive secondPrimitive = null;
				firstPrimitive = (com.renvonix.engineering.IBlockPrimitive)primitives.at(0);
				secondPrimitive = (com.renvonix.engineering.IBlockPrimitive)primitives.at(1);
				if (!(firstPrimitive.getFigure() is com.renvonix.geometry.SplineUV) && !(secondPrimitive.getFigure() is com.renvonix.geometry.SplineUV))
				{
					com.renvonix.constraint.IReferencePointUV intersectionPoint = me.createIntersectionPoint(firstPrimitive, secondPrimitive, screenX, screenY, leaveConstrained);
					if (intersectionPoint != null)
					{
						return intersectionPoint;
					}
				}
				// Reached when the intersection fails or a spline is involved. The first
				// non-spline of the two is chosen, and if both are splines nothing is chosen and
				// the result is null.
				if (!(firstPrimitive.getFigure() is com.renvonix.geometry.SplineUV))
				{
					referencedPrimitive = firstPrimitive;
				}
				else if (!(secondPrimitive.getFigure() is com.renvonix.geometry.SplineUV))
				{
					referencedPrimitive = secondPrimitive;
				}
			}
			else if (size == 1)
			{
				referencedPrimitive = (com.renvonix.engineering.IBlockPrimitive)primitives.front();
				if (referencedPrimitive.getFigure() is com.renvonix.geometry.SplineUV)
				{
					referencedPrimitive = null;
				}
			}
			if (referencedPrimitive != null)
			{
				com.renvonix.constraint.IReferencePointUV nearestPoint = null;
				// A midpoint is tried only for figures that report one; a null from createMidpoint
				// falls through to the nearest point.
				if (referencedPrimitive.getFigure().hasMidpoint())
				{
					nearestPoint = me.createMidpoint(referencedPrimitive, screenX, screenY, leaveConstrained);
				}
				// The fallback creates a point coincident with the primitive's primary reference
				// figure at the cursor's model position, and switches the desired cursor to
				// NEAREST_CURSOR.
				if (nearestPoint == null)
				{
					nearestPoint = session.newCoincidentPoint(referencedPrimitive.getPrimaryReferenceFigure(), null, me.getPoint(screenX, screenY), leaveConstrained);
					this.setDesiredCursorId("NEAREST_CURSOR");
				}
				returnValue = nearestPoint;
			}
			else
			{
				returnValue = null;
			}
			return returnValue;
		}

		public virtual com.fenvovio.jgl.Sequence getConstraintHotSpots()
		{
			// Callers receive a MemberwiseClone of the sequence, not the field's own reference.
			return (com.fenvovio.jgl.Sequence)this.constraintHotSpots.MemberwiseClone();
		}

		public virtual com.renvonix.engineering.client.ConstraintSymbolConsort getConstraintSymbolConsort()
		{
			return this.getContext().getConstraintSymbolConsort();
		}

		public virtual com.renvonix.utils.Alerter getConstraintSymbolAlerter()
		{
			return this.constraintSymbolAlerter;
		}

		public virtual com.fenvovio.jgl.Sequence getDisplayPrimitives()
		{
			return this.getSession().getDefinition().getDisplayPrimitives();
		}

		public virtual com.renvonix.engineering.client.EquationEditorMediator getEquationEditorMediator()
		{
			return this.equationEditorMediator;
		}

		public virtual com.fenvovio.jgl.Sequence getGuidePrimitives()
		{
			return this.getSession().getDefinition().getGuidePrimitives();
		}

		public virtual com.fenvovio.jgl.Sequence getHintLines()
		{
			return (com.fenvovio.jgl.Sequence)this.hintLines.MemberwiseClone();
		}

		public virtual com.fenvovio.jgl.Sequence getHighlightPoints()
		{
			return this.highlightPoints;
		}

		public virtual com.renvonix.utils.Alerter getInferenceAlerter()
		{
			return this.inferenceAlerter;
		}

		public virtual com.renvonix.geometry.PointUV getLastPoint()
		{
			return this.lastPoint;
		}

		public virtual com.renvonix.engineering.client.MeasurementToolMediator getMeasurementToolMediator()
		{
			return this.measurementToolMediator;
		}

		public virtual ConstraintSymbolFrameBuilder getConstraintSymbolFrameBuilder()
		{
			return this.constraintSymbolFrameBuilder;
		}

		public virtual com.renvonix.utils.Alerter getModeAlerter()
		{
			return this.modeAlerter;
		}

		public virtual com.renvonix.engineering.app.NamedBlockMediator getNamedBlockMediator()
		{
			return this.namedBlockMediator;
		}

		public virtual double getMaximumExtents()
		{
			// Sum of screen height and width divided by the scale factor: an 800x600 screen at
			// scale 2 gives (600 + 800) / 2 = 700.
			return (this.getActiveCanvas().getScreenExtents().getHeight() + this.getActiveCanvas().getScreenExtents().getWidth()) / this.getActiveCanvas().getScaleFactor();
		}

		public virtual com.renvonix.engineering.IEngineeringSession getParameterSession()
		{
			// The dimension-specific parameter session is used while a dimension is being edited,
			// otherwise the session-wide one.
			com.renvonix.engineering.IBlockDimension selectedDim = this.getEditingDimension();
			com.renvonix.engineering.IEngineeringSession result;
			if (selectedDim == null)
			{
				result = this.getContext().getSession().getParameterSession();
			}
			else
			{
				result = this.getContext().getSession().getParameterSession(selectedDim);
			}
			return result;
		}

		public virtual com.renvonix.utils.Alerter getPositionAlerter()
		{
			return this.positionAlerter;
		}

		public virtual com.renvonix.ui.directX.FrameAdapter getPreviewFrame()
		{
			return this.getSubScenePreviewFrame();
		}

		public virtual int getLightPreviewColor()
		{
			return PREVIEW_COLOR_LIGHT;
		}

		public virtual int getDarkPreviewColor()
		{
			return PREVIEW_COLOR_DARK;
		}

		public virtual int getBlockSelectPreviewColor()
		{
			return PREVIEW_BLOCKSELECT_COLOR;
		}

		public virtual com.renvonix.constraint.IReferencePointUV getCoincidentReferencePoint(com.renvonix.constraint.IReferencePointUV refPoint)
		{
			// Creates a new reference point at refPoint's position and links the two through
			// addBlockRelations. The Array starts with one element holding refPoint, and the add
			// makes it the pair (refPoint, newReference).
			com.renvonix.constraint.IReferencePointUV newReference = this.session.newReferencePoint(refPoint.getPoint());
			com.fenvovio.jgl.Sequence pointPair = new com.fenvovio.jgl.Array(1, refPoint);
            pointPair.add(newReference);
            session.addBlockRelations(16, pointPair, true);
			return newReference;
		}

		public virtual double getDisplayUnitConversionFactorFromListener()
		{
			return this.displayUnitConversionFactorInListener;
		}

		/// <summary>
		/// Every call first overwrites the value held in the shared statusBarDistanceFormat.
		/// forceSuppressUnits uses the two-argument form; otherwise units follow the context's
		/// default show-dimension-units option.
		/// </summary>
		public virtual string getFormattedMeasurement(double value, bool forceSuppressUnits)
		{
			statusBarDistanceFormat.setValue(value);
			string distanceString;
			if (forceSuppressUnits)
			{
				distanceString = statusBarDistanceFormat.getLineString(false, true);
			}
			else
			{
				bool displayDistanceUnits = this.getContext().getUnitOptions().getDefaultShowDimensionUnits();
				distanceString = statusBarDistanceFormat.getLineString(displayDistanceUnits);
			}
			return distanceString;
		}

		public virtual com.renvonix.constraint.IReferencePointUV getReferencePoint(int screenX, int screenY)
		{
			// The shorter overloads pass false for leaveConstrained, addHotSpot and
			// checkForSubstituteObject.
			return this.getReferencePoint(screenX, screenY, false, false);
		}

		public virtual com.renvonix.constraint.IReferencePointUV getReferencePoint(int screenX, int screenY, bool leaveConstrained, bool addHotSpot)
		{
			return this.getReferencePoint(screenX, screenY, leaveConstrained, addHotSpot, false);
		}

		/// <summary>
		/// Resolution order: an existing selectable reference point under the cursor, then the
		/// substitute object's point when requested. After that, the keys and grid state pick an
		/// unsnapped point, a grid point or a point derived from the primitives hit, falling back
		/// to a projected free point. Created points may be added as hot spots, and the result is
		/// null when no candidate exists.
		/// </summary>
		public virtual com.renvonix.constraint.IReferencePointUV getReferencePoint(int screenX, int screenY, bool leaveConstrained, bool addHotSpot, bool checkForSubstituteObject)
		{
			BlockListener me = this;
			com.renvonix.constraint.IReferencePointUV referencePoint = null;
			com.renvonix.constraint.IReferencePointUV tempReference = null;
			// Grid behaviour is read from the scene builder of the last canvas used, which need
			// not be the active one.
			com.renvonix.engineering.ui.SceneBuilder sceneBuilder = me.getSceneBuilderForCanvas(me.getLastCanvas());
			bool alreadyCoincident = false;
			bool isControlKeyDown = me.isControlling();
			bool isShiftKeyDown = me.isShifting();
			// ignoreGrid holds snapToGrid(), and the XOR with Ctrl below lets Ctrl invert that
			// setting.
			bool ignoreGrid = sceneBuilder.snapToGrid();
			com.fenvovio.jgl.Container objects = this.findObjectsAtLocation(screenX, screenY);
			if (!objects.isEmpty())
			{
				referencePoint = this.findFirstReferencePoint(objects);
			}
			if (referencePoint == null)
			{
				if (checkForSubstituteObject && this.substituteObject != null)
				{
					// The substitute object is connected before its reference point is requested.
					this.connectDisjointObject(this.substituteObject, false);
					referencePoint = ((com.renvonix.engineering.IBlockPrimitive)this.substituteObject).getReferencePoint(this.substitutePoint);
				}
			}
			// Highlight points are recomputed on every call, even after a hit, and
			// getProjectedPoint below is given highlightPoints.
			me.setHighlightPoints(objects, screenX, screenY);
			// Ctrl+Shift with no existing point places a point at the unsnapped grid position and
			// resets inferences without asking the plugin to infer.
			if (referencePoint == null && isControlKeyDown && isShiftKeyDown)
			{
				tempReference = this.session.newReferencePoint(sceneBuilder.getUnsnappedGridPoint(screenX, screenY));
				if (addHotSpot)
				{
					this.addConstraintHotSpot(tempReference);
				}
				inferenceConsort.resetInferences();
			}
			else if (referencePoint == null && (isControlKeyDown ^ ignoreGrid))
			{
				tempReference = getGridReferencePoint(screenX, screenY, leaveConstrained);
				if (addHotSpot)
				{
					this.addConstraintHotSpot(tempReference);
				}
				inferenceConsort.resetInferences();
				if (this.activePlugin != null)
				{
					activePlugin.inferRelations(tempReference.getPoint(), 1e-06, null, null);
				}
			}
			else
			{
				if (referencePoint == null)
				{
					com.fenvovio.jgl.Sequence engPrimitives = findAnyPrimitives(objects, true);
					if (!engPrimitives.isEmpty())
					{
						com.fenvovio.jgl.Sequence referencesToSearch = new com.fenvovio.jgl.Array();
						// The call fills referencesToSearch and returns a search type. For type 16
						// the cursor is projected onto the first listed primitive and a coincident
						// point is made there; any other type goes to getConstrainedPoint.
						int primarySearchType = me.detectValidCoincidenceOnPrimitives(engPrimitives, screenX, screenY, referencesToSearch);
						if (primarySearchType == 16)
						{
							com.renvonix.engineering.IBlockPrimitive primitive = (com.renvonix.engineering.IBlockPrimitive)referencesToSearch.front();
							com.renvonix.geometry.PointUV projectedPoint = me.getProjectedPoint(screenX, screenY, primitive, highlightPoints);
							if (projectedPoint != null)
							{
								tempReference = session.newCoincidentPoint(primitive.getPrimaryReferenceFigure(), null, projectedPoint, leaveConstrained);
								this.setDesiredCursorId("NEAREST_CURSOR");
								// Setting this flag skips the plugin's inferRelations later, since
								// the point is already coincident.
								alreadyCoincident = true;
							}
						}
						else
						{
							tempReference = me.getConstrainedPoint(engPrimitives, screenX, screenY, leaveConstrained);
						}
						if (tempReference != null)
						{
							if (addHotSpot)
							{
								this.addConstraintHotSpot(tempReference);
							}
						}
						// With Shift held, the first primitive hit is pushed to the inference
						// consort as an alignment primitive.
						if (isShiftKeyDown)
						{
							inferenceConsort.pushAlignmentPrimitive((com.renvonix.engineering.IBlockPrimitive)engPrimitives.front());
						}
					}
				}
				// A hit reference point is reused as it is unless leaveConstrained is set.
				if (referencePoint != null && !leaveConstrained)
				{
					tempReference = referencePoint;
				}
				if (tempReference == null)
				{
					// With leaveConstrained and a hit, a new point coincident with the hit is made
					// instead of reusing it. Without a hit, the cursor is projected with no
					// primitive and a free point is created, or the result stays null if
					// projection yields null.
					if (referencePoint != null && leaveConstrained == true)
					{
						tempReference = getCoincidentReferencePoint(referencePoint);
					}
					else
					{
						com.renvonix.geometry.PointUV projectedPoint = me.getProjectedPoint(screenX, screenY, null, highlightPoints);
						if (projectedPoint != null)
						{
							tempReference = session.newReferencePoint(projectedPoint);
						}
					}
					if (tempReference != null)
					{
						if (addHotSpot)
						{
							this.addConstraintHotSpot(tempReference);
						}
					}
				}
				else
				{
					// Points from the primitive search or a reused hit reach here, and the plugin
					// infers relations unless the point was already made coincident.
					if (this.activePlugin != null && !alreadyCoincident)
					{
						activePlugin.inferRelations(tempReference.getPoint(), 1e-06, null, null);
					}
				}
			}
			// lastPoint follows only constrained picks.
			if (leaveConstrained && tempReference != null)
			{
				me.setLastPoint(new com.renvonix.geometry.PointUV(tempReference.getPoint().u, tempReference.getPoint().v));
			}
			return tempReference;
		}

		public virtual com.renvonix.engineering.IBlockPrimitive getReferencePrimitive(IBlockPrimitive primitive, com.renvonix.geometry.LineUV refLine)
		{
			// The primitive's figure must be a LineUV, or this cast throws. The new line runs from
			// a new reference point at refLine's end to the primitive's reference point at its own
			// start, on the context's current entity layer.
			com.renvonix.geometry.LineUV line = (com.renvonix.geometry.LineUV)primitive.getFigure();
			return this.getSession().newLinePrimitive(this.getSession().newReferencePoint(refLine.getEnd()), primitive.getReferencePoint(line.getStart()), false, false, true, new com.renvonix.engineering.EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null));
		}

		public virtual com.renvonix.engineering.client.BlockDefinitionContext getContext()
		{
			return this.context;
		}

		public virtual System.Object getContextRollover()
		{
			System.Object rollover;
			if (this.isinSilentPluginMode)
			{
				rollover = this.silentSelection;
			}
			else
			{
				rollover = this.context.getRollover();
			}
			return rollover;
		}

		public virtual int getSelectionFilter()
		{
			return sceneProvider.getSelectionFilter();
		}

		public virtual com.renvonix.engineering.IBlockDefinitionSession getSession()
		{
			return this.session;
		}

		public virtual ISketchConstraintSession getSketchConstraintSession()
		{
			// The session is cast through object, so a session that does not implement
			// ISketchConstraintSession throws InvalidCastException here.
			return (ISketchConstraintSession)(object)this.session;
		}

		public virtual System.Object getSubstituteObject()
		{
			return this.substituteObject;
		}

		public virtual com.renvonix.geometry.PointUV getSubstitutePoint()
		{
			return this.substitutePoint;
		}
	}
}
