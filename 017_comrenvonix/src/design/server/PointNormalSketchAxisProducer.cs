/*
 * Produces an axis perpendicular to a sketch plane through a reference point found in that sketch.
 * The point is located with findReferencePoint in the plane's UV coordinates and mapped to XYZ on
 * getActualPlane. The result is the plane's perpendicular axis at that XYZ point.
 * calculateGeometry rethrows a TopologyException but returns null for any other exception, while
 * getReferencePoint turns a TopologyException into null. getLine always returns null.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;



namespace com.renvonix.design.server
{
	
	[Serializable]
	public class PointNormalSketchAxisProducer : SketchReferenceGeometryProducer, IPointNormalSketchAxisProducer
	{
		
		private OperationTargetProxy pointProxy;
		
		private readonly double EXPAND_RATIO  = 1.3;
		
		/// <summary>
		/// The sketch proxy and sketch plane go to the base class, and only the point proxy is kept
		/// here.
		/// </summary>
		public PointNormalSketchAxisProducer(OperationTargetProxy sketchProxy, PlaneXYZ sketchPlane, OperationTargetProxy pointProxy):base(sketchProxy, sketchPlane)
		{
			 
			this.pointProxy = pointProxy;
		}
		
		/// <summary>
		/// Replacing the proxy changes what the next calculateGeometry and getAllProxies calls use.
		/// </summary>
		public virtual void  setPointProxy(OperationTargetProxy pointProxy)
		{
			 
			this.pointProxy = pointProxy;
		}
		
		/// <seealso cref="getGeometry()">
		/// </seealso>
		public override IGeometryXYZ calculateGeometry()
		{
			try
			{
				PlaneXYZ plane = getActualPlane();
				IReferencePointUV referencePoint = findReferencePoint(pointProxy);
				// The reference point is given in the plane's UV coordinates, so it is mapped onto
				// the actual plane before the axis is built.
				PointXYZ point = plane.mapUVtoXYZ(referencePoint.getPoint());
				return plane.getAxisPerpendicular(point);
			}
			catch (System.Exception exception)
			{
				// A bare throw rethrows a TopologyException with its original stack. Every other
				// failure yields null geometry.
				if (exception is TopologyException)
					throw;
				else
					return null;
			}
		}
		
		////////////////////////////////////////////////////////////
		// ReferenceGeometryProducer to implement
		////////////////////////////////////////////////////////////
		
		// from ISketchReferenceProducer
		public override Sequence getAllProxies()
		{
			
			// Built from a count of 1 and the point proxy; no sketch proxy is added here.
			return new Array(1, pointProxy);
		}
		
		// from ReferenceGeometryProducer}.
		public override System.String getAttributeName()
		{
			
			return "_PointNormalSketchAxisProducer";
		}
		
		// from OperationSource
		public override Sequence getParameters()
		{
			
			return new Array();
		}
		
		/// <seealso cref="com.renvonix.design.ops.ISketchReferenceProducer.getLine()">
		/// </seealso>
		public override LineXYZ getLine()
		{
			
			return null;
		}
		
		////////////////////////////////////////////////////////////
		// IPointNormalSketchAxisProducer to implement
		////////////////////////////////////////////////////////////
		
		/// <seealso cref="com.renvonix.design.ops.IPointNormalSketchAxisProducer.getReferencePoint()">
		/// </seealso>
		public virtual IReferencePointUV getReferencePoint()
		{
			
			try
			{
				// A TopologyException becomes null, matching the other source accessors.
				return findReferencePoint(pointProxy);
			}
			catch (TopologyException exception)
			{
				return null;
			}
		}
		
		/// <seealso cref="com.renvonix.design.ops.IPointNormalSketchAxisProducer.getPointProxy()">
		/// </seealso>
		public virtual OperationTargetProxy getReferencePointProxy()
		{
			
			return pointProxy;
		}
	}
}
