/*
 * Collects a single surface and a thickness parameter for a thicken-surface operation. Selection
 * changes pass through the Rebroadcaster, and getTopologyObjects reads that filtered selection,
 * falling back to a surface set through setSurface. onActivate builds the thickness parameter when
 * no operation is being edited and registers the rebroadcaster. onDeactivate unregisters it and
 * resets the flags. updateCurrentOperation copies an existing operation's values in, and
 * newOperation builds one from the first selected surface.
 */
namespace com.renvonix.design.client {
    using com.renvonix.utils;
    using com.fenvovio.jgl;

    /// <summary>
    /// Thickens one selected surface, optionally reversed or on both sides. Faces are mapped
    /// to their surface by Rebroadcaster.
    /// </summary>
    public class ThickenSurfaceMediator : TopologyMediator {
        /// <summary>
        /// These flags are passed unchanged to the operation factory, and both are reset to false
        /// on deactivation.
        /// </summary>
        private bool reversed;
        private bool bothSides = false;
        /// <summary>
        /// Set in onSetParameters, either from the edited operation or from the default thickness
        /// converted from display to model units.
        /// </summary>
        private com.renvonix.parametrics.IDoubleParameter thickness;
        /// <summary>
        /// Surface supplied through setSurface and used only when the rebroadcast selection is
        /// empty.
        /// </summary>
        private SurfaceInstance surface = null;
        private static double DEFAULT_THICKNESS = ShellMediator.DEFAULT_THICKNESS;
        private com.renvonix.utils.SelectionRebroadcaster rebroadcaster;
        public ThickenSurfaceMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(IThickenSurfaceOperation))) {
            rebroadcaster = new Rebroadcaster(this, this);
        }

        public override bool canCommit() {
            if (!base.canCommit()) {
                return false;
            }
            else if (getSurfaceInstance() != null) {
                // Thickness is checked only once a surface is selected; with no surface this
                // returns whatever base.canCommit allowed.
                if (!thickness.isValid() || !BoundsChecker.checkDistancePositiveNonZero(thickness.getDouble())) {
                    return false;
                }
            }
            return true;
        }

        public virtual SurfaceInstance getSurfaceInstance() {
            SurfaceInstance surface;
            // Only the first element counts, and only if it is a SurfaceInstance; otherwise null
            // is returned.
            Sequence surfacesStepids = getTopologyObjects();
            if (surfacesStepids.size() > 0) {
                object surfaceObject = surfacesStepids.front();
                if (surfaceObject is SurfaceInstance) {
                    surface = (SurfaceInstance)surfacesStepids.front();
                    return surface;
                }
            }
            return null;
        }

        public override Sequence getTopologyObjects() {
            Sequence surfacesStepids;
            // More than one rebroadcast element clears the context selection before the list is
            // read. With none, a stored surface is written into the rebroadcast selection so that
            // it is returned through the same selection.
            if(getRebroadcaster().getRebroadcastSelection().getSelectedElements().size() != 0) {
                if(getRebroadcaster().getRebroadcastSelection().getSelectedElements().size() > 1) {
                    getContext().clearSelection();
                }
                surfacesStepids = getRebroadcaster().getRebroadcastSelection().getSelectedElements();
            }
            else if(surface != null) {
                Sequence surfaces = new Array();
                surfaces.add(surface);
                getRebroadcaster().getRebroadcastSelection().setSelectedElements(surfaces);
                surfacesStepids = getRebroadcaster().getRebroadcastSelection().getSelectedElements();
            }
            else {
                if(getRebroadcaster().getRebroadcastSelection().getSelectedElements().size() > 1) {
                    getContext().clearSelection();
                }
                surfacesStepids = getRebroadcaster().getRebroadcastSelection().getSelectedElements();
            }
            return surfacesStepids;
        }

        public override void removeAll() {
            getContext().clearSelection();
            surface = null;
            getRebroadcaster().getRebroadcastSelection().clear();
            noteChanges();
        }

        public virtual void setSurface(SurfaceInstance surface) {
            this.surface = surface;
        }

        public virtual bool isReversed() {
            return reversed;
        }

        public virtual void setReversed(bool isReversed) {
            reversed = isReversed;
            noteChanges();
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getThickness() {
            return thickness;
        }

        public virtual void setThickness(object value) {
            modifyParameterValue(thickness, value);
            noteChanges();
        }

        public virtual void setOneSide(bool oneSide) {
            bool id = true;
            // XOR with true negates the flag, so setOneSide(true) stores false for bothSides and
            // setOneSide(false) stores true.
            bothSides = oneSide ^ id;
            noteChanges();
        }

        public virtual bool isBothSides() {
            return bothSides;
        }

        public override void onActivate() {
            base.onActivate();
            IThickenSurfaceOperation op = (IThickenSurfaceOperation)getCurrentOperation();
            // Parameters are set up here only when no operation is being edited.
            if (op == null) {
                setParameters();
            }
            getContext().addCurrentSelectionObserver(rebroadcaster);
        }

        public override void onDeactivate() {
            // Unregistering first stops further rebroadcasts before the rebroadcast selection and
            // the flags are cleared.
            getContext().removeCurrentSelectionObserver(rebroadcaster);
            getRebroadcaster().getRebroadcastSelection().clear();
            bothSides = false;
            reversed = false;
            surface = null;
            base.onDeactivate();
        }

        public override com.renvonix.utils.SelectionRebroadcaster getRebroadcaster() {
            return rebroadcaster;
        }

        public override void onSetParameters() {
            IThickenSurfaceOperation op = (IThickenSurfaceOperation)getCurrentOperation();
            // Reset first, so having no operation, or an operation without a thickness, falls
            // through to the default.
            thickness = null;
            if (op != null) {
                thickness = op.getThickness();
            }
            if (thickness == null) {
                thickness = newDoubleParameter(displayToModelDistanceUnits(DEFAULT_THICKNESS));
            }
            base.onSetParameters();
        }

        public override ITopologyOperation newOperation() {
            SurfaceInstance selectedSurface = getSurfaceInstance();
            IDesignSurface targetSurface = null;
            if(selectedSurface != null) {
                targetSurface = selectedSurface.getDesignSurface();
            }
            return getFactory().newThickenSurfaceOperation(targetSurface, reversed, bothSides, thickness, getOperator());
        }

        public override void updateCurrentOperation() {
            IThickenSurfaceOperation operation = (IThickenSurfaceOperation)getCurrentOperation();
            if (operation != null) {
                reversed = operation.isReversed();
                bothSides = operation.isBothSides();
                // Copies the operation's value into the existing parameter rather than replacing
                // it, so the parameter object built in onSetParameters stays in use.
                modifyParameterValue(thickness, new java.lang.Double(operation.getThickness().getDoubleValue()));
                selectTargetTopology(operation.getTargets());
            }
        }

        /// <summary>
        /// Maps each IDesignSurface in the container to its surface instance in the current part,
        /// in order; when the current design is not a part, the result is empty.
        /// </summary>
        public override Container getTopologyInstances(Container topology) {
            Sequence topologyInstances = new Array();
            DesignInstance currentInstance = getContext().getCurrentDesign();
            if (currentInstance.isPart()) {
                PartInstance currentPartInstance = (PartInstance)currentInstance;
                ForwardIterator iterator = topology.start();
                while (!iterator.atEnd()) {
                    IDesignSurface surface = (IDesignSurface)iterator.get();
                    topologyInstances.add(currentPartInstance.findSurfaceInstance(surface));
                    iterator.advance();
                }
            }
            return topologyInstances;
        }

        private SurfaceInstance getSurfaceForFace(FaceInstance face) {
            return face.getSurface();
        }

        public class Rebroadcaster: SelectionRebroadcaster {
            private ThickenSurfaceMediator _enclosing;

            /// <summary>
            /// Returns the object to place in the rebroadcast selection, or null to drop it. A
            /// surface is kept only if its design state is not suppressed, is applied and is not
            /// pending. A face is replaced by its surface under the same test, and anything else is
            /// dropped.
            /// </summary>
            public override object rebroadcastObject(object candidate) {
                if(candidate is SurfaceInstance) {
                    if(!((_enclosing.getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)candidate).getStateID()))).isSuppressed() && _enclosing.getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)candidate).getStateID()).isApplied() && !_enclosing.getContext().getCurrentDesign().getDesign().getStateForID(((SurfaceInstance)candidate).getStateID()).isPending()) {
                        return candidate;
                    }
                    else {
                        return null;
                    }
                }
                else if(candidate is FaceInstance) {
                    SurfaceInstance surface = _enclosing.getSurfaceForFace((FaceInstance)candidate);
                    if((surface != null) && !((_enclosing.getContext().getCurrentDesign().getDesign().getStateForID(surface.getStateID()))).isSuppressed() && _enclosing.getContext().getCurrentDesign().getDesign().getStateForID(surface.getStateID()).isApplied() && !_enclosing.getContext().getCurrentDesign().getDesign().getStateForID(surface.getStateID()).isPending()) {
                        return surface;
                    }
                    else {
                        return null;
                    }
                }
                else {
                    return null;
                }
            }

            public Rebroadcaster(ThickenSurfaceMediator enclosingInstance, Notable dummy0): base(dummy0) {
                this._enclosing = enclosingInstance;
            }
        }
    }
} //End of namespace com.renvonix.design.client
