/*
 * Mates two targets as parallel through one constraint pair, chosen by newConstraint from the
 * single-plane, nonspecified and aligned settings.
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
[java::JavaInterfaces(@"1;com/renvonix/design/IParallelMateOperation;")]
public class ParallelMateOperation : DesignMateOperation, IParallelMateOperation
{
    public ParallelMateOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis) 
        : base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis) 
    {
    }
    
    [java::JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;"), java::JavaFlags(4)]
    public override ConstraintPairXYZ newConstraint()
    {
        // When hasSinglePlane is true, a perpendicular constraint is built instead. Otherwise
        // nonspecified selects the unaligned parallel form, and failing that, the aligned flag is
        // passed in.
        return hasSinglePlane() ? getContext().newPerpendicularConstraint() : getNonSpecified() ? getContext().newParallelConstraint() : getContext().newParallelConstraint(getAligned());
    } //newConstraint
    
} // ParallelMateOperation
}
