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
	/// Builds the axis where two planes meet.
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/ITwoPlaneAxisProducer;")]
	public class TwoPlaneAxisProducer : ReferenceGeometryProducer, ITwoPlaneAxisProducer
	{
		private OperationTargetProxy plane1Proxy;

		private OperationTargetProxy plane2Proxy;

		public TwoPlaneAxisProducer(OperationTargetProxy plane1Proxy, OperationTargetProxy plane2Proxy)
		{
			this.plane1Proxy = plane1Proxy;
			this.plane2Proxy = plane2Proxy;
		}

		public override IGeometryXYZ calculateGeometry()
		{
			PlaneXYZ plane1 = plane1Proxy.getTransform().transform(getPlaneProducer(plane1Proxy).getPlane());
			PlaneXYZ plane2 = plane2Proxy.getTransform().transform(getPlaneProducer(plane2Proxy).getPlane());
			return plane1.intersect(plane2);
		}

		public override Sequence getAllProxies()
		{
			Array list = new Array();
			list.add(plane1Proxy);
			list.add(plane2Proxy);
			return list;
		}

		public override String getAttributeName()
		{
			return "_TwoPlaneAxisProducer";
		}

		public override Sequence getParameters()
		{
			return new Array();
		}

		public virtual OperationTargetProxy getPlane1Proxy()
		{
			return plane1Proxy;
		}

		public virtual OperationTargetProxy getPlane2Proxy()
		{
			return plane2Proxy;
		}

		/// <summary>
		/// Each source getter returns null instead of throwing when its plane cannot be resolved.
		/// </summary>
		public virtual IRemotePlaneProducerXYZ getSourcePlane1()
		{
			try
			{
				return getPlaneProducer(plane1Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}

		public virtual IRemotePlaneProducerXYZ getSourcePlane2()
		{
			try
			{
				return getPlaneProducer(plane2Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}

		public virtual IMember getPlaneMember1()
		{
			return plane1Proxy.getMemberOriginal();
		}

		public virtual IMember getPlaneMember2()
		{
			return plane2Proxy.getMemberOriginal();
		}
	}
}
