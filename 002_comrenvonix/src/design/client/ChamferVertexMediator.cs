
using com.fenvovio.jgl;
using com.renvonix.executive;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.utils;

namespace com.renvonix.design.client
{
    /// <summary>
    /// Provides a mechanism to facilitate the representation of the user's changes to the Chamfer Vertex Operation.
    /// </summary>
    public sealed class ChamferVertexMediator : TopologyMediator
    {
        /// <summary> Default setback distance to apply to the first chamfer. </summary>
        public static double DEFAULT_DISTANCE1 = 0.1;

        /// <summary> Default setback distance to apply to the second chamfer. </summary>
        public static double DEFAULT_DISTANCE2 = 0.1;

        /// <summary> Default setback distance to apply to the third chamfer. </summary>
        public static double DEFAULT_DISTANCE3 = 0.1;

        /// <summary> The setback distance to apply to the first chamfer. </summary>
        private IDoubleParameter distance1;

        /// <summary> The setback distance to apply to the second chamfer. </summary>
        private IDoubleParameter distance2;

        /// <summary> The setback distance to apply to the last chamfer. </summary>
        private IDoubleParameter distance3;

        /// <summary> The Renvonix build iteration when this operation was constructed. </summary>
        private int version;

        /// <summary> Temporary storage for the user's last setback 1 entry. </summary>
        private double lastDistance1;

        /// <summary> Temporary storage for the user's last setback 2 entry. </summary>
        private double lastDistance2;

        /// <summary> Temporary storage for the user's last setback 3 entry. </summary>
        private double lastDistance3;

        /// <summary>
        /// Constructs a new ChamferVertexMediator controller in the given DesignContext.
        /// </summary>
        /// <param name="context">The design context.</param>
        public ChamferVertexMediator(DesignContext context)
            : base(context, java.lang.Class.FromType(typeof(IChamferVertexOperation)))
        {
            // The last-entry fields start from the static defaults so that a new operation with no
            // earlier user entry still gets setbacks; the defaults are plain statics, so whatever
            // they hold at construction time is what is copied.
            lastDistance1 = DEFAULT_DISTANCE1;
            lastDistance2 = DEFAULT_DISTANCE2;
            lastDistance3 = DEFAULT_DISTANCE3;
        }

        /// <summary>
        /// Determines if the current setback distances are valid.
        /// </summary>
        /// <returns> True if all setback distances are valid.</returns>
        public bool areSetbacksValid()
        {
            // All three setbacks must exist, be strictly positive, report themselves valid and
            // pass the distance bounds check; a null parameter short-circuits to false before any
            // value is read, so this is safe to call before parameters are set.
            return distance1 != null && distance1.getDoubleValue() > 0.0d && distance1.isValid() && BoundsChecker.checkDistance(distance1.getDouble()) && distance2 != null && distance2.getDoubleValue() > 0.0d && distance2.isValid() && BoundsChecker.checkDistance(distance2.getDouble()) && distance3 != null && distance3.getDoubleValue() > 0.0d && distance3.isValid() && BoundsChecker.checkDistance(distance3.getDouble());
        }

