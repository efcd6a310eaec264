/*
 * Sets up a concentric mate between two operation targets. The constructor passes every setting to
 * the shared mate base class, and the only added behaviour is choosing which concentric constraint
 * the context builds.
 */
namespace com.renvonix.design.ops
{
    using com.ms.vjsharp.lang;
    using com.renvonix.design;
    using com.renvonix.constraint.server;
    using com.renvonix.topology;
    using com.renvonix.parametrics;
    
    
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IConcentricMateOperation;")]
    public class ConcentricMateOperation : com.renvonix.design.ops.DesignMateOperation, IConcentricMateOperation
    {
        
        public ConcentricMateOperation(com.renvonix.design.server.DesignWorkspace workspace, int type, com.renvonix.design.ops.OperationTargetProxy firstTarget, com.renvonix.design.ops.OperationTargetProxy secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis) : 
                base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis)
        {
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override ConstraintPairXYZ newConstraint()
        {
            ConstraintPairXYZ constraint;
            // A non-specified mate uses the variant with no argument. Otherwise the aligned flag
            // is passed to the context. A ConstraintException from the context propagates to the
            // caller, as the attribute above declares.
            constraint = !this.getNonSpecified() 
                ? this.getContext().newConcentricConstraint(this.getAligned())
                : this.getContext().newConcentricConstraint();
            return constraint;
        }
    }
}
