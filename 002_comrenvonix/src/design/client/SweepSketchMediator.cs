/*
 * Collects the inputs for a sweep feature (a profile sketch, one or more path objects and an
 * optional stop-at-geometry target) from the design selection and turns them into a sweep
 * operation. Selection changes reach processSelectedObjects through SelectionObserver2, which
 * passes the current interest area so the selection fills the sketch, path or target fields.
 * setCurrentInterestArea pushes the stored objects back into the selection when the area changes.
 * onActivate registers the observer and rollover filter, and onDeactivate removes them and clears
 * the collected inputs, so the pair must bracket any use. updateCurrentOperation loads an existing
 * operation's values, and newOperation builds a new operation from the fields.
 */
namespace com.renvonix.design.client {
    using com.renvonix.geometry;
    using com.renvonix.utils;
    using com.fenvovio.jgl;
    using com.fenvovio.jgl.algorithms;

    public sealed class SweepSketchMediator : DraftSketchMediator {
        /// <summary>
        /// Interest-area markers compared by reference in setCurrentInterestArea and
        /// processSelectedObjects to decide which field a selection fills.
        /// </summary>
        public static readonly InterestArea SELECT_PATH = new InterestArea();
        public static readonly InterestArea SELECT_SKETCH = new InterestArea();
        public static readonly InterestArea SELECT_TO_GEOMETRY = new InterestArea();
        /// <summary>
        /// True while setCurrentInterestArea is pushing stored objects into the selection, so
        /// SelectionObserver2 ignores the notification that this causes instead of feeding it back
        /// into processSelectedObjects.
        /// </summary>
        private bool updatingSelection = false;
        private IDesignSketch sketch;
        /// <summary>
        /// Path entries can be design sketches, XYZ sketches, edge instances, topology instances or
        /// a PathXYZ scaled from a file; isPathValid decides which of these count as valid.
        /// </summary>
        private Sequence pathObjects;
        /// <summary>
        /// The sweep-to target is held either as a resolved instance or, when a loaded operation's
        /// member and target could not be found in the context, as the raw member/target pair
        /// below; the two forms are never set together, and newOperation prefers the instance.
        /// </summary>
        private MatingInstance toGeometryInstance;
        private com.renvonix.net.IRemote toGeometryTarget;
        private IDesignMember toGeometryDesignMember;
        /// <summary>
        /// Rigid flag returned by isRigid; setSweepTypeIndex(1) and newOperation both reset it to
        /// false.
        /// </summary>
        private bool ml;
        /// <summary>
        /// 0 means no termination geometry is needed, 1 means sweep up to a plane or face, and any
        /// other value makes isToGeometryValid fail.
        /// </summary>
        private int sweepTypeIndex = 0;
        private double toGeometryOffset = 0;
        private SelectionObserver selectionObserver;
        private com.fenvovio.jgl.UnaryPredicate rolloverCallback;
        public SweepSketchMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(ISweepSketchOperation))) {
            pathObjects = new Array();
            selectionObserver = new SelectionObserver2(this);
            rolloverCallback = new RolloverCallback(this);
        }


        public override bool canCommit() {
            // Commit needs the base checks, a non-empty valid path, an available profile sketch
            // and, for sweep type 1, a target.
            return base.canCommit() && isPathValid() && isSketchValid() && isToGeometryValid() ? true : false;
        }

        public override void onActivate() {
            base.onActivate();
            DesignContext context = getContext();
            context.addCurrentSelectionObserver(selectionObserver);
            context.addSelectionFilterCallback(rolloverCallback);
            // A selection that already exists at activation is treated as the profile sketch, but
            // only its first element is examined, and only if it is an IDesignSketch.
            Sequence currentSelections = context.getCurrentSelectedElements();
            if (currentSelections.size() > 0) {
                processSelectedObjects(currentSelections, SELECT_SKETCH);
            }
        }

        public override void onDeactivate() {
            // Clears every collected input before unregistering, so a later activation starts
            // empty; sweepTypeIndex and the rigid flag are kept.
            sketch = null;
            pathObjects.clear();
            toGeometryInstance = null;
            toGeometryTarget = null;
            toGeometryDesignMember = null;
            toGeometryOffset = 0;
            getContext().removeCurrentSelectionObserver(selectionObserver);
            getContext().removeSelectionFilterCallback(rolloverCallback);
            base.onDeactivate();
        }

        public override IDesignSketch getSketch() {
            return sketch;
        }

        public void removeSketchs() {
            sketch = null;
            noteChanges();
        }

        public void removeAllPaths() {
            pathObjects.clear();
            noteChanges();
        }

        public MatingInstance getToGeometryInstance() {
            return toGeometryInstance;
        }

        /// <summary>
        /// True only while a loaded operation's target is held as a raw member/target pair because
        /// findTarget did not resolve it; a later plane or face pick, or choosing a sweep type
        /// other than 1, clears the pair.
        /// </summary>
        public bool geometryInstanceNotLoad() {
            return toGeometryTarget != null ? true : false;
        }

        /// <summary>
        /// Builds the list passed to the operation factory: topology instances are unwrapped to
        /// their underlying topology, and all other path entries are passed unchanged, in the same
        /// order.
        /// </summary>
        private Sequence getPathObjectTargets() {
            Sequence pathObjectTargets = new Array();
            ForwardIterator iterator = pathObjects.start();
            while (iterator.hasMoreElements()) {
                object pathObject = iterator.get();
                if (pathObject is TopologyInstance) {
                    pathObjectTargets.add((((TopologyInstance)pathObject)).getTopology());
                }
                else {
                    pathObjectTargets.add(pathObject);
                }
                iterator.advance();
            }
            return pathObjectTargets;
        }

        /// <summary>
        /// An empty path is invalid. Sketch entries must also be available, edge instances and
        /// SplineXYZ entries pass without checks, and any other type fails the whole path. For
        /// example, [edge, sketchA] is valid only if sketchA is available.
        /// </summary>
        public bool isPathValid() {
            if (pathObjects.size() == 0) {
                return false;
            }
            ForwardIterator iterator = pathObjects.start();
            while (iterator.hasMoreElements()) {
                object pathObject = iterator.get();
                if (pathObject is IDesignSketch) {
                    if (!isSketchAvailable((IDesignSketch)pathObject)) {
                        return false;
                    }
                }
                else if (pathObject is EdgeInstance) {
                }
                else if (pathObject is com.renvonix.design.sketchXYZ.IDesignSketchXYZ) {
                    if (!isSketchAvailable((com.renvonix.design.sketchXYZ.IDesignSketchXYZ)pathObject)) {
                        return false;
                    }
                }
                else if (pathObject is com.renvonix.geometry.SplineXYZ) {
                }
                else {
                    return false;
                }
                iterator.advance();
            }
            return true;
        }

        public override bool isSketchValid() {
            return sketch != null && isSketchAvailable(sketch) ? true : false;
        }

        public bool isToGeometryValid() {
            // Type 0 needs no target; type 1 accepts either the resolved instance or the
            // unresolved pair's target; any other index returns false.
            if (sweepTypeIndex == 0) {
                return true;
            }
            else if (sweepTypeIndex == 1) {
                if (toGeometryInstance != null) {
                    return true;
                }
                else if (toGeometryTarget != null) {
                    return true;
                }
            }
            return false;
        }

        public bool isRigid() {
            return ml;
        }

        public override void setCurrentInterestArea(InterestArea targetInterestArea) {
            // Does nothing when inactive or when the area is unchanged, so reselecting the current
            // area does not reset the selection.
            if (isActive() && (targetInterestArea != getCurrentInterestArea())) {
                base.setCurrentInterestArea(targetInterestArea);
                updatingSelection = true;
                Sequence targetSelections = new Array();
                // The selection is replaced by what the new area already holds; when there is no
                // sketch or target, or the area is unknown, a single null is added.
                if (targetInterestArea == SELECT_SKETCH) {
                    targetSelections.add(sketch);
                }
                else if (targetInterestArea == SELECT_PATH) {
                    Copying.copy(pathObjects, targetSelections);
                }
                else if (targetInterestArea == SELECT_TO_GEOMETRY) {
                    targetSelections.add(toGeometryInstance);
                }
                else {
                    targetSelections.add(null);
                }
                // Because the flag is set around selectAll, SelectionObserver2 returns early on
                // the notification this triggers; otherwise processSelectedObjects would rewrite
                // the fields from this same selection, for example clearing and refilling the
                // path.
                getContext().selectAll(targetSelections, true);
                updatingSelection = false;
                noteChanges();
            }
        }

        public void setRigid(bool isRigid) {
            if (ml != isRigid) {
                ml = isRigid;
            }
            noteChanges();
        }

        public Sequence getPathObjects() {
            return pathObjects;
        }

        /// <summary>
        /// A path read from a file goes through the scaling branch of setPathInternal when it is a
        /// SplineXYZ.
        /// </summary>
        public void setPathFromFile(PathXYZ path) {
            setPathInternal(new Array(new object[] {path}), true);
        }

        /// <summary>
        /// Paths loaded from an existing operation are not rescaled.
        /// </summary>
        private void setPath(Sequence pathObjects) {
            setPathInternal(pathObjects, false);
        }

        public int getSweepTypeIndex() {
            return sweepTypeIndex;
        }

        /// <summary>
        /// Choosing type 1 clears the rigid flag and switches to the target area, which selects the
        /// stored target. Any other type drops the unresolved member/target pair but keeps
        /// toGeometryInstance and the offset.
        /// </summary>
        public void setSweepTypeIndex(int value) {
            sweepTypeIndex = value;
            if (sweepTypeIndex == 1) {
                ml = false;
                setCurrentInterestArea(SELECT_TO_GEOMETRY);
            }
            else {
                toGeometryTarget = null;
                toGeometryDesignMember = null;
                noteChanges();
            }
        }

        public double getToGeometryOffset() {
            return toGeometryOffset;
        }

        public void setToGeometryOffset(double value) {
            toGeometryOffset = value;
            noteChanges();
        }

        /// <summary>
        /// Returns false when no state version is known; otherwise returns whatever
        /// ProductVersion.isYoungerThan reports against the fixed version. When true,
        /// setPathInternal and processSelectedObjects keep only the first accepted path object.
        /// </summary>
        public bool isStateOlderThanV8() {
            bool isStateOlderThanV8 = false;
            ProductVersion stateVersion = getStateVersion();
            if ((stateVersion != null) && stateVersion.isYoungerThan(new com.renvonix.utils.ProductVersion("PRODUCTVERSION 8,0,0,8000"))) {
                isStateOlderThanV8 = true;
            }
            return isStateOlderThanV8;
        }

        /// <summary>
        /// Replaces the whole path. With scale true and a SplineXYZ first element, only that
        /// element is used, copied with a uniform scale equal to the inverse of the
        /// physical-to-display conversion factor; for example, a factor of 1000 gives a scale of
        /// 0.001. Otherwise each topology object is mapped to its instance in the context,
        /// unresolved ones are dropped, and any other object except the profile sketch is kept.
        /// </summary>
        private void setPathInternal(Sequence targetPathObjects, bool scale) {
            bool id = true;
            pathObjects.clear();
            bool isOlderThanV8 = isStateOlderThanV8();
            if ((targetPathObjects.front() is com.renvonix.geometry.SplineXYZ) && (scale == id)) {
                SplineXYZ targetPath = (SplineXYZ)targetPathObjects.front();
                com.renvonix.engineering.MeasurementFormat distanceFormat = getContext().getDistanceFactory().newFormat();
                double distanceFactor = distanceFormat.getPhysicalToDisplayUnitConversionFactor();
                distanceFactor = 1 / distanceFactor;
                com.renvonix.geometry.TransformXYZ transform = com.renvonix.geometry.TransformXYZ.newScale(distanceFactor);
                com.renvonix.geometry.PathXYZ path = (PathXYZ)targetPath.copyTransform(transform);
                pathObjects.add(path);
            }
            else {
                ForwardIterator iterator = targetPathObjects.start();
                while (iterator.hasMoreElements()) {
                    object targetPathObject = iterator.get();
                    if (targetPathObject is com.renvonix.topology.ITopologyObject) {
                        TopologyInstance pathObject = getTopologyInstance((com.renvonix.topology.ITopologyObject)targetPathObject);
                        if (pathObject != null) {
                            pathObjects.add(pathObject);
                        }
                    }
                    else if (targetPathObject != sketch) {
                        pathObjects.add(targetPathObject);
                    }
                    // For older states the loop stops as soon as one object has been accepted, so
                    // the path holds at most one entry.
                    if (isOlderThanV8 && (pathObjects.size() > 0)) {
                        break;
                    }
                    iterator.advance();
                }
            }
            noteChanges();
        }

        public override ITopologyOperation newOperation() {
            // Passes the resolved instance's member and target when one is held, and otherwise the
            // unresolved pair from a loaded operation; the rigid flag is cleared after the
            // operation is built.
            ITopologyOperation operation = getFactory().newSweepSketchOperation(sketch, getPathObjectTargets(), commitDraftAngle(), getOutsideOffset(), getInsideOffset(), ml, getGapType(), getOperator(), sweepTypeIndex, toGeometryInstance != null ? toGeometryInstance.getMember() : toGeometryDesignMember, toGeometryInstance != null ? toGeometryInstance.getTarget() : toGeometryTarget, toGeometryOffset);
            setRigid(false);
            return operation;
        }

        public override void updateCurrentOperation() {
            ISweepSketchOperation operation = (ISweepSketchOperation)getCurrentOperation();
            // Selecting the sketch notifies SelectionObserver2, which stores it only if the
            // current area is the sketch area.
            getContext().select(operation.getSketch());
            setOperator(operation.getOperator());
            setPath(operation.getPathTargetObjects());
            ml = operation.isRigid();
            // A to-geometry condition sets type 1 and tries to resolve its member and target to an
            // instance; the raw pair is kept for newOperation only when that fails. Any other
            // condition resets all target state to type 0.
            ISweepTerminationCondition condition = operation.getTerminationCondition();
            if (condition is ISweepToGeometryCondition) {
                ISweepToGeometryCondition geometryInstance = (ISweepToGeometryCondition)condition;
                sweepTypeIndex = 1;
                toGeometryOffset = geometryInstance.getGeometryOffset();
                toGeometryDesignMember = geometryInstance.getGeometryMember();
                toGeometryTarget = geometryInstance.getGeometryTarget();
                toGeometryInstance = (MatingInstance)getContext().findTarget(toGeometryDesignMember, toGeometryTarget);
                if (toGeometryInstance != null) {
                    toGeometryDesignMember = null;
                    toGeometryTarget = null;
                }
            }
            else {
                sweepTypeIndex = 0;
                toGeometryOffset = 0;
                toGeometryInstance = null;
                toGeometryDesignMember = null;
                toGeometryTarget = null;
            }
        }

        public void processSelectedObjects(Sequence selectedObjects, InterestArea interestArea) {
            // A non-empty selection whose first element is not a sketch leaves the profile
            // unchanged, while an empty selection reselects the stored sketch.
            if (interestArea == SELECT_SKETCH) {
                if ((selectedObjects != null) && (selectedObjects.isEmpty() == false)) {
                    if ((selectedObjects.front() is IDesignSketch)) {
                        this.sketch = (IDesignSketch)selectedObjects.front();
                    }
                }
                else if (sketch != null) {
                    getContext().select(sketch);
                }
            }
            else if (interestArea == SELECT_PATH) {
                // The path is rebuilt from scratch on every selection change in this area. Design
                // sketches other than the profile, XYZ sketches and edge instances are added, and
                // other objects are ignored.
                pathObjects.clear();
                if ((selectedObjects == null) || (selectedObjects.isEmpty())) {
                    // Do nothing.
                }
                else {
                    bool isOlderThanV8 = isStateOlderThanV8();
                    ForwardIterator iterator = selectedObjects.start();
                    while (iterator.hasMoreElements()) {
                        object selectedObject = iterator.get();
                        if ((selectedObject is IDesignSketch)) {
                            if (selectedObject == sketch) {
                                // The profile sketch is skipped so it can't become a path.
                            }
                            else {
                                pathObjects.add(selectedObject);
                            }
                        }
                        if (selectedObject is com.renvonix.design.sketchXYZ.IDesignSketchXYZ) {
                            pathObjects.add(selectedObject);
                        }
                        else if (selectedObject is EdgeInstance) {
                            pathObjects.add(selectedObject);
                        }
                        if (isOlderThanV8 && (pathObjects.size() > 0)) {
                            break;
                        }
                        iterator.advance();
                    }
                }
            }
            else if (interestArea == SELECT_TO_GEOMETRY) {
                // An empty selection drops the resolved target but leaves any unresolved
                // member/target pair in place.
                if ((selectedObjects == null) || (selectedObjects.isEmpty())) {
                    if (toGeometryInstance != null) {
                        this.toGeometryInstance = null;
                    }
                    return;
                }
                object selectedObject = selectedObjects.front();
                // Only planes and faces are accepted, and other objects leave the target
                // unchanged. The pair needs clearing only when no instance was held, because the
                // instance and the pair are never both set.
                if (((selectedObject is PlaneInstance)) || ((selectedObject is FaceInstance))) {
                    if (toGeometryInstance != null) {
                        toGeometryInstance = (MatingInstance)selectedObjects.front();
                    }
                    else {
                        toGeometryInstance = (MatingInstance)selectedObjects.front();
                        toGeometryDesignMember = null;
                        toGeometryTarget = null;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards user selection changes to processSelectedObjects for the current interest area
        /// and then notes changes; notifications raised from setCurrentInterestArea are skipped.
        /// </summary>
        public class SelectionObserver2: SelectionObserver {
            private SweepSketchMediator _enclosing;

            public override void updateSelectionObserver(Selection selection, object argument) {
                if (_enclosing.updatingSelection == true) {
                    return;
                }
                Sequence selectedObjects = selection.getSelectedElements();
                InterestArea currentArea = _enclosing.getCurrentInterestArea();
                _enclosing.processSelectedObjects(selectedObjects, currentArea);
                _enclosing.noteChanges();
            }

            public SelectionObserver2(SweepSketchMediator enclosingInstance) {
                this._enclosing = enclosingInstance;
            }
        }

        /// <summary>
        /// Selection filter registered during activation: it rejects mating instances owned by a
        /// design other than the current one and allows every other candidate.
        /// </summary>
        public class RolloverCallback : UnaryPredicate {
            private SweepSketchMediator _enclosing;

            public virtual bool execute(object candidate) {
                if ((candidate is MatingInstance)) {
                    MatingInstance mi = ((MatingInstance)(candidate));
                    if (mi.getOwner() != _enclosing.getContext().getCurrentDesign()) {
                        return false;
                    }
                }
                return true;
            }

            public RolloverCallback(SweepSketchMediator enclosingInstance) {
                this._enclosing = enclosingInstance;
            }
        }
    }
} //End of namespace com.renvonix.design.client
