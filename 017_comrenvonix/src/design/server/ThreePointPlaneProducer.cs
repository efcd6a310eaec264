/*
 * Reference-geometry producer for the plane through three points. calculateGeometry maps each
 * point to world coordinates through its proxy and takes the normal from a cross product of two
 * edge vectors. It places the plane origin where the normal line through the world origin meets
 * the plane. getExtents maps the same three points into the plane's UV space and widens the result
 * by a 20% margin. The getSource methods return null on topology errors.
 */
namespace com.renvonix.design.server
{
	using System;
	using JCLCloneSupportAttribute = com.ms.vjsharp.cor.JavaCloneSupportAttribute;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.fenvovio.jgl;
	using Array = com.fenvovio.jgl.Array;
	
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/IThreePointPlaneProducer;")]
	public class ThreePointPlaneProducer : ReferenceGeometryProducer, IThreePointPlaneProducer
	{
		private OperationTargetProxy point1Proxy;
		
		private OperationTargetProxy point2Proxy;
		
		private OperationTargetProxy point3Proxy;
		
		private readonly double EXPAND_RATIO = 1.2;
		
		public ThreePointPlaneProducer(OperationTargetProxy point1Proxy, OperationTargetProxy point2Proxy, OperationTargetProxy point3Proxy)
		{
			this.point1Proxy = point1Proxy;
			this.point2Proxy = point2Proxy;
			this.point3Proxy = point3Proxy;
		}
		
		/// <summary>The plane that calculateGeometry produces.</summary>
		public virtual PlaneXYZ getPlane()
		{
		    return (PlaneXYZ)calculateGeometry();
		}

		[JavaThrownExceptions("1;com/renvonix/topology/TopologyException;")]
		public override IGeometryXYZ calculateGeometry()
		{
			PointXYZ point1 = point1Proxy.getTransform().transform(getPointProducer(point1Proxy).getPoint());
			PointXYZ point2 = point2Proxy.getTransform().transform(getPointProducer(point2Proxy).getPoint());
			PointXYZ point3 = point3Proxy.getTransform().transform(getPointProducer(point3Proxy).getPoint());
			// The normal is the normalized cross product of the vectors built from point1, point2
			// and from point2, point3; collinear or repeated points give a zero cross product
			// before normalize.
			VectorXYZ normalVector = new VectorXYZ(point1, point2).crossProduct(new VectorXYZ(point2, point3)).normalize();
			AxisXYZ axis = new AxisXYZ(PointXYZ.ORIGIN_XYZ, normalVector);
			// Projecting point1 onto the line through the world origin along the normal gives the
			// plane point on that line. For points (0,0,5), (1,0,5) and (0,1,5), the normal lies
			// along z and the plane origin is (0,0,5).
			PointXYZ alignedPoint = axis.getPointProjection(point1);
			return new PlaneXYZ(alignedPoint, normalVector);
		} //end calculateGeometry
		
		public override Sequence getAllProxies()
		{
			Array list = new Array();
			list.add(point1Proxy);
			list.add(point2Proxy);
			list.add(point3Proxy);
			return list;
		} //end getAllProxies
		
		public override String getAttributeName()
		{
			return "_ThreePointPlaneProducer";
		} //end getAttributeName
		
		public override Sequence getParameters()
		{
			return new Array();
		} //end getParameters
		
		/// <summary>
		/// Accepts any proxy, not only the three held here; the numbered getters below call it with
		/// each of those.
		/// </summary>
		public virtual IMember getPointMember(OperationTargetProxy pointProxy)
		{
			return pointProxy.getMemberOriginal();
		} //end getPointMember
		
		public virtual OperationTargetProxy[] getProxies()
		{
			return new OperationTargetProxy[]{point1Proxy, point2Proxy, point3Proxy};
		} //end getProxies
		
		public virtual IRemotePointProducerXYZ getSourcePoint1()
		{
			 try
			{
				return getPointProducer(point1Proxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourcePoint1()
		
		public virtual IRemotePointProducerXYZ getSourcePoint2()
		{
			 try
			{
				return getPointProducer(point2Proxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourcePoint2()
		
		public virtual IRemotePointProducerXYZ getSourcePoint3()
		{
			 try
			{
				return getPointProducer(point3Proxy);
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getSourcePoint3()
		
		public virtual IMember getPointMember1()
		{
			return getPointMember(point1Proxy);
		} //end getPointMember1()
		
		public virtual IMember getPointMember2()
		{
			return getPointMember(point2Proxy);
		} //end getPointMember2()
		
		public virtual IMember getPointMember3()
		{
			return getPointMember(point3Proxy);
		} //end getPointMember3()
		
		public override ExtentUV getExtents()
		{
			// When hasNaturalExtents is false, no extents are computed and null is returned.
			if (!hasNaturalExtents())
			{
				return null;
			} //end if
			try
			{
				// The three points are resolved again, in the same way as in calculateGeometry, to
				// bound the UV rectangle.
				PointXYZ[] pointCorners = new PointXYZ[]{point1Proxy.getTransform().transform(getPointProducer(point1Proxy).getPoint()), point2Proxy.getTransform().transform(getPointProducer(point2Proxy).getPoint()), point3Proxy.getTransform().transform(getPointProducer(point3Proxy).getPoint())};
				PlaneXYZ calculatedPlane = (PlaneXYZ) calculateGeometry();
				ExtentUV baseExtents = calculatedPlane.mapXYZtoUV(new ExtentXYZ(pointCorners));
				double width = baseExtents.getWidth();
				double height = baseExtents.getHeight();
				// The margin is the larger side times EXPAND_RATIO - 1.0, about 0.2, so an extent
				// 6 wide and 3 high gets a margin of 1.2.
				baseExtents = baseExtents.expand(Math.Max(width, height) * (EXPAND_RATIO - 1.0));
				return baseExtents;
			} //end try
			catch (TopologyException e)
			{
				return null;
			} //end catch
		} //end getExtents
	} //end ThreePointPlaneProducer
} //end com.renvonix.design.server
