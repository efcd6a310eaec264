namespace com.renvonix.design.server
{
	using System;
	using com.ms.vjsharp.cor;
	using com.renvonix.constraint;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.fenvovio.jgl;
	using Array = com.fenvovio.jgl.Array;

	/// <summary>
	/// Reference axis through two points of a sketch, mapped from the sketch plane into XYZ.
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/ITwoPointSketchAxisProducer;")]
	public class TwoPointSketchAxisProducer : SketchReferenceGeometryProducer, ITwoPointSketchAxisProducer
	{
		private OperationTargetProxy point1Proxy;

		private OperationTargetProxy point2Proxy;

		public TwoPointSketchAxisProducer(OperationTargetProxy sketchProxy, PlaneXYZ sketchPlane, OperationTargetProxy point1Proxy, OperationTargetProxy point2Proxy) : base(sketchProxy, sketchPlane)
		{
			this.point1Proxy = point1Proxy;
			this.point2Proxy = point2Proxy;
		}

		public virtual void setPointProxies(OperationTargetProxy point1Proxy, OperationTargetProxy point2Proxy)
		{
			this.point1Proxy = point1Proxy;
			this.point2Proxy = point2Proxy;
		}

		/// <summary>
		/// A TopologyException is passed on; any other failure gives null.
		/// </summary>
		public override IGeometryXYZ calculateGeometry()
		{
			try
			{
				PlaneXYZ plane = getActualPlane();
				return new AxisXYZ(plane.mapUVtoXYZ(findReferencePoint(point1Proxy).getPoint()), plane.mapUVtoXYZ(findReferencePoint(point2Proxy).getPoint()));
			}
			catch (TopologyException)
			{
				throw;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		public override LineXYZ getLine()
		{
			try
			{
				PlaneXYZ plane = getActualPlane();
				return new LineXYZ(plane.mapUVtoXYZ(findReferencePoint(point1Proxy).getPoint()), plane.mapUVtoXYZ(findReferencePoint(point2Proxy).getPoint()));
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		public override Sequence getAllProxies()
		{
			Array list = new Array();
			list.add(point1Proxy);
			list.add(point2Proxy);
			return list;
		}

		public override String getAttributeName()
		{
			return "_TwoPointSketchAxisProducer";
		}

		public override Sequence getParameters()
		{
			return new Array();
		}

		public virtual OperationTargetProxy getReferencePoint1Proxy()
		{
			return point1Proxy;
		}

		public virtual OperationTargetProxy getReferencePoint2Proxy()
		{
			return point2Proxy;
		}

		/// <summary>
		/// A point that cannot be resolved gives null rather than an exception.
		/// </summary>
		public virtual IReferencePointUV getReferencePoint1()
		{
			try
			{
				return findReferencePoint(point1Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}

		public virtual IReferencePointUV getReferencePoint2()
		{
			try
			{
				return findReferencePoint(point2Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}
	}
}
