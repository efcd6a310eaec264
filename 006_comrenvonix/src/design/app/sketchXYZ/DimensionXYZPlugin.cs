/*
 * Runs an interactive dimensioning tool in a 3D sketch, where a pick starts a dimension, mouse
 * moves preview it and a later pick commits it. A click or selection is turned into a PickInfo,
 * which classifies the object as a reference point, plane, axis or circle, and the first pick
 * opens a session change transaction and builds a DimensionContext state object. Each mouse move
 * feeds the cursor point into that context, which rebuilds or adjusts a preview dimension. A
 * second pick either transitions to a two-object context or stops, which commits the dimension and
 * closes the transaction. Contexts share the plugin's exclusion set, projected-primitive list,
 * transaction counter and saved working plane. Cancel, reInitialize and terminate remove projected
 * primitives and unwind every open transaction.
 */
namespace com.renvonix.design.app.sketchXYZ
{
    public sealed partial class DimensionXYZPlugin : com.renvonix.design.app.sketchXYZ.SelectionPlugin
    {
        /// <summary>
        /// Snap step used by CircularContext.getDimensionLineAngle, which rounds the center-to-text
        /// angle to a multiple of this many degrees.
        /// </summary>
        private const double ANGLE_SNAP_IN_DEGREES = 5.0;
        /// <summary>
        /// Current state of the tool. Stop and cancel both return null, and callers assign that
        /// result back here, so finishing or aborting a dimension empties this field.
        /// </summary>
        private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext context;
        /// <summary>
        /// Cached by initialize. Contexts use it to ask whether an angle, radius or distance can be
        /// constrained and to create angular or circular dimension primitives.
        /// </summary>
        private com.renvonix.design.sketchXYZ.ISketchXYZSession session;
        /// <summary>
        /// Model point under the cursor, refreshed by click and by updateMoveLocation.
        /// createContext passes it into each new PickInfo as the picked point, so it must be set
        /// before a pick is processed.
        /// </summary>
        private com.renvonix.geometry.PointXYZ lastPoint;
        /// <summary>
        /// Object from the latest click or selection, or null when that pick was rejected. While it
        /// is non-null, reInitialize leaves the tool state alone.
        /// </summary>
        private object pickedObject;
        /// <summary>
        /// Primitives that PickInfo.createPrimitive had to create for picked objects with no
        /// existing primitive. Cancel and terminate remove them from the session. A successful stop
        /// only empties the list, so those primitives remain in the session.
        /// </summary>
        private com.fenvovio.jgl.Sequence projectedEntities;
        /// <summary>
        /// Objects that may not be picked again in the current dimension: every pick passed to
        /// setupInfo, plus the preview dimension and its measurement annotation.
        /// isPickedObjectInvalid rejects members, and each new context starts by emptying the set.
        /// </summary>
        private com.fenvovio.jgl.HashSet exclusions;
        /// <summary>
        /// Built on first use by getHeaderProperties and then reused for every dimension this
        /// plugin creates.
        /// </summary>
        private com.renvonix.engineering.EntityHeaderProperties headerProperties;
        /// <summary>
        /// Object of the pick that opened the current dimension. secondClickPickSomething checks
        /// its type, together with the second pick's type.
        /// </summary>
        private object firstPickedObject;
        /// <summary>
        /// A counter rather than a flag. createContext adds one when a first pick opens a session
        /// change transaction. stop subtracts one, and resetTransaction cancels one session
        /// transaction for each unit left.
        /// </summary>
        private int isChangeTransactionOpened;
        /// <summary>
        /// Set by terminate. stop reads it after editDimension returns, and skips the display
        /// update, the transaction close and the status reset when it is set.
        /// </summary>
        private bool isTerminated;
        /// <summary>
        /// When non-null, cancel and stop put this plane back as the context's working plane and
        /// then clear the field.
        /// </summary>
        private com.renvonix.geometry.PlaneXYZ oldWorkingPlane;
        
        /// <summary>
        /// Starts with no pick, an empty array-backed projected list, an empty exclusion set and a
        /// zero transaction counter.
        /// </summary>
        public DimensionXYZPlugin()
        {
            this.pickedObject = null;
            this.projectedEntities = new com.fenvovio.jgl.Array();
            this.exclusions = new com.fenvovio.jgl.HashSet();
            this.firstPickedObject = null;
            this.isChangeTransactionOpened = 0;
            // Lasso dragging is off for the whole life of the plugin; ordinary dragging is
            // switched off per dimension by createContext and back on by resetDimensionStatus.
            this.enableLassoDragging(false);
        } //DimensionXYZPlugin
        
        /// <summary>
        /// Aborts the dimension in progress after the base class has cancelled its own part.
        /// </summary>
        public override void cancelChangeTransaction()
        {
            base.cancelChangeTransaction();
            if (this.context != null) 
            {
                // Projected primitives are taken out of the session only when a context exists.
                // Without a context, a non-empty list is left untouched here.
                this.removeProjectedEntities(this.projectedEntities);
                // cancel restores the working plane, clears the preview and exclusions, resets the
                // pick status and unwinds transactions, and returns null to empty the field.
                this.context = this.context.cancel();
            }
            // When the context already unwound the transactions the counter is zero and this loop
            // does nothing. Without a context it still cancels whatever the counter records.
            this.resetTransaction();
        } //cancelChangeTransaction
        
        /// <summary>
        /// Returns the plane the current context draws its dimension in, so elevation follows that
        /// plane while a dimension is being placed. It falls back to the base plane when there is
        /// no context or the context has no plane yet. For example, a CircularContext returns its
        /// circle's base plane here.
        /// </summary>
        public override com.renvonix.geometry.PlaneXYZ getElevatedPlane()
        {
            if (this.context != null) 
            {
                com.renvonix.geometry.PlaneXYZ dimensionPlane = this.context.getDimensionPlane();
                if (dimensionPlane != null) 
                {
                    return dimensionPlane;
                }
            }
            return base.getElevatedPlane();
        } //getElevatedPlane
        
        public override int getSelectionFilter()
        {
            // ORs extra flag constants into the base filter. Because the operation is a bitwise
            // OR, the base filter's bits are all kept and only more object kinds are admitted.
            return base.getSelectionFilter() | 32 | 128 | 278544;
        } //getSelectionFilter
        
        /// <summary>
        /// Resets the tool only when there is no pending picked object, doing the same cleanup as
        /// cancelChangeTransaction after the base reset. It reports true in every case.
        /// </summary>
        public override bool reInitialize()
        {
            if (this.pickedObject == null) 
            {
                base.reInitialize();
                if (this.context != null) 
                {
                    this.removeProjectedEntities(this.projectedEntities);
                    this.context = this.context.cancel();
                }
                this.resetTransaction();
            }
            return true;
        } //reInitialize
        
        public override string getDefaultCursorID()
        {
            // Resource id that resetDimensionCursor looks up as a localized cursor image.
            return "DIMENSION_CURSOR";
        } //getDefaultCursorID
        
        /// <summary>
        /// Handles a click at screen coordinates by finding the best object there and running it
        /// through the pick logic.
        /// </summary>
        public override void click(int currentX, int currentY)
        {
            com.renvonix.design.app.sketchXYZ.SketchXYZListener listener = this.getListener();
            this.pickedObject = listener.getSceneBuilder().findBestObject(currentX, currentY);
            // A click on an existing dimension is ignored completely. lastPoint is not updated and
            // no context is created, stopped or changed.
            if (this.pickedObject is com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ) 
            {
                return ;
            }
            // lastPoint must be set before processPickedObject, because createContext builds the
            // PickInfo from it.
            this.lastPoint = listener.getPointXYZ(currentX, currentY);
            // Validity is judged against the exclusions as they stand now, before a new context
            // empties them.
            this.processPickedObject(listener, this.isPickedObjectInvalid(this.pickedObject), currentX, currentY);
        } //click
        
        /// <summary>
        /// Prepares a fresh session of the tool: no picks yet, dimension mode on in the context, an
        /// empty selection, the session cached and elevation mode off.
        /// </summary>
        public override void initialize(com.renvonix.design.app.sketchXYZ.SketchXYZListener listener)
        {
            this.pickedObject = null;
            this.firstPickedObject = null;
            base.initialize(listener, "ACTION_QuickDimensionPlugin");
            listener.getContext().setupForDimensionMode();
            listener.getContext().clearSelection();
            this.session = this.getSession();
            listener.enableElevationMode(false);
        } //initialize
        
        /// <summary>
        /// Entry point for a pick made through selection rather than a click.
        /// </summary>
        public override void select(object selectedObject)
        {
            this.pickedObject = selectedObject;
            // Unlike click, an invalid selection is dropped here rather than passed on as null, so
            // it can neither start nor stop a dimension. pickedObject still keeps the rejected
            // object.
            if (!this.isPickedObjectInvalid(this.pickedObject)) 
            {
                this.processSelectedObject();
            }
        } //select
        
        /// <summary>
        /// Shuts the tool down. Projected primitives go first, then the context and any open
        /// transactions, then dimension mode. isTerminated is set before the base terminate runs.
        /// </summary>
        public override void terminate()
        {
            // Here the projected list is cleared whether or not a context exists, unlike in
            // cancelChangeTransaction and reInitialize.
            this.removeProjectedEntities(this.projectedEntities);
            if (this.context != null) 
            {
                this.context = this.context.cancel();
            }
            this.resetTransaction();
            this.getListener().getContext().leaveDimensionMode();
            this.isTerminated = true;
            base.terminate();
        } //terminate
        
        /// <summary>
        /// Tracks the cursor. Before the first pick it gives hover feedback; once a context exists
        /// it feeds the new point to the preview.
        /// </summary>
        public override void updateMoveLocation(int currentX, int currentY)
        {
            com.renvonix.design.app.sketchXYZ.SketchXYZListener listener = this.getListener();
            com.renvonix.geometry.PointXYZ newPoint = listener.getPointXYZ(currentX, currentY);
            // Nothing happens unless the model point actually changed, so repeated events at the
            // same spot do not rebuild the preview.
            if (!newPoint.Equals(this.lastPoint)) 
            {
                this.lastPoint = newPoint;
                // Hover feedback runs only while no dimension is in progress.
                if (!this.isAfterFirstClick()) 
                {
                    int x = currentX;
                    int y = currentY;
                    object candidate = this.getListener().getSceneBuilder().findBestObject(x, y);
                    // A non-null candidate that fails validation clears the selection, unless it
                    // is in the exclusion set. An excluded object leaves the current highlight as
                    // it is.
                    if (this.isPickedObjectInvalid(candidate) && candidate != null) 
                    {
                        if (this.exclusions.get(candidate) == null) 
                        {
                            this.getContext().clearSelection();
                        }
                    }
                    else
                    {
                        // Reached for valid candidates and also for a null candidate, because the
                        // branch above needs a non-null object.
                        listener.getRolloverHelper().rolloverObject(candidate);
                    }
                }
                if (this.context != null) 
                {
                    // Moves the preview's text point, or rebuilds the preview, depending on the
                    // context's updateDimension.
                    this.context.update(this.lastPoint);
                }
            }
        } //updateMoveLocation
        
        /// <summary>
        /// Adds sketch relations of the given type over the given items through the listener's
        /// session, passing true for the last argument.
        /// </summary>
        private void applyConstraint(int constraintType, com.fenvovio.jgl.Sequence itemsSet)
        {
            this.getListener().getSession().addSketchRelations(constraintType, itemsSet, true);
        } //applyConstraint
        
        private void clearExclusions()
        {
            this.exclusions.clear();
        } //clearExclusions
        
        /// <summary>
        /// Removes the preview from the listener, clears the selection and empties the exclusions.
        /// Both stop and cancel run this first.
        /// </summary>
        private void clearPreview()
        {
            this.getListener().setDimensionPreview(null);
            this.getListener().getContext().clearSelection();
            this.clearExclusions();
        } //clearPreview
        
