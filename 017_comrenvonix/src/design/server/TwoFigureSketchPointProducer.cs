namespace com.renvonix.design.server
{
	using System;
	using com.ms.vjsharp.cor;
	using com.renvonix.design.ops;
	using com.renvonix.engineering;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	using Array = com.fenvovio.jgl.Array;

	/// <summary>
	/// Reference point where two figures of a sketch cross, mapped from the sketch plane into XYZ;
	/// of several crossings the first one found is taken.
	/// </summary>
	[Serializable]
	[JavaInterfaces("2;com/renvonix/design/ITwoFigureSketchPointProducer;com/renvonix/geometry/IPointProducerXYZ;")]
	public class TwoFigureSketchPointProducer : SketchReferenceGeometryProducer, ITwoFigureSketchPointProducer, IPointProducerXYZ
	{
		private OperationTargetProxy primitive1Proxy;

		private OperationTargetProxy primitive2Proxy;

		public TwoFigureSketchPointProducer(OperationTargetProxy sketchProxy, PlaneXYZ sketchPlane, OperationTargetProxy primitive1Proxy, OperationTargetProxy primitive2Proxy) : base(sketchProxy, sketchPlane)
		{
			this.primitive1Proxy = primitive1Proxy;
			this.primitive2Proxy = primitive2Proxy;
		}

		public virtual void setPrimitiveProxies(OperationTargetProxy primitive1Proxy, OperationTargetProxy primitive2Proxy)
		{
			this.primitive1Proxy = primitive1Proxy;
			this.primitive2Proxy = primitive2Proxy;
		}

		/// <summary>
		/// A TopologyException is passed on; figures that don't cross, and any other failure,
		/// give null.
		/// </summary>
		public override IGeometryXYZ calculateGeometry()
		{
			try
			{
				PlaneXYZ plane = getActualPlane();
				Sequence crossings = CalculatorUV.getSingleton().findIntersectionPoints(findPrimitive(primitive1Proxy).getFigure(), findPrimitive(primitive2Proxy).getFigure()).getIntersections();
				return (crossings == null || crossings.isEmpty()) ? null : new PointXYZ(plane.mapUVtoXYZ((PointUV) crossings.front()));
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

		public virtual PointXYZ getPoint()
		{
			return (PointXYZ) calculateGeometry();
		}

		public override Sequence getAllProxies()
		{
			Array list = new Array();
			list.add(primitive1Proxy);
			list.add(primitive2Proxy);
			return list;
		}

		public override String getAttributeName()
		{
			return "_TwoFigureSketchPointProducer";
		}

		public override Sequence getParameters()
		{
			return new Array();
		}

		public virtual OperationTargetProxy getPrimitive1Proxy()
		{
			return primitive1Proxy;
		}

		public virtual OperationTargetProxy getPrimitive2Proxy()
		{
			return primitive2Proxy;
		}

		/// <summary>
		/// A primitive that cannot be resolved gives null rather than an exception.
		/// </summary>
		public virtual IBlockPrimitive getPrimitive1()
		{
			try
			{
				return findPrimitive(primitive1Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}

		public virtual IBlockPrimitive getPrimitive2()
		{
			try
			{
				return findPrimitive(primitive2Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}
	}
}
