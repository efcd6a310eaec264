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
	/// Reference point at a vertex, or at any other point target, in model space.
	/// </summary>
	[Serializable]
	[JavaInterfaces("2;com/renvonix/design/IGeometryProducer;com/renvonix/geometry/IPointProducerXYZ;")]
	public class VertexPointProducer : ReferenceGeometryProducer, IGeometryProducer, IPointProducerXYZ
	{
		private OperationTargetProxy pointProxy;

		public VertexPointProducer(OperationTargetProxy pointProxy)
		{
			this.pointProxy = pointProxy;
		}

		public override IGeometryXYZ calculateGeometry()
		{
			return pointProxy.getTransform().transform(getPointProducer(pointProxy).getPoint());
		}

		public virtual PointXYZ getPoint()
		{
			return (PointXYZ) calculateGeometry();
		}

		public override Sequence getAllProxies()
		{
			return new Array(1, pointProxy);
		}

		public override String getAttributeName()
		{
			return "_VertexPointProducer";
		}

		public override Sequence getParameters()
		{
			return new Array();
		}

		public virtual OperationTargetProxy getPointProxy()
		{
			return pointProxy;
		}
	}
}
