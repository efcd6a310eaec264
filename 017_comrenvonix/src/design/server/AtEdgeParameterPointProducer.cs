namespace com.renvonix.design.server
{
	using System;

	using Assembly = System.Reflection.Assembly;

	/// <summary>
	/// Point reference geometry located at a fixed parameter along one edge, reported in the edge
	/// proxy's transformed space.
	/// </summary>
	[Serializable]
	public class AtEdgeParameterPointProducer : ReferenceGeometryProducer, IAtEdgeParameterPointProducer, com.renvonix.geometry.IPointProducerXYZ
	{
		private com.renvonix.design.ops.OperationTargetProxy edgeProxy;
		private double targetParameter;
		
		public AtEdgeParameterPointProducer(com.renvonix.design.ops.OperationTargetProxy edgeProxy, double targetParameter)
		{
			this.edgeProxy = edgeProxy;
			this.targetParameter = targetParameter;
		} //AtEdgeParameterPointProducer
		
		/// <summary>
		/// Returns the transformed point.
		/// </summary>
		/// <returns>Transformed PointXYZ object.</returns>
		/// <exception cref="com.renvonix.topology.TopologyException">In the event of a topologic error during calculation.</exception>
		public virtual com.renvonix.geometry.PointXYZ getPoint()
		{
			// The edge point is taken in the edge's own space and only then moved by the proxy
			// transform, so the parameter is never applied to transformed geometry.
			com.renvonix.geometry.TransformXYZ transform = edgeProxy.getTransform();
			com.renvonix.topology.IEdge edge = getEdgeProducer(edgeProxy);
			// The parameter goes to the edge unchanged; no range check is made here, so its valid
			// range is whatever the edge accepts.
			com.renvonix.geometry.PointXYZ point = edge.getPoint(targetParameter);
			point = transform.transform(point);
			return point;
		} //getPoint
		
		/// <summary>
		/// Computes the geometry of this producer from its sources.
		/// </summary>
		/// <returns>IGeometryXYZ object containing the computed point.</returns>
		/// <exception cref="com.renvonix.topology.TopologyException">In the event of a topologic error during calculation.</exception>
		public override com.renvonix.geometry.IGeometryXYZ calculateGeometry()
		{
			return getPoint();
		} //calculateGeometry
		
		/// <summary>
		/// Returns all source proxies.
		/// </summary>
		/// <returns>Sequence of all producer proxies.</returns>
		public override com.fenvovio.jgl.Sequence getAllProxies()
		{
			// The edge is the only source, so the sequence always holds exactly one proxy.
			com.fenvovio.jgl.Array allProxies = new com.fenvovio.jgl.Array();
			allProxies.add(edgeProxy);
			return allProxies;
		} //getAllProxies
		
		/// <summary>
		/// Gets the attribute name for the producer.
		/// </summary>
		/// <returns>String containing attribute name.</returns>
		public override String getAttributeName()
		{
			return "_AtEdgeParameterPointProducer";
		} //getAttributeName
		
		/// <summary>
		/// Get a list of all the parameters in the producer.
		/// </summary>
		/// <returns>Empty sequence of parameters.</returns>
		public override com.fenvovio.jgl.Sequence getParameters()
		{
			// This producer exposes no editable parameters; the edge parameter is not listed.
			return new com.fenvovio.jgl.Array();
		} //getParameters
		
		/// <summary>
		/// Gets the proxy for the target edge.
		/// </summary>
		/// <returns>OperationTargetProxy object.</returns>
		public virtual com.renvonix.design.ops.OperationTargetProxy getEdgeProxy()
		{
			return edgeProxy;
		} //getEdgeProxy
		
		/// <summary>
		/// Gets the ratio.
		/// </summary>
		/// <returns>Double value ratio.</returns>
		public virtual double getRatio()
		{
			// The stored edge parameter is returned as the ratio; it is the same value passed to
			// the constructor.
			return targetParameter;
		} //getRatio
		
		/// <summary>
		/// Returns the source edge of the producer.
		/// </summary>
		/// <returns>Source Edge object</returns>
		public virtual com.renvonix.topology.IEdge getSourceEdge()
		{
			// A topology failure while resolving the edge yields null here, whereas getPoint lets
			// the same exception propagate.
			try
			{
				return getEdgeProducer(edgeProxy);
			}
			catch(com.renvonix.topology.TopologyException)
			{
				return null;
			}
		} //getSourceEdge
		
		public virtual IMember getEdgeMember()
		{
			return edgeProxy.getMemberOriginal();
		} //getEdgeMember
		
	} //class AtEdgeParameterPointProducer
}
