/*
 * Builds IChamferDDOperation chamfers on the selected topology, choosing among three factory
 * overloads according to the inherited chamferType. It adds a tangent-propagation flag. While
 * active, it installs a rebroadcaster that removes surface-backed topology from the current
 * selection. updateCurrentOperation works in the other direction, restoring chamferType, the flag
 * and the target selection from an existing operation.
 */
namespace com.renvonix.design.client
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.io;

    public sealed class ChamferDDMediator : ChamferMediator
    {
        private bool tangentPropagate;

        private com.renvonix.utils.SelectionRebroadcaster rebroadcaster;

        public ChamferDDMediator(DesignContext context) : base(context, java.lang.Class.FromType(typeof(IChamferDDOperation)))
        {
            this.tangentPropagate = true;
            // The rebroadcaster receives this mediator as both owner and notable. The base class
            // registers its own filtering rebroadcaster separately.
            this.rebroadcaster = new ChamferDDMediator.SurfaceDeselectingRebroadcaster(this, this);
        }

        /// <summary>
        /// Notifies even when the value is unchanged.
        /// </summary>
        public void setTangentPropagate(bool value)
        {
            this.tangentPropagate = value;
            this.noteChanges();
        }

        public bool getTangentPropagate()
        {
            return this.tangentPropagate;
        }

        /// <summary>
        /// Parameters the chosen kind does not use are removed from the session first: the angle
        /// unless the kind is angle-distance, and the right setback unless it is distance-distance.
        /// Equal-distance therefore removes both.
        /// </summary>
        public override ITopologyOperation newOperation()
        {
            if (this.chamferType != ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE)
            {
                ((com.renvonix.engineering.IEngineeringSessionReplicated) this.getSession()).removeParameter((com.renvonix.parametrics.IParameter) this.angle);
            }

            if (this.chamferType != ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE)
            {
                ((com.renvonix.engineering.IEngineeringSessionReplicated) this.getSession()).removeParameter((com.renvonix.parametrics.IParameter) this.rightSetback);
            }

            ITopologyOperation operation;
            // The overload depends on the kind: left setback with angle, left setback with right
            // setback, or left setback alone.
            if (this.chamferType == ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE)
            {
                operation = this.getFactory().newChamferDDOperation(this.getAssumedTopology(), this.leftSetback, this.angle, this.tangentPropagate);
            }
            else if (this.chamferType == ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE)
            {
                operation = this.getFactory().newChamferDDOperation(this.getAssumedTopology(), this.leftSetback, this.rightSetback, this.tangentPropagate);
            }
            else
            {
                operation = this.getFactory().newChamferDDOperation(this.getAssumedTopology(), this.leftSetback, this.tangentPropagate);
            }

            return operation;
        }

        /// <summary>
        /// The kind is inferred from what the operation carries. An angle means angle-distance;
        /// otherwise a right setback means distance-distance; otherwise the kind is equal distance.
        /// </summary>
        public override void updateCurrentOperation()
        {
            IChamferDDOperation operation = (IChamferDDOperation) (object) this.getCurrentOperation();
            if (operation.getAngle() != null)
            {
                this.chamferType = ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE;
            }
            else if (operation.getRightSetback() != null)
            {
                this.chamferType = ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE;
            }
            else
            {
                this.chamferType = ChamferMediator.CHAMFER_TYPE_EQUAL_DISTANCE;
            }

            this.tangentPropagate = operation.getTangentPropagate();
            java.lang.System.@out.println("tangentPropagate value is " + (this.tangentPropagate ? "true" : "false"));
            // Restores the operation's targets as the selected topology.
            this.selectTargetTopology(operation.getTargets());
        }

        /// <summary>
        /// Added after base activation, which registers the base rebroadcaster, so both observers
        /// are active together.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            this.getContext().addCurrentSelectionObserver(this.rebroadcaster);
        }

        /// <summary>
        /// Removal mirrors activation. The rebroadcast selection is cleared so filtered items do
        /// not carry into the next activation.
        /// </summary>
        public override void onDeactivate()
        {
            this.getContext().removeCurrentSelectionObserver(this.rebroadcaster);
            ((com.renvonix.utils.BaseSelectionRebroadcaster) this.rebroadcaster).getRebroadcastSelection().clear();
            base.onDeactivate();
        }

        /// <summary>
        /// The base filter only withholds surface-backed topology. This one also removes such
        /// topology from the context's current selection.
        /// </summary>
        public class SurfaceDeselectingRebroadcaster : com.renvonix.utils.SelectionRebroadcaster
        {
            private ChamferDDMediator owner;

            public override object rebroadcastObject(object candidate)
            {
                object result;
                // Example: a TopologyInstance whose getSurface is non-null is dropped and
                // deselected. An edge with no surface, or any non-topology object, passes through
                // unchanged.
                if ((candidate is TopologyInstance) && (((TopologyInstance) candidate).getSurface() != null))
                {
                    this.owner.getContext().getCurrentSelection().@remove(candidate);
                    result = null;
                }
                else
                {
                    result = candidate;
                }

                return result;
            }

            public SurfaceDeselectingRebroadcaster(ChamferDDMediator owner, com.renvonix.utils.Notable notable) : base(notable)
            {
                this.owner = owner;
            }
        }
    }
}
