using System;
namespace com.renvonix.design.server
{
	using Container = com.fenvovio.jgl.Container;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using InputIterator = com.fenvovio.jgl.InputIterator;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IInterDesignMating;")]
	public class InterDesignMating:ConstraintMating, IInterDesignMating
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
        public DesignMaster master;
		
		public InterDesignMating(DesignAssembly assembly, com.renvonix.design.ops.MateOperation operation, DesignMaster inputMaster):base(assembly, operation)
		{
			master = inputMaster;
		}
		public override bool isInterDesignMating()
		{
			return true;
		}
		// /////////////////////////////////////////////////////////////////////////////////////
        // Name:           isOutOfDate()
        // Description:    determine if the mating's master has changed
        // Arguments:      none
        // Return Values:  boolean - TRUE if the master design has changed, FALSE otherwise
        // /////////////////////////////////////////////////////////////////////////////////////
		public virtual bool isOutOfDate()
		{
			// A master with no transform is never reported as out of date.
			if (master.getTransform() != null)
			{
				// Any failure while resolving the slave, its workspace or its session is
				// swallowed, and the mating is then reported as up to date.
				try
				{
					DesignInclusion slaveInclusion = master.getInclusion();
					// Uses the configuration that the assembly's active configuration assigns to
					// this inclusion, not the included design's own active one.
					java.lang.Integer configurationID = getAssemblyLocal().getActiveConfiguration().getInclusionConfiguration(slaveInclusion);
					IDesign slave = slaveInclusion.getIncludedDesign();
					DesignWorkspace masterWorkspace = (DesignWorkspace) slave.getOwner();
					IDesignSessionServerOnly masterSession = (IDesignSessionServerOnly) masterWorkspace.getEngineeringSession();
					// The owning session of the included design decides whether the slave changed
					// and updates it.
					return masterSession.updateSlave(master, configurationID);
				}
				catch (System.Exception throwable)
				{
				}
			}
			
			return false;
		}
		public virtual DesignMaster getMaster()
		{
			return master;
		}
		// /////////////////////////////////////////////////////////////////////////////////////
        // Name:           update()
        // Description:    Update the mating: either regenerate from slaves or master mating
        // Arguments:      none
        // Return Values:  none
        // /////////////////////////////////////////////////////////////////////////////////////
		public virtual void  update(bool bWantSilentUpdate)
		{
			IDesignSessionServerOnly masterSession = null;
			DesignInclusion inclusion = master.getInclusion();
			java.lang.Integer inclusionConfiguration = getAssemblyLocal().getActiveConfiguration().getInclusionConfiguration(inclusion);
			
			Design includedDesign = (Design) inclusion.getIncludedDesign(inclusionConfiguration);
			if (!(includedDesign is com.renvonix.design.light.LightPartWorkspace.LightPart))
			{
				// Make sure we're updating against the right
				// configuration.  This was discovered because exiting an assembly
				// workspace could cause an interdesign mating to reupdate and try
				// to use this general update approach.  This is only valid in a
				// limited set of cases (e.g. the mating is at the same level as
				// the update target).
				
				IDesignConfiguration priorConfiguration = includedDesign.getActiveConfiguration();
				// Switches the included design to the inclusion's configuration; the returned flag
				// says whether a switch happened and a restore is needed.
				bool bConfigChanged = includedDesign.setActiveConfiguration((DesignConfiguration) includedDesign.getConfigurationById(inclusionConfiguration), true, null, true, false);
				
				try
				{
					DesignWorkspace inclusionWorkspace = (DesignWorkspace) master.getInclusion().getIncludedDesign().getOwner();
					masterSession = (IDesignSessionServerOnly) inclusionWorkspace.getEngineeringSession();
					// Regeneration and marking dirty sit between begin and end intermediate
					// update; if a step throws, endIntermediateUpdate is not reached.
					masterSession.beginIntermediateUpdate();
					masterSession.regenerateForInterDesignMating(bWantSilentUpdate);
                    masterSession.makeDirtyInternal();
					masterSession.endIntermediateUpdate();
				}
				finally
				{
					// Restores the prior configuration even when regeneration throws, but only if
					// this call changed it.
					if (bConfigChanged)
						includedDesign.setActiveConfiguration((DesignConfiguration) priorConfiguration, true, null, true, false);
				}
			}
		}
		public override bool usesInclusion(DesignInclusion inclusion)
		{
			// Establish if we've actually updated the mate
			// mate operation to geometry related operations
			// if we haven't updated then we need to do this
			// because we don't get called before the solver
			// is updated so we can't proactively update the
			// proxies.
			com.renvonix.design.ops.MateOperation mateOperation = (com.renvonix.design.ops.MateOperation) getOperationLocal();
			// A NullMateOperation is bound to this mating before it is queried.
			if (mateOperation is com.renvonix.design.ops.NullMateOperation)
				mateOperation.setMating(this);
			
			// A null operation counts as not using the inclusion.
			return (mateOperation != null && mateOperation.usesInclusion(inclusion));
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.utils.Restorer removeDependentAssociativity()
		{
			com.renvonix.utils.Restorer slaveRestorer = null;
			if (!(this.getOperation() is com.renvonix.design.ops.NullMateOperation))
			{
				com.renvonix.design.ops.OperationTargetProxy proxy = ((com.renvonix.design.ops.InterDesignOperation)this.getOperation()).getStartProxyFromRemote();
				if (proxy != null && proxy.getProxiedTarget() is IDesignSlave)
				{
					IDesignSlave slaveTarget = (IDesignSlave) proxy.getProxiedTarget();
					// The session is looked up by the slave owner's current version, from the root
					// of the assembly's engineering session.
					IDesignSessionServerOnly target = (IDesignSessionServerOnly) ((DesignSession)getAssemblyLocal().getWorkspace().getEngineeringSession()).getRootSession().getSubSessionForVersion(slaveTarget.getOwner().getCurrentVersion());
					slaveRestorer = target.invalidateSlaveOfProxy(proxy);
				}
			}
			return slaveRestorer;
		}
	} //InterDesignMating

} //com.renvonix.design.server
