/*
 * Tracks how far a design feature extends. It holds a root point, a direction, a depth parameter,
 * the end-condition kind, and an optional target topology with an offset, and from these it
 * rebuilds an IBoundaryCondition through the session. setBoundaryCondition loads this state from
 * an existing condition. Each setter that changes geometry runs updateBoundaryCondition and then
 * tells the owning DesignStateMediator to note changes. The built condition is null whenever
 * isValid fails. commitBoundaryCondition finishes editing and remembers the depth for the next
 * feature.
 */
namespace com.renvonix.design.client
{
    using com.renvonix.net;
    using com.renvonix.parametrics;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using java.io;

    public class BoundaryConditionMediator
    {
        /// <summary>
        /// End-condition kinds stored in conditionType. The rest of the class compares against the
        /// literals 0 to 4 instead of these names.
        /// </summary>
        public const int TO_DEPTH = 0;

        public const int MID_PLANE = 1;

        public const int TO_OFFSET_FACE = 2;

        public const int THROUGH_ALL = 3;

        public const int TO_NEXT = 4;

        /// <summary>
        /// Depth in display units, used to seed a new depth parameter before any depth has been
        /// committed.
        /// </summary>
        private static double DEFAULT_DEPTH = 1.0;

        private IBoundaryCondition boundaryCondition;

        private int conditionType;

        private com.renvonix.parametrics.IDoubleParameter depth;

        private com.renvonix.geometry.IVectorProducerXYZ direction;

        private MatingInstance directionInstance;

        /// <summary>
        /// True when the feature runs opposite to the direction vector. It is passed to every
        /// condition factory call.
        /// </summary>
        private bool isDepthReversed;

        /// <summary>
        /// Last committed depth in display units. It is converted back to model units whenever a
        /// fresh depth parameter is created.
        /// </summary>
        private double lastDepthValue;

        /// <summary>
        /// Set when the kind or the direction instance changes, so the next valid rebuild re-checks
        /// which way a to-next condition points. Every rebuild that passes isValid clears it.
        /// </summary>
        private bool checkToNextDirection;

        private DesignStateMediator mediator;

        private double offset;

        private com.renvonix.geometry.IPointProducerXYZ rootPoint;

        private MatingInstance topology;

        public BoundaryConditionMediator(DesignStateMediator mediator)
        {
            // A new mediator starts as a blind (to-depth) condition with depth reversed.
            this.conditionType = 0;
            this.directionInstance = null;
            this.isDepthReversed = true;
            this.lastDepthValue = BoundaryConditionMediator.DEFAULT_DEPTH;
            this.checkToNextDirection = false;
            this.mediator = mediator;
        }

        /// <summary>
        /// Resets the kind and geometry but keeps the depth parameter, lastDepthValue and
        /// isDepthReversed.
        /// </summary>
        public virtual void clear()
        {
            this.conditionType = 0;
            this.boundaryCondition = null;
            this.direction = null;
            this.rootPoint = null;
            this.topology = null;
            this.directionInstance = null;
            this.offset = 0d;
        }

        public virtual double getActualDepth()
        {
            // Reports 0.0 until a condition has been built.
            return this.boundaryCondition == null ? 0.0 : this.boundaryCondition.getActualDepth();
        }

        public virtual IBoundaryCondition getBoundaryCondition()
        {
            return this.boundaryCondition;
        }

        public virtual int getConditionType()
        {
            return this.conditionType;
        }

        public virtual com.renvonix.geometry.IVectorProducerXYZ getDirection()
        {
            return this.direction;
        }

        public virtual com.renvonix.parametrics.IDoubleParameter getDepth()
        {
            // Calls the mediator's setParameters before returning the depth parameter; setDepth
            // does the same.
            this.mediator.setParameters();
            return this.depth;
        }

        public virtual com.renvonix.geometry.IPointProducerXYZ getRootPoint()
        {
            return this.rootPoint;
        }

        public virtual MatingInstance getTopology()
        {
            return this.topology;
        }

        public virtual double getTopologyOffset()
        {
            return this.offset;
        }

        public virtual MatingInstance getExtrudeDirection()
        {
            return this.directionInstance;
        }

        /// <summary>
        /// A valid state needs a root point and a direction, a topology when the kind is
        /// offset-topology (2), and a depth parameter that reports itself valid and passes
        /// BoundsChecker.checkDistance. The depth test applies to every kind, including through-all
        /// and to-next, whose factory calls take no depth.
        /// </summary>
        public virtual bool isValid()
        {
            bool valid;
            if ((this.rootPoint == null) || (this.direction == null))
            {
                valid = false;
            }
            else if ((this.conditionType == 2) && (this.topology == null))
            {
                valid = false;
            }
            else
            {
                valid = (this.depth != null)
                    && ((com.renvonix.parametrics.IParameter) this.depth).isValid()
                    && BoundsChecker.checkDistance(this.depth.getDouble());
            }

            return valid;
        }

