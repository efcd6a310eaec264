/*
 * Keeps a design plane derived from a base plane, an axis and an angle parameter. The base plane
 * and axis are held as proxies and looked up in the workspace when needed. updatePlane passes each
 * target and its proxy's transform to newPlane, which builds the plane at the given angle about
 * the axis. The angle is handed over to this plane at construction and appended to the inherited
 * parameter list.
 */
using System;
using com.ms.vjsharp.cor;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.design.ops;
using com.fenvovio.jgl;

namespace com.renvonix.design.server
{
	[JavaInterfaces("1;com/renvonix/design/IDesignAnglePlane;")]
	public sealed partial class DesignAnglePlane : DesignPlane, IDesignAnglePlane
	{
		private OperationTargetProxy planeProxy;
		private OperationTargetProxy axisProxy;
		private AngleParameter angle;

        public DesignAnglePlane(DesignWorkspace workspace, PlaneXYZ plane, OperationTargetProxy planeProxy, OperationTargetProxy axisProxy, AngleParameter angle, String name) : base(workspace, plane, name)
		{
			this.planeProxy = planeProxy;
			this.axisProxy = axisProxy;
			this.angle = angle;
			if (this.angle != null)
			{
				// The plane registers itself as owner of the angle; a null angle is skipped.
				angle.setOwner(this);
			}
		}

		public static PlaneXYZ newPlane(TransformXYZ planeTransform, IRemotePlaneProducerXYZ planeProducer, 
			TransformXYZ axisTransform, IRemoteAxisProducerXYZ axisProducer, IAngleParameter angle)
		{
			// Returning null here lets updatePlane skip the update instead of failing on a missing
			// target or angle.
			if (planeProducer == null || axisProducer == null || angle == null)
				return null;
			PlaneXYZ plane = planeTransform.transform(planeProducer.getPlane());
			AxisXYZ axis = axisTransform.transform(axisProducer.getAxis());
			// Both the axis direction and its origin are passed, so the result depends on where
			// the axis lies, not only on its direction.
			return plane.atAngle(axis.direction, axis.origin, angle.getAngle());
		}

		public IAngleParameter getAngle()
		{
			return angle;
		}

		public IDesignMember getAxisMember()
		{
			return axisProxy.getMemberOriginal();
		}

		public IDesignMember getBasePlaneMember()
		{
			return planeProxy.getMemberOriginal();
		}

		public OperationTargetProxy getAxisProxy()
		{
			return axisProxy;
		}

		public override Sequence getParameters()
		{
			Sequence parameters = base.getParameters();
			// A null angle is left out rather than added to the list.
			if (this.angle != null)
			{
                parameters.add(angle);
			}
			return parameters;
		}

		public OperationTargetProxy getPlaneProxy()
		{
			return planeProxy;
		}

        public override void updatePlane()
		{
			PlaneXYZ plane = DesignAnglePlane.newPlane(planeProxy.getTransform(), getBasePlaneTarget(), axisProxy.getTransform(), 
				getAxisTarget(), angle);
			// On a null result the previously set plane stays in place.
			if (plane != null)
			{
				setPlane(plane);
			}
		}

		public IRemoteAxisProducerXYZ getAxisTarget()
		{
			// The target is looked up again in the current workspace on each call.
			return axisProxy.findAxisTarget(getWorkspace());
		}

		public IRemotePlaneProducerXYZ getBasePlaneTarget()
		{
			return planeProxy.findPlanarTarget(getWorkspace());
		}
    }
}
