namespace com.renvonix.design.server
{
	using System;
	using com.renvonix.parametrics;
	using com.renvonix.parametrics.server;


	using Assembly = System.Reflection.Assembly;

	/// <summary>
	/// Plane reference geometry made by turning a source plane about an axis by the angle
	/// parameter, optionally aligned to an edge and face pair.
	/// </summary>
	[Serializable]
	public class AxisAnglePlaneProducer : ReferenceGeometryProducer, IAxisAnglePlaneProducer
	{
		private com.renvonix.design.ops.OperationTargetProxy planeProxy;
		private com.renvonix.design.ops.OperationTargetProxy axisProxy;
		private IAngleParameter angle;
		private bool alignOption;
		/// <summary>
		/// Displayed face extents grow by 5% of their larger side; a 10 by 4 face grows by 0.5 on
		/// each side.
		/// </summary>
		private readonly double EXPAND_RATIO = 1.05;
		private bool planeReversalRequired = false;

		public AxisAnglePlaneProducer(com.renvonix.design.ops.OperationTargetProxy planeProxy, com.renvonix.design.ops.OperationTargetProxy axisProxy, IAngleParameter angle)
			: this(planeProxy, axisProxy, angle, false)
		{
		} //AxisAnglePlaneProducer

		public AxisAnglePlaneProducer(com.renvonix.design.ops.OperationTargetProxy planeProxy, com.renvonix.design.ops.OperationTargetProxy axisProxy, IAngleParameter angle, bool alignOption)
		{
			this.planeProxy = planeProxy;
			this.axisProxy = axisProxy;
			this.alignOption = alignOption;
			setAngle(angle);
		} //AxisAnglePlaneProducer

		/// <summary>
		/// Computes the geometry from its sources.
		/// </summary>
		/// <returns>Remote IGeometryXYZ object.</returns>
		/// <exception cref="com.renvonix.topology.TopologyException">Thrown when a topological error occurs.</exception>
		/// <summary>The plane that calculateGeometry produces.</summary>
		public virtual com.renvonix.geometry.PlaneXYZ getPlane()
		{
		    return (com.renvonix.geometry.PlaneXYZ)calculateGeometry();
		}

