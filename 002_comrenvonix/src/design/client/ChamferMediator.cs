/*
 * Shared base for chamfer editing. It holds left-setback, right-setback and angle parameters plus
 * the chamfer kind, and decides when a chamfer can be committed. The getters and setters call
 * setParameters, whose onSetParameters hook takes the parameters from the current operation or
 * creates them from the last-used values. onResetParameters saves their values back into the
 * last-used fields and drops them. While active, a rebroadcaster keeps surface-backed topology out
 * of the rebroadcast selection. Subclasses build the operation itself.
 */
namespace com.renvonix.design.client
{
    using com.renvonix.parametrics;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using java.io;

    public abstract class ChamferMediator : TopologyMediator
    {
        /// <summary>
        /// Default setbacks in display units, used until a setback value is remembered.
        /// </summary>
        public static double DEFAULT_LEFT_SETBACK = 0.1;

        public static double DEFAULT_RIGHT_SETBACK = 0.1;

        /// <summary>
        /// Chamfer kinds stored in chamferType. Subclasses map each kind to an operation overload.
        /// </summary>
        public static int CHAMFER_TYPE_DISTANCE_DISTANCE = 0;

        public static int CHAMFER_TYPE_ANGLE_DISTANCE = 1;

        public static int CHAMFER_TYPE_EQUAL_DISTANCE = 2;

        public com.renvonix.parametrics.IDoubleParameter leftSetback;

        public com.renvonix.parametrics.IDoubleParameter rightSetback;

        public com.renvonix.parametrics.IAngleParameter angle;

        /// <summary>
        /// Values remembered between parameter sets: the angle as an AngleUV and the setbacks in
        /// display units. The setbacks are converted to model units when new parameters are
        /// created.
        /// </summary>
        public com.renvonix.geometry.AngleUV lastAngle;

        public int chamferType;

        public double lastLeftSetback;

        public double lastRightSetback;

        public bool areParametersInitialized;

        private com.renvonix.utils.SelectionRebroadcaster rebroadcaster;

        public ChamferMediator(DesignContext context, java.lang.Class chamferClass) : base(context, chamferClass)
        {
            this.lastAngle = com.renvonix.geometry.AngleUV.QUARTER_PI;
            // A new mediator starts as an equal-distance chamfer with a quarter-pi angle.
            this.chamferType = ChamferMediator.CHAMFER_TYPE_EQUAL_DISTANCE;
            this.lastLeftSetback = ChamferMediator.DEFAULT_LEFT_SETBACK;
            this.lastRightSetback = ChamferMediator.DEFAULT_RIGHT_SETBACK;
            this.rebroadcaster = new ChamferMediator.SurfaceFilteringRebroadcaster(this, this);
        }

        /// <summary>
        /// The getter calls ensure the parameters exist before they are checked. Both setbacks must
        /// be present, valid and strictly positive whatever the kind, so an equal-distance chamfer
        /// still needs a valid right setback.
        /// </summary>
        public virtual bool areSetbacksValid()
        {
            this.getLeftSetback();
            this.getRightSetback();
            return (this.leftSetback != null)
                && ((com.renvonix.parametrics.IParameter) this.leftSetback).isValid()
                && BoundsChecker.checkDistancePositiveNonZero(this.leftSetback.getDouble())
                && (this.rightSetback != null)
                && ((com.renvonix.parametrics.IParameter) this.rightSetback).isValid()
                && BoundsChecker.checkDistancePositiveNonZero(this.rightSetback.getDouble());
        }

