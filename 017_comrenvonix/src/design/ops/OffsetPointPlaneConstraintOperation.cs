/*
 * An inter-design constraint whose first target is a plane from an offset point-plane producer.
 * That producer lists a plane proxy at index 0 and a point proxy at index 1. Both methods compare
 * the remote start proxy with these two. A match on the plane gives coincident and parallel
 * constraints, with axis and plane figures. A match on the point gives one coincident constraint,
 * with a plane and a point figure. If neither matches, both methods return empty sequences.
 */
using com.renvonix.constraint;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
public class OffsetPointPlaneConstraintOperation : com.renvonix.design.ops.InterDesignOperation
{
public OffsetPointPlaneConstraintOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DesignInclusion firstTargetInclusion, DesignInclusion secondTargetInclusion, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, Guid currentSlaveGuid)
	: base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis, firstTargetInclusion, secondTargetInclusion, currentSlaveGuid)
{
}

public override Sequence newConstraints()
{
	TransformXYZ transform1 = getDependentTransform();
	TransformXYZ transform2 = getSecondMateTarget().getTransform();
	Sequence constraints = new com.fenvovio.jgl.Array();
	// Requires the producer to report at least two proxies, read by position.
	Sequence localProxies = ((IOffsetPointPlaneProducer)((IDesignAssociatedPlane)getFirstMateTarget().getProxiedTarget()).getGeometryProducer()).getAllProxies();
	OperationTargetProxy localPlaneProxy = (OperationTargetProxy)localProxies.at(0);
	OperationTargetProxy localPointProxy = (OperationTargetProxy)localProxies.at(1);
	OperationTargetProxy remoteProxy = getStartProxyFromRemote();
	// Matching the plane proxy constrains plane to plane; the point case below needs only
	// coincidence.
	if (remoteProxy.Equals(localPlaneProxy))
	{
		constraints.add(getContext().newCoincidentConstraint());
		constraints.add(getContext().newParallelConstraint());
	}
	else if (remoteProxy.Equals(localPointProxy))
	{
		constraints.add(getContext().newCoincidentConstraint(true));
	}
	return constraints;
}

public override Sequence newReferenceFigures()
{
	OperationTargetProxy remoteProxy = getStartProxyFromRemote();
	Sequence result = new com.fenvovio.jgl.Array();
	Sequence localProxies = ((IOffsetPointPlaneProducer)((IDesignAssociatedPlane)getFirstMateTarget().getProxiedTarget()).getGeometryProducer()).getAllProxies();
	OperationTargetProxy localPlaneProxy = (OperationTargetProxy)localProxies.at(0);
	OperationTargetProxy localPointProxy = (OperationTargetProxy)localProxies.at(1);
	TransformXYZ transform1 = getDependentTransform();
	TransformXYZ transform2 = getSecondMateTarget().getTransform();
	// Both planes are moved into a shared frame first; each axis then runs along the plane normal
	// through the plane origin, and the result holds the two axes followed by the two planes.
	if (remoteProxy.Equals(localPlaneProxy))
	{
		PlaneXYZ localPlane = ((IDesignAssociatedPlane)getFirstTarget()).getPlane();
		PlaneXYZ remotePlane = ((com.renvonix.geometry.IRemotePlaneProducerXYZ)getSecondTarget()).getPlane();
		localPlane = transform1.transform(localPlane);
		remotePlane = transform2.transform(remotePlane);
		PointXYZ localPoint = localPlane.origin;
		PointXYZ remotePoint = remotePlane.origin;
		AxisXYZ localAxis = new com.renvonix.geometry.AxisXYZ(localPlane.origin, localPlane.normal);
		AxisXYZ remoteAxis = new com.renvonix.geometry.AxisXYZ(remotePlane.origin, remotePlane.normal);
		IReferenceFigureXYZ localAxisX = getContext().newReferenceAxis(localAxis);
		IReferenceFigureXYZ remoteAxisX = getContext().newReferenceAxis(remoteAxis);
		IReferenceFigureXYZ localPlaneX = getContext().newReferencePlane(localPlane);
		IReferenceFigureXYZ remotePlaneX = getContext().newReferencePlane(remotePlane);
		result.add(localAxisX);
		result.add(remoteAxisX);
		result.add(localPlaneX);
		result.add(remotePlaneX);
	}
	else if (remoteProxy.Equals(localPointProxy))
	{
		// The point case transforms the local plane and the remote point, and returns the plane
		// followed by the point.
		PlaneXYZ localPlane = ((com.renvonix.design.server.DesignAssociatedPlane)getFirstTarget()).getPlane();
		PointXYZ remotePoint = ((com.renvonix.geometry.IRemotePointProducerXYZ)getSecondTarget()).getPoint();
		localPlane = transform1.transform(localPlane);
		remotePoint = transform2.transform(remotePoint);
		IReferenceFigureXYZ localPlaneX = getContext().newReferencePlane(localPlane);
		IReferenceFigureXYZ remotePointX = getContext().newReferencePoint(remotePoint);
		result.add(localPlaneX);
		result.add(remotePointX);
	}
	return result;
}
}
}