        /// <summary>
        /// Determines if the topology objects are entirely consisting of vertex instances. 
        /// </summary>
        /// <returns> True if all topology objects are instances of VertexInstance. </returns>
        public override bool isTopologyValid()
        {
            Sequence atomicTopObjects = getTopologyObjects();

            // An empty selection is rejected, so a chamfer cannot be committed without at least
            // one target.
            if (atomicTopObjects.isEmpty())
                return false;

            ForwardIterator iter = atomicTopObjects.start();

            while (!iter.atEnd())
            {
                // A single non-vertex entry, such as an edge or face, makes the whole selection
                // invalid; only corners may be chamfered.
                if (!(iter.nextElement() is VertexInstance))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Determines if the DesignMediator can commit at this time.
        /// </summary>
        /// <returns>True if the DesignMediator can commit, otherwise false.</returns>
        public override bool canCommit()
        {
            // The base check runs first, then topology, then setbacks, so the setback parameters
            // are only inspected once a vertex-only selection exists.
            return base.canCommit() && isTopologyValid() && areSetbacksValid();
        }

        /// <summary>
        /// Gets the setback distance 1.
        /// </summary>
        /// <returns> The distance parameter.</returns>
        public IDoubleParameter getDistance1()
        {
            // Parameters are set up on demand so a caller never receives a null setback after a
            // reset cleared them.
            setParameters();
            return distance1;
        }
        /// <summary>
        /// Gets the setback distance 2.
        /// </summary>
        /// <returns> The distance parameter.</returns>
        public IDoubleParameter getDistance2()
        {
            setParameters();
            return distance2;
        }
        /// <summary>
        /// Gets the setback distance 3.
        /// </summary>
        /// <returns> The distance parameter.</returns>
        public IDoubleParameter getDistance3()
        {
            setParameters();
            return distance3;
        }

        /// <summary>
        /// Set the specified double parameter. 
        /// </summary>
        /// <param name="distance1"> The parameter to set, either in the default units, or in the preferred format.</param>
        public void setDistance1(object distance1)
        {
            setParameters();
            // setParameters must run first because onResetParameters nulls the field, and
            // modifying a null parameter would have nothing to change.
            modifyParameterValue(this.distance1, distance1);
        }
        /// <summary>
        /// Set the specified double parameter. 
        /// </summary>
        /// <param name="distance2"> The parameter to set, either in the default units, or in the preferred format.</param>
        public void setDistance2(object distance2)
        {
            setParameters();
            modifyParameterValue(this.distance2, distance2);
        }
        /// <summary>
        /// Set the specified double parameter. 
        /// </summary>
        /// <param name="distance3"> The parameter to set, either in the default units, or in the preferred format.</param>
        public void setDistance3(object distance3)
        {
            setParameters();
            modifyParameterValue(this.distance3, distance3);
        }

        /// <summary>
        /// Description Copied from class: ObjectSet
        /// Called when the OperationController becomes the active operation.
        /// </summary>
        public override void onActivate()
        {
            base.onActivate();
            // The build number is captured each time the operation becomes active, so a newly
            // created operation records the build it was made under.
            version = new ProductVersion().getBuildNumber();
        }

        /// <summary> Use the factory associated with this model to create a new operation. </summary>
        /// <returns> The new ITopologyOperation. </returns>
        public override ITopologyOperation newOperation()
        {
            // The setback parameter objects themselves are passed, not copies of their values, so
            // later edits through the setters reach the same objects handed to the factory.
            return getFactory().newChamferVertexOperation(getAssumedTopology(), distance1, distance2, distance3, version);
        }

        /// <summary>
        /// Called if our featureOperation is changed, we can capture current values and clear existing ones.
        /// </summary>
        public override void onResetParameters()
        {
            base.onResetParameters();
            // Values are saved in display units so that, when parameters are rebuilt without an
            // operation, the user sees the same numbers they typed even if model units differ;
            // this requires all three parameters to be non-null here.
            lastDistance1 = modelToDisplayDistanceUnits(distance1.getDoubleValue());
            lastDistance2 = modelToDisplayDistanceUnits(distance2.getDoubleValue());
            lastDistance3 = modelToDisplayDistanceUnits(distance3.getDoubleValue());
            // Clearing the fields forces the next getter or setter to rebuild them through
            // onSetParameters.
            distance1 = null;
            distance2 = null;
            distance3 = null;
        }

        /// <summary>
        /// Once called, values of the parameter are assumed valid.
        /// </summary>
        public override void onSetParameters()
        {
            base.onSetParameters();
            IChamferVertexOperation co = (IChamferVertexOperation)getCurrentOperation();
            ChamferVertexMediator tempThis = this;
            IDoubleParameter dblParam0;
            // An existing operation supplies its own setback parameters; otherwise new ones are
            // built from the last user entries, converted back from display to model units.
            if (co != null)
                dblParam0 = co.getSetback1();
            else
                dblParam0 = newDoubleParameter(displayToModelDistanceUnits(lastDistance1));
            tempThis.distance1 = dblParam0;
            ChamferVertexMediator tempThis2 = this;
            IDoubleParameter dblParam1;
            if (co != null)
                dblParam1 = co.getSetback2();
            else
                dblParam1 = newDoubleParameter(displayToModelDistanceUnits(lastDistance2));
            tempThis2.distance2 = dblParam1;
            ChamferVertexMediator tempThis3 = this;
            IDoubleParameter dblParam2;
            if (co != null)
                dblParam2 = co.getSetback3();
            else
                dblParam2 = newDoubleParameter(displayToModelDistanceUnits(lastDistance3));
            tempThis3.distance3 = dblParam2;
        }

        /// <summary>
        /// Called before any commits to make sure we have updated current values.
        /// </summary>
        public override void updateCurrentOperation()
        {
            IChamferVertexOperation co = (IChamferVertexOperation)getCurrentOperation();
            // Assumes a current operation exists; the selection and recorded build number are
            // taken from it so a commit reflects the operation being edited.
            selectTargetTopology(co.getTargets());
            version = co.getVersion();
        }
    }
}
