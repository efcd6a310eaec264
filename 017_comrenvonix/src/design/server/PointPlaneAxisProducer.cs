/*
 * Produces the axis perpendicular to a plane, taken at a point; both inputs are fetched through
 * proxies and moved by their transforms. getLine builds a line along that axis from the
 * projections of the point and of the plane origin. It returns null when either producer lookup
 * returns null or throws a TopologyException. The source accessors also turn that exception into
 * null, while calculateGeometry lets it propagate. The axis exposes no parameters.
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
	public class PointPlaneAxisProducer : ReferenceGeometryProducer, IPointPlaneAxisProducer
	{
		private OperationTargetProxy pointProxy;
		
		private OperationTargetProxy planeProxy;
		
		
		public PointPlaneAxisProducer(OperationTargetProxy pointProxy, OperationTargetProxy planeProxy)
		{
			this.pointProxy = pointProxy;
			this.planeProxy = planeProxy;
		}
		
		
		public override IGeometryXYZ calculateGeometry()
		{
			TransformXYZ pointTransform = pointProxy.getTransform();
			// Point and plane each get their own proxy's transform so that both are in one space
			// before the perpendicular is taken.
			PointXYZ point = pointTransform.transform(getPointProducer(pointProxy).getPoint());
			
			TransformXYZ planeTransform = planeProxy.getTransform();
			PlaneXYZ plane = planeTransform.transform(getPlaneProducer(planeProxy).getPlane());
			
			// The returned geometry is an AxisXYZ, which getLine relies on when it casts the
			// result.
			IGeometryXYZ normal = plane.getAxisPerpendicular(point);
			
			return normal; 
		}
		
		public override Sequence getAllProxies()
		{
			// Plane first, then point, regardless of the constructor's argument order.
			Sequence proxies = new Array();
			proxies.add(planeProxy);
			proxies.add(pointProxy);
			return proxies;
		} 

		public override System.String getAttributeName()
		{

			return "_PointPlaneAxisProducer";
		}
		
		////////////////////////////////////////////////////////////
		// ISketchReferenceProducer to interface
		////////////////////////////////////////////////////////////
		
		/// <seealso cref="com.renvonix.design.ops.ISketchReferenceProducer.getLine()">
		/// </seealso>
		public override LineXYZ getLine()
		{
			PointXYZ point = null;
			PointXYZ plane = null;
			
			try
			{
				IRemotePlaneProducerXYZ planeProducer = getPlaneProducer(planeProxy);
				// A null producer ends the method with a null line before any transform is
				// applied.
				if (planeProducer == null)
				{
					return null;
				}
				// The same transform is applied here as in calculateGeometry, so the plane origin
				// is in the axis's space.
				PlaneXYZ sourcePlane = planeProxy.getTransform().transform(planeProducer.getPlane());
				PointXYZ planeOrigin = sourcePlane.origin;
				
				IRemotePointProducerXYZ pointProducer = getPointProducer(pointProxy);
				if (pointProducer == null)
				{
					return null;
				}
				PointXYZ sourcePoint = pointProxy.getTransform().transform(pointProducer.getPoint());
				
				// project sketch origin and axis org to line
				point = sourcePoint;
				plane = planeOrigin;
				
				// calculateGeometry looks up both producers again, so each one is resolved twice
				// per getLine call.
				AxisXYZ axis = (AxisXYZ) calculateGeometry();
				// Both points are projected onto the axis so the line runs along it. If the axis
				// passes through (1,2,3) along z, a plane origin at (5,5,0) projects to (1,2,0).
				point = axis.getPointProjection(point);
				planeOrigin = axis.getPointProjection(planeOrigin);
				
				// The line is built from the two projected points.
				return new LineXYZ(point, planeOrigin);
			}
			catch (TopologyException exception)
			{
				// A TopologyException from either lookup yields a null line.
				return null;
			}
		}
		////////////////////////////////////////////////////////////
		// ReferenceGeometryProducer to interface
		////////////////////////////////////////////////////////////
		
		/// <seealso cref="com.renvonix.design.ops.OperationSource.getParameters()">
		/// </seealso>
		public override Sequence getParameters()
		{
			// The axis takes no parameters, so the list is always empty.
			return new Array();
		}
		
		////////////////////////////////////////////////////////////
		// IPointPlaneAxisProducer to interface
		////////////////////////////////////////////////////////////
		
		/// <seealso cref="com.renvonix.design.ops.IPointPlaneAxisProducer.getPlaneProxy()">
		/// </seealso>
		public virtual OperationTargetProxy getPlaneProxy()
		{
			
			return planeProxy;
		}
		
		/// <seealso cref="com.renvonix.design.ops.IPointPlaneAxisProducer.getPointProxy()">
		/// </seealso>
		public virtual OperationTargetProxy getPointProxy()
		{
			
			return pointProxy;
		}
		
		/// <seealso cref="com.renvonix.design.ops.IPointPlaneAxisProducer.getSourcePlane()">
		/// </seealso>
		public virtual IRemotePlaneProducerXYZ getSourcePlane()
		{
			
			try
			{
				// A TopologyException becomes null, so callers must handle a missing plane
				// producer.
				return getPlaneProducer(planeProxy);
			}
			catch (TopologyException exception)
			{
				return null;
			}
		}
		
		/// <seealso cref="com.renvonix.design.ops.IPointPlaneAxisProducer.getSourcePoint()">
		/// </seealso>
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
		

		/// <seealso cref="com.renvonix.design.ops.IPointPlaneAxisProducer.getPlaneMember()">
		/// </seealso>
		public virtual IMember getPlaneMember()
		{
			return planeProxy.getMemberOriginal();
		}
		

		/// <seealso cref="com.renvonix.design.ops.IPointPlaneAxisProducer.getPointMember()">
		/// </seealso>
		public virtual IMember getPointMember()
		{
			return pointProxy.getMemberOriginal();
		}
	}
}
