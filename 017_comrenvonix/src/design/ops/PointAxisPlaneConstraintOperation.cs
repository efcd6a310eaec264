/*
 * Builds the constraints and reference figures that tie a point-axis plane on one design to a
 * remote axis target. In both newConstraints and newReferenceFigures, the case is picked by which
 * source of the plane's producer the remote start proxy matches: the point at index 0 or the plane
 * at index 1. When neither matches, both methods return empty lists. newConstraints also sets
 * isNormal, which newReferenceFigures reads without setting.
 */
using System;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.design.server;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.geometry;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.utils;
using Array = com.fenvovio.jgl.Array;
using Guid = com.renvonix.utils.Guid;
using java = com.ms.vjsharp.cor;
namespace com.renvonix.design.ops
{
public class PointAxisPlaneConstraintOperation : InterDesignOperation
{
    /// <summary>
    /// Not serialized, and assigned here only in newConstraints, so it reads false on this instance
    /// until that method runs.
    /// </summary>
    [java::JavaFlags(128)]
    [NonSerialized]
    public bool isNormal;
    
    public PointAxisPlaneConstraintOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DesignInclusion firstTargetInclusion, DesignInclusion secondTargetInclusion, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, Guid currentSlaveGuid) 
        : base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis, firstTargetInclusion, secondTargetInclusion, currentSlaveGuid)
    {} //PointAxisPlaneConstraintOperation

    
    [java::JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;"), java::JavaFlags(4)]
    public override Sequence newConstraints()
    {
        // Taken from the first target's geometry producer, which must be a point-axis plane
        // producer on a DesignAssociatedPlane, or the casts throw.
        isNormal = ((PointAxisPlaneProducer)((DesignAssociatedPlane) getFirstTarget()).getGeometryProducer()).isNormal();
        TransformXYZ dependentTransform = getDependentTransform();
        TransformXYZ proxiedTargetTransform = getSecondMateTarget().getTransform();
        Array constraints = new Array();
        
        OperationTargetProxy proxyStartProxy = getStartProxyFromRemote();
        
        Sequence sourceProxies = ((IPointAxisPlaneProducer) ((IDesignAssociatedPlane) getFirstMateTarget().getProxiedTarget()).getGeometryProducer()).getAllProxies();
        
        // The producer's proxies are read by position: the source point at 0 and the source plane
        // at 1.
        OperationTargetProxy sourcePoint = (OperationTargetProxy) sourceProxies.at(0);
        OperationTargetProxy sourcePlane = (OperationTargetProxy) sourceProxies.at(1);
        if (proxyStartProxy.Equals(sourcePoint))
        {
            // The point case adds two coincident constraints when the plane is normal and one
            // otherwise; the plane case below adds one.
            if (isNormal)
            {
                constraints.add(getContext().newCoincidentConstraint());
                constraints.add(getContext().newCoincidentConstraint());
            } //if isNormal
            else
            {
                constraints.add(getContext().newCoincidentConstraint());
            } //else isNormal
        }
        else if (proxyStartProxy.Equals(sourcePlane))
        {
            constraints.add(getContext().newCoincidentConstraint());
        }
        return constraints;
    } //newConstraints
    
    [java::JavaThrownExceptions(@"1;com/renvonix/constraint/ConstraintException;"), java::JavaFlags(4)]
    public override Sequence newReferenceFigures()
    {
        OperationTargetProxy proxyStartProxy = getStartProxyFromRemote();
        Array referenceFigures = new Array();

        Sequence sourceProxies = ((IPointAxisPlaneProducer) ((IDesignAssociatedPlane) getFirstMateTarget().getProxiedTarget()).getGeometryProducer()).getAllProxies();
        
        
        OperationTargetProxy sourcePoint = (OperationTargetProxy) sourceProxies.at(0);
        OperationTargetProxy sourcePlane = (OperationTargetProxy) sourceProxies.at(1);
        
        TransformXYZ dependentTransform = getDependentTransform();
        TransformXYZ proxiedTargetTransform = getSecondMateTarget().getTransform();
        PlaneXYZ plane1 = ((IDesignAssociatedPlane)getFirstTarget()).getPlane();
        AxisXYZ axis = ((IRemoteAxisProducerXYZ)getSecondTarget()).getAxis();
        PointXYZ point = ((IPointAxisPlaneProducer)((IDesignAssociatedPlane)getFirstTarget()).getGeometryProducer()).getSourcePoint().getPoint();

        // The plane is moved by the dependent transform, while the point and the axis are moved by
        // the proxied target's transform.
        plane1 = dependentTransform.transform(plane1);
        point = proxiedTargetTransform.transform(point);
        axis = proxiedTargetTransform.transform(axis);
        
        if (proxyStartProxy.Equals(sourcePoint))
        {
            AxisXYZ axis1 = null;
            AxisXYZ axis2 = null;
            PointXYZ point1 = null;
            AxisXYZ axis3 = null;
            AxisXYZ axis4 = null;
            if (isNormal)
            {
                // In the normal case, axis2 runs through the world origin along the remote axis
                // direction, and the point is projected onto it; axis3 and axis4 stay null.
                axis1 = new AxisXYZ(PointXYZ.ORIGIN_XYZ, plane1.normal);
                axis2 = new AxisXYZ(PointXYZ.ORIGIN_XYZ, axis.direction);
                point1 = axis2.getPointProjection(point);
            } //if
            else
            {
                axis1 = new AxisXYZ(PointXYZ.ORIGIN_XYZ, plane1.normal);
                // Otherwise axis2 follows the cross product of the axis direction with the vector
                // from the axis origin to the point. Example: direction (0,0,1), axis origin
                // (0,0,0) and point (1,0,0) give vector (1,0,0) and cross product (0,1,0), so
                // axis2 lies along Y through the world origin.
                axis2 = new AxisXYZ(PointXYZ.ORIGIN_XYZ, axis.direction.crossProduct(new VectorXYZ(axis.origin,point)));
                point1 = axis2.getPointProjection(point);
                // axis3 joins the projected point to the point, and axis4 joins the plane origin
                // to the point.
                axis3 = new AxisXYZ(point1, point);
                axis4 = new AxisXYZ(plane1.origin, point);
            } //else
            IReferenceFigureXYZ refPlane = getContext().newReferencePlane(plane1);
            IReferenceFigureXYZ refAxis = getContext().newReferenceAxis(axis);
            IReferenceFigureXYZ refPoint = getContext().newReferencePoint(plane1.origin);
            IReferenceFigureXYZ refPoint1 = getContext().newReferencePoint(point1);
            IReferenceFigureXYZ refAxis2 = getContext().newReferenceAxis(axis4);
            IReferenceFigureXYZ refAxis3 = getContext().newReferenceAxis(axis3);
            // Six figures are added in a fixed order: plane, remote axis, plane origin, projected
            // point, axis4, then axis3.
            referenceFigures.add(refPlane);
            referenceFigures.add(refAxis);
            referenceFigures.add(refPoint);
            referenceFigures.add(refPoint1);
            referenceFigures.add(refAxis2);
            referenceFigures.add(refAxis3);
        }
        else if (proxyStartProxy.Equals(sourcePlane))
        {
            // In the plane case, the point is projected onto a line through the world origin along
            // the plane normal. Two reference points are returned: the plane origin and that
            // projection.
            AxisXYZ axis1 = new AxisXYZ(PointXYZ.ORIGIN_XYZ, plane1.normal);
            PointXYZ point1 = axis1.getPointProjection(point);
            PointXYZ originalOrigin = plane1.origin;
            IReferenceFigureXYZ refOriginalOrigin = getContext().newReferencePoint(originalOrigin);
            IReferenceFigureXYZ refPoint1 = getContext().newReferencePoint(point1);
            referenceFigures.add(refOriginalOrigin);
            referenceFigures.add(refPoint1);
        }
        return referenceFigures;
    } //newReferenceFigures
    
} // PointAxisPlaneConstraintOperation
}