		public override com.renvonix.geometry.IGeometryXYZ calculateGeometry()
		{
			// Constant true, used as the required value for face flags and compared against
			// planeReversalRequired.
			bool useEdgeForAlign = true;
			// Both sources are moved by their own proxy transforms before they are combined, so
			// plane and axis meet in one common space.
			com.renvonix.geometry.PlaneXYZ origPlaneTransformed = planeProxy.getTransform().transform(getPlaneProducer(planeProxy).getPlane());
			com.renvonix.geometry.AxisXYZ axisTransformed = axisProxy.getTransform().transform(getAxisProducer(axisProxy).getAxis());
			if(alignOption)
			{
				com.renvonix.net.IRemote axisObj = axisProxy.findSimpleTarget(getWorkspace());
				com.renvonix.net.IRemote planeObj = planeProxy.findSimpleTarget(getWorkspace());
				com.renvonix.topology.IEdge sourceEdge = null;
				com.renvonix.topology.IFace sourceFace = null;
				if(axisObj is com.renvonix.topology.IEdge)
				{
					sourceEdge = (com.renvonix.topology.IEdge) axisObj;
				} //if
				if(planeObj is com.renvonix.topology.IFace)
				{
					sourceFace = (com.renvonix.topology.IFace) planeObj;
				} //if
				else if(planeObj is TangentPlaneProducer)
				{
					// Reached only when the plane target is a tangent plane producer; the axis
					// target is cast to an edge without a type check here.
					com.fenvovio.jgl.Sequence faces = ((com.renvonix.topology.IEdge)axisObj).getFaces();
					com.fenvovio.jgl.ForwardIterator faceIter = faces.start();
					// Scans the edge's faces until one is both a layer face and cylindrical,
					// stopping after the last face when none matches.
					while(sourceFace == null && faceIter.hasMoreElements())
					{
						com.renvonix.topology.IFace face = (com.renvonix.topology.IFace)faceIter.nextElement();
						if(face.isLayerFace() == useEdgeForAlign && face.isCylindrical() == useEdgeForAlign)
							sourceFace = face;
					} //while
				} //else if

				// The alignment path needs both an edge and a face; otherwise the plane is squared
				// to the axes and turned about the axis.
				if(sourceEdge != null && sourceFace != null)
				{
					com.renvonix.topology.IEdge edge = sourceEdge;
					com.renvonix.topology.IFace face = sourceFace;
					// The face hash code selects the coedge, so start, end and direction all
					// describe the edge as seen from that face.
					com.renvonix.geometry.PointXYZ start = edge.getCoedgeStartPoint(face.GetHashCode());
					com.renvonix.geometry.PointXYZ end = edge.getCoedgeEndPoint(face.GetHashCode());
					
					com.renvonix.geometry.VectorXYZ dir = edge.getCoedgeDirection(face.GetHashCode());
					com.renvonix.geometry.PlaneXYZ alignPlane = new com.renvonix.geometry.PlaneXYZ(start, origPlaneTransformed.normal, dir.normalize());

					// Rotation is about the reversed coedge direction through the end point, and
					// the result is rebuilt at the end point with that reversed direction.
					com.renvonix.geometry.PlaneXYZ tmpPlane = alignPlane.atAngle(dir.negate(), end, getAngle().getAngle());
					com.renvonix.geometry.PlaneXYZ finalPlane;
					// With planeReversalRequired set the rotated normal is negated, flipping which
					// side the plane faces.
					if(useEdgeForAlign == planeReversalRequired)
					{
						finalPlane = new com.renvonix.geometry.PlaneXYZ(end, tmpPlane.normal.negate(), dir.normalize().negate());
					} //if
					else
					{
						finalPlane = new com.renvonix.geometry.PlaneXYZ(end, tmpPlane.normal, dir.normalize().negate());
					} //else
					return finalPlane;
				} //if
				else
				{
					return origPlaneTransformed.alignToAxes().atAngle(axisTransformed.direction, axisTransformed.origin, getAngle().getAngle());
				} //else
			} //if
			
			// Without the align option the transformed plane is simply turned about the
			// transformed axis.
			return origPlaneTransformed.atAngle(axisTransformed.direction, axisTransformed.origin, getAngle().getAngle());
		} //calculateGeometry
		
		/// <summary>
		/// Determines the extends of the plane created.
		/// </summary>
		/// <returns>ExtentUV object</returns>
		public override com.renvonix.geometry.ExtentUV getExtents()
		{
			try
			{
				com.renvonix.geometry.IRemotePlaneProducerXYZ planeProducer = getPlaneProducer(planeProxy);
				com.renvonix.geometry.ExtentUV extents = null;
				if(planeProducer is com.renvonix.topology.IFace)
				{
					com.renvonix.geometry.TransformXYZ trans = planeProxy.getTransform();
					// Face extents are transformed into the same space as the computed plane
					// before being mapped into its UV coordinates.
					com.renvonix.geometry.PlaneXYZ planeXYZ = (com.renvonix.geometry.PlaneXYZ) calculateGeometry();
					extents = planeXYZ.mapXYZtoUV(trans.transform(((com.renvonix.topology.IFace) planeProducer).getExtents()));
					double width = extents.getWidth();
					double height = extents.getHeight();
					extents = extents.expand((width > height ? width : height) * (EXPAND_RATIO - 1.0));
				} //if
				
				// A design plane supplies its own extents and overrides the face result; any other
				// source leaves extents null.
				if(planeProducer is IDesignPlane)
				{
					extents = ((IDesignPlane) planeProducer).getExtents();
				} //if
				return extents;
			}
			catch(com.renvonix.topology.TopologyException)
			{
				// A topology error gives null extents rather than an exception.
				return null;
			}
		} //getExtents
		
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
			return "_AxisAnglePlaneProducer";
		} //getAttributeName
		
