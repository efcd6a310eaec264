/*
 * Links a design inclusion, under a Guid, to a target reached through an OperationTargetProxy.
 * Member, target and transform queries go through the proxy. cleanUp and enforceConstraint go
 * through the DesignSession of the workspace that owns the inclusion, to remove the master or to
 * add or remove master matings. The component's workspace follows the inclusion, both at
 * construction and in setInclusion.
 */
namespace com.renvonix.design.server
{
	using System;
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/server/IDesignMaster;")]public class DesignMaster : DesignComponent, IDesignMaster
	{
		private com.renvonix.utils.Guid guid;
		private DesignInclusion inclusion;
		private com.renvonix.design.ops.OperationTargetProxy proxy;
		/// <summary>
		/// A null inclusion gives a null workspace here, and the methods that read the inclusion
		/// need setInclusion to have supplied one first.
		/// </summary>
		public DesignMaster(DesignInclusion inclusion, com.renvonix.utils.Guid guid, com.renvonix.design.ops.OperationTargetProxy proxy) : base((inclusion == null)?null:inclusion.getWorkspace())
		{
			this.guid = guid;
			this.inclusion = inclusion;
			this.proxy = proxy;
		}
		public virtual void  setInclusion(DesignInclusion inclusion)
		{
			this.inclusion = inclusion;
			setWorkspace(inclusion.getWorkspace());
		}
		public virtual void  cleanUp()
		{
			// Finds the session through the workspace that owns the inclusion, removes this master
			// under its Guid, and only then runs the session's design cleanup.
			IDesignInclusion inclusion = getInclusion();
			DesignWorkspace owner = (DesignWorkspace)((DesignInclusion) inclusion).getOwner();
			((DesignSession) owner.getEngineeringSession()).removeMaster(getGuid(), (DesignInclusion) inclusion);
			((DesignSession) owner.getEngineeringSession()).cleanUpDesign();
		}
		public virtual com.renvonix.utils.Guid getGuid()
		{
			com.renvonix.utils.Guid result;
			result = guid;
			return result;
		}
		public virtual IDesignMember getMember()
		{
			IDesignMember result;
			result = proxy.getMemberOriginal();
			return result;
		}
		public virtual IMember getMember(bool returnAny)
		{
			IMember result;
			result = proxy.getMemberOriginal(returnAny);
			return result;
		}
		public virtual com.renvonix.net.IRemote getTarget()
		{
			com.renvonix.net.IRemote result;
			result = proxy.findSimpleTarget(getWorkspace());
			return result;
		}
		public virtual com.renvonix.geometry.TransformXYZ getTransform()
		{
			com.renvonix.geometry.TransformXYZ result;
			com.renvonix.geometry.TransformXYZ transform = proxy.getTransform();
			if (transform != null)
			{
				// Returns the proxy's transform concatenated with the inverses of the inclusion's
				// transform and unit transform, in this array order; it is null when the proxy has
				// no transform.
				int size = 3;
				com.renvonix.geometry.TransformXYZ[] locals = new com.renvonix.geometry.TransformXYZ[size];
				locals[0] = transform;
				locals[1] = inclusion.getTransform().invert();
				locals[2] = inclusion.getUnitTransform().invert();
				result = com.renvonix.geometry.TransformXYZ.newConcatenation(locals);
			}
			else
			{
				result = null;
			}
			return result;
		}
		public virtual com.renvonix.geometry.TransformXYZ getInclusionTransform()
		{
			com.renvonix.geometry.TransformXYZ result;
			result = inclusion.getTransform();
			return result;
		}
		public virtual void  enforceConstraint(object currentProxy, com.renvonix.net.IRemote inputObject, bool createFlag)
		{
			// With createFlag true a master mating is added in the session for the current proxy
			// and input object; with false the matching one is removed. Either way the same call
			// is then passed to the proxied target when that target is an IDesignSlave.
			bool createMating = true;
			IDesignInclusion inclusion = getInclusion();
			DesignWorkspace owner = (DesignWorkspace)((DesignInclusion) inclusion).getOwner();
			if (createFlag == createMating)
			{
				((DesignSession)owner.getEngineeringSession()).newMasterMating((com.renvonix.design.ops.OperationTargetProxy) currentProxy, inputObject, proxy, this);
			}
			else
			{
				((DesignSession)owner.getEngineeringSession()).removeMasterMating(inputObject, proxy, this);
			}
			if (proxy.getProxiedTarget() is IDesignSlave)
			{
				((IDesignSlave) proxy.getProxiedTarget()).enforceConstraint(currentProxy, inputObject, createFlag);
			}
		}
		public virtual DesignInclusion getInclusion()
		{
			DesignInclusion result;
			result = inclusion;
			return result;
		}
		public virtual com.renvonix.design.ops.OperationTargetProxy getProxy()
		{
			com.renvonix.design.ops.OperationTargetProxy result;
			result = proxy;
			return result;
		}
	}
}
