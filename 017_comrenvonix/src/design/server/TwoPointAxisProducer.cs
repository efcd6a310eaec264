namespace com.renvonix.design.server
{
	using System;
	using com.ms.vjsharp.cor;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.topology;
	using com.fenvovio.jgl;
	using Array = com.fenvovio.jgl.Array;

	/// <summary>
	/// Builds the axis through two points.
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/ITwoPointAxisProducer;")]
	public class TwoPointAxisProducer : ReferenceGeometryProducer, ITwoPointAxisProducer
	{
		private OperationTargetProxy point1Proxy;

		private OperationTargetProxy point2Proxy;

		public TwoPointAxisProducer(OperationTargetProxy point1Proxy, OperationTargetProxy point2Proxy)
		{
			this.point1Proxy = point1Proxy;
			this.point2Proxy = point2Proxy;
		}

		public override IGeometryXYZ calculateGeometry()
		{
			PointXYZ point1 = point1Proxy.getTransform().transform(getPointProducer(point1Proxy).getPoint());
			PointXYZ point2 = point2Proxy.getTransform().transform(getPointProducer(point2Proxy).getPoint());
			return new AxisXYZ(point1, point2);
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
			return "_TwoPointAxisProducer";
		}

		public override Sequence getParameters()
		{
			return new Array();
		}

		public virtual OperationTargetProxy getPoint1Proxy()
		{
			return point1Proxy;
		}

		public virtual OperationTargetProxy getPoint2Proxy()
		{
			return point2Proxy;
		}

		/// <summary>
		/// Each source getter returns null instead of throwing when its point cannot be resolved.
		/// </summary>
		public virtual IRemotePointProducerXYZ getSourcePoint1()
		{
			try
			{
				return getPointProducer(point1Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}

		public virtual IRemotePointProducerXYZ getSourcePoint2()
		{
			try
			{
				return getPointProducer(point2Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}

		public virtual IMember getPointMember1()
		{
			return point1Proxy.getMemberOriginal();
		}

		public virtual IMember getPointMember2()
		{
			return point2Proxy.getMemberOriginal();
		}
	}
}
