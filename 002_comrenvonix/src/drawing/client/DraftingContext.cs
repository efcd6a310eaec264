/*
 * A drafting editing context that sits on a DrawingContext and tracks the drawing sheet, the view
 * and the drafting session being edited. Pushing the context records the active sheet, gets a
 * drafting session for the active view (unless an annotation session was set), hands that session
 * to the block machinery and starts observing the drawing context. Popping the context undoes each
 * of these steps. Annotation, detailing and unit options come from the active view's sheet, or
 * from the session's sheet if there is no view. Scale and unit queries adjust to the active view's
 * model units.
 */
namespace com.renvonix.drawing.client {
	using BlockDefinitionContext = com.renvonix.engineering.client.BlockDefinitionContext;
	using IBlockDefinitionSession = com.renvonix.engineering.IBlockDefinitionSession;
	using DetailingOptions = com.renvonix.engineering.DetailingOptions;
	using IDecoratorPrimitive = com.renvonix.engineering.IDecoratorPrimitive;
	using PointUV = com.renvonix.geometry.PointUV;
	using PlaneXYZ = com.renvonix.geometry.PlaneXYZ;
	using Sequence = com.fenvovio.jgl.Sequence;
	using SelectionConnector = com.renvonix.utils.SelectionConnector;
	using Guid = com.renvonix.utils.Guid;
	using AnnotationOptions = com.renvonix.engineering.AnnotationOptions;
	using IEngineeringWorkspace = com.renvonix.engineering.IEngineeringWorkspace;
	using MeasurementFormat = com.renvonix.engineering.MeasurementFormat;
	using UnitOptions = com.renvonix.engineering.UnitOptions;
	using IBlockPrimitive = com.renvonix.engineering.IBlockPrimitive;
	using Class = java.lang.Class;
	using IRemote = com.renvonix.net.IRemote;
	using DelimiterSet = com.renvonix.engineering.DelimiterSet;
	using MeasurementFactory = com.renvonix.engineering.MeasurementFactory;
	using IDesign = com.renvonix.design.IDesign;
	using IWorkspace = com.renvonix.utils.IWorkspace;
	using IDesignMember = com.renvonix.design.IDesignMember;
	using IDesignComponent = com.renvonix.design.IDesignComponent;
	using Observer = java.util.Observer;

	/// <summary>
	/// Observes the DrawingContext while pushed, so it can react when the active sheet changes.
	/// </summary>
	public class DraftingContext : BlockDefinitionContext, Observer {

		// actual elements of the context
		private IDraftingSession draftingSession;
		/// <summary>
		/// The sheet that was active when the context was pushed; update compares the current
		/// active sheet against it.
		/// </summary>
		private IDrawingSheet drawingSheet;
		/// <summary>
		/// Null means the sheet itself is being edited rather than a view on it.
		/// </summary>
		private IDrawingView activeView;
		// composed elements of the context
		private DrawingContext context;
		// is this an annotation editing context?
		private bool isAnnotationEditingContext = false;

		public DraftingContext(DrawingContext context) {
			this.context = context;
		}

		/// <summary>
		/// Any notification that comes after the active sheet has changed commits this context;
		/// notifications for the same sheet are ignored.
		/// </summary>
		public virtual void update(java.util.Observable sender, object argument) {
			if (context.getActiveDrawingSheet() != drawingSheet) {
				commit();
				return;
			}
		}

		public override bool dimensionStylesEnabled() {
			return true;
		}

		public override bool isMarkupOnly() {
			return draftingSession.isMarkupOnly();
		}

		public override IBlockPrimitive findPrimitiveForObject(object source, bool display, bool rememberAssociation, bool isHelper) {
			return null;
		}

		/// <summary>
		/// With an active view the view's unit-converted scale is used; otherwise the distance
		/// factory's millimeter conversion factor is used.
		/// </summary>
		public override double getArrowHeadScale() {
			if(null != activeView) {
				return activeView.getUnitConvertedScale();
			}
			return getDistanceFactory().getDelimiters().getConversionFactor(DelimiterSet.MILLIMETERS_STRING);
		}