		/// <summary>
		/// Gets the Plane IMember.
		/// </summary>
		/// <returns>IMember Object</returns>
		public virtual IMember getBasePlaneMember()
		{
			return planeProxy.getMemberOriginal();
		} //getBasePlaneMember
		
		/// <summary>
		/// Gets the Axis IMember.
		/// </summary>
		/// <returns>IMember Object</returns>
		public virtual IMember getAxisMember()
		{
			return axisProxy.getMemberOriginal();
		} //getAxisMember
		
		/// <summary>
		/// Gets the curr angle used to rotate the plane about the perpendicular of the axis.
		/// </summary>
		/// <returns>IAngleParameter object.</returns>
		public override IAngleParameter getAngle()
		{
			// The stored angle is narrowed through the Orb on every read, so callers get the
			// remote form of the parameter.
			return (IAngleParameter) com.renvonix.net.Orb.getSingleton().narrow(angle);
		} //getAngle
		
		/// <summary>
		/// Sets the angle used to rotate the plane about the perpendicular of the axis.
		/// </summary>
		/// <param name="newAngle">IAngleParameter object to set as the angle.</param>
		public virtual void setAngle(IAngleParameter newAngle)
		{
			// The narrowed value is cast to the concrete AngleParameter, so any other
			// implementation fails here.
			angle = (AngleParameter) com.renvonix.net.Orb.getSingleton().narrow(newAngle);
		} //setAngle
		
		/// <summary>
		/// Gets the curr proxy for the plane used to perform the rotation.
		/// </summary>
		/// <returns>OperationTargetProxy object.</returns>
		public virtual com.renvonix.design.ops.OperationTargetProxy getPlaneProxy()
		{
			return planeProxy;
		} //getPlaneProxy
		
		/// <summary>
		/// Sets the proxy for the plane used to perform the rotation.
		/// </summary>
		/// <param name="newplaneProxy">New OperationTargetProxy object to set as the plane.</param>
		public virtual void setPlaneProxy(com.renvonix.design.ops.OperationTargetProxy newplaneProxy)
		{
			planeProxy = newplaneProxy;
		} //setPlaneProxy
		
		public virtual bool getAlignOption()
		{
			return this.alignOption;
		} //getAlignOption
		
		public virtual void setAlignOption(bool newAlignOption)
		{
			alignOption = newAlignOption;
		} //setAlignOption
		
		/// <summary>
		/// Gets the curr proxy for the axis used to perform the rotation.
		/// </summary>
		/// <returns>OperationTargetProxy object.</returns>
		public virtual com.renvonix.design.ops.OperationTargetProxy getAxisProxy()
		{
			return axisProxy;
		} //getAxisProxy
		
		/// <summary>
		/// Sets the proxy for the axus used to perform the rotation.
		/// </summary>
		/// <param name="newAxisProxy">New OperationTargetProxy object to set as the axis.</param>
		public virtual void setAxisProxy(com.renvonix.design.ops.OperationTargetProxy newAxisProxy)
		{
			axisProxy = newAxisProxy;
		} //setAxisProxy
		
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
		/// The flag is read only on the aligned edge and face path of calculateGeometry.
		/// </summary>
		public virtual void setPlaneReversalRequired(bool reversePlane)
		{
			planeReversalRequired = reversePlane;
		} //setPlaneReversalRequired
		
		public virtual bool isPlaneReversed()
		{
			return planeReversalRequired;
		} //isPlaneReversed
		
		/// <summary>
		/// Get a list of all the parameters in the producer.
		/// </summary>
		/// <returns>Sequence holding the angle parameter.</returns>
		public override com.fenvovio.jgl.Sequence getParameters()
		{
			com.fenvovio.jgl.Sequence list = new com.fenvovio.jgl.Array();
            list.add(getAngle());
			return list;
		} //getParameters
		
	} //class AxisAnglePlaneProducer
}
