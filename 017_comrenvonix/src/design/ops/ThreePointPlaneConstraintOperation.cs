/*
 * Builds the constraints and reference figures for a mate between a plane-associated first target
 * and a point produced by the second target. Both methods get the remote start proxy and compare
 * it, in order, with the first three proxies of the plane's geometry producer. Index 0 pairs the
 * plane's origin with the point, index 1 pairs the axis through the origin along the plane's U
 * vector with it, and index 2 pairs the whole plane with it. Each matched case adds one coincident
 * constraint and a pair of reference figures, with the first-target figure first.
 */
namespace com.renvonix.design.ops;

using com.renvonix.constraint;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;

public class ThreePointPlaneConstraintOperation : InterDesignOperation
{
    public ThreePointPlaneConstraintOperation(DesignWorkspace workspace, int type, OperationTargetProxy firstTarget, OperationTargetProxy secondTarget, DesignInclusion firstTargetInclusion, DesignInclusion secondTargetInclusion, bool aligned, bool oriented, bool nonspecified, bool preferTargetAxis, Guid currentSlaveGuid)
        : base(workspace, type, firstTarget, secondTarget, aligned, oriented, nonspecified, preferTargetAxis, firstTargetInclusion, secondTargetInclusion, currentSlaveGuid)
    {
    }

    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    [JavaFlags(4)]
    public override com.fenvovio.jgl.Sequence newConstraints()
    {
        com.fenvovio.jgl.Array constraints = new com.fenvovio.jgl.Array();
        OperationTargetProxy startProxyFromRemote = this.getStartProxyFromRemote();
        com.fenvovio.jgl.Sequence allProxies = ((IDesignAssociatedPlane)this.getFirstMateTarget().getProxiedTarget()).getGeometryProducer().getAllProxies();
        // The branches are tried in order, so only the first equal proxy counts; if the start
        // proxy matches none of the three, no constraint is added and an empty sequence is
        // returned.
        if (startProxyFromRemote.Equals(allProxies.at(0)))
        {
            constraints.add(this.getContext().newCoincidentConstraint(true));
        }
        else if (startProxyFromRemote.Equals(allProxies.at(1)))
        {
            constraints.add(this.getContext().newCoincidentConstraint(true));
        }
        else if (startProxyFromRemote.Equals(allProxies.at(2)))
        {
            constraints.add(this.getContext().newCoincidentConstraint(true));
        }
        return constraints;
    }

    [JavaFlags(4)]
    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public override com.fenvovio.jgl.Sequence newReferenceFigures()
    {
        OperationTargetProxy startProxyFromRemote = this.getStartProxyFromRemote();
        com.fenvovio.jgl.Array referenceFigures = new com.fenvovio.jgl.Array();
        com.fenvovio.jgl.Sequence allProxies = ((IDesignAssociatedPlane)this.getFirstTarget()).getGeometryProducer().getAllProxies();
        IReferenceFigureXYZ referenceFigureXYZ = null;
        IReferenceFigureXYZ referenceFigureXYZ2 = null;
        // Each figure is mapped by its own target's transform: the plane-side figure by the
        // dependent transform and the point by the second mate target's transform.
        TransformXYZ dependentTransform = this.getDependentTransform();
        TransformXYZ transform = this.getSecondMateTarget().getTransform();
        if (startProxyFromRemote.Equals(allProxies.at(0)))
        {
            PointXYZ origin = ((IDesignAssociatedPlane)this.getFirstTarget()).getPlane().origin;
            PointXYZ point = ((IRemotePointProducerXYZ)this.getSecondTarget()).getPoint();
            referenceFigureXYZ = this.getContext().newReferencePoint(dependentTransform.transform(origin));
            referenceFigureXYZ2 = this.getContext().newReferencePoint(transform.transform(point));
        }
        else if (startProxyFromRemote.Equals(allProxies.at(1)))
        {
            PointXYZ origin2 = ((IDesignAssociatedPlane)this.getFirstTarget()).getPlane().origin;
            VectorXYZ uvector = ((IDesignAssociatedPlane)this.getFirstTarget()).getPlane().getUvector();
            PointXYZ point2 = ((IRemotePointProducerXYZ)this.getSecondTarget()).getPoint();
            // The axis starts at the plane origin and runs along the plane's U vector; for an
            // origin at (1,2,0) with U along x, it is the line through (1,2,0) parallel to x.
            AxisXYZ axis = new AxisXYZ(origin2, uvector);
            referenceFigureXYZ = this.getContext().newReferenceAxis(dependentTransform.transform(axis));
            referenceFigureXYZ2 = this.getContext().newReferencePoint(transform.transform(point2));
        }
        else if (startProxyFromRemote.Equals(allProxies.at(2)))
        {
            PlaneXYZ plane = ((IDesignAssociatedPlane)this.getFirstTarget()).getPlane();
            PointXYZ point3 = ((IRemotePointProducerXYZ)this.getSecondTarget()).getPoint();
            referenceFigureXYZ = this.getContext().newReferencePlane(dependentTransform.transform(plane));
            referenceFigureXYZ2 = this.getContext().newReferencePoint(transform.transform(point3));
        }
        // The first-target figure always comes before the point; if no branch matched, both
        // entries are still added as null.
        referenceFigures.add(referenceFigureXYZ);
        referenceFigures.add(referenceFigureXYZ2);
        return referenceFigures;
    }
}
