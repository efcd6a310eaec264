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
	/// Builds the point where two axes meet, or come closest.
	/// </summary>
	[Serializable]
	[JavaInterfaces("1;com/renvonix/design/ITwoAxisPointProducer;")]
	public class TwoAxisPointProducer : ReferenceGeometryProducer, ITwoAxisPointProducer
	{
		private OperationTargetProxy axis1Proxy;

		private OperationTargetProxy axis2Proxy;

		public TwoAxisPointProducer(OperationTargetProxy axis1Proxy, OperationTargetProxy axis2Proxy)
		{
			this.axis1Proxy = axis1Proxy;
			this.axis2Proxy = axis2Proxy;
		}

		public override IGeometryXYZ calculateGeometry()
		{
			AxisXYZ axis1 = axis1Proxy.getTransform().transform(getAxisProducer(axis1Proxy).getAxis());
			AxisXYZ axis2 = axis2Proxy.getTransform().transform(getAxisProducer(axis2Proxy).getAxis());
			return axis1.getClosestPoint(axis2);
		}

		public override Sequence getAllProxies()
		{
			Array list = new Array();
			list.add(axis1Proxy);
			list.add(axis2Proxy);
			return list;
		}

		public override String getAttributeName()
		{
			return "_TwoAxisPointProducer";
		}

		public override Sequence getParameters()
		{
			return new Array();
		}

		public virtual OperationTargetProxy getAxis1Proxy()
		{
			return axis1Proxy;
		}

		public virtual OperationTargetProxy getAxis2Proxy()
		{
			return axis2Proxy;
		}

		/// <summary>
		/// Each source getter returns null instead of throwing when its axis cannot be resolved.
		/// </summary>
		public virtual IRemoteAxisProducerXYZ getSourceAxis1()
		{
			try
			{
				return getAxisProducer(axis1Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}

		public virtual IRemoteAxisProducerXYZ getSourceAxis2()
		{
			try
			{
				return getAxisProducer(axis2Proxy);
			}
			catch (TopologyException)
			{
				return null;
			}
		}

		public virtual IMember getAxisMember1()
		{
			return axis1Proxy.getMemberOriginal();
		}

		public virtual IMember getAxisMember2()
		{
			return axis2Proxy.getMemberOriginal();
		}
	}
}
