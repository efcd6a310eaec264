/*
 * Computes a point on a plane by dropping a source point onto that plane along the plane's
 * perpendicular, then shifting the result inside the plane's UV coordinates by two numeric
 * parameters. Both inputs are reached through OperationTargetProxy objects. Each geometry is read
 * from its producer and then moved by that proxy's transform before the two are combined. The U
 * and V parameters are narrowed through the Orb singleton at construction and again on every read.
 * The source accessors turn a TopologyException into null, but calculateGeometry has no handler,
 * so lookup failures reach its caller.
 */
using System;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;



namespace com.renvonix.design.server
{

	[Serializable]	
	public class PlaneProjectedPointProducer : ReferenceGeometryProducer, IPlaneProjectedPointProducer
	{
		
		/// <summary>
		/// Plane input; getAllProxies lists it before the point proxy.
		/// </summary>
		private OperationTargetProxy planeProxy;
		
		private OperationTargetProxy pointProxy;
		
		private IDoubleParameter uParameter;
		
		private IDoubleParameter vParameter;
		
		
		public PlaneProjectedPointProducer(OperationTargetProxy planeProxy, OperationTargetProxy pointProxy, IDoubleParameter uParameter, IDoubleParameter vParameter)
		{
			this.planeProxy = planeProxy;
			this.pointProxy = pointProxy;
			
			// narrowing to get a remote references around these twitchy parameters. 7.0.1
			this.uParameter = (IDoubleParameter) Orb.getSingleton().narrow(uParameter);
			// Both parameters are stored in narrowed form, so the fields never hold the objects
			// the caller passed in.
			this.vParameter = (IDoubleParameter) Orb.getSingleton().narrow(vParameter);
		}
		

		public override IGeometryXYZ calculateGeometry()
		{
			
			TransformXYZ planeTransform = planeProxy.getTransform();
			// The producer's plane gets the proxy's transform so that plane and point are in the
			// same space before they are intersected.
			PlaneXYZ plane = planeTransform.transform(getPlaneProducer(planeProxy).getPlane());
			
			TransformXYZ pointTransform = pointProxy.getTransform();
			PointXYZ point = pointTransform.transform(getPointProducer(pointProxy).getPoint());
			
			// The line through the perpendicular axis meets the plane at the point's foot. For the
			// plane z=0 and the point (1,2,5), that foot lies at (1,2) in XY.
			AxisXYZ normal = plane.getAxisPerpendicular(point);
			LineXYZ line = new LineXYZ(normal.origin, normal.direction);
			
			// Project Point onto Plane
			PointXYZ planesPoint = plane.intersect(line);
			PointUV projectedPointUV = plane.mapXYZtoUV(planesPoint);
			
			// Offset by the Point's U & V
			PointUV targetPointUV = projectedPointUV.offset(getUParameter().getDoubleValue(), getVParameter().getDoubleValue());
			PointXYZ targetPointXYZ = plane.mapUVtoXYZ(targetPointUV);
			
			return targetPointXYZ; 
		}
		
		public override Sequence getAllProxies()
		{
			Sequence proxies = new Array();
			proxies.add(planeProxy);
			proxies.add(pointProxy);
			return proxies;
		} 

		public override System.String getAttributeName()
		{
			
			return "_PlaneProjectedPointProducer";
		}
		
		public virtual OperationTargetProxy getPlaneProxy()
		{
			
			return planeProxy;
		}
		
		public virtual OperationTargetProxy getPointProxy()
		{
			
			return pointProxy;
		}
		
		public virtual DoubleParameter getUParameter()
		{
			
			// The remote reference is narrowed on every call, and the cast requires the result to
			// be a concrete DoubleParameter.
			return (DoubleParameter) Orb.getSingleton().narrow(uParameter); // 7.0.1
		}
		
		public virtual DoubleParameter getVParameter()
		{
			
			return (DoubleParameter) Orb.getSingleton().narrow(vParameter); // 7.0.1
		}
		
		public virtual IDoubleParameter[] getCoordinates()
		{
			
			int arrayLength = 3;
			// The backing array is a DoubleParameter[], so only DoubleParameter instances can be
			// stored in it. Slot 2 is always null, and only U and V are filled.
			IDoubleParameter[] targetArray = new DoubleParameter[arrayLength];

			targetArray[0] = getUParameter();
			targetArray[1] = getVParameter();
			targetArray[2] = null;

			return targetArray;
		}
		
		public virtual IRemotePlaneProducerXYZ getSourcePlane()
		{
			
			// A TopologyException from the lookup becomes null, so callers must handle a null
			// plane producer.
			try
			{
				return getPlaneProducer(planeProxy);
			}
			catch (TopologyException exception)
			{
				return null;
			}
		}

		/// <seealso cref="IPlaneProjectedPointProducer.IPlaneProjectedPointProducer.getPlaneMember()">
		/// </seealso>
		public virtual IMember getPlaneMember()
		{
			return planeProxy.getMemberOriginal();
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
		

		public virtual IMember getPointMember()
		{
			return pointProxy.getMemberOriginal();
		}

		// this feature uses u,v parameters 
		public override Sequence getParameters()
		{
			// Null parameters are skipped, so the result holds zero to two entries, with U before
			// V.
			Sequence parameters = new Array();
			if (uParameter != null)
			{
				parameters.add(uParameter);
			}
			if (vParameter != null)
			{
				parameters.add(vParameter);
			}
			return parameters;
		}
	}
}