		public override int getCurrentEntityLayerId() {
			return context.getCurrentEntityLayerId();
		}
		public override int getCurrentDimensionEntityLayerId() {
			return context.getCurrentDimensionEntityLayerId();
		}

		/// <summary>
		/// The sheet is taken from the active view, or from the drafting session if there is none.
		/// The options are read two owner levels above that sheet, and null is returned when
		/// neither source gives a sheet.
		/// </summary>
		public override AnnotationOptions getAnnotationOptions() {
			IDrawingView activeView = getActiveView();
			IDrawingSheet sheet = null;
			if(null != activeView) {
				sheet = activeView.getSheet();
			}
			if(null == sheet) {
				sheet = getDraftingSession().getSheet();
			}
			if(null != sheet) {
				return sheet.getOwner().getOwner().getAnnotationOptions();
			}
			return null;
		}

		public override object getAnnotationOwner() {
			return activeView;
		}

		public virtual IDraftingComponent getActiveDraftingComponent() {
			if(null == activeView) {
				return drawingSheet;
			}
			return activeView;
		}

		/// <summary>
		/// Scans the drawing context's current active sheet, not the sheet recorded at push, and
		/// skips inhabitants that are not views. The strict comparison keeps the first view found
		/// when distances tie, and the result is null when the sheet has no views.
		/// </summary>
		public virtual IDrawingView getClosestView(PointUV point) {
			Sequence views = context.getActiveDrawingSheet().getInhabitants();
			double closestViewDistance = java.lang.Double.MAX_VALUE;
			IDrawingView closestView = null;
			// The iterator only moves forward through nextElement in the loop body.
			for (com.fenvovio.jgl.ForwardIterator i = views.start(); !i.atEnd();) {
				ISheetInhabitant sheetInhabitant = (ISheetInhabitant) i.nextElement();
				if(sheetInhabitant is IDrawingView) {
					IDrawingView view = (IDrawingView) sheetInhabitant;
					double d = view.getEdgeExtents().getMinimumDistance(point);
					if(d < closestViewDistance) {
						closestViewDistance = d;
						closestView = view;
					}
				}
			}
			return closestView;
		}

		/// <summary>
		/// Resolves the sheet the same way as getAnnotationOptions: from the active view first,
		/// then from the session.
		/// </summary>
		public virtual DetailingOptions getDetailingOptions() {
			IDrawingView activeView = getActiveView();
			IDrawingSheet sheet = null;
			if(null != activeView) {
				sheet = activeView.getSheet();
			}
			if(null == sheet) {
				sheet = getDraftingSession().getSheet();
			}
			if(null != sheet) {
				return sheet.getOwner().getOwner().getDetailingOptions();
			}
			return null;
		}

		public virtual DrawingContext getDrawingContext() {
			return context;
		}

		public virtual IDraftingComponent getViewOrSheetUnderCursor(PointUV point) {
			return context.getViewOrSheetUnderCursor(point);
		}

		public override PlaneXYZ getDisplayPlane() {
			return PlaneXYZ.PLANE_XY;
		}

		/// <summary>
		/// Every branch returns the factory from the base class.
		/// </summary>
		public override MeasurementFactory getDistanceFactory() {
			MeasurementFactory factory = base.getDistanceFactory();
			if (null == activeView) {
				return factory;
			}
			IDesign design = activeView.getDesign();
			if (null == design) {
				return factory;
			}
			IWorkspace tokenSupport = design.getOwner();
			string unitsString = (string)tokenSupport.getProperty("Default Units");
			if (null == unitsString) {
				return factory;
			}
			return factory;
		}
		public virtual IDraftingSession getDraftingSession() {
			return draftingSession;
		}

		public virtual IDraftingSession getDraftingSession(IDrawingView view) {
			return context.getDraftingSession(view);
		}

		public override Sequence getEntityLayers() {
			return context.getEntityLayers();
		}

		/// <summary>
		/// Falls back to the drafting session when the base class holds no session.
		/// </summary>
		public override IBlockDefinitionSession getSession() {
			return base.getSession() == null ? getDraftingSession() : base.getSession();
		}

