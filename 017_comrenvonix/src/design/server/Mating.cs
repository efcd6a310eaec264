using System;
namespace com.renvonix.design.server
{
	using Container = com.fenvovio.jgl.Container;
	using ForwardIterator = com.fenvovio.jgl.ForwardIterator;
	using InputIterator = com.fenvovio.jgl.InputIterator;
	using Pair = com.fenvovio.jgl.Pair;
	using Sequence = com.fenvovio.jgl.Sequence;
	using com.renvonix.design.ops;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IMating;")]
	public abstract class Mating:NamedDesignInhabitant, IMating
	{
		public Mating(DesignAssembly assembly, com.renvonix.design.ops.DesignAssemblyOperation operation):base(assembly.getWorkspace())
		{
			obselete = true;
			matingHidden = false;
			previewMating = false;
			this.assembly = assembly;
			this.operation = operation;
		}
		public virtual void  checkStatus()
		{
			operation.checkStatus();
		}
		public override bool canSuppress()
		{
			return true;
		}
		public abstract bool isConstraintMating();
		public abstract bool isInterDesignMating();
		public abstract void  apply(bool evaluate);
		public abstract void  reApply();
		public abstract void  unApply();
		public abstract bool usesInclusion(DesignInclusion inclusion);
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public bool obselete;
		
