/*
 * Builds a plane that contains two axes, each found through its own proxy and mapped by that
 * proxy's transform. calculateGeometry takes the plane's origin and normal from getOrigin and
 * getDirection, which treat crossing and parallel axes differently. getExtents gathers the end
 * points of the two source axes and maps their box onto the plane. It then widens that box so the
 * extent reaches a little past the axes.
 */
using System;
using System.Runtime.Remoting;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	[Serializable]
	public class TwoAxesPlaneProducer : ReferenceGeometryProducer, ITwoAxesPlaneProducer
	{
		private OperationTargetProxy axis1Proxy = null;
		private OperationTargetProxy axis2Proxy = null;
		/// <summary>
		/// Extents are widened by (EXPAND_RATIO - 1), which is 0.2, times their smaller side.
		/// </summary>
		private readonly double EXPAND_RATIO = 1.2;

		public TwoAxesPlaneProducer(OperationTargetProxy axis1Proxy, OperationTargetProxy axis2Proxy)
			: base()
		{
			this.axis1Proxy = axis1Proxy;
			this.axis2Proxy = axis2Proxy;
		}

		/// <summary>The plane that calculateGeometry produces.</summary>
		public virtual PlaneXYZ getPlane()
		{
		    return (PlaneXYZ)calculateGeometry();
		}

		/// <summary>
		/// Lookup errors propagate from here. getExtents catches TopologyException, and the
		/// getSourceAxis methods return null for it.
		/// </summary>
		public override IGeometryXYZ calculateGeometry()
		{
			{
				TwoAxesPlaneProducer self;
				self = this;
				AxisXYZ axis1 = axis1Proxy.getTransform().transform(self.getAxisProducer(axis1Proxy).getAxis());
				AxisXYZ axis2 = axis2Proxy.getTransform().transform(self.getAxisProducer(axis2Proxy).getAxis());
				PointXYZ origin = self.getOrigin(axis1, axis2);
				VectorXYZ direction = self.getDirection(axis1, axis2);
				return new PlaneXYZ(origin, direction);
			}
		}

		public override ExtentUV getExtents()
		{
			try
			{
				IRemoteAxisProducerXYZ asAxisProducer1 = getAxisProducer(axis1Proxy);
				IRemoteAxisProducerXYZ asAxisProducer2 = getAxisProducer(axis2Proxy);
				// Room for two end points per axis, taken from an edge or from a design axis line.
				PointXYZ[] Points = new PointXYZ[4];
				int numPoints = 0;
				TransformXYZ transform = axis1Proxy.getTransform();
				if ((asAxisProducer1 is IEdge))
				{
					Points[numPoints] = transform.transform((((IEdge)asAxisProducer1).getStartPoint()));
					numPoints++;
					Points[numPoints] = transform.transform((((IEdge)asAxisProducer1).getEndPoint()));
					numPoints++;
				}
				if ((asAxisProducer1 is IDesignAxis))
				{
					LineXYZ aLine = ((IDesignAxis)asAxisProducer1).getLine();
					if ((aLine != null))
					{
						Points[numPoints] = transform.transform(aLine.getStart());
						numPoints++;
						Points[numPoints] = transform.transform(aLine.getEnd());
						numPoints++;
					}
				}
				transform = axis2Proxy.getTransform();
				if ((asAxisProducer2 is IEdge))
				{
					Points[numPoints] = transform.transform((((IEdge)asAxisProducer2).getStartPoint()));
					numPoints++;
					Points[numPoints] = transform.transform((((IEdge)asAxisProducer2).getEndPoint()));
					numPoints++;
				}
				if ((asAxisProducer2 is IDesignAxis))
				{
					LineXYZ aLine = ((IDesignAxis)asAxisProducer2).getLine();
					if ((aLine != null))
					{
						Points[numPoints] = transform.transform(aLine.getStart());
						numPoints++;
						Points[numPoints] = transform.transform(aLine.getEnd());
						numPoints++;
					}
				}
				// Trims the array to the points actually found.
				PointXYZ[] points = new PointXYZ[numPoints];
				int i;
				for (i = 0; i < numPoints; i++)
				{
					points[i] = Points[i];
				}
				PlaneXYZ myPlane = (PlaneXYZ)(this.calculateGeometry());
				ExtentXYZ e = new ExtentXYZ(points);
				ExtentUV temp = myPlane.mapXYZtoUV(e);
				double width = temp.getWidth();
				double height = temp.getHeight();
				// A 10 by 4 extent, for example, is expanded by 4 times 0.2, which is 0.8.
				temp = temp.expand(((width > height) ? height : width) * (EXPAND_RATIO - 1));
				return temp;
			}
			catch (TopologyException)
			{
			}

			return null;
		}

		public override Sequence getAllProxies()
		{
			{
				Array returnable = new Array();
				returnable.add(axis1Proxy);
				returnable.add(axis2Proxy);
				return returnable;
			}
		}

		public override string getAttributeName()
		{
			{
				return "_TwoAxesPlaneProducer";
			}
		}

		public override Sequence getParameters()
		{
			{
				return new Array();
			}
		}

		public virtual IMember getAxisMember(OperationTargetProxy axisProxy)
		{
			{
				return axisProxy.getMemberOriginal();
			}
		}

		public virtual OperationTargetProxy[] getAxisProxies()
		{
			{
				return new OperationTargetProxy[] {axis1Proxy, axis2Proxy};
			}
		}

		public virtual IRemoteAxisProducerXYZ getSourceAxis1()
		{
			try
			{
				return this.getAxisProducer(axis1Proxy);
			}
			catch (TopologyException)
			{
			}

			return null;
		}

		public virtual IRemoteAxisProducerXYZ getSourceAxis2()
		{
			try
			{
				return this.getAxisProducer(axis2Proxy);
			}
			catch (TopologyException)
			{
			}

			return null;
		}

		public virtual IMember getAxisMember1()
		{
			return this.getAxisMember(axis1Proxy);
		}

		public virtual IMember getAxisMember2()
		{
			return this.getAxisMember(axis2Proxy);
		}

		/// <summary>
		/// For non-parallel axes the normal is the cross product of their directions, so axes along
		/// (1,0,0) and (0,1,0) give (0,0,1). For parallel axes, axis1's direction is crossed with
		/// the offset between the origins, so origins (0,0,0) and (0,3,0) along (1,0,0) give
		/// (0,0,-3). The normal is not normalized here.
		/// </summary>
		private VectorXYZ getDirection(AxisXYZ axis1, AxisXYZ axis2)
		{
			VectorXYZ returnable;
			if (!axis1.isParallel(axis2))
			{
				returnable = axis1.direction.crossProduct(axis2.direction);
			}
			else
			{
				returnable = axis1.direction.crossProduct((axis1.origin.subtract(axis2.origin)).asVector());
			}
			return returnable;
		}

		/// <summary>
		/// Non-parallel axes use their intersection point as the origin. For parallel axes, axis1's
		/// own origin lies on the plane.
		/// </summary>
		private PointXYZ getOrigin(AxisXYZ axis1, AxisXYZ axis2)
		{
			PointXYZ returnable;
			if (!axis1.isParallel(axis2))
			{
				returnable = axis1.getIntersection(axis2);
			}
			else
			{
				returnable = axis1.origin;
			}
			return returnable;
		}
	}
}