        /// <summary>
        /// Every selected object must be an edge or a face with no surface, lying on a part that
        /// exists and is current. An empty selection fails, and so does any single failing object.
        /// Example: two edges on the current part pass; adding an edge of a non-current part fails.
        /// </summary>
        public override bool isTopologyValid()
        {
            com.fenvovio.jgl.Sequence topologyObjects = this.getTopologyObjects();
            if (topologyObjects.isEmpty())
            {
                return false;
            }

            com.fenvovio.jgl.ForwardIterator iterator = topologyObjects.start();
            while (!iterator.atEnd())
            {
                object element = iterator.nextElement();
                if ((element is EdgeInstance) || (element is FaceInstance))
                {
                    if (((TopologyInstance) element).getSurface() != null)
                    {
                        return false;
                    }

                    PartInstance part = ((TopologyInstance) element).getPart();
                    if ((part == null) || !part.isCurrent())
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        public override bool canCommit()
        {
            // Committing needs the base checks, valid topology and valid setbacks, in that order.
            return base.canCommit() && this.isTopologyValid() && this.areSetbacksValid();
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getLeftSetback()
        {
            this.setParameters();
            return this.leftSetback;
        }

        public virtual com.renvonix.parametrics.IAngleParameter getAngle()
        {
            this.setParameters();
            return this.angle;
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getRightSetback()
        {
            this.setParameters();
            return this.rightSetback;
        }

        public virtual int getChamferType()
        {
            return this.chamferType;
        }

        /// <summary>
        /// Changes the existing parameter in place through modifyParameterValue; the setter itself
        /// calls no notification.
        /// </summary>
        public virtual void setLeftSetback(object leftSetback)
        {
            this.setParameters();
            this.modifyParameterValue(this.leftSetback, leftSetback);
        }

        public virtual void setRightback(object rightSetback)
        {
            this.setParameters();
            this.modifyParameterValue(this.rightSetback, rightSetback);
        }

        public virtual void setAngle(object angle)
        {
            this.setParameters();
            this.modifyParameterValue(this.angle, angle);
        }

        /// <summary>
        /// Notifies only on a real change of kind.
        /// </summary>
        public virtual void setChamferType(int chamferType)
        {
            if (this.chamferType != chamferType)
            {
                this.chamferType = chamferType;
                this.noteChanges();
            }
        }

        /// <summary>
        /// Captures the current values before the parameters are dropped, so the next setParameters
        /// recreates them with the same numbers. All three parameters must be non-null when this
        /// runs.
        /// </summary>
        public override void onResetParameters()
        {
            base.onResetParameters();
            this.lastLeftSetback = this.modelToDisplayDistanceUnits(((com.renvonix.parametrics.IParameter) this.leftSetback).getDoubleValue());
            this.lastRightSetback = this.modelToDisplayDistanceUnits(((com.renvonix.parametrics.IParameter) this.rightSetback).getDoubleValue());
            this.lastAngle = this.angle.getAngle();
            this.leftSetback = null;
            this.rightSetback = null;
            this.angle = null;
        }

        /// <summary>
        /// The parameters are cleared first, so a missing operation, or an operation lacking one of
        /// them, falls back to a new parameter. For example, an equal-distance operation without a
        /// right setback gets one built from lastRightSetback.
        /// </summary>
        public override void onSetParameters()
        {
            base.onSetParameters();
            IChamferOperation operation = (IChamferOperation) (object) this.getCurrentOperation();
            this.leftSetback = null;
            this.rightSetback = null;
            this.angle = null;
            if (operation != null)
            {
                this.leftSetback = operation.getLeftSetback();
                this.rightSetback = operation.getRightSetback();
                this.angle = operation.getAngle();
            }

            if (this.leftSetback == null)
            {
                this.leftSetback = this.newDoubleParameter(this.displayToModelDistanceUnits(this.lastLeftSetback));
            }

            if (this.rightSetback == null)
            {
                this.rightSetback = this.newDoubleParameter(this.displayToModelDistanceUnits(this.lastRightSetback));
            }

            if (this.angle == null)
            {
                this.angle = this.newAngleParameter(this.lastAngle);
            }
        }

        public override void onActivate()
        {
            base.onActivate();
            this.getContext().addCurrentSelectionObserver(this.rebroadcaster);
        }

        public override void onDeactivate()
        {
            // The observer is removed and its rebroadcast selection cleared before base
            // deactivation, mirroring onActivate.
            this.getContext().removeCurrentSelectionObserver(this.rebroadcaster);
            ((com.renvonix.utils.BaseSelectionRebroadcaster) this.rebroadcaster).getRebroadcastSelection().clear();
            base.onDeactivate();
        }

        public class SurfaceFilteringRebroadcaster : com.renvonix.utils.SelectionRebroadcaster
        {
            private ChamferMediator owner;

            /// <summary>
            /// Returns null for surface-backed topology so it is left out of the rebroadcast
            /// selection; the context's own selection is not changed. Everything else passes
            /// through unchanged.
            /// </summary>
            public override object rebroadcastObject(object candidate)
            {
                object result;
                if ((candidate is TopologyInstance) && (((TopologyInstance) candidate).getSurface() != null))
                {
                    result = null;
                }
                else
                {
                    result = candidate;
                }

                return result;
            }

            public SurfaceFilteringRebroadcaster(ChamferMediator owner, com.renvonix.utils.Notable notable) : base(notable)
            {
                this.owner = owner;
            }
        }
    }
}