		private bool matingHidden;
		private DesignAssembly assembly;
		private com.renvonix.design.ops.DesignAssemblyOperation operation;
		private System.String error;
		private bool previewMating;
		public virtual IDesignAssembly getAssembly()
		{
			return assembly;
		}
		public virtual com.fenvovio.jgl.Sequence getErrors()
		{
			// Always one element, which is null when there is no error.
			com.fenvovio.jgl.Sequence tmp = new com.fenvovio.jgl.Array();
			tmp.add(error);
			return tmp;
		}
		public virtual com.fenvovio.jgl.Sequence getInclusionsAndMembers()
		{
			return operation.getInclusionsAndMembers();
		}
		public virtual IDesignAssemblyOperation getOperation()
		{
			return operation;
		}
		public virtual bool hasErrors()
		{
			// Only one error is held at a time.
			return ((error == null)?false:true);
		}
		public virtual bool isApplied()
		{
			// Applied only when the operation executed and the mating is neither hidden nor
			// obsolete.
			return ((!operation.wasExecuted() || isMatingHidden() || isObselete())?false:true);
		}
		public override bool isSuppressed()
		{
			return isSuppressed(assembly.getConfigurationContext().getActiveConfiguration().getId());
		}
		public virtual int getSuppressState()
		{
			bool stateMatch = true;
			bool thisSuppressed = false;
			bool childSuppressed = false;
			DesignConfiguration config = assembly.getConfigurationContext().getActiveConfiguration();
			// config is dereferenced here before the null check below, so a null active
			// configuration throws.
			java.lang.Integer configID = config.getId();
			if (config != null)
			{
				// determine if this mating is suppressed
				if (config.isObjectSuppressed(this) == stateMatch)
					thisSuppressed = true;
				
				// loop though this mating's members checking for supression by
				// proxy and also checking if a member's config has been deleted
				Sequence inclusionsAndMembers = getInclusionsAndMembers();
				com.fenvovio.jgl.ForwardIterator iterator = inclusionsAndMembers.start();
				// The loop stops at the first child cause found; later pairs are not examined.
				while (iterator.hasMoreElements())
				{
					Pair nextInclusionAndMember = (Pair) iterator.get();
					
					// check if mating is suppressed by inclusion
					DesignInclusion inclusion = (DesignInclusion) nextInclusionAndMember.first;
					if (config.isObjectSuppressed(inclusion))
					{
						childSuppressed = true;
						break;
					}
					
					// check if mating is suppressed by member
					Member member = (Member) nextInclusionAndMember.second;
					if (member != null)
					{
						if (member.getWorkspace() == null /* deleted: terminate() detaches a member from its workspace */)
						{
							childSuppressed = true;
							break;
						}
					}
					
					// check if a config was deleted on the member or one of its children
					// example - this delete the config of a part, but not the assembly it
					// resides in.
					if (member != null)
					{
						if (!member.getMemberConfigurationIsAvailable(configID, true))
						{
							childSuppressed = true;
							break;
						}
					}
					
					// advance to next setting in pair
					iterator.advance();
				}
			}
		
			
			// ===================================================================
			// state of this mating relative to parent and child suppression
			// ===================================================================
			if (thisSuppressed && childSuppressed == true)
				return 3;
			else if (thisSuppressed)
				return 1;
			else if (childSuppressed)
				return 2;
			else
				return 0;
		}
		public virtual DesignAssembly getAssemblyLocal()
		{
			return assembly;
		}
		public virtual com.renvonix.design.ops.DesignAssemblyOperation getOperationLocal()
		{
			return operation;
		}
		public virtual bool isObselete()
		{
			return obselete;
		}
		/// <summary>
		/// Same tests as getSuppressState for a given owner configuration, returning as soon as one
		/// cause is found; an unknown configuration means not suppressed.
		/// </summary>
		public virtual bool isSuppressed(java.lang.Integer ownerConfigurationID)
		{
			IDesignConfiguration assemblyConfiguration = assembly.getConfiguration(ownerConfigurationID);
			if (assemblyConfiguration != null)
			{
				// determine if this mating is suppressed
				if (assemblyConfiguration.isObjectSuppressed(this))
					return true;
				
				// loop though this mating's members checking for supression by
				// proxy
				Sequence inclusionsAndMembers = getInclusionsAndMembers();
				com.fenvovio.jgl.ForwardIterator iterator = inclusionsAndMembers.start();
				while (iterator.hasMoreElements())
				{
					Pair nextInclusionAndMember = (Pair) iterator.get();
					
					// check if mating is suppressed by inclusion
					DesignInclusion inclusion = (DesignInclusion) nextInclusionAndMember.first;
					if (assemblyConfiguration.isObjectSuppressed(inclusion))
						return true;
					
					// check if mating is suppressed by member
					Member member = (Member) nextInclusionAndMember.second;
					if (member != null)
					{
						// check if the required member is hidden (i.e. suppressed)
						if (member.getWorkspace() == null /* deleted: terminate() detaches a member from its workspace */)
						{
							return true;
						}
						
						// check if the configuration required by the mating has been
						// removed from the member and its parent design.  This can happen
						// if the configuration that a part's mating references is removed
						// from a part, i.e. removed from the tree.
						if (!member.getMemberConfigurationIsAvailable(ownerConfigurationID, true))
						{
							return true;
						}
					}
					
					// advance to next setting in pair
					iterator.advance();
				}
			}
			
			return false;
		}
		public virtual void  setObselete(bool obseleteFlag)
		{
			obselete = obseleteFlag;
		}
		public virtual void  setError(System.String error)
		{
			this.error = error;
		}
		public virtual void  setOperation(com.renvonix.design.ops.DesignAssemblyOperation operation)
		{
			this.operation = operation;
		}
		public override void  terminate()
		{
			// The operation is terminated before the references are cleared; after this, calls
			// that use operation or assembly fail.
			operation.terminate();
			operation = null;
			assembly = null;
			base.terminate();
		}
		public virtual bool usesInclusion(IDesignInclusion inclusion)
		{
			return usesInclusion((DesignInclusion) inclusion);
		}
		public virtual bool usesProxiedObject(object @object)
		{
			return operation.usesProxiedObject(@object);
		}
		public virtual void  setPreview(bool value)
		{
			previewMating = value;
		}
		public virtual bool isPreviewMating()
		{
			return previewMating;
		}
		[com.ms.vjsharp.cor.JavaFlags(1024)]
		public abstract com.renvonix.utils.Restorer removeFromAssembly();
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  hideMating()
		{
			matingHidden = true;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool targetOutOfDate()
		{
			return operation.targetOutOfDate();
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool isMatingHidden()
		{
			return matingHidden;
		}
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  unhideMating()
		{
			matingHidden = false;
		}
	} //Mating

} //com.renvonix.design.server
