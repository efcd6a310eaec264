/*
 * Mates two targets as perpendicular through a single constraint pair. It mirrors the parallel
 * mate by swapping which constraint is used in the single-plane case.
 */
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design.server;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.design;
using java = com.ms.vjsharp.cor;
namespace com.renvonix.design.ops
{
[java::JavaInterfaces(@"1;com/renvonix/design/IPerpendicularMateOperation;")]
public class PerpendicularMateOperation : DesignMateOperation, IPerpendicularMateOperation
{
    /// <summary>
    /// Aligned and oriented are fixed to true, and nonspecified and preferTargetAxis to false; this
    /// constructor takes no values for them.
    /// </summary>
    public PerpendicularMateOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget) 
        : base(workspace, type, firstTarget, secondTarget, true, true, false, false)
    {
    } //PerpendicularMateOperation

    
    [java::JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;"), java::JavaFlags(4)]
    public override ConstraintPairXYZ newConstraint()
    {
        // With hasSinglePlane true, a parallel constraint is built, unaligned if nonspecified;
        // otherwise a perpendicular one is built.
        return hasSinglePlane() ? getNonSpecified() ? getContext().newParallelConstraint() : getContext().newParallelConstraint(getAligned()) : getContext().newPerpendicularConstraint();
    } //newConstraint
    
} // PerpendicularMateOperation
}
