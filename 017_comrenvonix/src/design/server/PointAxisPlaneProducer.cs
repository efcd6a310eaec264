/*
 * Builds a plane from a point and an axis, both resolved through proxies and moved by their
 * transforms. With the normal flag set, the plane's normal is the axis direction, giving a plane
 * through the point perpendicular to the axis. Otherwise the normal is the axis direction crossed
 * with the vector from the axis origin to the point, so the plane contains both the axis and the
 * point. The plane has no parameters, and its offset and angle accessors return null.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;



namespace com.renvonix.design.server
{
	
	[Serializable]
	public class PointAxisPlaneProducer : ReferenceGeometryProducer, IPointAxisPlaneProducer
	{
		
		private OperationTargetProxy axisProxy;
		
		private OperationTargetProxy pointProxy;
		
		/// <summary>
		/// Chooses the normal: true means perpendicular to the axis, false means containing the
		/// axis.
		/// </summary>
		private bool normal;
		
		
		public PointAxisPlaneProducer(OperationTargetProxy pointProxy, OperationTargetProxy axisProxy, bool isNormal)
		{
			this.pointProxy = pointProxy;
			this.axisProxy = axisProxy;
			this.normal = isNormal;
		}
		
		
		/// <summary>The plane that calculateGeometry produces.</summary>
		public virtual PlaneXYZ getPlane()
		{
		    // The cast holds because calculateGeometry always returns a PlaneXYZ.
		    return (PlaneXYZ)calculateGeometry();
		}

		public override IGeometryXYZ calculateGeometry()
		{
			TransformXYZ axisTransform = axisProxy.getTransform();
			AxisXYZ axis = axisTransform.transform(getAxisProducer(axisProxy).getAxis());
			
			TransformXYZ pointTransform = pointProxy.getTransform();
			PointXYZ point = pointTransform.transform(getPointProducer(pointProxy).getPoint());
			
			AxisXYZ normalAxis = null;
			if (normal)
			{
				// The normal axis is placed through the world origin because only its direction
				// and the projection below are used.
				normalAxis = new AxisXYZ(PointXYZ.ORIGIN_XYZ, axis.direction);
			}
			else
			{
				// The cross product is perpendicular to both the axis direction and the
				// axis-to-point vector, so the axis line lies in the resulting plane.
				VectorXYZ vector = axis.direction.crossProduct(new VectorXYZ(axis.origin, point));
				VectorXYZ normalVector = vector.normalize();
				normalAxis = new AxisXYZ(PointXYZ.ORIGIN_XYZ, normalVector);
			}
			
			// Projecting the point onto the normal line through the origin gives a plane origin at
			// the same height along the normal as the point. For a normal of (0,0,1) and a point
			// at (2,3,4), the origin is (0,0,4), giving the plane z=4.
			PointXYZ projectionPoint = normalAxis.getPointProjection(point);
			
			return new PlaneXYZ(projectionPoint, normalAxis.direction);
		} 

		public override Sequence getAllProxies()
		{
			// Unlike the other producers here, the axis proxy is listed before the point proxy.
			Sequence proxies = new Array();
			proxies.add(axisProxy);
			proxies.add(pointProxy);
			return proxies;
		} 

		public override System.String getAttributeName()
		{

			return "_PointAxisPlaneProducer";
		}
		////////////////////////////////////////////////////////////
		// IReferenceProducer to interface
		////////////////////////////////////////////////////////////
		
		/// <seealso cref="com.renvonix.design.ops.OperationSource.getParameters()">
		/// </seealso>
		public override Sequence getParameters()
		{
			// The plane takes no parameters, so the list is always empty.
			return new Array();
		}
		
		////////////////////////////////////////////////////////////
		// IPointAxisPlaneProducer to interface
		////////////////////////////////////////////////////////////
		
		/// <seealso cref="IPointAxisPlaneProducer.IPointAxisPlaneProducer.getAxisMember()">
		/// </seealso>
		public virtual IMember getAxisMember()
		{
			return axisProxy.getMemberOriginal();
		}
		
		/// <seealso cref="IPointAxisPlaneProducer.IPointAxisPlaneProducer.getPointMember()">
		/// </seealso>
		public virtual IMember getPointMember()
		{
			return pointProxy.getMemberOriginal();
		}
		
		////////////////////////////////////////////////////////////
		// My methods
		////////////////////////////////////////////////////////////
		
		public override IDoubleParameter getOffset()
		{
			// silly that this has to be here
			IDoubleParameter offsetParameter = null;
			// Always null, because this plane has no offset.
			return offsetParameter;
		}
		
		public override IAngleParameter getAngle()
		{
			// silly that this has to be here
			IAngleParameter angleParameter = null;
			return angleParameter;
		}
		
		public virtual OperationTargetProxy getAxisProxy()
		{
			
			return axisProxy;
		}
		
		public virtual bool isNormal()
		{
			
			return normal;
		}
		
		public virtual OperationTargetProxy getPointProxy()
		{
			
			return pointProxy;
		}
		
		public virtual IRemoteAxisProducerXYZ getSourceAxis()
		{
			
			try
			{
				// A TopologyException becomes null rather than propagating.
				return getAxisProducer(axisProxy);
			}
			catch (TopologyException exception)
			{
				return null;
			}
		}
		
		public virtual IRemotePointProducerXYZ getSourcePoint()
		{
			
			try
			{
				return getPointProducer(pointProxy);
			}
			catch (TopologyException exception)
			{
				return null;
			}
		}
	}
}
