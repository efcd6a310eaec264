/*
 * Adapts a block-editing listener to drafting on a drawing sheet, where the active sketch session
 * belongs to the current drawing view or sheet. On activation it registers dimension cursors and a
 * rollover selection filter. On the first activation it also adds a decorator editing connector.
 * It then locks onto the selected view or sheet or enables view switching, in which case mouse
 * moves and shifted drags retarget the session to the view or sheet under the cursor. Each switch
 * updates the scene builder's highlight and hidden definition, the arrow scale and the stored view
 * scale that the unit conversion overrides multiply in. A silent variant runs one plugin on a
 * given selection and can resume a drag, and deactivation undoes the hooks and detaches the cached
 * sub-scene.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.drawing;
using com.renvonix.drawing.app;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.drawing.app
{
    public class DraftingListener : BlockListener
    {
        /// <summary>
        /// Selection filter added to the editor context while this listener is active. It accepts
        /// null and block dimensions, rejects sheet inhabitants, and accepts anything else only
        /// when the scene builder maps it to the drafting component the context reports as active.
        /// </summary>
        public class RolloverSelectionFilter : UnaryPredicate
        {
            private DraftingListener owner;

            public RolloverSelectionFilter(DraftingListener owner)
            {
                this.owner = owner;
            }

            public virtual bool execute(Object candidate)
            {
                bool result;
                // The dimension test runs before the sheet-inhabitant test, so an object that is
                // both is accepted.
                if (candidate == null || (candidate is IBlockDimension))
                {
                    result = true;
                }
                else if (candidate is ISheetInhabitant)
                {
                    result = false;
                }
                else
                {
                    // An object with no drafting component gets null here and is rejected, even
                    // when the context has no active component.
                    IDraftingComponent draftingComponent = this.owner.editor.getActiveSheetViewer().getDrawingSceneBuilder().getDraftingComponent(candidate);
                    int isActiveComponent;
                    if (draftingComponent != null && this.owner.context.getActiveDraftingComponent() == draftingComponent)
                    {
                        isActiveComponent = 1;
                    }
                    else
                    {
                        isActiveComponent = 0;
                    }
                    result = (isActiveComponent != 0);
                }
                return result;
            }
        }

        /// <summary>
        /// Editing connector that addEditors registers for IDecoratorPrimitive; the argument is
        /// ignored and the instance is handed to editDecorator.
        /// </summary>
        public class DecoratorEditingConnector : IRouteConnector
        {
            private DraftingListener owner;

            public virtual void execute(object instance, object argument)
            {
                editDecorator(owner.editor, instance);
            }

            public DecoratorEditingConnector(DraftingListener owner)
            {
                this.owner = owner;
            }
        }

        /// <summary>
        /// The decorator is selected, since its properties page works on the selection, and the
        /// page of its kind opens: center lines and marks, internal or external threads.
        /// </summary>
        public static void editDecorator(DrawingBrowser browser, object instance)
        {
            // The cast throws for anything that is not a decorator primitive, before anything is
            // selected.
            IDecoratorPrimitive decorator = (IDecoratorPrimitive)instance;
            browser.getContext().select(instance);
            // A decorator that is none of the three kinds is still selected, but no page opens.
            if (decorator.isCenterFigure())
            {
                CenterLinePropertiesPage.show(browser);
            }
            else if (decorator.isInternalThread())
            {
                InternalThreadPropertiesPage.show(browser);
            }
            else if (decorator.isExternalThread())
            {
                ExternalThreadPropertiesPage.show(browser);
            }
        }
        /// <summary>
        /// Each sponsor ties an entity type to the dimension cursor; onActivate registers all four
        /// with the rollover helper.
        /// </summary>
        public static readonly CursorSponsor segmentCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(IProjectedSegment)), "DIMENSION_CURSOR");

        public static readonly CursorSponsor silhouetteEdgeCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(com.renvonix.topology.ISilhouetteEdge)), "DIMENSION_CURSOR");

        public static readonly CursorSponsor topologyEdgeCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(com.renvonix.topology.IEdge)), "DIMENSION_CURSOR");

        public static readonly CursorSponsor projectedVertexCursorSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(IProjectedVertex)), "DIMENSION_CURSOR");

        /// <summary>
        /// Same value as the literal returned by getPrimitivePenWidth.
        /// </summary>
        public const int PRIMITIVE_PEN_WIDTH = 1;

        public static readonly Alerter alerter;

        public static readonly Alerter positionAlerter;

        private DrawingBrowser editor;

        private DraftingContext context;

        /// <summary>
        /// When true, moves, and drags made while shifting, switch the session to the view or sheet
        /// under the cursor; set by lockViewOrSheet and setViewSwitchable.
        /// </summary>
        private bool enableViewSwitching;

        private IDrawingView sourceView;

        private IDrawingSheet sheet;

        /// <summary>
        /// Scale of the view or sheet last switched to, starting at 1.0; both unit conversion
        /// factors are multiplied by it.
        /// </summary>
        private double drawingViewScale;

        /// <summary>
        /// Whether the listener current at construction was dragging; decides whether a silent
        /// selection is hidden and whether setSilentPlugin resumes the drag.
        /// </summary>
        private bool wasDragging;

        /// <summary>
        /// Drafting component of the silent selection; lockViewOrSheet uses it in place of the
        /// current selection in silent mode.
        /// </summary>
        private IDraftingComponent silentDraftingComponent;

        /// <summary>
        /// View dimension or tagged field definition being dragged when a silent listener was made;
        /// hidden in the scene builder on a later drag update.
        /// </summary>
        private Object hiddenIndividual;

        /// <summary>
        /// Raised by switchToDraftingComponent when hiddenIndividual is set, and cleared by the
        /// first updateDragLocation that hides it.
        /// </summary>
        private bool shouldHideIndividual;

        /// <summary>
        /// Two-level cache keyed by canvas, then by block definition, holding BlockSubScene
        /// objects; filled by getSubSceneForCanvas.
        /// </summary>
        private HashMap canvasBlockMap;

        /// <summary>
        /// The sub-scene last returned by getSubSceneForCanvas; detached before another replaces
        /// it, on a view switch and on deactivation.
        /// </summary>
        private BlockSubScene subScene;

        /// <summary>
        /// Becomes true once a session has been set by a switch; until then switchView switches
        /// without asking isSessionSwitchable.
        /// </summary>
        private bool isSessionSet;

        /// <summary>
        /// Makes addEditors run only on the first activation.
        /// </summary>
        private bool firstTime;

        /// <summary>
        /// Held as one instance so onDeactivate removes the same filter object that onActivate
        /// added.
        /// </summary>
        private UnaryPredicate rolloverCallback;


        /// <summary>
        /// Public form always builds a non-silent listener with no selection; silent ones come from
        /// createSilentDraftingListener.
        /// </summary>
        public DraftingListener(DrawingBrowser editor, DraftingContext context, bool suspendUpdates) : this(editor, context, false, null, suspendUpdates)
        {
        }

        private DraftingListener(DrawingBrowser editor, DraftingContext context, bool silent, Object selection, bool suspendUpdates) : base(editor.getActiveSheetViewer(), context, "ACTION_DraftingListener")
        {
            this.drawingViewScale = 1.0;
            this.wasDragging = false;
            this.hiddenIndividual = null;
            this.canvasBlockMap = new HashMap();
            this.isSessionSet = false;
            this.firstTime = true;
            this.rolloverCallback = new RolloverSelectionFilter(this);
            base.setSilentMode(silent);
            base.setSuspendUpdates(suspendUpdates);
            this.editor = editor;
            this.context = context;
            // Reads the dragging state of the listener current at this point, before
            // activateLikeLast runs.
            this.wasDragging = editor.getActiveSheetViewer().getListenerContext().getCurrentListener().isDragging();
            if (silent)
            {
                this.silentDraftingComponent = editor.getActiveSheetViewer().getDrawingSceneBuilder().getDraftingComponent(selection);
            }
            // Only a silent listener made during a drag over an IViewDimension or
            // ITaggedFieldDefinition keeps the selection; e.g. silent, dragging and a view
            // dimension gives the selection, while not dragging gives null.
            this.hiddenIndividual = ((!silent || !this.wasDragging || (!(selection is IViewDimension) && !(selection is ITaggedFieldDefinition))) ? null : selection);
            this.activateLikeLast(this.wasDragging);
            // isSessionSet can only have been set by a switch made while activating; only a
            // non-silent listener then updates the grid.
            if (!silent && this.isSessionSet)
            {
                this.updateGrid();
            }
        }

        /// <summary>
        /// setSilentPlugin must follow construction: it relies on wasDragging and
        /// silentDraftingComponent set there before selecting and possibly resuming the drag.
        /// </summary>
        public static DraftingListener createSilentDraftingListener(DrawingBrowser editor, DraftingContext context, BlockDefinitionPlugin plugin, Object selection)
        {
            DraftingListener draftingListener = new DraftingListener(editor, context, true, selection, false);
            draftingListener.setSilentPlugin(plugin, selection);
            return draftingListener;
        }

        public override void cancel()
        {
            // After the base cancel, control returns to the context's default listener.
            base.cancel();
            this.activateDefault();
        }

        public override TransformUV getCorrectivePlaneTransform()
        {
            IDrawingView activeView = this.context.getActiveView();
            TransformUV result;
            // With an active view, coordinates map from view to sheet; on the sheet itself the
            // identity is used.
            if (activeView != null)
            {
                result = activeView.viewToSheet();
            }
            else
            {
                result = TransformUV.IDENTITY_TRANSFORM;
            }
            return result;
        }

        public override double getDisplayUnitConversionFactorFromListener()
        {
            // E.g. a base factor of 2 with a view scale of 0.5 gives 1.0.
            return base.getDisplayUnitConversionFactorFromListener() * this.drawingViewScale;
        }

        public override IBlockPrimitive getReferencePrimitive(IBlockPrimitive primitive, LineUV refLine)
        {
            // The primitive's figure must be a LineUV or the cast throws; the new line runs from
            // refLine's end to the reference point at that line's start.
            LineUV lineUV = (LineUV)primitive.getFigure();
            return this.getSession().newLinePrimitive(this.getSession().newReferencePoint(refLine.getEnd()), primitive.getReferencePoint(lineUV.getStart()), true, false, true, new EntityHeaderProperties(2, null));
        }

        public override double getUnitConversionFactorFromListener()
        {
            return base.getUnitConversionFactorFromListener() * this.drawingViewScale;
        }

        public override IBlockDefinitionSession getSession()
        {
            return this.context.getDraftingSession();
        }

        public virtual IBlockDefinitionSession getSession(IDrawingView view)
        {
            return this.context.getDraftingSession(view);
        }

        public virtual IDrawingSheet getSheet()
        {
            return this.sheet;
        }

        public override bool isRequiredForDelay()
        {
            return true;
        }

        public override bool isSketching()
        {
            int sketching;
            // Sketching is masked while a ViewInsertionPlugin is active, which keeps
            // switchToDraftingComponent and switchView from hiding the session definition then.
            if (base.isSketching() && !(this.getActivePlugin() is ViewInsertionPlugin))
            {
                sketching = 1;
            }
            else
            {
                sketching = 0;
            }
            return sketching != 0;
        }

        public override bool displayGuidePrimitives()
        {
            return false;
        }

        public virtual void lockViewOrSheet(bool @lock)
        {
            Object obj;
            // In silent mode the silent component stands in for the current selection.
            if (!this.isInSilentMode())
            {
                obj = this.context.getCurrentFirstSelectedElement();
            }
            else
            {
                obj = this.silentDraftingComponent;
            }
            if (!(obj is IDrawingSheet) && !(obj is IDrawingView))
            {
                // For a non-view, non-sheet object, unlocking always enables switching, while
                // locking leaves the flag as it was.
                if (!@lock || this.enableViewSwitching)
                {
                    this.enableViewSwitching = true;
                }
            }
            else
            {
                // Selection is cleared inside a render suspension before the switch; silent mode
                // keeps its selection.
                this.getActiveCanvas().suspendRender();
                if (!this.isInSilentMode())
                {
                    this.context.clearSelection();
                }
                this.getActiveCanvas().resumeRender(false);
                this.switchToDraftingComponent((IDraftingComponent)obj);
                // Pinning to a view or sheet turns view switching off.
                this.enableViewSwitching = false;
            }
        }

        public virtual void setSilentPlugin(BlockDefinitionPlugin activePlugin, Object selection)
        {
            // The base call receives wasDragging so it knows whether a drag is in progress.
            base.setSilentPlugin(activePlugin, selection, this.wasDragging);
            com.ms.wfc.ui.Point lastLocation = this.getLastLocation();
            this.editor.getContext();
            Object sketchEntity = DrawingContext.getSketchEntity(selection);
            // A Sequence selects all its members; anything else selects its sketch entity.
            if (selection is Sequence)
            {
                this.getContext().selectAll((Container)selection, true);
            }
            else
            {
                this.getContext().select(sketchEntity);
            }
            this.setSilentSelection(sketchEntity);
            // The drag restarts at the last location read before the selection changed.
            if (this.wasDragging)
            {
                this.startDragging(lastLocation.x, lastLocation.y);
            }
        }

        public virtual void setViewSwitchable(bool enableViewSwitch)
        {
            this.enableViewSwitching = enableViewSwitch;
        }

        public override void shutdownSilentPlugin()
        {
            // Ending a silent plugin hands control back to the default listener.
            this.editor.getActiveSheetViewer().getListenerContext().activateDefault();
        }

        public virtual void switchToDraftingComponent(IDraftingComponent viewOrSheet)
        {
            // Switches only while the active plugin waits for its first pick and no pick list is
            // shown; otherwise nothing changes.
            if (this.getActivePlugin().isInPickStartMode() && !this.isPickListActive())
            {
                this.context.switchDraftingSession(viewOrSheet);
                DrawingSceneBuilder drawingSceneBuilder = this.editor.getActiveSheetViewer().getDrawingSceneBuilder();
                if (!this.isInSilentMode())
                {
                    drawingSceneBuilder.highlightActiveDraftingComponent(viewOrSheet);
                }
                IDraftingSession draftingSession = this.context.getDraftingSession();
                // A pending hidden individual defers hiding to the next drag update instead of
                // hiding the whole session definition.
                if (this.hiddenIndividual != null)
                {
                    this.shouldHideIndividual = true;
                }
                else if (this.isSketching() && !this.getSuspendUpdates())
                {
                    drawingSceneBuilder.setHiddenDefinition(draftingSession.getDefinition());
                }
                // Arrowheads scale by the inverse of the view's adjusted scale, e.g. 0.5 gives
                // 2.0; switching to a sheet changes neither that nor drawingViewScale.
                if (viewOrSheet is IDrawingView)
                {
                    IDrawingView drawingView = (IDrawingView)viewOrSheet;
                    this.setArrowScaleFactor(1.0 / drawingView.getDesignUnitAdjustedScale());
                    this.drawingViewScale = drawingView.getScale();
                }
                this.setSession(draftingSession, this.hiddenIndividual != null);
                this.isSessionSet = true;
            }
        }

        public override void update(Object @event)
        {

            bool addedEntity = false;
            if ((@event is IDrawingEvent))
            {
                // Looks for a note of type 0 on a block dimension with no adjective, and passes
                // the result on as entityAdded.
                ForwardIterator iterator = ((IDrawingEvent)@event).getObservations().getNotes().start();
                while (!iterator.atEnd())
                {
                    ObservationNote observationNote = (ObservationNote)iterator.nextElement();
                    if (observationNote.type == 0 && observationNote.getObject() is IBlockDimension && observationNote.adjective == ObservationNote.NO_ADJECTIVE)
                    {
                        addedEntity |= true;
                    }
                }
            }
            this.update(true, @event, false, addedEntity);
        }

        public override void update(bool notifyListeners, Object @event, bool clearViewport, bool entityAdded)
        {
            // The arrow scale is refreshed from the active view only when the context has a
            // definition, and before the base update runs.
            if (this.getContext().getDefinition() != null)
            {
                IDrawingView activeView = this.context.getActiveView();
                if (activeView != null)
                {
                    this.setArrowScaleFactor(1.0 / activeView.getDesignUnitAdjustedScale());
                }
            }
            base.update(notifyListeners, @event, clearViewport, entityAdded);
        }

        public override bool canSwitchToSketchPlugin(java.lang.Class newPluginClass)
        {


            bool result;
            // With no active plugin, no switch is allowed.
            if (this.getActivePlugin() == null)
            {
                result = false;
            }
            else
            {
                java.lang.Class pluginClass = com.ms.vjsharp.lang.ObjectImpl.getClass(this.getActivePlugin());
                // Compares exact runtime classes, so subclasses of these plugins fall to the last
                // branch. Quick and ordinate dimension plugins switch freely to each other, e.g.
                // ordinate to quick gives true; switching to anything else needs view switching
                // off.
                if (pluginClass.Equals(java.lang.Class.FromType(typeof(QuickDimensionPlugin))) || pluginClass.Equals(java.lang.Class.FromType(typeof(OrdinateDimensionPlugin))))
                {
                    if (newPluginClass.Equals(java.lang.Class.FromType(typeof(QuickDimensionPlugin))) || newPluginClass.Equals(java.lang.Class.FromType(typeof(OrdinateDimensionPlugin))))
                    {
                        result = true;
                    }
                    else
                    {
                        result = (!this.enableViewSwitching);
                    }
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        public override bool canSelectDecoratorPrimitives()
        {
            return true;
        }

        /// <summary>
        /// Does nothing here; sub-scenes are detached in switchView and onDeactivate.
        /// </summary>
        public override void deactivateSubScenes()
        {
        }

        public virtual ExtentUV getActiveSheetTemplateExtents()
        {
            ExtentUV drawingSheetSize = this.editor.getActiveSheetViewer().getActiveSheet().getDrawingSheetSize();
            ExtentUV extents = this.editor.getActiveSheetViewer().getActiveSheet().getBlockDefinition().getExtents();
            ExtentUV result;
            // Uses whichever of sheet size and definition extents is non-empty, or their union
            // when both are non-empty.
            if (extents.isEmpty())
            {
                result = drawingSheetSize;
            }
            else if (drawingSheetSize.isEmpty())
            {
                result = extents;
            }
            else
            {
                result = drawingSheetSize.union(extents);
            }
            return result;
        }

        public override Sequence getClipperSet()
        {
            object activeView = this.context.getActiveView();
            Sequence result;
            if (activeView is IDrawingView)
            {
                result = ((IDrawingView)activeView).getBoundaryClipperSet();
            }
            else
            {
                // Without a view, an empty Array is returned rather than null.
                result = new com.fenvovio.jgl.Array();
            }
            return result;
        }

        public override Sequence getDimensionsWithUpdatedFormats(IBlockDefinition definition)
        {
            IDrawingView activeView = this.context.getActiveView();
            double adjustmentFactor;
            if (activeView != null)
            {
                // On the sheet the factor stays 1.0.
                adjustmentFactor = activeView.getDesignUnitAdjustedScale();
            }
            else
            {
                adjustmentFactor = 1.0;
            }
            return definition.getDimensions(this.getClipperSet(), adjustmentFactor);
        }

        public override double getDistanceSpinnerIncrement()
        {
            double result = base.getDistanceSpinnerIncrement();
            IDrawingView activeView = this.context.getActiveView();
            if (activeView != null)
            {
                int designModelUnits = activeView.getDesignModelUnits();
                double unitConversionFactor = DelimiterSet.getUnitConversionFactor(designModelUnits);
                // E.g. a base increment of 1 with a conversion factor of 10 gives 0.1.
                result /= unitConversionFactor;
            }
            return result;
        }

        public override EntityLayerManager getEntityLayerManager()
        {
            // A new manager is built each call, loaded with the context's layers.
            EntityLayerManager entityLayerManager = new EntityLayerManager(false);
            entityLayerManager.setEntityLayers(this.context.getEntityLayers());
            return entityLayerManager;
        }

        public override int getPrimitivePenWidth()
        {
            return 1;
        }

        public override BlockSubScene getSubSceneForCanvas(GeometryCanvas canvas)
        {
            // Looks up the canvas, then the current session's definition. A miss creates and
            // activates a new sub-scene, while a hit that is not current is reattached. In both
            // cases the previous current sub-scene is detached first.
            HashMap hashMap = (HashMap)this.canvasBlockMap.get(canvas);
            if (hashMap == null)
            {
                hashMap = new HashMap();
                this.canvasBlockMap.add(canvas, hashMap);
            }
            IBlockDefinition definition = this.getSession().getDefinition();
            BlockSubScene blockSubScene = (BlockSubScene)hashMap.get(definition);
            if (blockSubScene == null)
            {
                if (this.subScene != null)
                {
                    this.subScene.detachFromScene();
                }
                blockSubScene = new BlockSubScene(this, canvas, this.getSceneBuilderForCanvas(canvas));
                hashMap.add(definition, blockSubScene);
                blockSubScene.activate();
            }
            else if (this.subScene != blockSubScene)
            {
                if (this.subScene != null)
                {
                    this.subScene.detachFromScene();
                }
                blockSubScene.attachToScene();
            }
            this.subScene = blockSubScene;
            return blockSubScene;
        }

        public override TransformUV getViewToSheetTransform()
        {
            return this.getCorrectivePlaneTransform();
        }

        public override bool isBlockEvent(Object @event)
        {

            bool result;
            if (base.isBlockEvent(@event))
            {
                result = true;
            }
            else
            {
                // When constraints are shown, any note about a block component, dimension, tagged
                // field, constraint or reference figure makes this a block event; the scan returns
                // at the first match.
                if (this.editor.getContext().getShowConstraints() && (@event is IDrawingEvent))
                {
                    ForwardIterator iterator = ((IDrawingEvent)@event).getObservations().getAllNotes().start();
                    while (!iterator.atEnd())
                    {
                        ObservationNote observationNote = (ObservationNote)iterator.nextElement();
                        Object @object = observationNote.getObject();
                        if (@object is IBlockComponent || @object is IBlockDimension || @object is ITaggedFieldDefinition || @object is IConstraintUV || @object is IReferenceFigureUV)
                        {
                            result = true;
                            return result;
                        }
                    }
                }
                result = false;
            }
            return result;
        }

        public override void onActivate()
        {
            // Activation defaults to clearing the viewport.
            this.onActivate(true);
        }

        public override void onActivate(bool clearViewport)
        {
            base.onActivate(clearViewport);
            this.getModeAlerter().addObserver(this.editor.getActiveSheetViewer().getModeObserver());
            this.editor.setDraftingListener(this);
            this.getRolloverHelper().registerCursorSponsor(DraftingListener.segmentCursorSponsor);
            this.getRolloverHelper().registerCursorSponsor(DraftingListener.silhouetteEdgeCursorSponsor);
            this.getRolloverHelper().registerCursorSponsor(DraftingListener.topologyEdgeCursorSponsor);
            this.getRolloverHelper().registerCursorSponsor(DraftingListener.projectedVertexCursorSponsor);
            this.editor.getContext().addSelectionFilterCallback(this.rolloverCallback);
            // Runs after the filter is registered and before the selection is cleared, so it sees
            // the selection current at activation.
            this.lockViewOrSheet(false);
            if (this.firstTime)
            {
                this.addEditors();
                this.firstTime = false;
            }
            this.getActiveCanvas().suspendRender();
            if (!this.isInSilentMode())
            {
                this.getContext().clearSelection();
            }
            this.getActiveCanvas().resumeRender(false);
        }

        public override void onDeactivate()
        {
            // Undoes onActivate's hooks: the editor's reference, hidden definition, highlight and
            // filter; the sub-scene is detached after the base, and a later getSubSceneForCanvas
            // reattaches it from the cache.
            DrawingSceneBuilder drawingSceneBuilder = this.editor.getActiveSheetViewer().getDrawingSceneBuilder();
            this.editor.setDraftingListener(null);
            drawingSceneBuilder.setHiddenDefinition(null);
            drawingSceneBuilder.highlightActiveDraftingComponent(null);
            this.editor.getContext().removeSelectionFilterCallback(this.rolloverCallback);
            base.onDeactivate();
            if (this.subScene != null)
            {
                this.subScene.detachFromScene();
                this.subScene = null;
            }
        }

        public override bool showReferenceNodes()
        {
            return this.context.getEngineeringSession().getEngineeringWorkspace().getShowReferenceNodes();
        }

        public override void updateAfterTerminatePlugin()
        {
        }

        public override void updateAll(Object @event)
        {
            // The viewport is cleared unless a note is of type 0 on a block dimension or carries
            // MODIFY_FIGURE; the scan stops at the first such note, and null or non-drawing events
            // always clear.
            bool shouldClearViewport = true;
            if ((@event is IDrawingEvent))
            {
                ForwardIterator iterator = ((IDrawingEvent)@event).getObservations().getAllNotes().start();
                while (!iterator.atEnd())
                {
                    ObservationNote observationNote = (ObservationNote)iterator.nextElement();
                    if (observationNote.type == 0 && observationNote.getObject() is IBlockDimension)
                    {
                        shouldClearViewport = false;
                    }
                    if (IDrawingSession.MODIFY_FIGURE.Equals(observationNote.adjective))
                    {
                        shouldClearViewport = false;
                    }
                    if (!shouldClearViewport)
                    {
                        break;
                    }
                }
            }
            base.updateAll(true, @event, shouldClearViewport, false);
        }

        public override void updateDefinition()
        {
            DrawingSceneBuilder drawingSceneBuilder = this.editor.getActiveSheetViewer().getDrawingSceneBuilder();
            // Hides the session definition, rebuilds without clearing the viewport, then repaints
            // the canvas.
            drawingSceneBuilder.setHiddenDefinition(this.context.getDraftingSession().getDefinition());
            this.updateAll(true, null, false, false);
            this.getActiveCanvas().invalidate();
        }

        public override void startDragging(int currentX, int currentY)
        {
            base.startDragging(currentX, currentY);
        }

        public override void stopDragging(int currentX, int currentY)
        {
            base.stopDragging(currentX, currentY);
            // After the base ends the drag, the sketch editing cursor is restored.
            this.getRolloverHelper().setDefaultCursor((com.ms.wfc.ui.Cursor)LImage.getLocalizedImage("EDITSKETCH_CURSOR"));
        }

        public override void updateDragLocation(int currentX, int currentY)
        {
            base.updateDragLocation(currentX, currentY);
            // Hides the pending individual once, on the first drag update after it was flagged.
            if (this.shouldHideIndividual)
            {
                this.editor.getActiveSheetViewer().getDrawingSceneBuilder().setHidden(this.hiddenIndividual);
                this.shouldHideIndividual = false;
            }
            // A drag switches views only when switching is enabled and the user is shifting.
            if (!this.enableViewSwitching || !this.isShifting())
            {
                return;
            }
            this.switchView(currentX, currentY);
        }

        public override void updateMoveLocation(int currentX, int currentY)
        {
            base.updateMoveLocation(currentX, currentY);
            // A plain move switches views whenever switching is enabled.
            if (!this.enableViewSwitching)
            {
                return;
            }
            this.switchView(currentX, currentY);
        }

        public override void wheelRoll(double delta, int currentX, int currentY)
        {
            base.wheelRoll(delta, currentX, currentY);
            // Zooming refreshes the active plugin's preview lines.
            this.updateZoom();
        }

        private void addEditors()
        {
            // Called once, guarded by firstTime in onActivate.
            this.getContext().registerEditingConnector(java.lang.Class.FromType(typeof(IDecoratorPrimitive)), new DecoratorEditingConnector(this));
        }

        private PointUV getSheetPoint(int currentX, int currentY)
        {
            // Maps a screen position to view space, then through the view-to-sheet transform.
            return this.getCorrectivePlaneTransform().transform(this.getPoint(currentX, currentY));
        }

        private void startDraggingDimesion(int currentX, int currentY)
        {
            // Records the active view as the drag source; if something lies under the cursor, the
            // selection is cleared and the dimension cursor shown.
            this.sourceView = this.context.getActiveView();
            Object rolledOverObject = this.rolloverLocation(currentX, currentY);
            if (rolledOverObject != null)
            {
                this.getContext().clearSelection();
                this.getRolloverHelper().setDefaultCursor((com.ms.wfc.ui.Cursor)LImage.getLocalizedImage("DIMENSION_CURSOR"));
            }
        }

        private void switchView(int currentX, int currentY)
        {

            BlockDefinitionPlugin activePlugin = this.getActivePlugin();

            // Like switchToDraftingComponent, but the target is the view or sheet under the
            // cursor, and it is always highlighted.
            if (activePlugin == null)
            {
                return;
            }
            else if (activePlugin.isInPickStartMode() && !this.isPickListActive())
            {
                IDraftingComponent viewOrSheetUnderCursor = this.context.getViewOrSheetUnderCursor(this.getSheetPoint(currentX, currentY));
                if (!this.isSessionSet || this.context.isSessionSwitchable(viewOrSheetUnderCursor))
                {
                    this.context.switchDraftingSession(viewOrSheetUnderCursor);
                    DrawingSceneBuilder drawingSceneBuilder = this.editor.getActiveSheetViewer().getDrawingSceneBuilder();
                    drawingSceneBuilder.highlightActiveDraftingComponent(viewOrSheetUnderCursor);
                    // Drops the current sub-scene so getSubSceneForCanvas picks or builds the one
                    // for the new definition.
                    if (subScene != null)
                    {
                        this.subScene.detachFromScene();
                        this.subScene = null;
                    }
                    IDraftingSession draftingSession = this.context.getDraftingSession();
                    if (this.isSketching())
                    {
                        drawingSceneBuilder.setHiddenDefinition(draftingSession.getDefinition());
                    }
                    // When nothing is under the cursor, the previous arrow and view scales stay.
                    if (viewOrSheetUnderCursor != null)
                    {
                        this.setArrowScaleFactor(1.0 / viewOrSheetUnderCursor.getDesignUnitAdjustedScale());
                        this.drawingViewScale = viewOrSheetUnderCursor.getScale();
                    }
                    this.setSession(draftingSession);
                    this.isSessionSet = true;
                }
            }
        }

        private void updateDimensionArrowHeadScales(IBlockDefinition definition, IDrawingView view)
        {
            // A null view leaves dimension arrowheads unchanged.
            if (view == null)
            {
                return;
            }
            this.updateAllDimensions(1.0 / view.getDesignUnitAdjustedScale());
        }

        private void updateZoom()
        {
            BlockDefinitionPlugin activePlugin = this.getActivePlugin();
            // With no active plugin, zooming updates nothing.
            if (activePlugin != null)
            {
                activePlugin.updatePreviewLines(true, true);
            }
        }
    }
}
