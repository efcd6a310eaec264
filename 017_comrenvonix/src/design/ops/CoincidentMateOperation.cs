/*
 * A mate operation whose constraint is a coincident constraint taken from the context. All targets
 * and flags go to the base mate operation. Only the choice of constraint overload is made here.
 */
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

#pragma warning disable 108, 114

namespace com.renvonix.design.ops {
	public class CoincidentMateOperation : DesignMateOperation , ICoincidentMateOperation{
	
		public CoincidentMateOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis) : base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis) {
		}

/**
 * @java.lang.Override
 * @com.ms.vjsharp.cor.JavaThrows com/renvonix/constraint/ConstraintException
 * @com.ms.vjsharp.cor.JavaFlags 4
 */
		public override ConstraintPairXYZ newConstraint() /*throws com/renvonix/constraint/ConstraintException*/ {

			// When the direction is specified, the aligned flag is passed to choose the variant;
			// when it is nonspecified, the overload without the flag is used.
			ConstraintPairXYZ newConst 
				= ! getNonSpecified()
				  ? getContext().newCoincidentConstraint(getAligned())
				  : getContext().newCoincidentConstraint();
	  	
			return newConst;
		}


	}
}