        /// <summary>
        /// Resolves the condition's direction member and target through the context. Only a
        /// TopologyInstance or an AxisInstance is stored and returned; for anything else the method
        /// returns null and leaves directionInstance as it was.
        /// </summary>
        public virtual MatingInstance setDirectionInstance(IBoundaryCondition boundaryCondition)
        {
            MatingInstance instance = null;
            IDesignMember member = boundaryCondition.getDirectionMember();
            IRemote target = boundaryCondition.getDirectionTarget();
            object found = this.mediator.getContext().findTarget(member, target);
            if ((found is TopologyInstance) || (found is AxisInstance))
            {
                instance = (MatingInstance) found;
                this.directionInstance = instance;
            }

            return instance;
        }

        public virtual void setBoundaryCondition(IBoundaryCondition boundaryCondition)
        {
            this.boundaryCondition = boundaryCondition;
            this.rootPoint = boundaryCondition.getRootPointProducer();
            this.direction = boundaryCondition.getDirectionProducer();
            // The interface tests are separate ifs, so the last matching one decides
            // conditionType. Only the offset-topology branch resolves a topology; the other
            // branches zero the offset but leave topology untouched.
            if (boundaryCondition is IBlindEndCondition)
            {
                this.conditionType = 0;
                this.offset = 0d;
            }

            if (boundaryCondition is IMidPlaneCondition)
            {
                this.conditionType = 1;
                this.offset = 0d;
            }

            if (boundaryCondition is IOffsetTopologyEndCondition)
            {
                this.conditionType = 2;
                IOffsetTopologyEndCondition offsetCondition = (IOffsetTopologyEndCondition) (object) boundaryCondition;
                IDesignMember member = offsetCondition.getTopologyMember();
                IRemote target = offsetCondition.getTopologyTarget();
                this.topology = (MatingInstance) this.mediator.getContext().findTarget(member, target);
                this.offset = offsetCondition.getTopologyOffset();
            }

            if (boundaryCondition is IThroughAllEndCondition)
            {
                this.conditionType = 3;
                this.offset = 0d;
            }

            if (boundaryCondition is IToNextEndCondition)
            {
                this.conditionType = 4;
                this.offset = 0d;
            }

            // Assigns and tests in one step. When the condition carries no depth, a new parameter
            // is made from lastDepthValue converted to model units.
            if ((this.depth = boundaryCondition.getDepth()) == null)
            {
                this.depth = this.mediator.newDoubleParameter(this.mediator.displayToModelDistanceUnits(this.lastDepthValue));
            }
        }

        /// <summary>
        /// Changing the kind re-arms the to-next direction check and rebuilds. For offset-topology,
        /// an extrude or hole mediator is moved to its target-selection interest area if it is not
        /// already there. In every other case, including when it is already there, the mediator is
        /// simply told to note changes.
        /// </summary>
        public virtual void setConditionType(int conditionType)
        {
            if (this.conditionType != conditionType)
            {
                this.conditionType = conditionType;
                this.checkToNextDirection = true;
                this.updateBoundaryCondition();
                if (conditionType == 2)
                {
                    if ((this.mediator is ExtrudeSketchMediator) && (this.mediator.getCurrentInterestArea() != ExtrudeSketchMediator.SELECT_TARGET))
                    {
                        this.mediator.setCurrentInterestArea(ExtrudeSketchMediator.SELECT_TARGET);
                    }
                    else if ((this.mediator is HoleMediator) && (this.mediator.getCurrentInterestArea() != HoleMediator.SET_TOPOLOGY))
                    {
                        this.mediator.setCurrentInterestArea(HoleMediator.SET_TOPOLOGY);
                    }
                    else
                    {
                        ((com.renvonix.utils.Notable) this.mediator).noteChanges();
                    }
                }
                else
                {
                    ((com.renvonix.utils.Notable) this.mediator).noteChanges();
                }
            }
        }

        /// <summary>
        /// Acts only when the direction or the root point differs by Equals. A call that changes
        /// just isDepthReversed, with the same direction and point, is ignored.
        /// </summary>
        public virtual void setDirectionAndRootPoint(com.renvonix.geometry.IVectorProducerXYZ direction, com.renvonix.geometry.IPointProducerXYZ rootPoint, bool isDepthReversed)
        {
            if (!direction.Equals(this.direction) || !rootPoint.Equals(this.rootPoint))
            {
                this.direction = direction;
                this.rootPoint = rootPoint;
                this.isDepthReversed = isDepthReversed;
                this.updateBoundaryCondition();
                ((com.renvonix.utils.Notable) this.mediator).noteChanges();
            }
        }

        /// <summary>
        /// Changes the value inside the existing depth parameter through modifyParameterValue
        /// instead of replacing it. No rebuild runs here.
        /// </summary>
        public virtual void setDepth(object depth)
        {
            this.mediator.setParameters();
            this.mediator.modifyParameterValue(this.depth, depth);
        }

        /// <summary>
        /// Swaps the parameter reference without rebuilding or notifying.
        /// </summary>
        public virtual void setDepthParameter(com.renvonix.parametrics.IDoubleParameter depth)
        {
            this.depth = depth;
        }

