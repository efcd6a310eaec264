/*
 * Resolves an axis target through a proxy in a workspace, turns its direction into a unit vector,
 * maps it through the proxy's transform and caches it. The cached vector is the only state that
 * getDirection and copyTransform share. getVector passes straight through to getDirection, so
 * callers get the same cached value by either name.
 */
namespace com.renvonix.design.server
{
	using System;


	[Serializable]
	public class AxisDirectionProducer : IAxisDirectionProducer, com.renvonix.geometry.IRemoteVectorProducerXYZ
	{
		/// <summary>
		/// Not serialized, so after deserialization this is null until getDirection runs;
		/// copyTransform checks for that and recomputes.
		/// </summary>
		[NonSerialized]
		private com.renvonix.geometry.VectorXYZ direction;
		private com.renvonix.design.ops.OperationTargetProxy axisProxy;
		private DesignMember axisMember;
		private IDesignWorkspace workspace;
		private IDesignAxis designAxis;

		public AxisDirectionProducer(IDesignWorkspace workspace, com.renvonix.design.ops.OperationTargetProxy axisProxy, DesignMember axisMember, IDesignAxis designAxis)
		{
			direction = null;
			this.axisProxy = null;
			this.axisMember = null;
			this.workspace = null;
			this.designAxis = null;
			this.workspace = workspace;
			this.axisProxy = axisProxy;
			this.axisMember = axisMember;
			this.designAxis = designAxis;
		} //AxisDirectionProducer

		public virtual com.renvonix.geometry.VectorXYZ getDirection()
		{
			object target = null;
			// Any exception during lookup is swallowed, leaving target null; getDirection then
			// returns the previous cached direction, or null if none was ever computed.
			try { target = (axisProxy == null ? null : axisProxy.findSimpleTarget(workspace)); }
			catch(Exception) { } //try
			
			if(target is com.renvonix.geometry.IAxisProducerXYZ)
			{
				com.renvonix.geometry.IAxisProducerXYZ axis = (com.renvonix.geometry.IAxisProducerXYZ) target;
				com.renvonix.geometry.AxisXYZ axisXYZ = axis.getAxis();
				// An axis with no geometry falls back to unit X, which is still mapped through the
				// proxy transform below.
				if(axisXYZ != null)
					direction = axisXYZ.direction.normalize();
				else
					direction = com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_X;
				direction = axisProxy.getTransform().transform(direction);
			} //if
			return direction;
		} //getDirection
		
		public virtual IDesignAxis getAxis()
		{
			return this.designAxis;
		} //getAxis

		public com.renvonix.geometry.VectorXYZ getVector()
		{
			return getDirection();
		} //getVector

		public com.renvonix.design.ops.OperationTargetProxy getAxisProxy()
		{
			return axisProxy;
		} //getAxisProxy
		
		public DesignMember getAxisMember()
		{
			return axisMember;
		} //getAxisMember
		
		public IDesignWorkspace getWorkspace()
		{
			return this.workspace;
		} //getWorkspace
		
		public virtual com.renvonix.geometry.IVectorProducerXYZ copyTransform(com.renvonix.geometry.TransformXYZ transform)
		{
			com.renvonix.geometry.IVectorProducerXYZ ret;
			// With a transform the result is a fixed vector that no longer follows the axis;
			// without one, a new producer on the same sources resolves it again on each call.
			if(transform != null)
			{
				ret = new com.renvonix.geometry.VectorHolderXYZ(transform.transform(direction == null ? getDirection() : direction));
			} //if
			else
			{
				ret = new AxisDirectionProducer(workspace, axisProxy, axisMember, designAxis);
			} //else
			return ret;
		} //copyTransform
	} //class AxisDirectionProducer
}