		/// <summary>
		/// The workspace default factor is divided by the conversion factor of the active view's
		/// model units. For example, 10 with a model-units factor of 2 gives 5; with no view the
		/// workspace factor is returned unchanged.
		/// </summary>
		public override double getPreviewUnitConversionFactor() {
			double factor = getEngineeringSession().getEngineeringWorkspace().getDefaultUnitConversionFactor();
			if (activeView != null) {
				factor /= DelimiterSet.getUnitConversionFactor(activeView.getDesignModelUnits());
			}
			return factor;
		}

		public override bool getInsertReferenceDimensionsWithParenthesis() {
			return false;
		}

		/// <summary>
		/// Resolves the sheet the same way as getAnnotationOptions: from the active view first,
		/// then from the session.
		/// </summary>
		public override UnitOptions getUnitOptions() {
			IDrawingView activeView = getActiveView();
			IDrawingSheet sheet = null;
			if(null != activeView) {
				sheet = activeView.getSheet();
			}
			if (null == sheet) {
				sheet = getDraftingSession().getSheet();
			}
			if(null != sheet) {
				return sheet.getOwner().getOwner().getUnitOptions();
			}
			return null;
		}
		
		public virtual IDrawingView getActiveView() {
			return activeView;
		}

		/// <summary>
		/// Returns null unless a view is active. The view and member Guid passed to the session
		/// come from the source itself, not from activeView, and sources of any other type yield
		/// null.
		/// </summary>
		public override IBlockPrimitive newPrimitiveForObject(object source, bool display, bool rememberAssociation, bool isHelper){
			if(null == activeView) {
				return null;
			}
			IRemote edge = null;
			IDrawingView view = null;
			Guid memberGuid = null;
			// Each projected topology type is itself the remote edge.
			if (source is IProjectedSegment
				|| source is IProjectedVertex
				|| source is IProjectedFHLSilhouetteEdge) {
				IProjectedTopology topology = (IProjectedTopology) source;
				view = topology.getDrawingView();
				memberGuid = topology.getMemberGuid();
				edge = topology;
			} else if (source is ViewEdgeInstance) {
				ViewEdgeInstance edgeInstance = (ViewEdgeInstance) source;
				// A view edge instance takes its view from its owner and passes on its underlying
				// edge; the member Guid stays null when the part has no member.
				view = edgeInstance.getOwner().getView();
				IDesignMember member = edgeInstance.getPart().getMember();
				if (member != null) {
					memberGuid = member.getGuid();
				}
				edge = edgeInstance.getEdge();
			}
			if (edge != null) {
				return getSession().newPrimitiveForObject(null, edge, view, memberGuid, display, rememberAssociation, isHelper);
			} else {
				return null;
			}
		}

		/// <summary>
		/// A conversion factor of 1.0 is used when there is no active view; otherwise the factor of
		/// the view's model units is used, and the target unit is the workspace distance unit.
		/// </summary>
		public override void prepareDistanceMeasurementFormat (MeasurementFormat destinationFormat) {
			MeasurementFormat originalFormat = getDistanceFactory().newFormat();
			double conversionFactor = 1.0;
			if(null != activeView) {
				conversionFactor = DelimiterSet.getUnitConversionFactor(activeView.getDesignModelUnits());
			} else {
				conversionFactor = 1.0;
			}
			int toUnit = getEngineeringSession().getEngineeringWorkspace().getDistanceUnit();
			originalFormat.reconcileDistanceMeasurementFormat(destinationFormat, conversionFactor, toUnit);
		}

		public override void pushContextNow() {
			pushContext(context);
		}

