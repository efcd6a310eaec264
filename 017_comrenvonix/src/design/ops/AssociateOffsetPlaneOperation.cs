/*
 * Associates a plane that is offset from a source plane with that plane. Unlike its siblings, it
 * uses the geometry-based base constructor and then builds the first target from the owner proxy
 * itself. The constructor sets opposite half-spaces on the two targets, which execute copies onto
 * the constraint. newConstraints chooses a coincident constraint for a near-zero offset and a
 * distance constraint otherwise.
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
	public class AssociateOffsetPlaneOperation
        : AssociateMateOperation
	{
		public AssociateOffsetPlaneOperation(OperationTargetProxy ownerProxy, DesignWorkspace workspace)
            : base((IDesignAssociatedGeometry)ownerProxy.getProxiedTarget(), workspace)
		{
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			OffsetPlaneProducer producer = (OffsetPlaneProducer)plane.getGeometryProducer();
			double offsetVal = (producer.getOffset() != null) ? producer.getOffset().getDoubleValue() : 0.0;
			OperationTargetProxy pl = producer.getPlaneProxy();
			// The base constructor used here does not set first, so it must be created here before
			// execute validates it.
			first = new MateOperation.MateTarget(this, this, ownerProxy);
			MateOperation.MateTarget target = new MateOperation.MateTarget(this, this, pl);
			// The owner target gets half-space 2 and the source plane gets half-space 1; execute
			// applies them as the constraint's first and second half-spaces.
			first.setHalfspace(2);
			target.setHalfspace(1);
			addSecondTarget(target);
		}

		[JavaFlags(4)]
        public override Sequence newConstraints()
		{
			Sequence constraints = new Array();
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			OffsetPlaneProducer producer = (OffsetPlaneProducer)plane.getGeometryProducer();
			double direction = producer.getOffset().getDoubleValue();
			ConstraintPairXYZ constraint = null;
			// Offsets whose magnitude is below 1e-6 are treated as zero. For example, 5e-7 gives a
			// coincident constraint, while -2.0 gives a distance constraint of -2.0 with its sign
			// kept.
			if (System.Math.Abs(direction) < 1E-06)
			{
				constraint = getContext().newCoincidentConstraint(true);
			}
			else
			{
				constraint = getContext().newDistanceConstraint(direction, true);
			}
			constraints.add(constraint);
			return constraints;
		}
	}
}
