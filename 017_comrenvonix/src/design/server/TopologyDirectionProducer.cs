/*
 * Derives a unit direction from a topology target found through a proxy, and looks the target up
 * again on every getDirection call. A straight edge gives its start-to-end vector, a face with a
 * symmetry axis gives that axis, and a DesignSlave gives its axis; any other target gives null.
 * copyTransform either freezes the current vector into a VectorHolderXYZ or builds a new live
 * producer over the same proxy.
 */
using System;
using System.Runtime.Remoting;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.topology;

namespace com.renvonix.design.server
{
	[Serializable]
	public class TopologyDirectionProducer : ITopologyDirectionProducer, IRemoteVectorProducerXYZ
	{
		/// <summary>
		/// Last result of getDirection. It is not serialized, and copyTransform reuses it when it
		/// is non-null.
		/// </summary>
		[NonSerialized]
		private VectorXYZ direction;

		private OperationTargetProxy topologyProxy = null;
		private DesignMember topologyMember = null;

		private IDesignWorkspace workspace = null;

		public TopologyDirectionProducer(IDesignWorkspace workspace, OperationTargetProxy topologyProxy, DesignMember topologyMember)
		{
			direction = null;
			this.workspace = workspace;
			this.topologyProxy = topologyProxy;
			this.topologyMember = topologyMember;
		}

		public virtual VectorXYZ getDirection()
		{
			object target = null;
			// Cleared first so that a failed or unmatched lookup returns null instead of an older
			// direction.
			direction = null;
			// Any exception during the lookup is swallowed, which leaves target null and the
			// result null.
			try
			{
				object t = ((topologyProxy != null) ? topologyProxy.findSimpleTarget(workspace) : null);
				target = t;
			}
			catch (Exception)
			{
			}

			if ((target is IEdge))
			{
				IEdge e = (IEdge)(target);
				if (e.isStraight())
				{
					PointXYZ startPoint = e.getStartPoint();
					PointXYZ endPoint = e.getEndPoint();
					if ((startPoint != null) && (endPoint != null))
					{
						VectorXYZ edge = new VectorXYZ(startPoint, endPoint);
						edge = topologyProxy.getTransform().transform(edge);
						direction = edge.normalize();
					}
				}
			}
			else if ((target is IFace && target is IGeometrySource))
			{
				IGeometrySource face = (IGeometrySource)(target);
				if (face.hasSymmetryAxis())
				{
					AxisXYZ axis = face.getSymmetryAxis();
					if ((axis != null))
					{
						VectorXYZ axisDir = axis.direction;
						VectorXYZ f = new VectorXYZ(axisDir.x, axisDir.y, axisDir.z);
						f = topologyProxy.getTransform().transform(f);
						direction = f.normalize();
					}
				}
			}
			else if ((target is DesignSlave))
			{
				// The slave's axis is normalized without the proxy transform, unlike the edge and
				// face cases.
				DesignSlave slave = (DesignSlave)(target);
				AxisXYZ aaxis = slave.getAxis();
				if ((aaxis != null))
				{
					direction = aaxis.direction.normalize();
				}
			}
			return direction;
		}

		public VectorXYZ getVector()
		{
			return this.getDirection();
		}

		public OperationTargetProxy getTopoProxy()
		{
			return this.topologyProxy;
		}

		public virtual ITopologyObject getTopology()
		{
			ITopologyObject target = null;
			// Only TopologyException is caught here, and it becomes a null result.
			try
			{
				ITopologyObject t = (this.topologyProxy != null) ? this.topologyProxy.findTopologyTarget(workspace) : null;
				target = t;
			}
			catch (TopologyException)
			{
			}

			return target;
		}

		public DesignMember getTopoMember()
		{
			return this.topologyMember;
		}

		public IDesignWorkspace getWorkspace()
		{
			return workspace;
		}

		public virtual IVectorProducerXYZ copyTransform(TransformXYZ transform)
		{
			IVectorProducerXYZ copy = null;
			// A non-null transform gives a fixed vector that no longer follows the topology. A
			// null transform gives a fresh producer that still looks it up.
			if ((transform != null))
			{
				copy = new VectorHolderXYZ(transform.transform((direction == null) ? this.getDirection() : direction));
			}
			else
			{
				copy = new TopologyDirectionProducer(workspace, topologyProxy, topologyMember);
			}
			return copy;
		}
	}
}