		/// <summary>
		/// True only for a non-null component that differs from the one currently being edited,
		/// which is the active view if there is one and otherwise the sheet.
		/// </summary>
		public virtual bool isSessionSwitchable(IDraftingComponent draftingComponent) {
			bool goodDraftingComponent;
			if(draftingComponent == null) {
				goodDraftingComponent = false;
			}
			else if(activeView != null) {
				goodDraftingComponent = draftingComponent != activeView;
			}
			else {
				goodDraftingComponent = draftingComponent != drawingSheet;
			}
			return goodDraftingComponent;
		}
		/// <summary>
		/// The selection is cleared before the session changes. drawingSheet is left as it is, so a
		/// switch does not trigger a commit in update.
		/// </summary>
		public virtual void switchDraftingSession(IDraftingComponent viewOrSheet) {
			context.clearSelection();
			draftingSession = context.getDraftingSession(viewOrSheet);
			if(viewOrSheet is IDrawingView) {
				activeView = (IDrawingView)viewOrSheet;
			} else {
				activeView = null;
			}
			setBlockSession(draftingSession);
		}

		/// <summary>
		/// The flag is never reset, so every later onPushContext keeps this session instead of
		/// fetching one for the active view.
		/// </summary>
		public virtual void setAnnotationEditingSession(IDraftingSession draftingSession) {
			isAnnotationEditingContext = true;
			this.draftingSession = draftingSession;
			setBlockSession(draftingSession);
		}

		public override bool showDOFCallouts() {
			return false;
		}
		public override bool showDOFColor() {
			return false;
		}

		public override string getPropertyKey() {
			return "Drawing Workspace";
		}

		/// <summary>
		/// Runs the base close first, then drops every reference.
		/// </summary>
		public override void onClose() {
			base.onClose();
			draftingSession = null;
			drawingSheet = null;
			activeView = null;
			context = null;
		}

		/// <summary>
		/// Each connector shares the current selection; only the sheet connector is built with
		/// true.
		/// </summary>
		public override void onFirstTime() {
			base.onFirstTime();
			registerSelectionConnector(Class.FromType(typeof(IProjectedSegment)), new SelectionConnector(getCurrentSelection(), false));
			registerSelectionConnector(Class.FromType(typeof(IProjectedFHLSilhouetteEdge)), new SelectionConnector(getCurrentSelection(), false));
			registerSelectionConnector(Class.FromType(typeof(ViewEdgeInstance)), new SelectionConnector(getCurrentSelection(), false));
			registerSelectionConnector(Class.FromType(typeof(IProjectedVertex)), new SelectionConnector(getCurrentSelection(), false));
			registerSelectionConnector(Class.FromType(typeof(IDrawingSheet)), new SelectionConnector(getCurrentSelection(), true));
			registerSelectionConnector(Class.FromType(typeof(IDecoratorPrimitive)), new SelectionConnector(getCurrentSelection(), false));
		}

		/// <summary>
		/// Unregisters as current context and stops observing before detaching the block session.
		/// If the first selected element is a sheet, that sheet becomes active before the base pop
		/// runs.
		/// </summary>
		public override void onPopContext() {
			context.setCurrentDraftingContext(null);
			context.deleteObserver(this);
			context.setShowConstraints(getShowConstraints());
			setBlockSession(null);
			object selectedObject = context.getCurrentFirstSelectedElement();
			if(selectedObject is IDrawingSheet) {
				context.setActiveDrawingSheet((IDrawingSheet)selectedObject);
			}
			base.onPopContext();
		}

		/// <summary>
		/// The sheet is recorded before the context starts observing, so later updates compare
		/// against the sheet that was active at push time. Registering as an observer comes last,
		/// after the session is in place.
		/// </summary>
		public override void onPushContext() {
			base.onPushContext();
			drawingSheet = context.getActiveDrawingSheet();
			if(!isAnnotationEditingContext) {
				draftingSession = context.getDraftingSession(activeView);
			}
			setShowConstraints(context.getShowConstraints());
			setBlockSession(draftingSession);
			context.setCurrentDraftingContext(this); 
			context.addObserver(this);
		}

		/// <summary>
		/// The reciprocal of the millimeter conversion factor; for example, a factor of 2 gives
		/// 0.5.
		/// </summary>
		private double getDisplayUnitConversionFactor() {
			return 1.0 / getDistanceFactory().getDelimiters().getConversionFactor(DelimiterSet.MILLIMETERS_STRING);
		}
	}

}
