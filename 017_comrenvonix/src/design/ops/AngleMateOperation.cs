using System.Runtime;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
	/// <summary>
	/// This operation constrains two geometry objects to be parallel, perpendicular, or at some
	/// angular relationship to one another.  Precisely which of these mates is contructed
	/// depends on the geometric options the user specifies in the GUI.
	/// </summary>
	[JavaInterfaces("1;com/renvonix/design/IAngleMateOperation;")]
	public class AngleMateOperation
        : DesignMateOperation, IAngleMateOperation
	{
		/// <summary>
		/// Angle value this mate holds; it is also handed to the solver as the target angle
		/// whenever a constraint is built.
		/// </summary>
		private AngleParameter angle;

		public AngleMateOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, AngleParameter angle, VectorXYZ angleAxisDirection)
            : base(workspace, type, firstTarget, secondTarget, true, true, false, false)
		{
			this.angle = angle;
			// The parameter records this operation as its owner, so the angle is tied to this
			// mate.
			angle.setOwner(this);
			setAngleAxisDirection(angleAxisDirection);
		}

        public override Sequence getParameters()
		{
			// The angle is appended after the inherited parameters, so callers that list
			// parameters see it last.
			Sequence superParams = base.getParameters();
			superParams.add(angle);
			return superParams;
		}

        public override IAngleParameter getAngle()
		{
            IAngleParameter result = angle;
			return result;
		}

		[JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
		[JavaFlags(4)]
        public override ConstraintPairXYZ newConstraint()
		{
			// A fresh angle constraint is built from the parameter's current angle on each call,
			// so edits to the angle take effect the next time constraints are made.
			return getContext().newAngleConstraint(null, angle.getAngle());
		}
	}
}
