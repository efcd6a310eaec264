/*
 * Mates two targets at a fixed distance while keeping them parallel, by laying a distance
 * constraint pair and a parallel constraint pair on the same two reference figures. The distance
 * lives in a DoubleParameter owned by the operation, which getParameters reports and which is read
 * as a double each time a constraint is built. When nonspecified is set, the constraint factory
 * overloads without alignment are used; otherwise the aligned flag is passed through. execute
 * builds the pairs only on the first run, when no constraint pair exists yet.
 */
using System;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design.server;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.parametrics.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.parametrics;
using java = com.ms.vjsharp.cor;
namespace com.renvonix.design.ops
{
[java::JavaInterfaces(@"1;com/renvonix/design/IParallelDistanceMateOperation;")]
public class ParallelDistanceMateOperation : DesignMateOperation, IParallelDistanceMateOperation
{
    private DoubleParameter distance;
    public ParallelDistanceMateOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DoubleParameter distance, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis) 
        : base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis)
    {
        this.distance = distance;
        // The parameter gets this operation as its owner. getParameters and getDistance return
        // this same instance, so edits to it change the value read by later constraint builds.
        distance.setOwner(this);
    } //ParallelDistanceMateOperation

    
    public override Sequence getParameters()
    {
        Sequence parameters = base.getParameters();
        // Appends distance after whatever the base class lists, so the distance comes last in the
        // returned sequence.
        parameters.add(distance);
        return parameters;
    } //getParameters

    
    public override IDoubleParameter getDistance()
    {
        return distance;
    } //getDistance
    
    
    [java::JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;"), java::JavaFlags(4)]
    public virtual ConstraintPairXYZ newDistanceConstraint()
    {
        // With nonspecified set, only the distance value is passed; otherwise the aligned flag and
        // a fixed false follow it. newConstraint below uses the two-argument aligned form instead.
        return getNonSpecified() ? getContext().newDistanceConstraint(distance.getDoubleValue()) : getContext().newDistanceConstraint(distance.getDoubleValue(), getAligned(), false);
    } //newDistanceConstraint

    
    [java::JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;"), java::JavaFlags(4)]
    public virtual ConstraintPairXYZ newParallelConstraint()
    {
        return getNonSpecified() ? getContext().newParallelConstraint() : getContext().newParallelConstraint(getAligned(), false);
    } //newParallelConstraint

    
    [java::JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;"), java::JavaFlags(4)]
    public override ConstraintPairXYZ newConstraint()
    {
        return getNonSpecified() ? getContext().newDistanceConstraint(distance.getDoubleValue()) : getContext().newDistanceConstraint(distance.getDoubleValue(), getAligned());
    } //newConstraint

    public override void execute(Mating mating, bool evaluate)
    {
        // Error and executed flags are set up front, so each run starts from a fresh status.
        hasExecuteErrors = false;
        bool contextEvaluated = false;
        wasExecutedFlag = true;

        setMating(mating);// this is the proper pointer to the new mating
        ConstraintPairXYZ constraintPair = null;
        ConstraintPairXYZ projectedConstraintPair = null;
        
        // Constraints are built only when none exist yet. On later runs the existing pairs stay,
        // and only the status check at the end runs, when evaluate is set.
        if (getConstraintPair() == null)
        {// it's new
            try
            {
                // These three flags record how far setup got, so after a failure partway through
                // they show which reference figures were made and whether constraints were
                // applied.
                firstFigureCreated = false;
                secondFigureCreated = false;
                constraintApplied = false;              
                first.checkValidMember();
                getSecond().checkValidMember();

                IReferenceFigureXYZ firstReference = getFirstReferenceFigure(getPreferTargetAxis());
                firstFigureCreated = true;
                IReferenceFigureXYZ secondReference = getSecond().getReferenceFigure(getPreferTargetAxis());
                secondFigureCreated = true;
                constraintPair = newDistanceConstraint();
                // Each pair is added to constraints before constrain is called, so the list
                // already holds it if constrain throws.
                constraints.add(constraintPair);
                constraintPair.setFirstHalfspace(first.getHalfspace());
                constraintPair.setSecondHalfspace(getSecond().getHalfspace());
                constraintPair.constrain(firstReference, secondReference);
                // A second, parallel pair is laid on the same two reference figures with the same
                // halfspaces, so both constraints act between identical figures.
                projectedConstraintPair = newParallelConstraint();
                constraints.add(projectedConstraintPair);
                projectedConstraintPair.setFirstHalfspace(first.getHalfspace());
                projectedConstraintPair.setSecondHalfspace(getSecond().getHalfspace());
                projectedConstraintPair.constrain(firstReference, secondReference);
                constraintApplied = true;              
                if (evaluate)
                {
                    DesignAssembly assembly = mating.getAssemblyLocal();
                    assembly.evaluateConstraintContext();
                    contextEvaluated = true;   //only if reset() below is called                
                } // if must evaluate asm
            } //try
            catch (Exception thrown)
            {
                global::java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(thrown);
                hasExecuteErrors = true;
                // Once the constraint context has been evaluated, the operation is reset; before
                // that point, cleanup is used instead.
                if (contextEvaluated)
                {
                    reset(false,true);
                } //if
                else
                {
                    cleanup();
                }
                // Failures inside the try are recorded as text on the mating rather than rethrown.
                mating.setError(exception.ToString());
            } //catch
        }
        if (evaluate)
        {
            // The status is checked whenever evaluate is set, including after an error and on
            // reruns that skipped construction.
            checkStatus();
        }
    } //execute
    
} // ParallelDistanceMateOperation
}
