/*
 * Mate operation that holds two targets at a distance given by a parameter. The distance parameter
 * is owned by this operation and added to the inherited parameter list. newConstraint reads the
 * parameter's current value each time it builds a distance constraint from the context. A separate
 * flag, set at construction or later, is only stored and reported here.
 */
#pragma warning disable 116, 108

namespace com.renvonix.design.ops
{
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.ms.vjsharp.cor;
    using com.renvonix.constraint;
    using com.renvonix.parametrics;
    using com.renvonix.design.server;
    using com.renvonix.parametrics.server;
    using com.renvonix.topology;
    using com.renvonix.constraint.server;

    [JavaInterfaces("1;com/renvonix/design/IDistanceMateOperation;")]
    public class DistanceMateOperation : DesignMateOperation, IDistanceMateOperation
    {
        private DoubleParameter distance;
        private bool createdBeforeV11;
        /// <summary>
        /// distance must be non-null, since setOwner is called on it without a check.
        /// </summary>
        public DistanceMateOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DoubleParameter distance, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, bool createdBeforeV11)
            : base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis)
        {
            this.createdBeforeV11 = new bool();
            this.distance = distance;
            distance.setOwner(this);
            this.createdBeforeV11 = createdBeforeV11;
        }
        public override Sequence getParameters()
        {
            Sequence sequence = base.getParameters();
            sequence.add(distance);
            return sequence;
        }
        public override IDoubleParameter getDistance()
        {
            return distance;
        }
        public virtual void setCreatedBeforeV11(bool value)
        {
            createdBeforeV11 = value;
        }
        public virtual bool getCreatedBeforeV11()
        {
            return createdBeforeV11;
        }
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
        public override ConstraintPairXYZ newConstraint()
        {
            // When the mate is non-specified, the aligned flag is left out and only the distance
            // value is passed. Otherwise both value and getAligned() go to the context. Either way
            // the value is read at the moment the constraint is made.
            return !getNonSpecified() ? getContext().newDistanceConstraint(distance.getDoubleValue (), getAligned()) : getContext().newDistanceConstraint(distance.getDoubleValue());
        }
    }
}
