/*
 * Associates a plane defined by a point and a plane with those sources. The constructor adds the
 * plane target first and the point target second. The inherited getSecondSetReferenceFigures
 * returns their figures in that order. Because execute pairs constraints with figures by position,
 * the parallel constraint applies to the source plane and the coincident constraint applies to the
 * source point.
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
	public class AssociateOffsetPointPlaneOperation
        : AssociateMateOperation
	{
		public AssociateOffsetPointPlaneOperation(OperationTargetProxy ownerProxy, DesignWorkspace workspace)
            : base(ownerProxy, workspace)
		{
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			OffsetPointPlaneProducer producer = (OffsetPointPlaneProducer)plane.getGeometryProducer();
			OperationTargetProxy pt = producer.getPointProxy();
			OperationTargetProxy pl = producer.getPlaneProxy();
			// The plane must come before the point, because the constraint order in newConstraints
			// depends on this target order.
			addSecondTarget(new MateOperation.MateTarget(this, this, pl));
			addSecondTarget(new MateOperation.MateTarget(this, this, pt));
		}

		[JavaFlags(4)]
        public override Sequence newConstraints()
		{
			Sequence constraints = new Array();
			DesignAssociatedPlane plane = (DesignAssociatedPlane)getAssociatedGeometry();
			OffsetPointPlaneProducer producer = (OffsetPointPlaneProducer)plane.getGeometryProducer();
			PointXYZ point = producer.getSourcePoint().getPoint();
			PlaneXYZ plane2 = producer.getSourcePlane().getPlane();
			// Parallel first, then coincident: the owner plane becomes parallel to the source
			// plane and passes through the source point.
			constraints.add(getContext().newParallelConstraint());
			constraints.add(getContext().newCoincidentConstraint());
			return constraints;
		}
	}
}
