/*
 * Defines a plane placed at a set distance from a base plane, which it finds through an operation
 * target proxy. newPlane takes the base plane from its producer, transforms it with the proxy's
 * transform, and offsets it by the parameter value when one is present. updatePlane repeats this
 * each time it runs. The offset parameter is owned by this plane: it is listed among the plane's
 * parameters and scaled together with it.
 */
using java.lang;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.design;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.server
{
    /// <summary>
    /// Title: DesignOffsetPlane Description: Implements a Plane with knowledge of
    /// how it is parameterized.
    /// </summary>
    [JavaInterfaces(@"1;com/renvonix/design/IDesignOffsetPlane;")]
    public sealed class DesignOffsetPlane : DesignPlane, IDesignOffsetPlane
    {
        private OperationTargetProxy planeProxy;
        private DoubleParameter offset;

        public DesignOffsetPlane(DesignWorkspace workspace, PlaneXYZ plane, OperationTargetProxy planeProxy,
            DoubleParameter offset, string name) : base(workspace, plane, name)
        {
            this.planeProxy = planeProxy;
            this.offset = offset;
            // A null offset is allowed and means the transformed base plane is used unchanged.
            if (offset != null)
            {
                offset.setOwner(this);
            }
        }

        public static PlaneXYZ newPlane(TransformXYZ planeTransform, IRemotePlaneProducerXYZ planeProducer,
            IDoubleParameter offset)
        {
            PlaneXYZ plane;
            // Without a producer there is no base plane, and null is returned.
            if (planeProducer == null)
                return null;

            plane = planeTransform.transform(planeProducer.getPlane());
            return (
                (offset != null)
                    ? plane.offset(offset.getDoubleValue())
                    : plane);
        }

        public IDesignMember getBasePlaneMember()
        {
            return planeProxy.getMemberOriginal();
        }

        public IDoubleParameter getOffset()
        {
            return offset;
        }

        public override void applyScale(ParameterTransaction transaction, ScaleFactor scaleFactor)
        {
            base.applyScale(transaction, scaleFactor);
            // The offset is scaled by the scale factor's magnitude, together with the base plane's
            // own parameters.
            transaction.applyScale(offset, scaleFactor.magnitude);
        }

        public override Sequence getParameters()
        {
            Sequence sequence = base.getParameters();
            if (offset != null)
            {
                // The offset is appended after the parameters of the base class.
                sequence.add(offset);
            }
            return sequence;
        }

        public OperationTargetProxy getPlaneProxy()
        {
            return planeProxy;
        }

        public override void updatePlane()
        {
            PlaneXYZ plane = newPlane(planeProxy.getTransform(), getBasePlaneTarget(), offset);
            // When the base plane target cannot be found, the current plane is kept as it is.
            if (plane == null)
                return;
            setPlane(plane);
        }

        public IRemotePlaneProducerXYZ getBasePlaneTarget()
        {
            // The planar target is looked up in this plane's workspace on every call.
            return planeProxy.findPlanarTarget(getWorkspace());
        }
    }
}
