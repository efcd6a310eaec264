/*
 * Associates a plane defined by an axis and an angle with its sources. The constructor adds the
 * axis target first and the plane target second. The inherited getSecondSetReferenceFigures
 * returns their figures in that same order. Because execute walks constraints, figures and targets
 * in lockstep, the coincident constraint binds the owner to the axis and the angle constraint
 * binds it to the plane.
 */
using System.Runtime;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using com.renvonix.utils;

namespace com.renvonix.design.ops
{
	public class AssociateAxisAnglePlaneOperation
        : AssociateMateOperation
	{
		public AssociateAxisAnglePlaneOperation(OperationTargetProxy ownerProxy, DesignWorkspace workspace)
            : base(ownerProxy, workspace)
		{
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			AxisAnglePlaneProducer producer = (AxisAnglePlaneProducer)plane.getGeometryProducer();
			OperationTargetProxy axis = producer.getAxisProxy();
			OperationTargetProxy pl = producer.getPlaneProxy();
			addSecondTarget(new MateOperation.MateTarget(this, this, axis));
			addSecondTarget(new MateOperation.MateTarget(this, this, pl));
		}

		[JavaFlags(4)]
        public override Sequence newConstraints()
		{
			AssociateAxisAnglePlaneOperation enclosingInstance = this;

			Sequence constraints = new Array();
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			AxisAnglePlaneProducer producer = (AxisAnglePlaneProducer)plane.getGeometryProducer();
			constraints.add(getContext().newCoincidentConstraint());
			AngleUV angleVal = producer.getAngle().getAngle();
			// The producer's angle is normalised before use so the angle constraint gets a value
			// in the zero-to-pi range.
			angleVal = enclosingInstance.convertAngle(angleVal);
			constraints.add(getContext().newAngleConstraint(null, angleVal));
			return constraints;
		}

		/// <summary>
		/// Returns null for null input, and returns angles already in [0, π] unchanged. Any other
		/// angle takes its absolute value, and a magnitude in (π, 2π] is folded to 2π minus it. For
		/// example, 3π/2 (about 4.712) becomes π/2, and -π/2 becomes π/2. A magnitude above 2π,
		/// such as 7.0, is returned as its absolute value.
		/// </summary>
		private AngleUV convertAngle(AngleUV inputAngle)
		{
			AngleUV result;
			if (inputAngle == null)
			{
				result = null;
			}
			else if (inputAngle.getRadians() >= 0.0 && inputAngle.getRadians() <= 3.141592653589793)
			{
				result = inputAngle;
			}
			else
			{
				double ang = System.Math.Abs(inputAngle.getRadians());
				if (ang > 3.141592653589793 && ang <= 6.283185307179586)
				{
					ang = 6.283185307179586 - ang;
				}
				result = AngleUV.fromRadians(ang);
			}
			return result;
		}
	}
}
