/*
 * Computes a point as the intersection of a plane and an axis, each reached through an
 * OperationTargetProxy held by the producer. calculateGeometry looks up each source producer
 * through the inherited getPlaneProducer and getAxisProducer, maps the plane and the axis through
 * their own proxy's transform, turns the axis into a line and intersects it with the plane.
 * getAllProxies reports the two proxies plane first, then axis. The getSource accessors turn
 * lookup failures into null instead of throwing.
 */
using System;
using System.Windows;
using IID = ACISUTILSLib.IID;
using CID = ACISUTILSLib.CID;
using System.Runtime.Serialization.Formatters.Binary;
using com.renvonix;
using com.renvonix.topology;
using ME = System.Diagnostics.Debug;
using IP = com.renvonix.design.IPlaneAxisPointProducer;
namespace com.renvonix.design.server
{
	/*
	* A point is defined by a plane and axis.
	*/
	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IPlaneAxisPointProducer;")]
	public class PlaneAxisPointProducer : ReferenceGeometryProducer, IP
	{
		private com.renvonix.design.ops.OperationTargetProxy planeProxy;

		private com.renvonix.design.ops.OperationTargetProxy axisProxy;

		public PlaneAxisPointProducer(com.renvonix.design.ops.OperationTargetProxy planeProxy, com.renvonix.design.ops.OperationTargetProxy axisProxy)
		{
			this.planeProxy = planeProxy;
			this.axisProxy = axisProxy;
		}

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override com.renvonix.geometry.IGeometryXYZ calculateGeometry()
		{
			// Each input is mapped through the transform of its own proxy, so the plane and the
			// axis are transformed independently of each other.
			com.renvonix.geometry.TransformXYZ planeTransform = planeProxy.getTransform();
			com.renvonix.geometry.PlaneXYZ plane = planeTransform.transform(getPlaneProducer(planeProxy).getPlane());
			com.renvonix.geometry.TransformXYZ axisTransform = axisProxy.getTransform();
			com.renvonix.geometry.AxisXYZ axis = axisTransform.transform(getAxisProducer(axisProxy).getAxis());
			// The axis becomes a line through its origin along its direction; whatever
			// plane.intersect returns is handed back unchanged.
			com.renvonix.geometry.IGeometryXYZ point = plane.intersect(new com.renvonix.geometry.LineXYZ(axis.origin, axis.direction));

			return point;
		}

		public override com.fenvovio.jgl.Sequence getAllProxies()
		{
			com.fenvovio.jgl.Array proxies = new com.fenvovio.jgl.Array();
			// Order is plane first, then axis.
			proxies.add(planeProxy);
			proxies.add(axisProxy);
			return proxies;
		}

		public override System.String getAttributeName()
		{
			// A fixed name, the same for every instance.
			System.String attributeName = "_PlaneAxisPointProducer";

			return attributeName;
		}

		public override com.fenvovio.jgl.Sequence getParameters()
		{
			// A new empty array on each call, since the point has no numeric parameters.
			return new com.fenvovio.jgl.Array();
		}

		public virtual com.renvonix.design.ops.OperationTargetProxy getPlaneProxy()
		{
			return this.planeProxy;
		}

		public virtual com.renvonix.design.ops.OperationTargetProxy getAxisProxy()
		{
			return this.axisProxy;
		}

		public virtual com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane()
		{
			// A TopologyException from the lookup is swallowed, so callers must test the result
			// for null rather than catch an exception.
			try
			{
				com.renvonix.geometry.IRemotePlaneProducerXYZ remoteProducer = this.getPlaneProducer(this.planeProxy);
                return remoteProducer;
			}
			catch (com.renvonix.topology.TopologyException e)
			{
				com.renvonix.topology.TopologyException topologyException = e;
                return null;
			}
		}

		public virtual IMember getPlaneMember()
		{
			// Returns the proxy's original member, not the resolved plane producer.
			return this.planeProxy.getMemberOriginal();
		}

		public virtual com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis()
		{
			try
			{
				com.renvonix.geometry.IRemoteAxisProducerXYZ remoteProducer = this.getAxisProducer(this.axisProxy);
                    return remoteProducer;
			}
			catch (com.renvonix.topology.TopologyException e)
			{
				com.renvonix.topology.TopologyException topologyException = e;
                return null;
			}
		}

		public virtual IMember getAxisMember()
		{
			return this.axisProxy.getMemberOriginal();
		}
	}
}
