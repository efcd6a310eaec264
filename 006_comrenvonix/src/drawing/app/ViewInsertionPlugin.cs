/*
 * Runs an interactive, mouse-driven insertion of drawing views onto a sheet as a tool whose step
 * is chosen by the interest areas below. A click in the pick-figure step accepts the rollover
 * object through the subclass hook isClickingOnRightObject, stores it as a primitive and opens a
 * change transaction. setupContext then builds the views with createViews and shows them in a
 * highlighted preview frame. Mouse moves in the final-location step translate that frame, and the
 * next click moves the first view by the same offset on the session, closes the transactions and
 * shuts the tool down. Escape and terminate cancel the open transactions instead.
 */
namespace com.renvonix.drawing.app {
    public abstract class ViewInsertionPlugin : com.renvonix.engineering.app.SelectionPlugin {

        /// <summary>
        /// These interest areas are compared by reference in click, onEscape and
        /// updateMoveLocation, so each instance serves as a marker for one step of the tool.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_VIEW_DEFINITON_FIGURE = new com.renvonix.utils.InterestArea();
        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_VIEW_DIRECTION = new com.renvonix.utils.InterestArea();
        [com.ms.vjsharp.cor.JavaFlags(28)]
        public static readonly com.renvonix.utils.InterestArea PICK_FINAL_VIEW_LOCATION = new com.renvonix.utils.InterestArea();

        private static int viewIndex;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public com.renvonix.ui.directX.FrameAdapter viewPlacementFrame;
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool shuttingDownPlugin;
        /// <summary>
        /// Views returned by createViews. The first element is the one moved on commit, and its
        /// movement vector shapes every preview offset.
        /// </summary>
        private com.fenvovio.jgl.Sequence views;
        /// <summary>
        /// View-to-sheet transform of the active view, or the identity when there is none. It maps
        /// each cursor point during preview, so setupContext must set it before
        /// updateViewPreviewLocation runs.
        /// </summary>
        private com.renvonix.geometry.TransformUV activeSessionTransform;
        /// <summary>
        /// The start and last points are set together by setViewPlacementStartPoint, and
        /// updateViewPreviewLocation moves only the last one. Their difference is the raw placement
        /// offset.
        /// </summary>
        private com.renvonix.geometry.PointUV viewPlacementStartPoint;
        private com.renvonix.geometry.PointUV viewPlacementLastPoint;
        /// <summary>
        /// Rollover objects accepted by click, each cast to IBlockPrimitive when added.
        /// </summary>
        private com.fenvovio.jgl.Sequence primitives;
        /// <summary>
        /// Tracks the transaction this class opened on getSession() in click.
        /// commitDrawingViewPosition closes it and onEscape cancels it, and each then clears the
        /// flag so the transaction is not ended twice.
        /// </summary>
        private bool transactionOpened;

        /// <summary>
        /// Builds the views to place. Returning null makes setupContext stop before the preview, so
        /// the tool stays in whatever step it was in.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract com.fenvovio.jgl.Sequence createViews();

        /// <summary>
        /// Decides whether a click in the pick-figure step on the current rollover object starts
        /// the insertion.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract bool isClickingOnRightObject(object rolloverObject);

        /// <summary>
        /// Read only by onEscape: when it is false during final-location placement, the drawing
        /// context's session transaction is also cancelled.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract bool isFirstMove();

        public ViewInsertionPlugin() : this (null) {
        }

        /// <summary>
        /// Starts with empty views and primitives and no open transaction, and turns off plain and
        /// lasso dragging in the selection base. The parameterless constructor passes a null
        /// busy-body context through.
        /// </summary>
        public ViewInsertionPlugin(com.renvonix.utils.IBusyBodyContextObject busyBodyContext) {
            this.shuttingDownPlugin = false;
            this.views = new com.fenvovio.jgl.Array();
            this.primitives = new com.fenvovio.jgl.Array();
            this.transactionOpened = false;
            this.setBusyBodyContext(busyBodyContext);
            this.enableDragging(false);
            this.enableLassoDragging(false);
        }

        /// <summary>
        /// Reports success without resetting any of the fields.
        /// </summary>
        public override bool reInitialize() {
            return true;
        }

        public virtual com.fenvovio.jgl.Sequence getViews() {
            return this.views;
        }

