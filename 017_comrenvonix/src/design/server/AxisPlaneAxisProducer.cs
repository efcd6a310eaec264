namespace com.renvonix.design.server
{
	using System;
	using com.renvonix.parametrics;
	using com.renvonix.parametrics.server;


	using Assembly = System.Reflection.Assembly;

	/// <summary>
	/// Producer of an axis projected onto a plane, and offset at a certain distance.
	/// </summary>
	public class AxisPlaneAxisProducer : ReferenceGeometryProducer, IAxisPlaneAxisProducer
	{
		private com.renvonix.parametrics.IDoubleParameter distanceOffset;
		private com.renvonix.design.ops.OperationTargetProxy axisProxy;
		private com.renvonix.design.ops.OperationTargetProxy planeProxy;
		/// <summary>
		/// Edge-based lines extend past each end by 30% of their projected length; a length of 10
		/// grows by 3 on each side.
		/// </summary>
		private readonly double EXPAND_RATIO = 1.3;

		public AxisPlaneAxisProducer(com.renvonix.design.ops.OperationTargetProxy axisProxy, com.renvonix.design.ops.OperationTargetProxy planeProxy, com.renvonix.parametrics.IDoubleParameter distanceOffset)
		{
			this.axisProxy = axisProxy;
			this.planeProxy = planeProxy;
			this.distanceOffset = distanceOffset;
		} //AxisPlaneAxisProducer

		/// <summary>
		/// Computes the geometry from its sources.
		/// </summary>
		/// <returns>Remote IGeometryXYZ object.</returns>
		/// <exception cref="com.renvonix.topology.TopologyException">Thrown when a topological error occurs.</exception>
		public override com.renvonix.geometry.IGeometryXYZ calculateGeometry()
		{
			com.renvonix.geometry.AxisXYZ axisXYZ = axisProxy.getTransform().transform(getAxisProducer(axisProxy).getAxis());
			com.renvonix.geometry.PlaneXYZ planeXYZ = planeProxy.getTransform().transform(getPlaneProducer(planeProxy).getPlane());
			// The axis is projected onto the plane before the offset is applied, so the offset is
			// measured within the plane.
			axisXYZ = planeXYZ.getProjectedAxis(axisXYZ);
			return planeXYZ.getAxisWithOffset(axisXYZ, getOffset().getDoubleValue());
		} //calculateGeometry
		
		public override com.renvonix.geometry.LineXYZ getLine()
		{
			try
			{
				com.renvonix.geometry.PointXYZ start = null, end = null;

				com.renvonix.geometry.IRemoteAxisProducerXYZ refAxis = getAxisProducer(axisProxy);
				com.renvonix.geometry.TransformXYZ trans = axisProxy.getTransform();
				if(refAxis is com.renvonix.topology.IEdge)
				{
					com.renvonix.topology.IEdge edgeAxis = (com.renvonix.topology.IEdge) refAxis;
					// Straight edges use their end points; curved edges with a symmetry axis use
					// the origin and a point one major radius along that axis.
					if(edgeAxis.isStraight())
					{
						start = ((com.renvonix.topology.IEdge) refAxis).getStartPoint();
						end = ((com.renvonix.topology.IEdge) refAxis).getEndPoint();
					} //if
					else if(edgeAxis.hasSymmetryAxis())
					{
						com.renvonix.geometry.AxisXYZ axis = edgeAxis.getAxis();
						start = axis.origin;
						end = axis.getPointAtOffset(edgeAxis.getMajorRadius());
					} //else
				} //if
				else if(refAxis is IDesignAxis)
				{
					com.renvonix.geometry.LineXYZ designAxis = ((IDesignAxis) refAxis).getLine();
					if(designAxis == null)
						return null;
					start = designAxis.getStart();
					end = designAxis.getEnd();
				} //else if
				
				// Sources giving no end points, such as curved edges without a symmetry axis,
				// yield no line.
				if(start == null || end == null)
					return null;
				
				start = trans.transform(start);
				end = trans.transform(end);

				com.renvonix.geometry.AxisXYZ axisLoop = (com.renvonix.geometry.AxisXYZ) calculateGeometry();
				// The transformed end points are projected onto the computed axis, so the
				// displayed line follows the offset axis.
				start = axisLoop.getPointProjection(start);
				end = axisLoop.getPointProjection(end);
				
				if(refAxis is com.renvonix.topology.IEdge)
				{
					// This is to display all of the straight part of the line based
					// on the small ratio of which it is being displayed against that
					// of the target straight edge.
					double expand = start.distance(end) * (EXPAND_RATIO - 1.0);
					com.renvonix.geometry.VectorXYZ dir = (new com.renvonix.geometry.VectorXYZ(start, end)).normalize().scale(expand);
					// The direction is scaled to the expand length and subtracted from the start
					// and added to the end.
					return new com.renvonix.geometry.LineXYZ(start.subtract(dir.asPoint()), end.add(dir.asPoint()));
				} //if
				else
				{
					return new com.renvonix.geometry.LineXYZ(start, end);
				} //else
			}
			catch(com.renvonix.topology.TopologyException)
			{
				// A topology error gives no line rather than an exception.
				return null;
			}
		} //getLine
		
		/// <summary>
		/// Returns all source proxies.
		/// </summary>
		/// <returns>Sequence of all producer proxies.</returns>
		public override com.fenvovio.jgl.Sequence getAllProxies()
		{
			com.fenvovio.jgl.Array allProxies = new com.fenvovio.jgl.Array();
			allProxies.add(planeProxy);
			allProxies.add(axisProxy);
			return allProxies;
		} //getAllProxies
		
		/// <summary>
		/// Gets the attribute name for the producer.
		/// </summary>
		/// <returns>String containing attribute name.</returns>
		public override String getAttributeName()
		{
			return "_AxisPlaneAxisProducer";
		} //getAttributeName
		
		/// <summary>
		/// Gets the proxy for the axis used to perform the change.
		/// </summary>
		/// <returns>OperationTargetProxy object.</returns>
		public virtual com.renvonix.design.ops.OperationTargetProxy getAxisProxy()
		{
			return axisProxy;
		} //getAxisProxy
		
		/// <summary>
		/// Gets the proxy for the distance offset.
		/// </summary>
		/// <returns>IDoubleParameter object.</returns>
		public override com.renvonix.parametrics.IDoubleParameter getOffset()
		{
			// The offset is narrowed through the Orb on each read, like the angle in the plane
			// producer.
			return (com.renvonix.parametrics.IDoubleParameter) com.renvonix.net.Orb.getSingleton().narrow(distanceOffset);
		} //getOffset
		
		/// <summary>
		/// Gets the proxy for the plane used to perform the change.
		/// </summary>
		/// <returns>OperationTargetProxy object.</returns>
		public virtual com.renvonix.design.ops.OperationTargetProxy getPlaneProxy()
		{
			return planeProxy;
		} //getPlaneProxy
		
		/// <summary>
		/// Gets the source plane in the producer.
		/// </summary>
		/// <returns>Source plane producer, or null on a topological error.</returns>
		public virtual com.renvonix.geometry.IRemotePlaneProducerXYZ getSourcePlane()
		{
			try
			{
				return getPlaneProducer(planeProxy);
			}
			catch(com.renvonix.topology.TopologyException)
			{
				return null;
			}
		} //getSourcePlane
		
		/// <summary>
		/// Gets the source axis in the producer.
		/// </summary>
		/// <returns>Source axis producer, or null on a topological error.</returns>
		public virtual com.renvonix.geometry.IRemoteAxisProducerXYZ getSourceAxis()
		{
			try
			{
				return getAxisProducer(axisProxy);
			}
			catch(com.renvonix.topology.TopologyException)
			{
				return null;
			}
		} //getSourceAxis
		
		/// <summary>
		/// Gets the Plane IMember.
		/// </summary>
		/// <returns>IMember Object</returns>
		public virtual IMember getPlaneMember()
		{
			return planeProxy.getMemberOriginal();
		} //getPlaneMember
		
		/// <summary>
		/// Gets the Axis IMember.
		/// </summary>
		/// <returns>IMember Object</returns>
		public virtual IMember getAxisMember()
		{
			return axisProxy.getMemberOriginal();
		} //getAxisMember
		
		/// <summary>
		/// Get a list of all the parameters in the producer.
		/// </summary>
		/// <returns>Sequence holding the offset parameter.</returns>
		public override com.fenvovio.jgl.Sequence getParameters()
		{
			return new com.fenvovio.jgl.Array(new Object[] { getOffset() } );
		} //getParameters
		
	} //class AxisPlaneAxisProducer
}