        /// <summary>
        /// Chooses the next state from the current context and the pick. With no context and a
        /// non-null pick, this is a first pick and a single-object context starts. With a context
        /// and a null pick, the current dimension is committed. With a context and a usable pick,
        /// the context's transition decides what happens next. Otherwise the result is null.
        /// </summary>
        private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext createContext(object pickedObject)
        {
            com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext dimensionContext;
            if (this.firstClickPickSomething(pickedObject)) 
            {
                // The transaction is opened before the context is built, so every change made
                // while previewing belongs to it, and the counter records it for resetTransaction.
                this.getListener().getSession().openChangeTransaction();
                this.isChangeTransactionOpened++;
                // Pick-start mode and dragging stay off until resetDimensionStatus turns them back
                // on after stop or cancel.
                this.setPickStartMode(false);
                this.enableDragging(false);
                this.firstPickedObject = pickedObject;
                // PickInfo.createContext returns null when the pick has no point, plane, axis or
                // circle reference. The context then stays null while the transaction counter has
                // already gone up.
                dimensionContext = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this, this.lastPoint, pickedObject).createContext();
            }
            else
            {
                if (this.secondClickPickNothing(pickedObject)) 
                {
                    // For example, a second click on empty space, or on an object rejected by
                    // isPickedObjectInvalid, commits the previewed dimension and leaves no
                    // context.
                    return this.context.stop();
                }
                if (this.secondClickPickSomething(pickedObject)) 
                {
                    // The new PickInfo is built before transition runs, so a projected primitive
                    // for the second pick is already in the session when the new context starts.
                    dimensionContext = this.context.transition(new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this, this.lastPoint, pickedObject));
                }
                else
                {
                    // Reached when neither the first nor the second pick is a figure primitive or
                    // a reference point. The context field becomes null and neither stop nor
                    // cancel runs on this path.
                    dimensionContext = null;
                }
            }
            return dimensionContext;
        } //createContext
        
        /// <summary>
        /// Asks the session for a new coincident point on the figure at the given location; the
        /// third argument is left null and the flag is true.
        /// </summary>
        private com.renvonix.constraint.IReferencePointXYZ createReferencePoint(com.renvonix.constraint.IReferenceFigureXYZ figure, com.renvonix.geometry.PointXYZ pointOnTheFigure)
        {
            return this.getListener().getSession().newCoincidentPoint(figure, null, pointOnTheFigure, true);
        } //createReferencePoint
        
        private void excludeObject(object item)
        {
            this.exclusions.add(item);
        } //excludeObject
        
        /// <summary>
        /// True only for the pick that starts a dimension: no context yet and something was picked.
        /// </summary>
        private bool firstClickPickSomething(object pickedObject)
        {
            return this.context == null && pickedObject != null;
        } //firstClickPickSomething
        
        /// <summary>
        /// A live context means the first pick has been made and a dimension is in progress.
        /// </summary>
        private bool isAfterFirstClick()
        {
            return this.context != null;
        } //isAfterFirstClick
        
        /// <summary>
        /// Created from the context's current entity layer id the first time it is needed. Later
        /// calls reuse that object, so the layer id is fixed by the first call.
        /// </summary>
        private com.renvonix.engineering.EntityHeaderProperties getHeaderProperties()
        {
            if (this.headerProperties == null) 
            {
                this.headerProperties = new com.renvonix.engineering.EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null);
            }
            return this.headerProperties;
        } //getHeaderProperties
        
        /// <summary>
        /// Moves from the reference point along the direction, scaled by the distance. For example,
        /// a center at (1,2,0), a direction of (1,0,0) and a distance of 3 give (4,2,0).
        /// </summary>
        private com.renvonix.geometry.PointXYZ getOffsetPoint(com.renvonix.constraint.IReferencePointXYZ refCenter, com.renvonix.geometry.VectorXYZ direction, double distance)
        {
            return refCenter.getPoint().add(direction.scale(distance).asPoint());
        } //getOffsetPoint
        
        /// <summary>
        /// Rejects null. It also rejects a face instance whose face has no normal plane and an edge
        /// instance whose edge has no symmetry axis. Anything in the exclusion set is rejected, as
        /// is anything the context says cannot be selected.
        /// </summary>
        private bool isPickedObjectInvalid(object candidate)
        {
            return candidate == null || candidate is com.renvonix.design.client.FaceInstance && !((com.renvonix.design.client.FaceInstance)candidate).getFace().hasNormalPlane() || candidate is com.renvonix.design.client.EdgeInstance && !((com.renvonix.design.client.EdgeInstance)candidate).getEdge().hasSymmetryAxis() || this.exclusions.get(candidate) != null || !this.getContext().canSelectObject(candidate);
        } //isPickedObjectInvalid
        
        /// <summary>
        /// Invalid picks become null before createContext runs. On a first click nothing starts;
        /// during a dimension the same null makes createContext commit.
        /// </summary>
        private void processPickedObject(com.renvonix.design.app.sketchXYZ.SketchXYZListener listener, bool isPickedObjectInvalid, int currentX, int currentY)
        {
            if (isPickedObjectInvalid) 
            {
                this.pickedObject = null;
            }
            else
            {
                // Valid picks are highlighted as a rollover before the context is built.
                listener.getRolloverHelper().rolloverObject(this.pickedObject);
            }
            this.context = this.createContext(this.pickedObject);
            // The selection is kept for reference points and topology vertices and cleared for
            // every other kind of pick.
            if (!(this.pickedObject is com.renvonix.constraint.IReferencePointXYZ) && !(this.pickedObject is com.renvonix.topology.IVertex)) 
            {
                listener.getContext().clearSelection();
            }
        } //processPickedObject
        
        /// <summary>
        /// Same steps as the valid branch of processPickedObject. The caller has already checked
        /// validity, and this path also restores the dimension cursor.
        /// </summary>
        private void processSelectedObject()
        {
            this.getListener().getRolloverHelper().rolloverObject(this.pickedObject);
            this.context = this.createContext(this.pickedObject);
            if (!(this.pickedObject is com.renvonix.constraint.IReferencePointXYZ) && !(this.pickedObject is com.renvonix.topology.IVertex)) 
            {
                this.getListener().getContext().clearSelection();
            }
            this.resetDimensionCursor();
        } //processSelectedObject
        
        /// <summary>
        /// Removes the given primitives from the session with flags true and false, then empties
        /// the list so a later call does not remove them twice.
        /// </summary>
        private void removeProjectedEntities(com.fenvovio.jgl.Sequence entitiesToRemove)
        {
            this.getSession().removePrimitives(entitiesToRemove, true, false);
            entitiesToRemove.clear();
        } //removeProjectedEntities
        
        private void resetDimensionCursor()
        {
            // Loads the localized cursor image for the default cursor id and casts it to a cursor.
            com.ms.wfc.ui.Cursor defaultCursor = (com.ms.wfc.ui.Cursor)com.renvonix.executive.locale.LImage.getLocalizedImage(this.getDefaultCursorID());
            this.getListener().getActiveCanvas().setCursor(defaultCursor);
        } //resetDimensionCursor
        
        /// <summary>
        /// Returns the plugin to waiting for a first pick: both pick fields are cleared, pick-start
        /// mode and dragging are back on, and the cursor is reset.
        /// </summary>
        private void resetDimensionStatus()
        {
            this.pickedObject = null;
            this.firstPickedObject = null;
            this.setPickStartMode(true);
            this.enableDragging(true);
            this.resetDimensionCursor();
        } //resetDimensionStatus
        
        /// <summary>
        /// Cancels one session change transaction for each unit left in the counter and counts it
        /// down to zero. For example, a counter of 2 makes two cancel calls. A counter of zero or
        /// below makes none.
        /// </summary>
        private void resetTransaction()
        {
            while (this.isChangeTransactionOpened > 0)
            {
                this.getListener().getSession().cancelChangeTransaction();
                this.isChangeTransactionOpened += -1;
            }
        } //resetTransaction
        
        /// <summary>
        /// Second pick on nothing, or on something rejected and nulled by processPickedObject;
        /// createContext treats it as a request to commit.
        /// </summary>
        private bool secondClickPickNothing(object pickedObject)
        {
            return this.context != null && pickedObject == null;
        } //secondClickPickNothing
        
        private bool secondClickPickSomething(object pickedObject)
        {
            // Needs a context and a non-null pick, and at least one of the two picks must be a
            // figure primitive or a reference point. For example, a first pick on a face instance
            // and a second on an edge instance fail this test.
            return this.context != null && pickedObject != null && (this.firstPickedObject is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ || this.firstPickedObject is com.renvonix.constraint.IReferencePointXYZ || pickedObject is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ || pickedObject is com.renvonix.constraint.IReferencePointXYZ);
        } //secondClickPickSomething
        
        /// <summary>
        /// Snapshot of one pick: where it happened, what was picked, the sketch primitive standing
        /// for it and that primitive's reference figure, broken out by kind.
        /// </summary>
        private sealed class PickInfo
        {
            /// <summary>
            /// Model point of the pick, used as the starting text point and as the target for
            /// nearest-reference lookups.
            /// </summary>
            public readonly com.renvonix.geometry.PointXYZ pickedPoint;
            public readonly object pickedObject;
            /// <summary>
            /// Sketch primitive for the pick. It is null when a reference point was picked directly
            /// or when no primitive could be found or created.
            /// </summary>
            public readonly com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ primitive;
            /// <summary>
            /// Reference figure the dimension will attach to. The four typed fields below are this
            /// object cast to each interface, or null.
            /// </summary>
            public readonly com.renvonix.constraint.IReferenceFigureXYZ refFigure;
            public readonly com.renvonix.constraint.IReferencePointXYZ refPoint;
            public readonly com.renvonix.constraint.IReferencePlaneXYZ refPlane;
            public readonly com.renvonix.constraint.IReferenceAxisXYZ refAxis;
            public readonly com.renvonix.constraint.IReferenceCircleXYZ refCircle;
            /// <summary>
            /// Reference point of the primitive nearest to the circle's center. It is set only when
            /// the pick is circular, and transitions use it to measure to a circle's center.
            /// </summary>
            public readonly com.renvonix.constraint.IReferencePointXYZ refCenter;
            /// <summary>
            /// Geometry of the primitive. SingleAxisContext reads it as a line to find the end
            /// anchors.
            /// </summary>
            public readonly com.renvonix.geometry.FigureXYZ figure;
            /// <summary>
            /// Defaults to true. setupInfo copies it into the context, and stop only opens the edit
            /// dialog when it is true.
            /// </summary>
            public bool allowEditing;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            /// <summary>
            /// Order matters: the primitive must exist before createRefFigure reads it. The
            /// reference figure must exist before the typed casts, and refCircle before refCenter.
            /// </summary>
            public PickInfo(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin, com.renvonix.geometry.PointXYZ pickedPoint, object pickedObject)
            {
                this.plugin = plugin;
                this.allowEditing = true;
                this.pickedPoint = pickedPoint;
                this.pickedObject = pickedObject;
                this.primitive = this.createPrimitive();
                this.refFigure = this.createRefFigure();
                this.refPlane = this.refFigure is com.renvonix.constraint.IReferencePlaneXYZ ? (com.renvonix.constraint.IReferencePlaneXYZ)this.refFigure : null;
                this.refAxis = this.refFigure is com.renvonix.constraint.IReferenceAxisXYZ ? (com.renvonix.constraint.IReferenceAxisXYZ)this.refFigure : null;
                this.refPoint = this.refFigure is com.renvonix.constraint.IReferencePointXYZ ? (com.renvonix.constraint.IReferencePointXYZ)this.refFigure : null;
                this.refCircle = this.refFigure is com.renvonix.constraint.IReferenceCircleXYZ ? (com.renvonix.constraint.IReferenceCircleXYZ)this.refFigure : null;
                // The center lookup goes through the primitive, so it is done only for circular
                // picks.
                this.refCenter = this.refCircle != null ? this.primitive.findNearestReferencePoint(this.refCircle.getCircleCenter()) : null;
                this.figure = this.primitive != null ? this.primitive.getFigure() : null;
            } //PickInfo
            
            /// <summary>
            /// Delegates to the primitive. It needs a non-null primitive, which is not the case for
            /// a reference point picked directly; anchor methods use refPoint itself in that case.
            /// </summary>
            public com.renvonix.constraint.IReferencePointXYZ findNearestReferencePoint(com.renvonix.geometry.PointXYZ targetPoint)
            {
                return this.primitive.findNearestReferencePoint(targetPoint);
            } //findNearestReferencePoint
            
            /// <summary>
            /// Picks the single-object context from the reference kind, trying point, then plane,
            /// then axis, then circle. For example, a figure that is both a plane and an axis
            /// reference gets a SinglePlaneContext. A pick with none of them gives null.
            /// </summary>
            public com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext createContext()
            {
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext answer;
                if (this.refPoint != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.SinglePointContext(this.plugin, this);
                } else if (this.refPlane != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.SinglePlaneContext(this.plugin, this);
                } else if (this.refAxis != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.SingleAxisContext(this.plugin, this);
                } else if (this.refCircle != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.CircularContext(this.plugin, this);
                }
                else
                {
                    answer = null;
                }
                return answer;
            } //createContext
            
            /// <summary>
            /// Reuses the object itself when it already is a figure primitive. Otherwise the
            /// context is asked for an existing primitive, and a new one is created when none is
            /// found.
            /// </summary>
            public com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ createPrimitive()
            {
                com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ answer = null;
                if (this.pickedObject is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ) 
                {
                    answer = (com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ)this.pickedObject;
                }
                else
                {
                    if (this.pickedObject is com.renvonix.constraint.IReferencePointXYZ) 
                    {
                        // A picked reference point needs no primitive; createRefFigure returns it
                        // directly.
                        return null;
                    }
                    answer = this.plugin.getContext().findPrimitiveForObject(this.pickedObject, false, true, true);
                    if (answer == null) 
                    {
                        answer = this.plugin.getContext().newPrimitiveForObject(this.pickedObject, false, true, true);
                        // A newly created primitive is recorded once, so a later cancel or
                        // terminate can remove it. The contains check stops the same primitive
                        // from being listed twice.
                        if (answer != null && !this.plugin.projectedEntities.contains(answer)) 
                        {
                            this.plugin.projectedEntities.add(answer);
                        }
                    }
                }
                return answer;
            } //createPrimitive
            
            /// <summary>
            /// Finds the reference figure for the pick: the object itself when it already is one,
            /// and otherwise a figure from the primitive.
            /// </summary>
            public com.renvonix.constraint.IReferenceFigureXYZ createRefFigure()
            {
                if (this.pickedObject is com.renvonix.constraint.IReferenceFigureXYZ) 
                {
                    return (com.renvonix.constraint.IReferenceFigureXYZ)this.pickedObject;
                }
                if (this.pickedObject is com.renvonix.design.client.FaceInstance) 
                {
                    com.renvonix.design.client.FaceInstance faceInstance = (com.renvonix.design.client.FaceInstance)this.pickedObject;
                    // A face gives its primitive's primary reference figure, and only if the face
                    // has a normal plane and a primitive exists.
                    return faceInstance.getFace().hasNormalPlane() && this.primitive != null ? this.primitive.getPrimaryReferenceFigure() : null;
                }
                if (this.pickedObject is com.renvonix.design.client.EdgeInstance) 
                {
                    com.renvonix.design.client.EdgeInstance edgeInstance = (com.renvonix.design.client.EdgeInstance)this.pickedObject;
                    // A straight edge gives the primitive's reference axis nearest the edge's
                    // start point. Any other edge gives null, so no context can be made from it.
                    return edgeInstance.getEdge().isStraight() && this.primitive != null ? this.primitive.findNearestReferenceAxis(edgeInstance.getEdge().getStartPoint()) : null;
                }
                // Any other kind of pick uses the primitive's primary reference figure, or null
                // when there is no primitive.
                return this.primitive != null ? this.primitive.getPrimaryReferenceFigure() : null;
            } //createRefFigure
            
            public bool getAllowEditing()
            {
                return this.allowEditing;
            } //getAllowEditing
            
            /// <summary>
            /// True only when both picks have a center reference and the two center points are
            /// equal. A pair of arcs sharing one center is the case CircularContext.transition
            /// refuses.
            /// </summary>
            public bool hasConcentricArc(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo that)
            {
                return this.refCenter != null && that.refCenter != null ? this.refCenter.getPoint().Equals(that.refCenter.getPoint()) : false;
            } //hasConcentricArc
        } //PickInfo
        
        private abstract partial class DimensionContext
        {
            /// <summary>
            /// Taken from the plugin when the context is built and used for the session, selection,
            /// preview and edit calls.
            /// </summary>
            public readonly com.renvonix.design.app.sketchXYZ.SketchXYZListener listener;
            public readonly com.renvonix.engineering.ui.SceneBuilder builder;
            /// <summary>
            /// The preview dimension. setupDimensionPreview sets it, and stop turns it into a real
            /// dimension primitive.
            /// </summary>
            private com.renvonix.engineering.DimensionXYZ currentDimension;
            /// <summary>
            /// Plane cached by getDimensionPlane the first time a non-null plane is computed. Later
            /// calls return it unchanged for the life of this context.
            /// </summary>
            private com.renvonix.geometry.PlaneXYZ dimensionPlane;
            /// <summary>
            /// Whether the committed dimension should drive geometry. It is recomputed each time
            /// the preview is created or replaced.
            /// </summary>
            private bool isDriving;
            /// <summary>
            /// Copied from the latest pick by setupInfo. When false, stop skips the edit dialog.
            /// </summary>
            private bool allowEditing;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            /// <summary>
            /// Builds the context and clears the current selection.
            /// </summary>
            public DimensionContext(DimensionXYZPlugin plugin) : this(plugin, true)
            {
                this.plugin = plugin;
            } //DimensionContext
            
            /// <summary>
            /// Every new context empties the plugin's exclusions, so a transition starts fresh and
            /// then re-excludes its picks through setupInfo. Passing false keeps the current
            /// selection, as SinglePointContext does.
            /// </summary>
            public DimensionContext(DimensionXYZPlugin plugin, bool clearSelection)
            {
                this.plugin = plugin;
                this.listener = this.plugin.getListener();
                this.builder = this.listener.getSceneBuilder();
                this.allowEditing = true;
                if (clearSelection) 
                {
                    this.listener.getContext().clearSelection();
                }
                plugin.clearExclusions();
            } //DimensionContext
            
            /// <summary>
            /// Aborts this context. The saved working plane comes back, the preview and exclusions
            /// are cleared, the pick status is reset and open transactions are unwound. Null is
            /// returned so the caller can empty its field.
            /// </summary>
            public com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext cancel()
            {
                if (this.plugin.oldWorkingPlane != null) 
                {
                    this.listener.getContext().setWorkingPlane(this.plugin.oldWorkingPlane);
                    this.plugin.oldWorkingPlane = null;
                }
                this.currentDimension = null;
                this.plugin.clearPreview();
                this.plugin.resetDimensionStatus();
                this.plugin.resetTransaction();
                return null;
            } //cancel
            
            /// <summary>
            /// Computes the plane on first request and caches it. A null result is not cached, so
            /// the next call tries again.
            /// </summary>
            public com.renvonix.geometry.PlaneXYZ getDimensionPlane()
            {
                if (this.dimensionPlane == null) 
                {
                    this.dimensionPlane = this.createDimensionPlane();
                }
                return this.dimensionPlane;
            } //getDimensionPlane
            
            /// <summary>
            /// Default plane is the preview dimension's own plane, or null before any preview
            /// exists.
            /// </summary>
            public virtual com.renvonix.geometry.PlaneXYZ createDimensionPlane()
            {
                return this.currentDimension != null ? this.currentDimension.getPlane() : null;
            } //createDimensionPlane
            
            /// <summary>
            /// Builds the first preview at the given text point, with the driving check and a fresh
            /// preview bitmap. Subclass constructors call this last, after setupInfo, and the
            /// result is null when setupDimension gives nothing.
            /// </summary>
            public com.renvonix.engineering.DimensionXYZ start(com.renvonix.geometry.PointXYZ textPoint)
            {
                com.renvonix.engineering.DimensionXYZ dimension = this.setupDimension(textPoint);
                this.setupDimensionPreview(dimension, true, true);
                return this.currentDimension;
            } //start
            
            /// <summary>
            /// Commits the preview. The dimension primitive is created and optionally opened for
            /// editing, then the display is refreshed, the change transaction is closed and the
            /// tool is reset for a new first pick. The result is null in every case.
            /// </summary>
            public com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext stop()
            {
                // The preview and exclusions go first, so the preview is no longer shown while the
                // real dimension is created.
                this.plugin.clearPreview();
                if (this.currentDimension != null) 
                {
                    this.currentDimension.getDimension().fixQuadrantDirection();
                    // The value is read after the quadrant fix and before editing, so it can be
                    // compared with the value the user leaves in the editor.
                    double value = this.currentDimension.getDimension().getDoubleValue();
                    com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ dimensionPrimitive = this.newDimension(this.currentDimension, this.isDriving);
                    if (!this.listener.isControlling() && this.allowEditing) 
                    {
                        // Opens the dimension editor unless the listener reports controlling or
                        // this pick disallowed editing.
                        this.listener.editDimension(dimensionPrimitive);
                        if (!this.plugin.isTerminated) 
                        {
                            // For example, if the value was 25.0 and the user typed 30.0,
                            // everything is updated; if 25.0 was kept, only this dimension is
                            // refreshed.
                            if (dimensionPrimitive.getDimension().getDoubleValue() != value) 
                            {
                                this.listener.updateAll();
                            }
                            else
                            {
                                this.listener.updateDimension(dimensionPrimitive);
                            }
                        }
                    }
                    // Projected primitives now belong to the committed dimension, so they are only
                    // dropped from the list and not removed from the session.
                    this.plugin.projectedEntities.clear();
                }
                if (!this.plugin.isTerminated) 
                {
                    // Closing keeps the changes. Without it the transaction would stay open until
                    // resetTransaction cancelled it.
                    this.listener.getSession().closeChangeTransaction();
                    this.plugin.resetDimensionStatus();
                }
                // The counter goes down even when the close was skipped because the plugin was
                // terminated.
                this.plugin.isChangeTransactionOpened = this.plugin.isChangeTransactionOpened + -1;
                if (this.plugin.oldWorkingPlane != null) 
                {
                    this.listener.getContext().setWorkingPlane(this.plugin.oldWorkingPlane);
                    this.plugin.oldWorkingPlane = null;
                }
                return null;
            } //stop
            
            /// <summary>
            /// Default when a second pick arrives: commit the current dimension and leave no
            /// context. Subclasses override this to move on to two-object contexts.
            /// </summary>
            public virtual com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext transition(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo next)
            {
                return this.stop();
            } //transition
            
            /// <summary>
            /// Moves the preview to a new text point. When the subclass returns a different
            /// dimension object, driving status and exclusions are refreshed for it. The preview
            /// bitmap is not recreated here.
            /// </summary>
            public void update(com.renvonix.geometry.PointXYZ textPoint)
            {
                if (this.currentDimension != null) 
                {
                    com.renvonix.engineering.DimensionXYZ dimension = this.updateDimension(this.currentDimension, textPoint);
                    this.setupDimensionPreview(dimension, dimension != this.currentDimension, false);
                }
            } //update
            
            /// <summary>
            /// Registers a pick with this context: its editing flag is copied, it is selected at
            /// its picked point with false as the second argument, and it is added to the
            /// exclusions.
            /// </summary>
            public void setupInfo(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info)
            {
                this.allowEditing = info.getAllowEditing();
                this.listener.select(info.pickedObject, false, info.pickedPoint);
                this.plugin.excludeObject(info.pickedObject);
            } //setupInfo
            
            /// <summary>
            /// Default move that only relocates the text. The same object comes back, so update
            /// skips the driving re-check.
            /// </summary>
            public virtual com.renvonix.engineering.DimensionXYZ updateDimension(com.renvonix.engineering.DimensionXYZ currentDimension, com.renvonix.geometry.PointXYZ textPoint)
            {
                currentDimension.setTextPoint(textPoint);
                return currentDimension;
            } //updateDimension
            
            /// <summary>
            /// Stores the new dimension as current. A null dimension clears the field and shows no
            /// preview.
            /// </summary>
            private void setupDimensionPreview(com.renvonix.engineering.DimensionXYZ currentDimension, bool checkDrivingStatus, bool recreateBitmap)
            {
                if ((this.currentDimension = currentDimension) != null) 
                {
                    if (checkDrivingStatus) 
                    {
                        // The preview and its annotation are excluded so that hovering or clicking
                        // on them cannot be taken as a new pick.
                        this.plugin.excludeObject(currentDimension);
                        this.plugin.excludeObject(currentDimension.getDimension().getMeasurementAnnotation());
                        // A dimension that cannot be driving is turned into a reference dimension
                        // by clearing its driver. The context's parenthesis setting for reference
                        // dimensions is passed along.
                        if (!(this.isDriving = this.isDrivingDimension(currentDimension))) 
                        {
                            currentDimension.setDriver(null, this.plugin.getListener().getContext().getInsertReferenceDimensionsWithParenthesis());
                        }
                    }
                    this.listener.setDimensionPreview(currentDimension, recreateBitmap);
                }
            } //setupDimensionPreview
            
            /// <summary>
            /// Decides whether the committed dimension can constrain the picked geometry.
            /// </summary>
            public abstract bool isDrivingDimension(com.renvonix.engineering.DimensionXYZ currentDimension);
            
            /// <summary>
            /// Turns the preview into a dimension primitive in the session; called once, from stop.
            /// </summary>
            public abstract com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ newDimension(com.renvonix.engineering.DimensionXYZ currentDimension, bool isDriving);
            
            /// <summary>
            /// Builds a preview dimension for the given text point, or null when this context has
            /// nothing to show.
            /// </summary>
            public abstract com.renvonix.engineering.DimensionXYZ setupDimension(com.renvonix.geometry.PointXYZ textPoint);
        } //DimensionContext
        
        /// <summary>
        /// Angle between two coplanar axes, built by SingleAxisContext.transition when the second
        /// axis is neither parallel nor skew to the first.
        /// </summary>
        private sealed class AngularContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext
        {
            public readonly com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo first;
            public readonly com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo second;
            /// <summary>
            /// The picks reordered so that the first holds an axis; setupActuals refreshes these on
            /// every rebuild.
            /// </summary>
            private com.renvonix.constraint.IReferenceAxisXYZ firstRefAxis;
            private com.renvonix.constraint.IReferenceAxisXYZ secondRefAxis;
            /// <summary>
            /// Reference points nearest the cursor on each pick. They are passed to the session
            /// when the dimension is committed.
            /// </summary>
            private com.renvonix.constraint.IReferencePointXYZ firstAnchor;
            private com.renvonix.constraint.IReferencePointXYZ secondAnchor;
            private com.renvonix.geometry.AxisXYZ firstAxis;
            private com.renvonix.geometry.AxisXYZ secondAxis;
            private com.renvonix.geometry.PointXYZ firstPoint;
            private com.renvonix.geometry.PointXYZ secondPoint;
            /// <summary>
            /// Records the shift-key state when built and on every update.
            /// </summary>
            private bool isReversed;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            /// <summary>
            /// Registers both picks, records shift, then builds the first preview at the second
            /// pick's point.
            /// </summary>
            public AngularContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo first, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo second) : base(plugin)
            {
                this.plugin = plugin;
                this.setupInfo(this.first = first);
                this.setupInfo(this.second = second);
                this.isReversed = this.listener.isShifting();
                this.start(second.pickedPoint);
            } //AngularContext
            
            /// <summary>
            /// Normal is the cross product of the two axis directions, the origin is their
            /// intersection and the first axis is the in-plane direction. For example, directions
            /// (1,0,0) and (0,1,0) give normal (0,0,1). Parallel axes would give a zero normal,
            /// which SingleAxisContext rules out by testing parallelism first.
            /// </summary>
            public override com.renvonix.geometry.PlaneXYZ createDimensionPlane()
            {
                com.renvonix.geometry.VectorXYZ nvector = this.firstAxis.direction.crossProduct(this.secondAxis.direction);
                com.renvonix.geometry.PointXYZ origin = this.firstAxis.getIntersection(this.secondAxis);
                return new com.renvonix.geometry.PlaneXYZ(origin, nvector, this.firstAxis.direction);
            } //createDimensionPlane
            
            public override bool isDrivingDimension(com.renvonix.engineering.DimensionXYZ currentDimension)
            {
                // Uses the axes as picked, not in the reordered form from setupActuals.
                return this.plugin.session.canConstrainAngle(this.first.refAxis, this.second.refAxis);
            } //isDrivingDimension
            
            public override com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ newDimension(com.renvonix.engineering.DimensionXYZ currentDimension, bool isDriving)
            {
                // Angular dimensions are created through the replicated session interface, so the
                // session must implement it.
                return ((com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated)this.plugin.session).newAngularDimension((com.renvonix.engineering.AngularDimensionXYZ)currentDimension, this.firstRefAxis, this.secondRefAxis, this.firstAnchor, this.secondAnchor, isDriving);
            } //newDimension
            
            /// <summary>
            /// Rebuilds a whole angular preview on each call; the measurement starts at 0.0 and the
            /// dimension object computes the shown angle. setupActuals must run first, because the
            /// plane and the mapped points read the axes and anchors it sets.
            /// </summary>
            public override com.renvonix.engineering.DimensionXYZ setupDimension(com.renvonix.geometry.PointXYZ textPoint)
            {
                this.setupActuals(textPoint);
                com.renvonix.engineering.MeasurementFormat format = this.plugin.getContext().getDefaultAngleFormat();
                com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(0.0, format);
                com.renvonix.engineering.DimensionStyle dimensionStyle = this.plugin.getContext().getDefaultDimensionStyle();
                measurement.setTolerance(new com.renvonix.engineering.Tolerance(dimensionStyle, true));
                com.renvonix.engineering.DimensionAnnotation annotation = new com.renvonix.engineering.DimensionAnnotation(dimensionStyle, this.plugin.getContext().getUnitOptions(), this.plugin.getHeaderProperties(), measurement, new com.renvonix.utils.TextBundle(dimensionStyle.dimTextFont));
                // Cached after the first call, so later rebuilds keep the plane computed from the
                // first axes.
                com.renvonix.geometry.PlaneXYZ dimensionPlane = this.getDimensionPlane();
                com.renvonix.geometry.PointUV point1 = dimensionPlane.mapXYZtoUV(this.firstPoint);
                com.renvonix.geometry.PointUV point2 = dimensionPlane.mapXYZtoUV(this.secondPoint);
                com.renvonix.geometry.PointUV textPoint_UV = dimensionPlane.mapXYZtoUV(textPoint);
                // Both axes, the anchor points and the text point are mapped into the plane's UV
                // coordinates for the planar dimension.
                com.renvonix.geometry.AxisUV firstAxis_UV = this.firstAxis != null ? dimensionPlane.mapXYZtoUV(this.firstAxis) : null;
                com.renvonix.geometry.AxisUV secondAxis_UV = this.secondAxis != null ? dimensionPlane.mapXYZtoUV(this.secondAxis) : null;
                annotation.setShowDimensionUnits(true);
                annotation.setUnitOptions(this.plugin.getContext().getUnitOptions());
                com.renvonix.engineering.AngularDimensionUV angularDimension_UV = new com.renvonix.engineering.AngularDimensionUV(dimensionStyle, annotation, this.plugin.getHeaderProperties(), 0, firstAxis_UV, secondAxis_UV, point1, point2, textPoint_UV);
                return new com.renvonix.engineering.AngularDimensionXYZ(angularDimension_UV, dimensionPlane, null);
            } //setupDimension
            
            /// <summary>
            /// Every move rebuilds the preview, so update always sees a new object and re-runs the
            /// driving check and exclusions.
            /// </summary>
            public override com.renvonix.engineering.DimensionXYZ updateDimension(com.renvonix.engineering.DimensionXYZ currentDimension, com.renvonix.geometry.PointXYZ textPoint)
            {
                bool shifting = this.listener.isShifting();
                if (this.isReversed != shifting) 
                {
                    this.isReversed = shifting;
                }
                return this.setupDimension(textPoint);
            } //updateDimension
            
            /// <summary>
            /// Orders the picks so the first holds an axis. Then the second axis is computed, and
            /// the anchors nearest the target point are found on both picks.
            /// </summary>
            private void setupActuals(com.renvonix.geometry.PointXYZ targetPoint)
            {
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo pickInfo1 = this.first.refAxis == null ? this.second : this.first;
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo pickInfo2 = this.first.refAxis == null ? this.first : this.second;
                this.firstRefAxis = pickInfo1.refAxis;
                this.secondRefAxis = pickInfo2.refAxis;
                this.firstAxis = this.firstRefAxis.getAxis();
                if (pickInfo2.refPlane != null) 
                {
                    // For a plane pick, the first axis is projected onto the plane. For example,
                    // origin (0,0,1) with direction (1,0,1) projected onto the plane z=0 gives
                    // (0,0,0) and (1,0,0), so the second axis runs along x.
                    com.renvonix.geometry.PlaneXYZ plane = pickInfo2.refPlane.getPlane();
                    com.renvonix.geometry.PointXYZ point1 = plane.project(this.firstAxis.origin);
                    com.renvonix.geometry.PointXYZ point2 = plane.project(this.firstAxis.origin.add(this.firstAxis.direction.asPoint()));
                    this.secondAxis = new com.renvonix.geometry.AxisXYZ(point1, point2);
                }
                else
                {
                    this.secondAxis = this.secondRefAxis.getAxis();
                }
                // Anchors follow the cursor: the reference point nearest the current target is
                // used on each side.
                this.firstAnchor = pickInfo1.findNearestReferencePoint(targetPoint);
                this.secondAnchor = pickInfo2.findNearestReferencePoint(targetPoint);
                this.firstPoint = this.firstAnchor.getPoint();
                this.secondPoint = this.secondAnchor.getPoint();
            } //setupActuals
        } //AngularContext
        
        /// <summary>
        /// Radius or diameter of one circular primitive. It can turn into a center-based linear
        /// dimension when a second object is picked.
        /// </summary>
        private sealed class CircularContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext
        {
            public readonly com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info;
            /// <summary>
            /// Current presentation: radial, linear diametric, or, when both are false, circular
            /// diametric.
            /// </summary>
            private bool isRadial;
            /// <summary>
            /// When true, setupDimension always builds a radial dimension, and updateDimension only
            /// moves the text point.
            /// </summary>
            private bool forceRadial;
            private bool isLinear;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            /// <summary>
            /// Delegates to the three-argument constructor with true.
            /// </summary>
            public CircularContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info) : this(plugin, info, true)
            {
                this.plugin = plugin;
            } //CircularContext
            
            public CircularContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info, bool forceRadial) : base(plugin)
            {
                this.plugin = plugin;
                // Both forceRadial and isRadial start true, so the first preview built by start is
                // radial.
                this.forceRadial = true;
                this.setupInfo(this.info = info);
                this.isRadial = true;
                this.start(info.pickedPoint);
            } //CircularContext
            
            /// <summary>
            /// Chooses the second-pick behavior for a circle. A point at the center restarts the
            /// radial dimension. Any other point, an axis or a plane is measured from the circle's
            /// center. Another circle is measured center to center, but one with the same center is
            /// refused. Anything else commits the dimension.
            /// </summary>
            public override com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext transition(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo next)
            {
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext answer;
                if (next.refPoint != null) 
                {
                    // Compares center positions, not reference objects. Picking the circle's own
                    // center again gives a fresh radial context on the same pick.
                    if (this.info.refCenter.getPoint().Equals(next.refPoint.getPoint())) 
                    {
                        answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.CircularContext(this.plugin, this.info, true);
                    }
                    else
                    {
                        // The center becomes a picked object in its own right, so the new pair
                        // measures center to point.
                        answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PointPointContext(this.plugin, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, this.info.pickedPoint, this.info.refCenter), next);
                    }
                }
                else
                {
                    if (next.refAxis != null) 
                    {
                        // Axis or plane picks are measured from the circle's center, using
                        // parallel or plane-point linear contexts.
                        return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, this.info.pickedPoint, this.info.refCenter), next);
                    }
                    if (next.refPlane != null) 
                    {
                        return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PlanePointContext(this.plugin, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, this.info.pickedPoint, this.info.refCenter), next);
                    }
                    if (this.info.hasConcentricArc(next)) 
                    {
                        // Shows a localized message and cancels through the plugin's context
                        // field, then reports null, so no dimension is made between two arcs that
                        // share a center.
                        com.ms.wfc.ui.MessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_QuickDimensionPlugin_1097"));
                        this.plugin.context.cancel();
                        answer = null;
                    }
                    else
                    {
                        // For two circles, both sides become center points. A block primitive's
                        // center is looked up in its own UV primitive and wrapped as a block
                        // point. Other picks use refCenter directly.
                        if (next.refCenter != null) 
                        {
                            com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo leftInfo = null;
                            com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo rightInfo = null;
                            if (this.info.pickedObject is com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive) 
                            {
                                com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive blockPrimitive = (com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive)this.info.pickedObject;
                                com.renvonix.geometry.CircularFigureUV circularFigure = (com.renvonix.geometry.CircularFigureUV)blockPrimitive.primitive.getFigure();
                                com.renvonix.constraint.IReferencePointUV referenceCenter = blockPrimitive.primitive.findNearestReferencePoint(circularFigure.getCenter());
                                leftInfo = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, this.info.pickedPoint, new com.renvonix.design.client.sketchXYZ.SketchBlockPoint(blockPrimitive.sketch, referenceCenter));
                            }
                            else
                            {
                                leftInfo = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, this.info.pickedPoint, this.info.refCenter);
                            }
                            if (next.pickedObject is com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive) 
                            {
                                com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive blockPrimitive = (com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive)next.pickedObject;
                                com.renvonix.geometry.CircularFigureUV circularFigure = (com.renvonix.geometry.CircularFigureUV)blockPrimitive.primitive.getFigure();
                                com.renvonix.constraint.IReferencePointUV referenceCenter = blockPrimitive.primitive.findNearestReferencePoint(circularFigure.getCenter());
                                rightInfo = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, next.pickedPoint, new com.renvonix.design.client.sketchXYZ.SketchBlockPoint(blockPrimitive.sketch, referenceCenter));
                            }
                            else
                            {
                                rightInfo = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, next.pickedPoint, next.refCenter);
                            }
                            answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PointPointContext(this.plugin, leftInfo, rightInfo);
                        }
                        else
                        {
                            // Any other second pick, such as a face plane missing here, commits
                            // the radial or diametric dimension as it is.
                            answer = this.stop();
                        }
                    }
                }
                return answer;
            } //transition
            
            public override com.renvonix.geometry.PlaneXYZ createDimensionPlane()
            {
                // Circular dimensions lie in the circle's own base plane.
                return this.info.refCircle.getCircle().getBasePlane();
            } //createDimensionPlane
            
            public override bool isDrivingDimension(com.renvonix.engineering.DimensionXYZ currentDimension)
            {
                // Driving only when the session can constrain this circle's radius.
                return this.plugin.session.canConstrainRadius(this.info.refCircle);
            } //isDrivingDimension
            
            public override com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ newDimension(com.renvonix.engineering.DimensionXYZ currentDimension, bool isDriving)
            {
                // Only picks that are figure primitives are dimensioned; any other pick yields no
                // dimension.
                if (!this.isValid()) 
                {
                    return null;
                }
                return ((com.renvonix.design.sketchXYZ.ISketchXYZSessionReplicated)this.plugin.session).newCircularDimension((com.renvonix.engineering.CircularDimensionXYZ)currentDimension, this.info.refCircle, this.info.refCenter, isDriving);
            } //newDimension
            
            /// <summary>
            /// Builds a circular preview from the circle's center and radius in its base plane,
            /// with the presentation chosen by the flags. Dual units are added when the unit
            /// options ask for them, and the measurement gets a tolerance.
            /// </summary>
            public override com.renvonix.engineering.DimensionXYZ setupDimension(com.renvonix.geometry.PointXYZ textPoint)
            {
                if (!this.isValid()) 
                {
                    return null;
                }
                com.renvonix.geometry.PointXYZ center = this.info.refCircle.getCircleCenter();
                double radius = this.info.refCircle.getCircleRadius();
                com.renvonix.engineering.DimensionStyle dimensionStyle = this.plugin.getContext().getDefaultDimensionStyle();
                com.renvonix.engineering.Tolerance tolerance = new com.renvonix.engineering.Tolerance(dimensionStyle, false);
                com.renvonix.engineering.UnitOptions unitOptions = this.plugin.getContext().getUnitOptions();
                com.renvonix.geometry.PlaneXYZ dimensionPlane = this.getDimensionPlane();
                com.renvonix.geometry.PointUV point = dimensionPlane.mapXYZtoUV(center);
                com.renvonix.geometry.PointUV textPoint_UV = dimensionPlane.mapXYZtoUV(textPoint);
                com.renvonix.engineering.DimensionAnnotation annotation = new com.renvonix.engineering.DimensionAnnotation(dimensionStyle, unitOptions, this.plugin.getHeaderProperties(), new com.renvonix.engineering.Measurement(0.0, this.plugin.getContext().getDefaultRadialFormat(), tolerance), new com.renvonix.utils.TextBundle(dimensionStyle.dimTextFont));
                com.renvonix.engineering.CircularDimensionUV circularDimension;
                // Flag order picks the kind: radial first, then linear diametric, otherwise
                // circular diametric.
                if (this.isRadial || this.forceRadial) 
                {
                    circularDimension = com.renvonix.engineering.CircularDimensionUV.newRadialDimension(dimensionStyle, annotation, this.plugin.getHeaderProperties(), point, radius, textPoint_UV, (com.renvonix.engineering.IPlanarFigureProducer)this.info.primitive);
                } else if (this.isLinear) 
                {
                    // Linear diametric dimensions take the snapped angle from
                    // getDimensionLineAngle.
                    circularDimension = com.renvonix.engineering.CircularDimensionUV.newLinearDiametricDimension(dimensionStyle, annotation, this.plugin.getHeaderProperties(), point, radius, textPoint_UV, this.getDimensionLineAngle(point, textPoint_UV));
                }
                else
                {
                    circularDimension = com.renvonix.engineering.CircularDimensionUV.newCircularDiametricDimension(dimensionStyle, annotation, this.plugin.getHeaderProperties(), point, radius, textPoint_UV);
                }
                com.renvonix.engineering.DimensionAnnotation annotation_UV = circularDimension.getMeasurementAnnotation();
                com.renvonix.engineering.Measurement primaryMeasurement = annotation_UV.getPrimaryMeasurement();
                annotation_UV.setUnitOptions(unitOptions);
                if (unitOptions.getDefaultShowDualDimensions()) 
                {
                    annotation_UV.createDualDimensionAnnotation(unitOptions, circularDimension);
                    annotation_UV.setDualDimToPrimaryDimPosition(unitOptions.getDefaultDualPlacement());
                }
                primaryMeasurement.setTolerance(new com.renvonix.engineering.Tolerance(dimensionStyle, false));
                // Wraps the planar dimension with the circle and center references so the session
                // can link it to them when committed.
                return new com.renvonix.engineering.CircularDimensionXYZ(circularDimension, this.info.refCircle, this.info.refCenter, null);
            } //setupDimension
            
            /// <summary>
            /// Adjusts the circular preview for a new cursor position. When the radial or linear
            /// mode flips, the preview is rebuilt; otherwise only the line angle or text point is
            /// moved.
            /// </summary>
            public override com.renvonix.engineering.DimensionXYZ updateDimension(com.renvonix.engineering.DimensionXYZ currentDimension, com.renvonix.geometry.PointXYZ textPoint)
            {
                bool onLeft = true;
                com.renvonix.engineering.CircularDimensionUV circularDimension = (com.renvonix.engineering.CircularDimensionUV)currentDimension.getDimension();
                int diametricOption = circularDimension.getDiametricOption();
                com.renvonix.geometry.AngleUV dimLineAngle = this.getDimensionLineAngle(circularDimension.getCenterHolder().getPoint(), circularDimension.getTextPoint());
                // For arcs or forced radial, shift toggles radial. newRadial equals isArc ==
                // !shift, so an arc without shift gives true, and a circle with shift also gives
                // true.
                if (this.forceRadial || this.info.figure is com.renvonix.geometry.CircularArcXYZ) 
                {
                    bool newRadial = (this.info.figure is com.renvonix.geometry.CircularArcXYZ) == (this.listener.isShifting() ^ onLeft);
                    // With forceRadial set, this branch runs and only the text point moves.
                    if (this.isRadial == newRadial || this.forceRadial) 
                    {
                        currentDimension = base.updateDimension(currentDimension, textPoint);
                    }
                    else
                    {
                        this.isRadial = newRadial || this.forceRadial;
                        // When the radial mode changes, a dimension whose diametric option is 1 or
                        // 2 is kept. Option 2 first gets the new snapped line angle. Any other
                        // option is rebuilt from scratch.
                        if (diametricOption == 2 || diametricOption == 1) 
                        {
                            if (diametricOption == 2) 
                            {
                                circularDimension.setDimensionLineAngleForLinearDiametricDimension(dimLineAngle, false);
                            }
                            currentDimension = base.updateDimension(currentDimension, textPoint);
                        }
                        else
                        {
                            currentDimension = this.setupDimension(textPoint);
                        }
                    }
                }
                else
                {
                    // For full circles, holding shift freezes the presentation and just moves the
                    // text.
                    if (this.listener.isShifting()) 
                    {
                        currentDimension = base.updateDimension(currentDimension, textPoint);
                    }
                    else
                    {
                        bool isPreviouslyLinear = circularDimension.isLinearDiametric();
                        // The style setting or the text distance decides linear mode. Linear mode
                        // also clears isRadial, so a later rebuild does not fall back to radial.
                        if (this.displayLinearDiametricMode(circularDimension)) 
                        {
                            this.isRadial = false;
                            this.isLinear = true;
                        }
                        else
                        {
                            this.isLinear = false;
                        }
                        // A preview that stays linear only re-aims its line. A change between
                        // linear and circular forces a rebuild. No change just moves the text.
                        if (this.isLinear && isPreviouslyLinear) 
                        {
                            circularDimension.setDimensionLineAngleForLinearDiametricDimension(dimLineAngle, false);
                            currentDimension = base.updateDimension(currentDimension, textPoint);
                        }
                        else if (this.isLinear != isPreviouslyLinear) 
                        {
                            return this.setupDimension(textPoint);
                        }
                        else
                        {
                            currentDimension = base.updateDimension(currentDimension, textPoint);
                        }
                    }
                }
                return currentDimension;
            } //updateDimension
            
            /// <summary>
            /// Snaps the center-to-text angle to the nearest 5 degrees and adds a quarter turn. For
            /// example, 47° gives 9.4, which rounds to 9, so 45° plus 90° gives 135°. At 47.5°, 9.5
            /// rounds to 10, which gives 50° plus 90°.
            /// </summary>
            public com.renvonix.geometry.AngleUV getDimensionLineAngle(com.renvonix.geometry.PointUV center, com.renvonix.geometry.PointUV textPoint)
            {
                double degreesAngle = center.findAngle(textPoint).getDegrees();
                double adjustedAngle = java.lang.Math.round(degreesAngle / com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ANGLE_SNAP_IN_DEGREES) * com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ANGLE_SNAP_IN_DEGREES;
                return com.renvonix.geometry.AngleUV.fromDegrees(adjustedAngle).add(com.renvonix.geometry.AngleUV.HALF_PI);
            } //getDimensionLineAngle
            
            /// <summary>
            /// Style option 1 never uses linear mode and option 2 always does. Any other option
            /// uses it only when the text lies beyond the larger of 1.5 radii and the radius plus
            /// eight arrowhead lengths. For example, radius 10 with arrowheads of length 2 gives
            /// max(15, 26) = 26, so text 30 away is linear.
            /// </summary>
            public bool displayLinearDiametricMode(com.renvonix.engineering.CircularDimensionUV circularDimension)
            {
                com.renvonix.engineering.DimensionStyle dimensionStyle = this.plugin.getListener().getContext().getDefaultDimensionStyle();
                int dimensionOption = dimensionStyle.diametricDimensionOption;
                bool answer;
                if (dimensionOption == 1) 
                {
                    answer = false;
                } else if (dimensionOption == 2) 
                {
                    answer = true;
                }
                else
                {
                    double maxDistanceToAllowLinearMode = java.lang.Math.max(1.5 * circularDimension.getRadius(), circularDimension.getRadius() + 8.0 * circularDimension.getFirstArrowHead().getLength());
                    answer = circularDimension.getTextPoint().distance(circularDimension.getCenterHolder().getPoint()) > maxDistanceToAllowLinearMode;
                }
                return answer;
            } //displayLinearDiametricMode
            
            public bool isValid()
            {
                // Only figure primitives can carry a circular dimension; setupDimension and
                // newDimension return null otherwise.
                return this.info.pickedObject is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ;
            } //isValid
        } //CircularContext
        
        /// <summary>
        /// Distance between two anchor points, laid out in a plane chosen from the view or from the
        /// picked figures. The result is either a rotated dimension or, when makeParallel is true,
        /// a parallel one. Subclasses supply anchors, figures and validity.
        /// </summary>
        private abstract class LinearContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext
        {
            /// <summary>
            /// Separate from the base class's cached plane; once createDimensionPlane sets it, it
            /// is kept for the context's life.
            /// </summary>
            private com.renvonix.geometry.PlaneXYZ dimensionPlane;
            private com.renvonix.constraint.IReferencePointXYZ firstAnchor;
            private com.renvonix.constraint.IReferencePointXYZ secondAnchor;
            /// <summary>
            /// Positions of the two anchors, refreshed by each setupAnchors call.
            /// </summary>
            private com.renvonix.geometry.PointXYZ firstPoint;
            private com.renvonix.geometry.PointXYZ secondPoint;
            /// <summary>
            /// Direction the dimension is forced to follow, or null to measure along the line from
            /// the first point to the second.
            /// </summary>
            public com.renvonix.geometry.AxisXYZ parallelAxis;
            /// <summary>
            /// Every checkOrientation in this document sets both flags false. updateDimension
            /// rebuilds when they disagree with the planar dimension.
            /// </summary>
            private bool isHorizontal;
            private bool isVertical;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            public LinearContext(DimensionXYZPlugin plugin) : base(plugin)
            {
                this.plugin = plugin;
            } //LinearContext
            
            /// <summary>
            /// Default leaves no forced direction and neither flag set.
            /// </summary>
            public virtual void checkOrientation(com.renvonix.geometry.PointXYZ firstPoint, com.renvonix.geometry.PointXYZ secondPoint, com.renvonix.geometry.PointXYZ targetPoint)
            {
                this.setOrientation(false, false, null);
            } //checkOrientation
            
            /// <summary>
            /// Builds the annotation from the context's default style, unit options and the
            /// plugin's header properties.
            /// </summary>
            public virtual com.renvonix.engineering.DimensionAnnotation createDimensionAnnotation(com.renvonix.engineering.Measurement dimensionMeasurement, com.renvonix.utils.TextBundle textBundle)
            {
                com.renvonix.engineering.DimensionStyle dimensionStyle = this.plugin.getListener().getContext().getDefaultDimensionStyle();
                com.renvonix.engineering.UnitOptions unitOptions = this.plugin.getListener().getContext().getUnitOptions();
                return new com.renvonix.engineering.DimensionAnnotation(dimensionStyle, unitOptions, this.plugin.getHeaderProperties(), dimensionMeasurement, textBundle);
            } //createDimensionAnnotation
            
            /// <summary>
            /// Builds a plane through both anchors that also holds the normal to the view ray, so
            /// the dimension faces the viewer. For example, a direction of (1,0,0) and a ray of
            /// (0,0,-1) give a normal of (0,1,0), so the plane is the horizontal one through the
            /// anchors.
            /// </summary>
            public override com.renvonix.geometry.PlaneXYZ createDimensionPlane()
            {
                if (this.dimensionPlane == null) 
                {
                    com.ms.wfc.ui.Point lastPoint3D = this.plugin.getListener().getLastLocation();
                    com.renvonix.geometry.RayXYZ lastRayXYZ = this.plugin.getListener().getActiveCanvas().getSelectionRay(lastPoint3D.x, lastPoint3D.y);
                    // Before the anchors exist, they are computed from where the last cursor ray
                    // meets the working plane.
                    if (this.firstPoint == null || this.secondPoint == null) 
                    {
                        com.renvonix.geometry.PlaneXYZ workingPlane = this.listener.getContext().getWorkingPlane();
                        com.renvonix.geometry.PointXYZ workingPlaneIntersection = workingPlane.getRayIntersectXYZ(lastRayXYZ);
                        this.setupAnchors(workingPlaneIntersection);
                    }
                    // With a forced axis its direction is used; otherwise the plane is built along
                    // first-to-second.
                    com.renvonix.geometry.VectorXYZ parallelDirection = this.parallelAxis != null ? this.parallelAxis.direction : new com.renvonix.geometry.VectorXYZ(this.firstPoint, this.secondPoint);
                    com.renvonix.geometry.VectorXYZ vectorToProject = new com.renvonix.geometry.VectorXYZ(lastRayXYZ.start, lastRayXYZ.end);
                    com.renvonix.geometry.VectorXYZ projectionNormal = parallelDirection.crossProduct(vectorToProject);
                    com.renvonix.geometry.PointXYZ tempPoint = this.firstPoint.add(projectionNormal.asPoint());
                    this.dimensionPlane = com.renvonix.geometry.PlaneXYZ.fromThreePoints(this.firstPoint, this.secondPoint, tempPoint);
                }
                return this.dimensionPlane;
            } //createDimensionPlane
            
            /// <summary>
            /// False means a rotated dimension; ParallelContext overrides it.
            /// </summary>
            public virtual bool makeParallel()
            {
                return false;
            } //makeParallel
            
            /// <summary>
            /// Driving only when the session can constrain the distance between the two figures.
            /// </summary>
            public sealed override bool isDrivingDimension(com.renvonix.engineering.DimensionXYZ currentDimension)
            {
                return this.plugin.getSession().canConstrainDistance(this.getFirstFigure(), this.getSecondFigure());
            } //isDrivingDimension
            
            /// <summary>
            /// Creates a Cartesian dimension between the two figures. A figure that is itself a
            /// reference point needs no separate anchor, so its anchor is passed as null.
            /// </summary>
            public override com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ newDimension(com.renvonix.engineering.DimensionXYZ currentDimension, bool isDriving)
            {
                if (!this.isValid()) 
                {
                    return null;
                }
                com.renvonix.constraint.IReferenceFigureXYZ firstFigure = this.getFirstFigure();
                com.renvonix.constraint.IReferenceFigureXYZ secondFigure = this.getSecondFigure();
                if (firstFigure is com.renvonix.constraint.IReferencePointXYZ) 
                {
                    this.firstAnchor = null;
                }
                if (secondFigure is com.renvonix.constraint.IReferencePointXYZ) 
                {
                    this.secondAnchor = null;
                }
                return this.plugin.getSession().newCartesianDimension((com.renvonix.engineering.LinearDimensionXYZ)currentDimension, firstFigure, secondFigure, this.firstAnchor, this.secondAnchor, isDriving);
            } //newDimension
            
            public void setOrientation(bool isHorizontal, bool isVertical, com.renvonix.geometry.AxisXYZ parallelAxis)
            {
                this.isHorizontal = isHorizontal;
                this.isVertical = isVertical;
                this.parallelAxis = parallelAxis;
            } //setOrientation
            
            /// <summary>
            /// setupAnchors runs first because both the plane computation and the mapped points
            /// need the anchor positions. The rest maps the points into the plane, picks rotated or
            /// parallel, adds dual units if enabled and wraps the result with the axis source.
            /// </summary>
            public sealed override com.renvonix.engineering.DimensionXYZ setupDimension(com.renvonix.geometry.PointXYZ textPoint)
            {
                if (!this.isValid()) 
                {
                    return null;
                }
                this.setupAnchors(textPoint);
                com.renvonix.engineering.DimensionStyle dimensionStyle = this.plugin.getContext().getDefaultDimensionStyle();
                com.renvonix.engineering.Measurement measurement = new com.renvonix.engineering.Measurement(0.0, this.plugin.getContext().getDefaultDistanceFormat());
                com.renvonix.engineering.DimensionAnnotation dimensionAnnotation = this.createDimensionAnnotation(measurement, new com.renvonix.utils.TextBundle(dimensionStyle.dimTextFont));
                com.renvonix.geometry.PlaneXYZ dimensionPlane = this.getDimensionPlane();
                com.renvonix.geometry.PointUV firstPoint_UV = dimensionPlane.mapXYZtoUV(this.firstPoint);
                com.renvonix.geometry.PointUV secondPoint_UV = dimensionPlane.mapXYZtoUV(this.secondPoint);
                com.renvonix.geometry.PointUV textPoint_UV = dimensionPlane.mapXYZtoUV(textPoint);
                com.renvonix.geometry.AxisUV parallelAxis_UV = this.parallelAxis == null ? null : dimensionPlane.mapXYZtoUV(this.parallelAxis);
                // makeParallel decides between a parallel and a rotated dimension; both receive
                // the same points and optional forced axis.
                com.renvonix.engineering.LinearDimensionUV linearDimension_UV = !this.makeParallel() ? com.renvonix.engineering.LinearDimensionUV.newRotatedDimension(dimensionStyle, dimensionAnnotation, this.plugin.getHeaderProperties(), firstPoint_UV, secondPoint_UV, textPoint_UV, parallelAxis_UV) : com.renvonix.engineering.LinearDimensionUV.newParallelDimension(dimensionStyle, dimensionAnnotation, this.plugin.getHeaderProperties(), firstPoint_UV, secondPoint_UV, textPoint_UV, parallelAxis_UV);
                com.renvonix.engineering.UnitOptions unitOptions = this.plugin.getContext().getUnitOptions();
                if (unitOptions.getDefaultShowDualDimensions()) 
                {
                    dimensionAnnotation.createDualDimensionAnnotation(unitOptions, linearDimension_UV);
                    dimensionAnnotation.setDualDimToPrimaryDimPosition(unitOptions.getDefaultDualPlacement());
                }
                measurement.setTolerance(new com.renvonix.engineering.Tolerance(dimensionStyle, false));
                return new com.renvonix.engineering.LinearDimensionXYZ(linearDimension_UV, dimensionPlane, this.getDimensionAxisSource(), this.makeParallel(), null);
            } //setupDimension
            
            /// <summary>
            /// Anchors are recomputed on each move because the nearest reference point can change.
            /// A change in orientation flags forces a rebuild. Otherwise the endpoints are moved in
            /// place and only the text point changes.
            /// </summary>
            public sealed override com.renvonix.engineering.DimensionXYZ updateDimension(com.renvonix.engineering.DimensionXYZ currentDimension, com.renvonix.geometry.PointXYZ textPoint)
            {
                this.setupAnchors(textPoint);
                com.renvonix.geometry.PlaneXYZ dimensionPlane = this.getDimensionPlane();
                com.renvonix.geometry.PointUV firstPoint_UV = dimensionPlane.mapXYZtoUV(this.firstPoint);
                com.renvonix.geometry.PointUV secondPoint_UV = dimensionPlane.mapXYZtoUV(this.secondPoint);
                com.renvonix.engineering.LinearDimensionUV linearDimension = (com.renvonix.engineering.LinearDimensionUV)currentDimension.getDimension();
                com.renvonix.engineering.DimensionXYZ answer;
                if (this.isHorizontal != linearDimension.isHorizontal() || this.isVertical != linearDimension.isVertical()) 
                {
                    answer = this.setupDimension(textPoint);
                }
                else
                {
                    // Endpoints are written only when they differ, keeping the same dimension
                    // object so update skips the driving re-check.
                    if (!linearDimension.getStartPoint().Equals(firstPoint_UV)) 
                    {
                        linearDimension.getStartHolder().setPoint(firstPoint_UV);
                    }
                    if (!linearDimension.getEndPoint().Equals(secondPoint_UV)) 
                    {
                        linearDimension.getEndHolder().setPoint(secondPoint_UV);
                    }
                    answer = base.updateDimension(currentDimension, textPoint);
                }
                return answer;
            } //updateDimension
            
            /// <summary>
            /// Anchors first, then their positions, then checkOrientation, which may depend on them
            /// and sets the forced axis.
            /// </summary>
            private void setupAnchors(com.renvonix.geometry.PointXYZ targetPoint)
            {
                this.firstAnchor = this.getFirstAnchor(targetPoint);
                this.secondAnchor = this.getSecondAnchor(targetPoint);
                this.checkOrientation(this.firstPoint = this.firstAnchor.getPoint(), this.secondPoint = this.secondAnchor.getPoint(), targetPoint);
            } //setupAnchors
            
            /// <summary>
            /// Figure recorded as the dimension's axis source, or null for none.
            /// </summary>
            public abstract com.renvonix.constraint.IReferenceFigureXYZ getDimensionAxisSource();
            
            /// <summary>
            /// Reference point where the dimension starts, chosen for the given target point.
            /// </summary>
            public abstract com.renvonix.constraint.IReferencePointXYZ getFirstAnchor(com.renvonix.geometry.PointXYZ targetPoint);
            
            /// <summary>
            /// Reference point where the dimension ends, chosen for the given target point.
            /// </summary>
            public abstract com.renvonix.constraint.IReferencePointXYZ getSecondAnchor(com.renvonix.geometry.PointXYZ targetPoint);
            
            public abstract com.renvonix.constraint.IReferenceFigureXYZ getFirstFigure();
            
            public abstract com.renvonix.constraint.IReferenceFigureXYZ getSecondFigure();
            
            /// <summary>
            /// When false, setupDimension and newDimension produce nothing.
            /// </summary>
            public abstract bool isValid();
        } //LinearContext
        
        /// <summary>
        /// Linear dimension between two separate picks. The figures are the picks' reference
        /// figures, and the plane comes from the picked axis when there is one.
        /// </summary>
        private abstract class LinearPairContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.LinearContext
        {
            public readonly com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo first;
            public readonly com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo second;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            /// <summary>
            /// Both picks are registered and excluded here; each concrete subclass then calls
            /// start.
            /// </summary>
            public LinearPairContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo first, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo second) : base(plugin)
            {
                this.plugin = plugin;
                this.setupInfo(this.first = first);
                this.setupInfo(this.second = second);
            } //LinearPairContext
            
            public sealed override com.renvonix.constraint.IReferenceFigureXYZ getFirstFigure()
            {
                return this.first.refFigure;
            } //getFirstFigure
            
            public sealed override com.renvonix.constraint.IReferenceFigureXYZ getSecondFigure()
            {
                return this.second.refFigure;
            } //getSecondFigure
            
            /// <summary>
            /// Builds a plane that holds the picked axis. With a second axis it goes through both
            /// origins. With a plane its normal is the axis direction crossed with the plane's
            /// normal. With a point it goes through that point. For example, axis direction (1,0,0)
            /// against plane normal (0,0,1) gives normal (0,-1,0).
            /// </summary>
            public virtual com.renvonix.geometry.PlaneXYZ getAxisDimensionPlane()
            {
                // The pick that holds an axis goes first; when the first pick has none, the picks
                // are swapped.
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo axisPick = this.first.refAxis == null ? this.second : this.first;
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo staticPick = this.first.refAxis == null ? this.first : this.second;
                if (axisPick.refAxis != null) 
                {
                    com.renvonix.geometry.AxisXYZ axis = axisPick.refAxis.getAxis();
                    if (staticPick.refAxis != null) 
                    {
                        return com.renvonix.geometry.PlaneXYZ.fromThreePoints(axis.origin, staticPick.refAxis.getAxis().origin, axis.origin.add(axis.direction.asPoint()));
                    }
                    if (staticPick.refPlane != null) 
                    {
                        return new com.renvonix.geometry.PlaneXYZ(axis.origin, axis.direction.crossProduct(staticPick.refPlane.getPlane().normal));
                    }
                    if (staticPick.refPoint != null) 
                    {
                        return com.renvonix.geometry.PlaneXYZ.fromThreePoints(axis.origin, staticPick.refPoint.getPoint(), axis.origin.add(axis.direction.asPoint()));
                    }
                }
                return this.getDimensionPlane();
            } //getAxisDimensionPlane
            
            /// <summary>
            /// First pick's axis if present, else the second's, which may be null.
            /// </summary>
            public override com.renvonix.constraint.IReferenceFigureXYZ getDimensionAxisSource()
            {
                return this.first.refAxis == null ? this.second.refAxis : this.first.refAxis;
            } //getDimensionAxisSource
            
            public override bool isValid()
            {
                // Accepts the pair when at least one side is a figure primitive or a reference
                // point, the same test secondClickPickSomething applies.
                return this.first.pickedObject is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ || this.first.pickedObject is com.renvonix.constraint.IReferencePointXYZ || this.second.pickedObject is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ || this.second.pickedObject is com.renvonix.constraint.IReferencePointXYZ;
            } //isValid
        } //LinearPairContext
        
        /// <summary>
        /// Parallel linear dimension between two picks, measured along an axis taken from one of
        /// them.
        /// </summary>
        private sealed class ParallelContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.LinearPairContext
        {
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            public ParallelContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo first, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo second) : base(plugin, first, second)
            {
                this.plugin = plugin;
                this.start(second.pickedPoint);
            } //ParallelContext
            
            /// <summary>
            /// The forced direction is the first pick's axis, or the second's when the first has
            /// none.
            /// </summary>
            public override void checkOrientation(com.renvonix.geometry.PointXYZ firstPoint, com.renvonix.geometry.PointXYZ secondPoint, com.renvonix.geometry.PointXYZ targetPoint)
            {
                com.renvonix.geometry.AxisXYZ parallelAxis = null;
                if (this.first.refAxis != null) 
                {
                    parallelAxis = this.first.refAxis.getAxis();
                }
                if (parallelAxis == null && this.second.refAxis != null) 
                {
                    parallelAxis = this.second.refAxis.getAxis();
                }
                this.setOrientation(false, false, parallelAxis);
            } //checkOrientation
            
            public override com.renvonix.geometry.PlaneXYZ createDimensionPlane()
            {
                // Uses the axis-based plane instead of the view-based one.
                return this.getAxisDimensionPlane();
            } //createDimensionPlane
            
            public override bool makeParallel()
            {
                return true;
            } //makeParallel
            
            public override com.renvonix.constraint.IReferencePointXYZ getFirstAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                // A picked reference point anchors itself; other picks use their reference point
                // nearest the cursor.
                return this.first.refPoint == null ? this.first.findNearestReferencePoint(targetPoint) : this.first.refPoint;
            } //getFirstAnchor
            
            public override com.renvonix.constraint.IReferencePointXYZ getSecondAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                return this.second.refPoint == null ? this.second.findNearestReferencePoint(targetPoint) : this.second.refPoint;
            } //getSecondAnchor
        } //ParallelContext
        
        /// <summary>
        /// Rotated linear dimension between two picks, forced along an axis from one of them.
        /// </summary>
        private sealed class RotatedLinearContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.LinearPairContext
        {
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            public RotatedLinearContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo first, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo second) : base(plugin, first, second)
            {
                this.plugin = plugin;
                this.start(second.pickedPoint);
            } //RotatedLinearContext
            
            /// <summary>
            /// Same axis choice as ParallelContext; the difference is makeParallel staying false,
            /// so a rotated dimension is built.
            /// </summary>
            public override void checkOrientation(com.renvonix.geometry.PointXYZ firstPoint, com.renvonix.geometry.PointXYZ secondPoint, com.renvonix.geometry.PointXYZ targetPoint)
            {
                com.renvonix.geometry.AxisXYZ forcedAxis = null;
                if (this.first.refAxis != null) 
                {
                    forcedAxis = this.first.refAxis.getAxis();
                }
                if (forcedAxis == null && this.second.refAxis != null) 
                {
                    forcedAxis = this.second.refAxis.getAxis();
                }
                this.setOrientation(false, false, forcedAxis);
            } //checkOrientation
            
            public override com.renvonix.geometry.PlaneXYZ createDimensionPlane()
            {
                return this.getAxisDimensionPlane();
            } //createDimensionPlane
            
            /// <summary>
            /// A picked reference point anchors itself; other picks use their reference point
            /// nearest the cursor.
            /// </summary>
            public override com.renvonix.constraint.IReferencePointXYZ getFirstAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                return this.first.refPoint == null ? this.first.findNearestReferencePoint(targetPoint) : this.first.refPoint;
            } //getFirstAnchor
            
            public override com.renvonix.constraint.IReferencePointXYZ getSecondAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                return this.second.refPoint == null ? this.second.findNearestReferencePoint(targetPoint) : this.second.refPoint;
            } //getSecondAnchor
        } //RotatedLinearContext
        
        /// <summary>
        /// Distance from a reference plane to another pick, measured along the plane's normal.
        /// </summary>
        private sealed class PlanePointContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.LinearPairContext
        {
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            public PlanePointContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo first, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo second) : base(plugin, first, second)
            {
                this.plugin = plugin;
                this.start(second.pickedPoint);
            } //PlanePointContext
            
            /// <summary>
            /// Forces the dimension along the plane's normal, starting at the plane's origin. One
            /// of the two picks must hold a plane.
            /// </summary>
            public override void checkOrientation(com.renvonix.geometry.PointXYZ firstPoint, com.renvonix.geometry.PointXYZ secondPoint, com.renvonix.geometry.PointXYZ targetPoint)
            {
                com.renvonix.geometry.PlaneXYZ refPlane;
                if (this.first.refPlane != null) 
                {
                    refPlane = this.first.refPlane.getPlane();
                }
                else
                {
                    refPlane = this.second.refPlane.getPlane();
                }
                com.renvonix.geometry.PlaneXYZ plane = refPlane;
                com.renvonix.geometry.VectorXYZ normal = plane.normal;
                com.renvonix.geometry.AxisXYZ forcedAxis = new com.renvonix.geometry.AxisXYZ(plane.origin, normal);
                this.setOrientation(false, false, forcedAxis);
            } //checkOrientation
            
            /// <summary>
            /// setupDimension sets the forced axis before asking for the plane, so the first plane
            /// holds the normal and the other pick's point. The plane itself is used only while no
            /// axis is set.
            /// </summary>
            public override com.renvonix.geometry.PlaneXYZ createDimensionPlane()
            {
                com.renvonix.geometry.PlaneXYZ plane = this.first.refPlane == null ? this.second.refPlane.getPlane() : this.first.refPlane.getPlane();
                com.renvonix.geometry.PlaneXYZ answer;
                if (this.parallelAxis == null) 
                {
                    answer = plane;
                }
                else
                {
                    com.renvonix.geometry.PointXYZ axisOrigin = this.parallelAxis.origin;
                    com.renvonix.geometry.PointXYZ axisNormalPoint = this.parallelAxis.origin.add(this.parallelAxis.direction.asPoint());
                    com.renvonix.geometry.PointXYZ pointOn_uPlane = this.first.refPlane == null ? this.first.pickedPoint : this.second.pickedPoint;
                    answer = com.renvonix.geometry.PlaneXYZ.fromThreePoints(axisOrigin, pointOn_uPlane, axisNormalPoint);
                }
                return answer;
            } //createDimensionPlane
            
            public override com.renvonix.constraint.IReferencePointXYZ getFirstAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                return this.first.refPoint == null ? this.first.findNearestReferencePoint(targetPoint) : this.first.refPoint;
            } //getFirstAnchor
            
            public override com.renvonix.constraint.IReferencePointXYZ getSecondAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                return this.second.refPoint == null ? this.second.findNearestReferencePoint(targetPoint) : this.second.refPoint;
            } //getSecondAnchor
            
            /// <summary>
            /// The plane pick is recorded as the dimension's axis source.
            /// </summary>
            public override com.renvonix.constraint.IReferenceFigureXYZ getDimensionAxisSource()
            {
                return this.first.refPlane == null ? this.second.refPlane : this.first.refPlane;
            } //getDimensionAxisSource
        } //PlanePointContext
        
        /// <summary>
        /// Distance between two reference points; each anchor is the pick's refPoint, so both picks
        /// must carry one.
        /// </summary>
        private sealed class PointPointContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.LinearPairContext
        {
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            public PointPointContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo first, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo second) : base(plugin, first, second)
            {
                this.plugin = plugin;
                this.start(second.pickedPoint);
            } //PointPointContext
            
            /// <summary>
            /// Ignores the target point; the anchor is fixed by the pick.
            /// </summary>
            public override com.renvonix.constraint.IReferencePointXYZ getFirstAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                return this.first.refPoint;
            } //getFirstAnchor
            
            public override com.renvonix.constraint.IReferencePointXYZ getSecondAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                return this.second.refPoint;
            } //getSecondAnchor
            
            /// <summary>
            /// No axis source, so the dimension lies in the view-based plane from LinearContext.
            /// </summary>
            public override com.renvonix.constraint.IReferenceFigureXYZ getDimensionAxisSource()
            {
                return null;
            } //getDimensionAxisSource
        } //PointPointContext
        
        /// <summary>
        /// Length of one straight edge, measured between the reference points nearest its start and
        /// end. A second pick can turn it into a parallel, angular or center distance.
        /// </summary>
        private sealed class SingleAxisContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.LinearContext
        {
            public readonly com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            public SingleAxisContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info) : base(plugin)
            {
                this.plugin = plugin;
                // Registers and excludes the single pick, then builds the first preview at its
                // point.
                this.setupInfo(this.info = info);
                this.start(info.pickedPoint);
            } //SingleAxisContext
            
            /// <summary>
            /// Chooses the second-pick behavior for an axis. A point, a parallel axis, an axis
            /// parallel to a plane or a circle's center gives a parallel distance. A coplanar
            /// non-parallel axis gives an angle. Anything else commits the length dimension.
            /// </summary>
            public override com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext transition(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo next)
            {
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext answer;
                if (next.refPoint != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, next);
                }
                else
                {
                    if (next.refAxis != null) 
                    {
                        com.renvonix.geometry.AxisXYZ thisAxis = this.info.refAxis.getAxis();
                        com.renvonix.geometry.AxisXYZ thatAxis = next.refAxis.getAxis();
                        // Parallelism is tested before coplanarity, so parallel axes never reach
                        // AngularContext, whose plane needs a non-zero cross product.
                        if (thisAxis.isParallel(thatAxis)) 
                        {
                            return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, next);
                        }
                        // Skew axes pass both tests and fall through to the later checks.
                        if (thisAxis.isPlanarWith(thatAxis)) 
                        {
                            return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.AngularContext(this.plugin, this.info, next);
                        }
                    }
                    if (next.refPlane != null) 
                    {
                        com.renvonix.geometry.AxisXYZ thisAxis = this.info.refAxis.getAxis();
                        com.renvonix.geometry.PlaneXYZ thatPlane = next.refPlane.getPlane();
                        if (thisAxis.isParallel(thatPlane)) 
                        {
                            return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, next);
                        }
                    }
                    // For a circle the distance is measured to its center; a block primitive's
                    // center is wrapped as a block point first.
                    if (next.refCenter != null) 
                    {
                        if (next.pickedObject is com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive) 
                        {
                            com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive blockPrimitive = (com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive)next.pickedObject;
                            com.renvonix.geometry.CircularFigureUV circularFigure = (com.renvonix.geometry.CircularFigureUV)blockPrimitive.primitive.getFigure();
                            com.renvonix.constraint.IReferencePointUV referenceCenter = blockPrimitive.primitive.findNearestReferencePoint(circularFigure.getCenter());
                            return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, next.pickedPoint, new com.renvonix.design.client.sketchXYZ.SketchBlockPoint(blockPrimitive.sketch, referenceCenter)));
                        }
                        return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, next.pickedPoint, next.refCenter));
                    }
                    // Any other second pick commits the edge length as it is.
                    answer = this.stop();
                }
                return answer;
            } //transition
            
            public override com.renvonix.constraint.IReferenceFigureXYZ getDimensionAxisSource()
            {
                return null;
            } //getDimensionAxisSource
            
            /// <summary>
            /// Ignores the target. The anchor is the reference point nearest the line's start, so
            /// the picked figure must be a line.
            /// </summary>
            public override com.renvonix.constraint.IReferencePointXYZ getFirstAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                com.renvonix.geometry.LineXYZ lineXYZToUse = (com.renvonix.geometry.LineXYZ)this.info.figure;
                return this.info.findNearestReferencePoint(lineXYZToUse.getStart());
            } //getFirstAnchor
            
            /// <summary>
            /// The target point is not read by getFirstAnchor, so null is passed.
            /// </summary>
            public sealed override com.renvonix.constraint.IReferenceFigureXYZ getFirstFigure()
            {
                return this.getFirstAnchor(null);
            } //getFirstFigure
            
            public override com.renvonix.constraint.IReferencePointXYZ getSecondAnchor(com.renvonix.geometry.PointXYZ targetPoint)
            {
                com.renvonix.geometry.LineXYZ lineXYZToUse = (com.renvonix.geometry.LineXYZ)this.info.figure;
                // The reference point nearest the line's end.
                return this.info.findNearestReferencePoint(lineXYZToUse.getEnd());
            } //getSecondAnchor
            
            public sealed override com.renvonix.constraint.IReferenceFigureXYZ getSecondFigure()
            {
                return this.getSecondAnchor(null);
            } //getSecondFigure
            
            public override bool isValid()
            {
                // Only figure primitives can be measured alone.
                return this.info.pickedObject is com.renvonix.design.sketchXYZ.IFigurePrimitiveXYZ;
            } //isValid
        } //SingleAxisContext
        
        /// <summary>
        /// A lone plane pick shows no dimension. Its stubs return null, so start makes no preview
        /// and stop only closes the transaction. It waits for a second pick to measure from the
        /// plane.
        /// </summary>
        private sealed class SinglePlaneContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext
        {
            public readonly com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            public SinglePlaneContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info) : base(plugin)
            {
                this.plugin = plugin;
                this.setupInfo(this.info = info);
                this.start(info.pickedPoint);
            } //SinglePlaneContext
            
            /// <summary>
            /// A point gives a plane-to-point distance. An axis parallel to the plane, or a
            /// circle's center, gives a parallel distance. Anything else commits, which makes no
            /// dimension here.
            /// </summary>
            public override com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext transition(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo next)
            {
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext answer;
                if (next.refPoint != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PlanePointContext(this.plugin, this.info, next);
                }
                else
                {
                    if (next.refAxis != null) 
                    {
                        com.renvonix.geometry.PlaneXYZ thisPlane = this.info.refPlane.getPlane();
                        com.renvonix.geometry.AxisXYZ thatAxis = next.refAxis.getAxis();
                        if (thisPlane.isParallel(thatAxis)) 
                        {
                            return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, next);
                        }
                    }
                    if (next.refCenter != null) 
                    {
                        if (next.pickedObject is com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive) 
                        {
                            com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive blockPrimitive = (com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive)next.pickedObject;
                            com.renvonix.geometry.CircularFigureUV circularFigure = (com.renvonix.geometry.CircularFigureUV)blockPrimitive.primitive.getFigure();
                            com.renvonix.constraint.IReferencePointUV referenceCenter = blockPrimitive.primitive.findNearestReferencePoint(circularFigure.getCenter());
                            return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, next.pickedPoint, new com.renvonix.design.client.sketchXYZ.SketchBlockPoint(blockPrimitive.sketch, referenceCenter)));
                        }
                        return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, next.pickedPoint, next.refCenter));
                    }
                    answer = this.stop();
                }
                return answer;
            } //transition
            
            /// <summary>
            /// Not reached while setupDimension returns null, since the driving check runs only for
            /// a non-null preview.
            /// </summary>
            public override bool isDrivingDimension(com.renvonix.engineering.DimensionXYZ currentDimension)
            {
                return true;
            } //isDrivingDimension
            
            public override com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ newDimension(com.renvonix.engineering.DimensionXYZ currentDimension, bool isDriving)
            {
                return null;
            } //newDimension
            
            public override com.renvonix.engineering.DimensionXYZ setupDimension(com.renvonix.geometry.PointXYZ textPoint)
            {
                return null;
            } //setupDimension
            
            public override com.renvonix.engineering.DimensionXYZ updateDimension(com.renvonix.engineering.DimensionXYZ currentDimension, com.renvonix.geometry.PointXYZ textPoint)
            {
                return null;
            } //updateDimension
        } //SinglePlaneContext
        
        /// <summary>
        /// A lone reference point. The selection is kept when the context is built, and no
        /// dimension appears until a second pick arrives.
        /// </summary>
        private class SinglePointContext : com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext
        {
            public readonly com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info;
            private com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin plugin;
            
            public SinglePointContext(DimensionXYZPlugin plugin, com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo info) : base(plugin, false)
            {
                this.plugin = plugin;
                this.setupInfo(this.info = info);
                this.start(info.pickedPoint);
            } //SinglePointContext
            
            /// <summary>
            /// A second point gives point to point, an axis gives a parallel distance and a plane
            /// gives plane to point. A circle gives a radial dimension when its center is this very
            /// point, and otherwise a distance to its center. Anything else commits, which makes no
            /// dimension here.
            /// </summary>
            public override com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext transition(com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo next)
            {
                com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.DimensionContext answer;
                if (next.refPoint != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PointPointContext(this.plugin, this.info, next);
                } else if (next.refAxis != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.ParallelContext(this.plugin, this.info, next);
                } else if (next.refPlane != null) 
                {
                    answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PlanePointContext(this.plugin, this.info, next);
                } else if (next.refCenter != null) 
                {
                    // Compares the reference objects with Equals rather than positions, unlike
                    // CircularContext.transition, which compares center points.
                    if (((object)this.info.refPoint).Equals(next.refCenter)) 
                    {
                        // Picking a circle whose center is the chosen point switches to a radial
                        // dimension of that circle.
                        answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.CircularContext(this.plugin, next, true);
                    }
                    else if (next.pickedObject is com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive) 
                    {
                        com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive blockPrimitive = (com.renvonix.design.client.sketchXYZ.SketchBlockPrimitive)next.pickedObject;
                        com.renvonix.geometry.CircularFigureUV circularFigure = (com.renvonix.geometry.CircularFigureUV)blockPrimitive.primitive.getFigure();
                        com.renvonix.constraint.IReferencePointUV referenceCenter = blockPrimitive.primitive.findNearestReferencePoint(circularFigure.getCenter());
                        // A block primitive's center is looked up in its own UV primitive and
                        // wrapped as a block point before the point-to-point dimension is built.
                        return new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PointPointContext(this.plugin, this.info, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, next.pickedPoint, new com.renvonix.design.client.sketchXYZ.SketchBlockPoint(blockPrimitive.sketch, referenceCenter)));
                    }
                    else
                    {
                        answer = new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PointPointContext(this.plugin, this.info, new com.renvonix.design.app.sketchXYZ.DimensionXYZPlugin.PickInfo(this.plugin, next.pickedPoint, next.refCenter));
                    }
                }
                else
                {
                    answer = this.stop();
                }
                return answer;
            } //transition
            
            public override bool isDrivingDimension(com.renvonix.engineering.DimensionXYZ currentDimension)
            {
                return true;
            } //isDrivingDimension
            
            public override com.renvonix.design.sketchXYZ.IDimensionPrimitiveXYZ newDimension(com.renvonix.engineering.DimensionXYZ currentDimension, bool isDriving)
            {
                return null;
            } //newDimension
            
            public override com.renvonix.engineering.DimensionXYZ setupDimension(com.renvonix.geometry.PointXYZ textPoint)
            {
                return null;
            } //setupDimension
            
            public override com.renvonix.engineering.DimensionXYZ updateDimension(com.renvonix.engineering.DimensionXYZ currentDimension, com.renvonix.geometry.PointXYZ textPoint)
            {
                return null;
            } //updateDimension
        } //SinglePointContext
    } //DimensionXYZPlugin
} //com.renvonix.design.app.sketchXYZ