        /// <summary>
        /// A plain escape hands control back to the default tool.
        /// </summary>
        public override void onEscape() {
            this.onEscape(true);
        }

        /// <summary>
        /// Cancels this class's own transaction first, then, while a preview is being placed and
        /// isFirstMove is false, the drawing session's transaction as well, before shutting down.
        /// With activateDefault false the tool terminates instead of activating the default tool.
        /// </summary>
        public virtual void onEscape(bool activateDefault) {
            base.onEscape();
            if (this.transactionOpened) {
                this.getSession().cancelChangeTransaction();
                this.transactionOpened = false;
            }
            if (this.getCurrentInterestArea() == com.renvonix.drawing.app.ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION) {
                if (!this.isFirstMove()) {
                    this.getDrawingContext().getSession().cancelChangeTransaction();
                }
            }
            this.shutdownPlugin(activateDefault);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void cleanupViewPlacementFrame() {
            if (this.viewPlacementFrame != null) {
                this.viewPlacementFrame.removeAllVisuals();
                this.viewPlacementFrame.remove();
                this.viewPlacementFrame = null;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void click(int currentX, int currentY) {
            // In the pick-figure step, a click on anything isClickingOnRightObject rejects is
            // ignored.
            if (this.getCurrentInterestArea() == com.renvonix.drawing.app.ViewInsertionPlugin.PICK_VIEW_DEFINITON_FIGURE) {
                object rollover = this.getContext().getRollover();
                if (this.isClickingOnRightObject(rollover)) {
                    // The guard opens the transaction only once, even if several clicks land on
                    // accepted objects.
                    if (!this.transactionOpened) {
                        this.transactionOpened = true;
                        this.getSession().openChangeTransaction();
                    }
                    // setRolloverObject appends to primitives. setupContext then builds the views
                    // and preview, which moves the tool into the final-location step.
                    this.setRolloverObject(rollover);
                    this.setupContext(currentX, currentY);
                }
            }
            else if (this.getCurrentInterestArea() == com.renvonix.drawing.app.ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION) {
                // The second click places the views where the preview stands and then reactivates
                // the default tool.
                this.commitDrawingViewPosition();
                this.shutdownPlugin();
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void commitDrawingViewPosition() {
            this.cleanupViewPlacementFrame();
            com.renvonix.drawing.ISheetInhabitant iSheetInhabitant = 
               (com.renvonix.drawing.ISheetInhabitant) this.getViews().front();
            com.renvonix.drawing.IDrawingSessionReplicated iDrawingSessionReplicated =
                this.getDrawingContext().getSession();
            com.renvonix.drawing.ISheetInhabitant iSheetInhabitant2 = iSheetInhabitant;
            iDrawingSessionReplicated.offsetSheetInhabitant(iSheetInhabitant2, 
               iSheetInhabitant.getMovementVector(this.getViewAdjustedMovementVector()).asPoint());
            this.getDrawingContext().getSession().stopChangingSession();
            this.closeChangeTransaction();
            if (this.transactionOpened) {
                this.getSession().closeChangeTransaction();
                this.transactionOpened = false;
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.ui.directX.FrameAdapter createPreviewFrame(object @object) {
            com.renvonix.ui.directX.FrameAdapter frameAdapter = this.getListener()
               .getActiveCanvas()
               .newFrameForObject(@object);
            return frameAdapter;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.drawing.client.DraftingContext getDraftingContext() {
            com.renvonix.drawing.client.DraftingContext
               draftingContext = (com.renvonix.drawing.client.DraftingContext)this.getContext();
            return draftingContext;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.drawing.client.DrawingContext getDrawingContext() {
            com.renvonix.drawing.client.DrawingContext drawingContext = (com.renvonix.drawing.client.DrawingContext)
               this.getDraftingListener().getSceneBuilder().getContext();
            return drawingContext;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.drawing.app.DraftingListener getDraftingListener() {
            return (DraftingListener)this.getListener();
        }

        /// <summary>
        /// Reads the workspace setting through the listener's drafting context and its drawing
        /// context.
        /// </summary>
        public virtual bool getEnableFHL() {
           var listener = (DraftingListener)this.getListener();
           var draftingContext = (com.renvonix.drawing.client.DraftingContext)listener.getContext();
           var drawingContext = draftingContext.getDrawingContext();
           var workspace = drawingContext.getWorkspace();
           return workspace.getEnableFHL();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual string getNewIndexedName(string baseName) {
            com.fenvovio.jgl.Sequence sequence = this
               .getDrawingContext()
               .getActiveDrawingSheet()
               .getInhabitants();
            string name = com.renvonix.utils.ObjectDomainNames
               .createUniqueIndexedName(sequence, baseName);
            return name;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.fenvovio.jgl.Sequence getPrimitives() {
            return this.primitives;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.geometry.VectorUV getViewAdjustedMovementVector() {
            // The raw offset is last minus start. For example, start (10,5) and last (30,20) give
            // (20,15), which the first view's getMovementVector may then adjust.
            com.renvonix.geometry.VectorUV vectorUV = new com.renvonix.geometry.VectorUV(
               this.viewPlacementLastPoint.u - this.viewPlacementStartPoint.u,
               this.viewPlacementLastPoint.v - this.viewPlacementStartPoint.v);
            // With no views the raw offset is used unchanged.
            com.renvonix.geometry.VectorUV vectorUV2 =
               this.getViews().isEmpty()  ?
                 vectorUV :
                 ((ISheetInhabitant) this.getViews().front()).getMovementVector(vectorUV); 
            return vectorUV2;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.geometry.PointUV getViewPlacementStartPoint() {
            return this.viewPlacementStartPoint;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.geometry.PointUV getViewPlacementLastPoint() {
            return this.viewPlacementLastPoint;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool getTransactionOpened() {
            return this.transactionOpened;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool isShuttingDownPlugin() {
            return this.shuttingDownPlugin;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setCurrentInterestAreaAndStartMode(
           com.renvonix.utils.InterestArea currentInterestArea) {
            // Pick start mode is on only in the pick-figure step, and off for every other step.
            base.setCurrentInterestArea(currentInterestArea);
            this.setPickStartMode(
               this.getCurrentInterestArea() == 
               com.renvonix.drawing.app.ViewInsertionPlugin.PICK_VIEW_DEFINITON_FIGURE);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setPrimitives(com.fenvovio.jgl.Sequence primitives) {
            this.primitives = primitives;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setRolloverObject(object rolloverObject) {
            // Adds rather than replaces, so repeated accepted clicks accumulate primitives. An
            // object that is not an IBlockPrimitive throws InvalidCastException in addPrimitive.
            this.addPrimitive(rolloverObject);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setupContext(int currentX, int currentY) {
             try {
                com.renvonix.utils.BusyBodyManager.start(this.busyBodyContext, 
                   new int[] { 6, 47, 47 });
                this.setupChangeTransaction();
                com.renvonix.drawing.ISheetInhabitant iSheetInhabitant = this
                   .getDraftingContext()
                   .getActiveView();
                // With an active view, cursor points are later mapped into sheet space through
                // that view.
                if (iSheetInhabitant != null) {
                    this.activeSessionTransform = iSheetInhabitant.viewToSheet();
                }
                else {
                    this.activeSessionTransform = 
                       com.renvonix.geometry.TransformUV.IDENTITY_TRANSFORM;
                }
                this.setViewPlacementStartPoint(
                   this.getListener().getPoint(currentX, currentY));
                // This changing session is ended in commitDrawingViewPosition, or in
                // shutdownPlugin when the change transaction status is set.
                this.getDrawingContext().getSession().startChangingSession();
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.setProgressText(
                   this.busyBodyContext,
                   com.renvonix.executive.locale.LString.getLocalizedString(
                      "RENVONIX_CREATING_VIEWS"));
                com.fenvovio.jgl.Sequence sequence = this.createViews();
                // A null result leaves the preview unbuilt, but the finally block still closes and
                // reopens the change transaction and stops the busy-body.
                if (sequence == null) {
                  return;
                }
                this.setViews(sequence);
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.setProgressText(
                   this.busyBodyContext,
                   com.renvonix.executive.locale.LString.getLocalizedString(
                      "RENVONIX_PLACING_VIEWS"));
                this.setupPlacementPreview(currentX, currentY);
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
            }
            finally {
                // The transaction is closed and reopened only while a listener exists.
                if (this.getListener() != null) {
                    this.closeChangeTransaction();
                    this.setupChangeTransaction();
                }
                com.renvonix.utils.BusyBodyManager.stop(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.terminate(this.busyBodyContext);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setActiveSessionTransform(
           com.renvonix.geometry.TransformUV activeSessionTransform) {
            this.activeSessionTransform = activeSessionTransform;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setupPlacementPreview(int currentX, int currentY) {
            this.setViewPlacementStartPoint(
               this.getListener().getPoint(currentX, currentY));
            this.setCurrentInterestAreaAndStartMode(
               com.renvonix.drawing.app.ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION);
            this.setupPreviewFrame();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setViewPlacementStartPoint(
           com.renvonix.geometry.PointUV viewPlacementStartPoint) {
            // Setting the last point too makes the offset (0,0) until the next move.
            this.viewPlacementStartPoint = viewPlacementStartPoint;
            this.viewPlacementLastPoint = viewPlacementStartPoint;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setTransactionOpened(bool transactionOpened) {
            this.transactionOpened = transactionOpened;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void shutdownPlugin() {
            this.shutdownPlugin(true);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void shutdownPlugin(bool activateDefault) {
            this.shuttingDownPlugin = true;
            this.cleanupViewPlacementFrame();
            if (this.getChangeTransactionStatus()) {
                this.getDrawingContext().getSession().stopChangingSession();
            }
            if (activateDefault) {
                this.getListener().activateDefault();
            }
            else {
                base.terminate();
            }
            this.shuttingDownPlugin = false;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updateMoveLocation(int currentX, int currentY) {
            com.renvonix.utils.InterestArea currentInterestArea = this.getCurrentInterestArea();
            if (currentInterestArea == com.renvonix.drawing.app.ViewInsertionPlugin.PICK_VIEW_DEFINITON_FIGURE) {
                this.getListener().rolloverLocation(currentX, currentY);
            }
            else if (currentInterestArea == com.renvonix.drawing.app.ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION) {
                this.updateViewPreviewLocation(currentX, currentY);
            }
            this.getListener().updateHint(currentInterestArea);
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void updateViewPreviewLocation(int currentX, int currentY) {
            this.viewPlacementLastPoint =
               this.activeSessionTransform.transform(
                 this.getListener().getUnsnappedPoint(currentX, currentY));
            com.renvonix.geometry.VectorUV vectorUV = 
               this.getViewAdjustedMovementVector();
            com.renvonix.geometry.TransformXYZ transformXYZ = 
               com.renvonix.geometry.TransformUV.newTranslation(vectorUV.u, vectorUV.v).asXYZ();
            this.viewPlacementFrame.setTransform(transformXYZ);
            this.getListener().getActiveCanvas().invalidate();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setupPreviewFrame() {
            if (this.viewPlacementFrame != null) {
                this.cleanupViewPlacementFrame();
            }
            this.viewPlacementFrame = this.getListener().getSceneBuilder()
               .getPreviewFrame().newChild();
            this.viewPlacementFrame.setZBufferOverride(true);
            this.viewPlacementFrame.setColor(this.getListener().getSceneBuilder().getHighlightColor());
            this.viewPlacementFrame.setColorOverride(true);
            try {
                com.renvonix.utils.BusyBodyManager.start(this.busyBodyContext, this.views.size());
                com.fenvovio.jgl.ForwardIterator iterator = this.views.start();
                while (!iterator.atEnd()) {
                    object view = iterator.nextElement();
                    com.renvonix.ui.directX.FrameAdapter frameAdapter = this.getListener().getActiveCanvas().findFrameForObject(view);
                    // A canvas frame is reused when it exists; a newly created one needs
                    // updateSource to be filled from its view.
                    if (frameAdapter == null) {
                        frameAdapter = this.createPreviewFrame(view);
                        frameAdapter.updateSource();
                    }
                    this.viewPlacementFrame.addVisualFrame(frameAdapter);
                    com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                }
            }
            finally {
                com.renvonix.utils.BusyBodyManager.stop(this.busyBodyContext);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void terminate() {
            if (!this.shuttingDownPlugin) {
                this.onEscape(false);
            }
            else {
                base.terminate();
            }
        }

        private void addPrimitive(object rolloverObject) {
            ((com.fenvovio.jgl.Container)this.primitives).add(
               (com.renvonix.engineering.IBlockPrimitive)rolloverObject);
        }

        private void setViews(com.fenvovio.jgl.Sequence views) {
            this.views = views;
        }
    }
}
