/*
 * An inter-design constraint whose first target is a plane from an offset-plane producer.
 * newConstraints refreshes that plane, then returns a distance constraint, a parallel constraint
 * and a coincident constraint, in that order. newReferenceFigures returns six figures: the local
 * and remote planes, their U-direction axes and their perpendicular axes at the origin. Each group
 * is added local first, then remote.
 */
using com.renvonix.constraint;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
public class OffsetPlaneConstraintOperation : com.renvonix.design.ops.InterDesignOperation
{
public OffsetPlaneConstraintOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DesignInclusion firstTargetInclusion, DesignInclusion secondTargetInclusion, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, Guid currentSlaveGuid)
	: base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis, firstTargetInclusion, secondTargetInclusion, currentSlaveGuid)
{
}

public override Sequence newConstraints()
{
	Sequence result = new com.fenvovio.jgl.Array();
	object firstTarget = getFirstTarget();
	com.renvonix.design.server.DesignAssociatedPlane plane1 = (DesignAssociatedPlane)firstTarget;
	// The plane is updated before the producer's offset is read, so the constraints reflect the
	// current geometry.
	plane1.updatePlane(false);
	PlaneXYZ plane = plane1.getPlane();
	double offset = ((OffsetPlaneProducer)plane1.getGeometryProducer()).getOffset().getDoubleValue();
	// The distance is the negated producer offset; an offset of 10 gives a distance constraint of
	// -10.
	result.add(getContext().newDistanceConstraint(-offset, true, true));
	result.add(getContext().newParallelConstraint(true, true));
	result.add(getContext().newCoincidentConstraint(true, true));
	return result;
}

public override Sequence newReferenceFigures()
{
	Sequence result = new com.fenvovio.jgl.Array();
	object firstTarget = getFirstTarget();
	object secondTarget = getSecondTarget();
	TransformXYZ transform1 = getDependentTransform();
	TransformXYZ transform2 = getSecondMateTarget().getTransform();
	DesignAssociatedPlane plane1 = (DesignAssociatedPlane)firstTarget;
	PlaneXYZ planeLocal = plane1.getPlane();
	PlaneXYZ planeRemote = ((com.renvonix.geometry.IRemotePlaneProducerXYZ)secondTarget).getPlane();
	AxisXYZ axisLocal = new com.renvonix.geometry.AxisXYZ(planeLocal.origin, planeLocal.getUvector());
	// Second axis comes from getAxisPerpendicular at the plane origin, alongside the U-direction
	// axis above.
	AxisXYZ centLocal = planeLocal.getAxisPerpendicular(planeLocal.origin);
	AxisXYZ axisRemote = new com.renvonix.geometry.AxisXYZ(planeRemote.origin, planeRemote.getUvector());
	AxisXYZ centRemote = planeRemote.getAxisPerpendicular(planeRemote.origin);
	// Local figures use the dependent transform and remote ones use the second mate target's
	// transform, so all six share one frame.
	IReferenceFigureXYZ planeLocalX = getContext().newReferencePlane(transform1.transform(planeLocal));
	IReferenceFigureXYZ axisLocalX = getContext().newReferenceAxis(transform1.transform(axisLocal));
	IReferenceFigureXYZ centLocalX = getContext().newReferenceAxis(transform1.transform(centLocal));
	IReferenceFigureXYZ planeRemoteX = getContext().newReferencePlane(transform2.transform(planeRemote));
	IReferenceFigureXYZ axisRemoteX = getContext().newReferenceAxis(transform2.transform(axisRemote));
	IReferenceFigureXYZ centRemoteX = getContext().newReferenceAxis(transform2.transform(centRemote));
	result.add(planeLocalX);
	result.add(planeRemoteX);
	result.add(axisLocalX);
	result.add(axisRemoteX);
	result.add(centLocalX);
	result.add(centRemoteX);
	return result;
}
}
}