        /// <summary>
        /// Always rebuilds and notifies, even when the flag is unchanged.
        /// </summary>
        public virtual void setIsDepthReversed(bool isDepthReversed)
        {
            this.isDepthReversed = isDepthReversed;
            this.updateBoundaryCondition();
            ((com.renvonix.utils.Notable) this.mediator).noteChanges();
        }

        public virtual void setTopology(MatingInstance topology)
        {
            if (this.topology != topology)
            {
                this.topology = topology;
                this.updateBoundaryCondition();
                ((com.renvonix.utils.Notable) this.mediator).noteChanges();
            }
        }

        public virtual void setTopologyOffset(double offset)
        {
            if (this.offset != offset)
            {
                this.offset = offset;
                this.updateBoundaryCondition();
                ((com.renvonix.utils.Notable) this.mediator).noteChanges();
            }
        }

        /// <summary>
        /// The direction vector is cleared before the comparison, so even an unchanged instance
        /// leaves direction null. A null instance always takes the branch.
        /// </summary>
        public virtual void setExtrudeDirection(MatingInstance directionInstance)
        {
            this.direction = null;
            if ((this.directionInstance != directionInstance) || (directionInstance == null))
            {
                this.directionInstance = directionInstance;
                this.updateBoundaryCondition();
                // Re-armed after this rebuild, so the to-next check runs on the next valid
                // rebuild.
                this.checkToNextDirection = true;
                ((com.renvonix.utils.Notable) this.mediator).noteChanges();
            }
        }

        /// <summary>
        /// The old condition is dropped first, so an invalid state yields null instead of a stale
        /// condition.
        /// </summary>
        private void updateBoundaryCondition()
        {
            this.boundaryCondition = null;
            if (this.isValid())
            {
                this.mediator.setParameters();
                // Kinds other than offset-topology drop any target topology and offset, so they do
                // not carry over into a later switch.
                if (this.conditionType != 2)
                {
                    this.topology = null;
                    this.offset = 0d;
                }

                // For to-next, a ray from the root point along the effective direction, negated
                // when reversed, is tested against the design. A miss flips the extrude and
                // toggles isDepthReversed. Example: direction (0,0,1) with reversed true tests
                // along (0,0,-1); if nothing is hit there, the condition switches to +Z.
                if ((this.conditionType == 4) && this.checkToNextDirection)
                {
                    com.renvonix.geometry.VectorXYZ vector = this.direction.getVector();
                    if (this.isDepthReversed)
                    {
                        vector = vector.negate();
                    }

                    com.renvonix.geometry.AxisXYZ axis = new com.renvonix.geometry.AxisXYZ(this.rootPoint.getPoint(), vector);
                    if (!this.mediator.getSession().axisHitsDesign(axis))
                    {
                        ((ExtrudeSketchMediator) (object) this.mediator).flipReverse();
                        this.isDepthReversed = !this.isDepthReversed;
                    }
                }

                // Cleared here so later rebuilds keep the chosen direction until a kind or
                // direction change re-arms the check.
                this.checkToNextDirection = false;
                switch (this.conditionType)
                {
                    case 0:
                        this.boundaryCondition = this.mediator.getSession().newBlindEndCondition(this.rootPoint, this.direction, this.depth, this.isDepthReversed);
                        break;

                    case 1:
                        this.boundaryCondition = this.mediator.getSession().newMidPlaneCondition(this.rootPoint, this.direction, this.depth, this.isDepthReversed);
                        break;

                    case 2:
                        this.boundaryCondition = this.mediator.getSession().newOffsetTopologyEndCondition(this.rootPoint, this.direction, this.topology.getMember(), this.topology.getTarget(), this.offset, this.isDepthReversed);
                        break;

                    case 3:
                        this.boundaryCondition = this.mediator.getSession().newThroughAllEndCondition(this.rootPoint, this.direction, this.isDepthReversed);
                        break;

                    case 4:
                        this.boundaryCondition = this.mediator.getSession().newToNextEndCondition(this.rootPoint, this.direction, this.isDepthReversed);
                        break;
                }
            }
        }

        /// <summary>
        /// If nothing has been built yet, one rebuild is tried first. If the built condition
        /// carries no depth, the depth parameter is removed from the session and dropped. Otherwise
        /// its value is saved in display units as lastDepthValue.
        /// </summary>
        public virtual IBoundaryCondition commitBoundaryCondition()
        {
            if (this.boundaryCondition == null)
            {
                this.updateBoundaryCondition();
            }

            if (this.boundaryCondition.getDepth() == null)
            {
                ((com.renvonix.engineering.IEngineeringSessionReplicated) this.mediator.getSession()).removeParameter((com.renvonix.parametrics.IParameter) this.depth);
                this.depth = null;
            }

            if (this.depth != null)
            {
                this.lastDepthValue = this.mediator.modelToDisplayDistanceUnits(((com.renvonix.parametrics.IParameter) this.depth).getDoubleValue());
            }

            return this.boundaryCondition;
        }

        /// <summary>
        /// Returns the remembered depth converted back to model units.
        /// </summary>
        public virtual double getLastDepthValue()
        {
            return this.mediator.displayToModelDistanceUnits(this.lastDepthValue);
        }
    }
}
