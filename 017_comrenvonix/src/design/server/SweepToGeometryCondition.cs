/*
 * Sweep termination condition that ends at a chosen geometry, with an offset distance. It holds a
 * proxy to the target, the offset and a SurfaceHolder. The target and its member are looked up
 * through the proxy each time they are asked for. copyTransform makes a copy that shares the proxy
 * and offset but gets a transformed surface holder.
 */
namespace com.renvonix.design.server
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;
	using com.renvonix.design.ops;
	using com.renvonix.geometry;
	using com.renvonix.net;
	
	[JavaInterfaces("1;com/renvonix/design/ISweepToGeometryCondition;")]
	public class SweepToGeometryCondition : SweepTerminationCondition, ISweepToGeometryCondition
	{
		private OperationTargetProxy geometryTargetProxy;
		
		private double geometryOffset;
		
		private SurfaceHolder surfaceHolder;
		
		public SweepToGeometryCondition(DesignWorkspace designWorkspace)
			: base(designWorkspace)
		{
			// With this constructor the proxy stays null, so getGeometryMember and
			// getGeometryTarget return null for this instance.
			geometryTargetProxy = null;
			geometryOffset = 0.0;
			surfaceHolder = new SurfaceHolder(designWorkspace);
		}

		public SweepToGeometryCondition(DesignWorkspace designWorkspace, OperationTargetProxy geometryTargetProxy, double geometryOffset)
			: base(designWorkspace)
		{
			this.geometryTargetProxy = null;
			this.geometryOffset = 0.0;
			this.geometryTargetProxy = geometryTargetProxy;
			this.geometryOffset = geometryOffset;
			surfaceHolder = new SurfaceHolder(designWorkspace);
		}

		public SweepToGeometryCondition(DesignWorkspace designWorkspace, OperationTargetProxy geometryTargetProxy, double geometryOffset, SurfaceHolder surfaceHolder)
			: base(designWorkspace)
		{
			this.geometryTargetProxy = null;
			this.geometryOffset = 0.0;
			this.geometryTargetProxy = geometryTargetProxy;
			this.geometryOffset = geometryOffset;
			// The caller's holder is stored as given, not copied; copyTransform uses this
			// constructor to pass in an already transformed holder.
			this.surfaceHolder = surfaceHolder;
		}
		
		public virtual double getGeometryOffset()
		{
			return geometryOffset;
		}
		
		public virtual IDesignMember getGeometryMember()
		{
			if (geometryTargetProxy != null)
			{
				return geometryTargetProxy.getMemberOriginal();
			}
			else
			{
				return null;
			}
		}
		
		public virtual IRemote getGeometryTarget()
		{
			if (geometryTargetProxy != null)
			{
				// The target is resolved from the proxy against this condition's workspace on
				// every call; nothing is cached.
				return geometryTargetProxy.findSimpleTarget(getWorkspace());
			}
			else
			{
				return null;
			}
		}
		
		public virtual OperationTargetProxy getGeometryTargetProxy()
		{
			return geometryTargetProxy;
		}
		
		public virtual SurfaceHolder getSurfaceHolder()
		{
			return surfaceHolder;
		}
		
		public override ISweepTerminationCondition copyTransform(TransformXYZ transform, bool isGeometryPatternInstance)
		{
			// The same proxy object and offset go into the copy; only the surface holder is
			// transformed, and the copy is bound to this instance's owner.
			return new SweepToGeometryCondition((DesignWorkspace)this.getOwner(), geometryTargetProxy, geometryOffset, surfaceHolder.copyTransform(transform, isGeometryPatternInstance));
		}
	}
}
