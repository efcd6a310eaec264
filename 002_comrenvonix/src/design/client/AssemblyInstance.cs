/*
 * Keeps the client-side instance tree for one design assembly: a list of InclusionInstance
 * children, each pointing to an included part or sub-assembly, plus per-type counters for
 * generating system mating names. The constructor registers an InclusionSponsor, so the selector's
 * forceAdapter creates InclusionInstance objects owned by this assembly, and findInclusion later
 * retrieves them with findAdapter. updateAll and updateInclusion use that to rebuild or refresh
 * the children, and the collect and update methods recurse through them. initMatingIdMap seeds the
 * counters from existing mating names, and getNextMatingName and updateAssemblyMatingNames consume
 * them when renaming.
 */
using System;
namespace com.renvonix.design.client
{
	using IDesignAssembly = com.renvonix.design.IDesignAssembly;
	using IDesignAssemblyOperation = com.renvonix.design.IDesignAssemblyOperation;
	using IDesignComponent = com.renvonix.design.IDesignComponent;
	using IDesignInclusion = com.renvonix.design.IDesignInclusion;
	using IDesignMateOperation = com.renvonix.design.IDesignMateOperation;
	using IDesignMember = com.renvonix.design.IDesignMember;
	using IDesignSession = com.renvonix.design.IDesignSession;
	using IDesignSessionReplicated = com.renvonix.design.IDesignSessionReplicated;
	using IDesignSubAssemblyMember = com.renvonix.design.IDesignSubAssemblyMember;
    using IEngineeringWorkspace = com.renvonix.engineering.IEngineeringWorkspace;
	using IEngineeringSession = com.renvonix.engineering.IEngineeringSession;
	using IEngineeringSessionReplicated = com.renvonix.engineering.IEngineeringSessionReplicated;
	using Guid = com.renvonix.utils.Guid;
	using IMember = com.renvonix.design.IMember;
	using IMating = com.renvonix.design.IMating;
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using IRemoteNameProducer = com.renvonix.utils.IRemoteNameProducer;
	using RepositoryVersionReference = com.renvonix.repository.RepositoryVersionReference;
    using com.ms.vjsharp.lang;


	public class AssemblyInstance : DesignInstance
	{
		public AssemblyInstance(DesignContext context, InclusionInstance owner, IDesignAssembly assembly) : base(context, owner, assembly)
		{
			this.assembly = assembly;
			com.renvonix.utils.AdapterSelector selector = this.getSelector();
			AssemblyInstance instance = this;
			{
                // Registering for the IDesignInclusion class means any design inclusion passed to
                // this selector's forceAdapter becomes an InclusionInstance with this assembly as
                // its owner. The outer instance and owning assembly arguments are the same object.
                selector.registerSponsor(new com.renvonix.design.client.AssemblyInstance.InclusionSponsor(this, java.lang.Class.FromType(typeof(com.renvonix.design.IDesignInclusion)), context, instance));
			}
		}

		/// <summary>
		/// This method only recurses and adds nothing to subParts at this level. An inclusion with
		/// no included design, or with no available configuration, is skipped together with its
		/// whole subtree.
		/// </summary>
		public override void  collectAllSubParts(com.fenvovio.jgl.Container subParts)
		{
			// need to traverse to the bottom
			com.fenvovio.jgl.ForwardIterator subIterator = inclusions.start();
			while (subIterator.hasMoreElements())
			{
				InclusionInstance subInclusion = (InclusionInstance) subIterator.nextElement();
				DesignInstance subDesign = subInclusion.getIncludedDesign();
				if ((subDesign != null) && subInclusion.isConfigurationAvailable())
				{
					subDesign.collectAllSubParts(subParts);
				}
			}
		}
		
		/// <summary>
		/// Adds a Pair of each reachable part with the configuration id of the inclusion that
		/// includes it, so a part included twice under different configurations yields two pairs.
		/// Nested assemblies are flattened by recursion. Inclusions lacking a design or an
		/// available configuration, and designs of other kinds, contribute nothing.
		/// </summary>
		public virtual void  collectAllSubPartConfigPairs(com.fenvovio.jgl.Container subPartConfigPairs)
		{
			// need to traverse to the bottom
			com.fenvovio.jgl.ForwardIterator subIterator = inclusions.start();
			while (subIterator.hasMoreElements())
			{
				InclusionInstance subInclusion = (InclusionInstance) subIterator.nextElement();
				DesignInstance subDesign = subInclusion.getIncludedDesign();
				if ((subDesign != null) && subInclusion.isConfigurationAvailable())
				{
					if (subDesign is PartInstance)
					{
						java.lang.Integer cId = subInclusion.getDesignConfigurationId();
						com.fenvovio.jgl.Pair pair = new com.fenvovio.jgl.Pair(subDesign, cId);
						subPartConfigPairs.add(pair);
					}
					else if (subDesign is AssemblyInstance)
					{
						((AssemblyInstance) subDesign).collectAllSubPartConfigPairs(subPartConfigPairs);
					}
				}
			}
		}

        /// <summary>
        /// Unlike collectAllSubParts, this descends whether or not the inclusion's configuration is
        /// available. Filtering is left to the two flags, which are passed unchanged to every
        /// level.
        /// </summary>
        public override void collectAllParts(com.fenvovio.jgl.Sequence collectedParts, bool includeSuppressed, bool includeMissingConfigurations)
		{
			// need to traverse to the bottom
			com.fenvovio.jgl.ForwardIterator subIterator = inclusions.start();
			while (subIterator.hasMoreElements())
			{
				InclusionInstance subInclusion = (InclusionInstance) subIterator.nextElement();
				DesignInstance subDesign = subInclusion.getIncludedDesign();
				if (subDesign != null)
				{
					subDesign.collectAllParts(collectedParts, includeSuppressed, includeMissingConfigurations);
				}
			}
		}
		
		/// <summary>
		/// Adds whatever getIncludedDesign returns for each inclusion, null included, and then
		/// descends into nested assemblies. The container ends up holding designs in depth-first
		/// pre-order, not the InclusionInstance objects.
		/// </summary>
		public virtual void  collectAllSubInclusions(com.fenvovio.jgl.Container subInclusions)
		{
			// need to traverse to the bottom
			com.fenvovio.jgl.ForwardIterator subIterator = inclusions.start();
			while (subIterator.hasMoreElements())
			{
				InclusionInstance inclusion = (InclusionInstance) subIterator.nextElement();
				DesignInstance subDesign = inclusion.getIncludedDesign();
				subInclusions.add(subDesign);
				if (subDesign is AssemblyInstance)
				{
					((AssemblyInstance) subDesign).collectAllSubInclusions(subInclusions);
				}
			}
		}
		
		/// <summary>
		/// Counts only direct children, not nested ones.
		/// </summary>
		public virtual int countSubInclusions()
		{
			return inclusions.size();
		}
		
		/// <summary>
		/// Uses findAdapter rather than forceAdapter, so unlike updateInclusion it never creates an
		/// instance for the design inclusion.
		/// </summary>
		public virtual InclusionInstance findInclusion(IDesignInclusion inclusion)
		{
			return (InclusionInstance) getSelector().findAdapter(inclusion);
		}
		
		/**
		* <summary>given a new member, heal by searching for match in active config
		* using the path, finds actual member in current hierarchy  (even if later replaced</summary>
		*/
		public virtual AssemblyInstance findSubAssembly(IDesignSubAssemblyMember member)
		{
			// Each path element is an inclusion Guid taken from the front. It is resolved against
			// the current design of the assembly reached so far, and the walk then descends into
			// that inclusion's instance. For a path A then B, it finds inclusion A here, moves to
			// the assembly A includes, and finds B there. An empty path returns this.
			com.fenvovio.jgl.Sequence path = member.getPath();
			AssemblyInstance thisAssembly = this;
			// go through members of path, traversing current version down the tree in lock-step
			while(!path.isEmpty())
			{
				Guid includeID = (Guid) path.popFront();
				// get current version of the inclusion and use it to find current there and here
				IDesignInclusion designInclusion = thisAssembly.getAssembly().findInclusion(includeID);
				InclusionInstance newInclusion = thisAssembly.findInclusion(designInclusion);
				thisAssembly = (AssemblyInstance) newInclusion.getIncludedDesign();
			}
            return thisAssembly;
		}
		
		public virtual IDesignAssembly getAssembly()
		{
			return this.assembly;
		}
		
		/// <summary>
		/// Passing -1 means no mating is exempt from the clash check, since the mating index in the
		/// loop starts at 0.
		/// </summary>
		public virtual System.String getNextMatingName(int type)
		{
            System.String retVal = getNextMatingName(type, - 1);
			return retVal;
		}
		
		/// <summary>
		/// Starts from the counter stored for the type, or 1 if there is none. It increases the
		/// number until the generated name matches no mating of this assembly other than the one at
		/// currentMatingIndex, which lets a mating keep its own name. Example: a counter of 3, with
		/// names for 3 and 4 already taken, returns the name for 5. The stored value is the number
		/// returned, not the one after it.
		/// </summary>
		public virtual System.String getNextMatingName(int type, int currentMatingIndex)
		{
			AssemblyInstance genThis = this;
			java.lang.Integer itype = new java.lang.Integer(type);
			System.String curString = genThis.findTypeString(type);
			java.lang.Integer ip = (java.lang.Integer) this.matingIdMap.get(itype);
			if (ip == null)
			{
				ip = new java.lang.Integer(1);
			}
			bool notFound = false;
			com.fenvovio.jgl.Sequence matingCollection = assembly.getMatings();
			MatingName m = null;
			string mName;
			while (!notFound)
			{
				m = new MatingName(curString, ip);
				mName = m.getName();
				bool exist = false;
				int indexMating = 0;
				com.fenvovio.jgl.ForwardIterator it = matingCollection.start();
				while (!it.atEnd())
				{
					IMating curmating = (IMating) it.nextElement();
					if ((currentMatingIndex != indexMating) && com.ms.vjsharp.lang.StringImpl.equals(mName, curmating.getName()))
					{
						exist = true;
						break;
					}
					indexMating++;
				}
				if (!exist)
				{
					notFound = true;
					break;
				}
				ip = new java.lang.Integer(ip.intValue() + 1);
			} // while(!notFound)
			this.matingIdMap.put(itype, ip);
			return m.getName();
		}
		
		/// <summary>
		/// An assembly has no design member of its own, so callers always receive null here.
		/// </summary>
		public override IDesignMember getMember()
		{
			return null;
		}
		
		/*
		* Needed to support transformation of members in subassembly 
		*/
		public override IMember getMember(bool returnAny)
		{
		    IMember retVal;

            // Only a non-current instance that is asked for any member gets one. It is a
            // sub-assembly member built on the current version of the lowest common assembly's
            // owner, using the Guid path from this instance to that assembly. In every other case
            // the result is null.
            if (returnAny && !isCurrent())
            {
                AssemblyInstance lca = getContext().findLowestCommonAssembly(this, getContext().getCurrentDesign());
                com.fenvovio.jgl.Sequence path = getContext().findGuidPath(this, lca);
                if (lca != null)
                {
                    IDesignSubAssemblyMember subMember = getContext().getRootSession().newDesignSubAssemblyMember(lca.getAssembly().getOwner().getCurrentVersion(), path);
                    retVal = subMember;
                }
                else
                    retVal = null; /* no member for sub-assemblies that are not current or dedicated */
            }
            else
                retVal = null; /* no member for sub-assemblies that are not current or dedicated */

            return retVal;
		}

		public virtual com.fenvovio.jgl.Sequence getSubInclusions()
		{
			return (com.fenvovio.jgl.Sequence) this.inclusions.MemberwiseClone();
		}
		
		/// <summary>
		/// Pattern inclusions are left out, and the result is a new Array rather than the instance
		/// list itself.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getDisplayableSubInclusions()
		{
			com.fenvovio.jgl.Sequence list = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator iter = inclusions.start();
			while (!iter.atEnd())
			{
				InclusionInstance inclusion = (InclusionInstance) iter.nextElement();
				if (inclusion.getInclusion().isPatternInclusion() == true)
					continue;
				list.add(inclusion);
			}
			return list;
		}
		
		/// <summary>
		/// Uses the owning inclusion's transform when there is one. A dedicated root assembly takes
		/// the transform of the last edited design, and any other root gets the identity transform.
		/// </summary>
		public override TransformXYZ getTransform()
		{
			bool checkThis = true;
			TransformXYZ retVal;
			if (this.getOwner() != null)
			{
				retVal = this.getOwner().getTransform();
			}
			else if (this.isDedicatedAssembly() == checkThis)
			{
				retVal = getContext().getLastEditedDesign().getTransform();
			}
			else
			{
				retVal = TransformXYZ.IDENTITY_TRANSFORM;
			}
			return retVal;
		}
		
		public override bool isAssembly()
		{
			return true;
		}
		
		/// <summary>
		/// A dedicated assembly reports its owner's original version instead of the version the
		/// base class gives.
		/// </summary>
		public override RepositoryVersionReference getVersion()
		{
			RepositoryVersionReference retVal;
			if (!isDedicatedAssembly())
			{
				retVal = base.getVersion();
			}
			else
			{
			    retVal = assembly.getOwner().getOriginalVersion();
			}
			return retVal;
		}
		
		public override bool isDedicatedAssembly()
		{
			return assembly.isDedicatedAssembly();
		}
		
		/// <summary>
		/// Children receive the value the base call returns, not the requested flag, so whatever
		/// the base decides is propagated down the whole tree.
		/// </summary>
		public override bool setPartOfCurrentEdit(bool currentEditFlag)
		{
			bool current = base.setPartOfCurrentEdit(currentEditFlag);
			com.fenvovio.jgl.ForwardIterator iter = inclusions.start();
			while (!iter.atEnd())
			{
				InclusionInstance inclusion = (InclusionInstance) iter.nextElement();
				DesignInstance design = inclusion.getIncludedDesign();
				if (design != null)
				{
					design.setPartOfCurrentEdit(current);
				}
			}
			return current;
		}
		
		/// <summary>
		/// Visible when at least one collected part has a member that reports itself visible. An
		/// assembly with no reachable parts counts as visible, while one whose parts all lack a
		/// visible member does not.
		/// </summary>
		public override bool isVisible()
		{
			com.fenvovio.jgl.Sequence parts = new com.fenvovio.jgl.Array();
			collectAllSubParts(parts);
			com.fenvovio.jgl.ForwardIterator pi = parts.start();
			while (!pi.atEnd())
			{
				PartInstance part = (PartInstance) pi.nextElement();
				IDesignMember idm = part != null ? part.getMember() : null;
				if (idm != null && part != null && idm.isVisible())
					return true;
			}
			return parts.isEmpty();
		}
		
		/// <summary>
		/// Renames only system-assigned names in the old format whose operation is a mate
		/// operation. Each new name comes from getNextMatingName, so the per-type counters advance.
		/// When the flag is set, matings that are not inter-design are skipped.
		/// </summary>
		public virtual void updateAssemblyMatingNames(bool updateOnlyInterDesignMatings)
		{
			IDesignSession editSession = getContext().getCurrentSession();
			
			/* must do this in case this assembly is mixed with design edit, in which case the edit changes must be
			* ignored and local changes must be observed: the active session is set to currentSession */
			editSession.startRecordingAndObserving();
			
			com.fenvovio.jgl.Sequence matings = assembly.getMatings();
			com.fenvovio.jgl.ForwardIterator it = matings.start();
			while (!it.atEnd())
			{
				IMating mating = (IMating) it.nextElement();
				if (updateOnlyInterDesignMatings && (!mating.isInterDesignMating()))
					continue;
				
				System.String name = mating.getName();
				MatingName mn = new MatingName(name);
				
				// if the name is system-assigned, try to update it
				if (mn.isSystemName() && mn.isOldFormat())
				{
					IDesignAssemblyOperation operation = mating.getOperation();
					if (operation is IDesignMateOperation)
					{
						int type = ((IDesignMateOperation) operation).getType();
						System.String newName = getNextMatingName(type);
						// The rename goes through the edit session that started recording above,
						// cast to the engineering replicated interface that provides setName.
						IDesignSessionReplicated ssn = editSession;
						((IEngineeringSessionReplicated) ssn).setName(mating, newName);
					}
				} // if(mn.isSystemName && mn.isOldVersion())
			} // while it
			editSession.stopRecordingAndObserving();
		}

		/// <summary>
		/// Child inclusions are terminated before the list is cleared, because clearing first would
		/// drop the only references to them here. The design reference is released last, after the
		/// base terminate.
		/// </summary>
		public override void  terminate()
		{
			com.fenvovio.jgl.ForwardIterator it = inclusions.start();
			while (!it.atEnd())
			{
				InclusionInstance instance = (InclusionInstance) it.nextElement();
				instance.terminate();
			}
			inclusions.clear();
			base.terminate();
			
			assembly = null;
		}

		/// <summary>
		/// Removes the instance from this list and then cleans up what it included. For a
		/// sub-assembly, each inclusion of its design is removed from the sub-assembly instance
		/// recursively. For a part, the part is removed from the context. An inclusion with no
		/// instance here is ignored.
		/// </summary>
		public virtual void  removeInclusion(IDesignInclusion source)
		{
			InclusionInstance designInclusion = findInclusion(source);
			if (designInclusion != null)
			{
				inclusions.remove(designInclusion);
				DesignInstance design = designInclusion.getIncludedDesign();
				if (design != null)
				{
					if (design.isAssembly())
					{
						// it is an assy that was instanced - clean its subtree
						IDesignAssembly member = (IDesignAssembly) design.getDesign();
						com.fenvovio.jgl.ForwardIterator it = member.getInclusions().start();
						while (!it.atEnd())
						{
							IDesignInclusion child = (IDesignInclusion) it.nextElement();
							((AssemblyInstance) design).removeInclusion(child);
						}
					}
					else
					{
						getContext().removePart((PartInstance) design);
					}
				}
			}
		}

		/// <summary>
		/// The base update runs first. Then, unless the configuration is missing, the children are
		/// either rebuilt from the design's inclusions or updated in place.
		/// </summary>
		public override void  updateAll(java.lang.Integer assemblyConfigurationID, bool inputSuppression, bool isPartOfCurrent, bool forceUpdate, DesignContext.ChangeRecorder changeRecorder)
		{
			// get the active config if the current active is this instance - it changed
			if ((getContext().getCurrentDesign() == this))
			{
				assemblyConfigurationID = getDesign().getActiveConfiguration().getId();
			}
			base.updateAll(assemblyConfigurationID, inputSuppression, isPartOfCurrent, forceUpdate, changeRecorder);

			if (isMissingConfiguration())
			{
				// only clean subtree has clean input inclusion if we have a clean input member and config
			}
			else
			{
				// The part-of-current-edit state is read after the base update, so the children
				// get the state that call left.
				bool currentState = this.isPartofCurrentEdit();
				// Rebuilding happens when forceUpdate is set, when the change recorder is not
				// available, or when it asks for inclusions to be reinitialized.
				bool clean = (forceUpdate == true)?forceUpdate:(!changeRecorder.isAvailable() || (changeRecorder.reinitializeInclusions() == true));
				if (clean)
				{
					// clear out instances
					inclusions.clear();
					// add new clean instances inputSuppression)
					com.fenvovio.jgl.Sequence sourceList = assembly.getInclusions();
					com.fenvovio.jgl.ForwardIterator it = sourceList.start();
					while (!it.atEnd())
					{
						IDesignInclusion include = (IDesignInclusion) it.nextElement();
						this.updateInclusion(include, assemblyConfigurationID, inputSuppression, currentState, forceUpdate, changeRecorder);
					}
					// The context is told about this sub-assembly only on the rebuild path, not on
					// the in-place update below.
					getContext().addSubAssembly(this);
				}
				else
				{
					com.fenvovio.jgl.ForwardIterator i = inclusions.start();
					while (!i.atEnd())
					{
						InclusionInstance inclusion = (InclusionInstance) i.nextElement();
						inclusion.update(assemblyConfigurationID, inputSuppression, currentState, forceUpdate, changeRecorder);
					}
				}
			}
		}
		
		/// <summary>
		/// The base configurations are updated before any child. Null entries and inclusions
		/// without an included design are skipped.
		/// </summary>
		public override void  updateConfigurations()
		{
			base.updateConfigurations();
			com.fenvovio.jgl.ForwardIterator it = inclusions.start();
			while (it.hasMoreElements())
			{
				InclusionInstance instance = (InclusionInstance) it.nextElement();
				if (instance != null)
				{
					DesignInstance thisDesign = instance.getIncludedDesign();
					if (thisDesign != null)
					{
						thisDesign.updateConfigurations();
					}
				}
			}
		}
		
		public virtual void  updateInclusion(IDesignInclusion source, java.lang.Integer assemblyConfigurationID, bool inputSuppression, bool isPartOfCurrent, bool forceUpdate, DesignContext.ChangeRecorder changeRecorder)
		{
            // forceAdapter returns the instance registered for this design inclusion, creating one
            // through InclusionSponsor when none exists.
            InclusionInstance instance = (InclusionInstance)getSelector().forceAdapter(source);
			// The contains check keeps the list free of duplicates, and the cache is cleared only
			// when an instance joins the list. The update below runs in both cases.
			if (!inclusions.contains(instance))
			{
				instance.clearInclusionCache();
				inclusions.add(instance);
			}
			instance.update(assemblyConfigurationID, inputSuppression, isPartOfCurrent, forceUpdate, changeRecorder);
		}
		
		/// <summary>
		/// If counters already exist, only old-format inter-design names are renamed. Otherwise
		/// each counter is set to one above the highest index among new-format system names of that
		/// mate type, or to 1 when there are none. For example, align names with indices 1 and 3
		/// give 4. Every old-format system name is then renamed from those counters.
		/// </summary>
		public virtual void  initMatingIdMap()
		{
			// update for this this assembly
			com.fenvovio.jgl.Sequence scMatings = assembly.getMatings();
			com.fenvovio.jgl.HashMap matingmap = this.matingIdMap;
			if (!matingmap.isEmpty())
			{
				this.updateAssemblyMatingNames(true);
				return ;
			}
			int maxMate = 1;
			int maxAlign = 1;
			int maxAngle = 1;
			int maxOrient = 1;
			int maxTangent = 1;
			int maxInter = 1;
			com.fenvovio.jgl.ForwardIterator matingit = scMatings.start();
			while (!matingit.atEnd())
			{
				IMating mating = (IMating) matingit.nextElement();
				System.String name = mating.getName();
				MatingName mn = new MatingName(name);
				// User names and old-format names are ignored here, so they never raise a counter.
				if (mn.isSystemName() && (!mn.isOldFormat()))
				{
					int index = mn.getIndex();
					if (mating.getOperation() is IDesignMateOperation)
					{
						int mtype = ((IDesignMateOperation) mating.getOperation()).getType();
						switch (mtype)
						{
                            case 4: // align
								if (index >= maxAlign)
									maxAlign = index + 1;
								break;
							
                            case 8: // angle
								if (index >= maxAngle)
									maxAngle = index + 1;
								break;
							
							case 2: // orient
								if (index >= maxOrient)
									maxOrient = index + 1;
								break;
							
							case 16: // tangent
								if (index >= maxTangent)
									maxTangent = index + 1;
								break;
							
							case 111: // inter-design mate
								if (index >= maxInter)
									maxInter = index + 1;
								break;
							
							case 1: // mate
								if (index >= maxMate)
									maxMate = index + 1;
								break;
						} // switch mtype
					} // if matingit instanceOf AssMating
				} // if mn.systemname
			} // while(matingit...
			matingmap.put(new java.lang.Integer(4), new java.lang.Integer(maxAlign));
			matingmap.put(new java.lang.Integer(8), new java.lang.Integer(maxAngle));
			matingmap.put(new java.lang.Integer(1), new java.lang.Integer(maxMate));
			matingmap.put(new java.lang.Integer(111), new java.lang.Integer(maxInter));
			matingmap.put(new java.lang.Integer(2), new java.lang.Integer(maxOrient));
			matingmap.put(new java.lang.Integer(16), new java.lang.Integer(maxTangent));
			this.updateAssemblyMatingNames(false);
		}
		
		/// <summary>
		/// Maps a boxed mating type code to the next index to try for that type. Types 98 and 99
		/// are never seeded, so getNextMatingName starts them at 1.
		/// </summary>
		private com.fenvovio.jgl.HashMap matingIdMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Holds the InclusionInstance children; after a rebuild their order follows the design's
		/// inclusion list.
		/// </summary>
		private com.fenvovio.jgl.Array inclusions = new com.fenvovio.jgl.Array();
		
		private IDesignAssembly assembly;
		
		/// <summary>
		/// Returns null for any type code not listed below.
		/// </summary>
		private System.String findTypeString(int type)
		{
			System.String curString = null;
			switch (type)
			{
				
                case 4: // align
					curString = com.ms.vjsharp.lang.StringImpl.createString(MatingName.alignString);
					break;
				
                case 8: // angle
					curString = com.ms.vjsharp.lang.StringImpl.createString(MatingName.angleString);
					break;
				
				case 2: // orient
					curString = com.ms.vjsharp.lang.StringImpl.createString(MatingName.orientString);
					break;
				
				case 16: // tangent
					curString = com.ms.vjsharp.lang.StringImpl.createString(MatingName.tangentString);
					break;
				
				case 111: // inter-design mate
					curString = com.ms.vjsharp.lang.StringImpl.createString(MatingName.interDesignString);
					break;
				
				case 99: // linear component pattern
					curString = com.ms.vjsharp.lang.StringImpl.createString(MatingName.linearComponentPatternString);
					break;
				
				case 98: // circular component pattern
					curString = com.ms.vjsharp.lang.StringImpl.createString(MatingName.circularComponentPatternString);
					break;
				
				case 1: // mate
					curString = com.ms.vjsharp.lang.StringImpl.createString(MatingName.mateString);
					break;
			}
			return curString;
		}
		//--------------
		// Inner Classes
		//--------------

		/**
		* specialize factory methods for context 
		*/
		[com.ms.vjsharp.cor.JavaFlags(32)]
			[com.ms.vjsharp.cor.InnerAttribute]
		public class InclusionSponsor : com.renvonix.utils.FactorySponsor
		{
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private AssemblyInstance outerInstance;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly DesignContext context;
			
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly AssemblyInstance owningAssembly;
			
			public override System.Object newInstance(System.Object argument)
			{
				// Each new adapter is tied to the context and owning assembly captured at
				// construction, and it wraps the design inclusion passed in as the argument.
				return new InclusionInstance(context, owningAssembly, (IDesignInclusion) argument);
			}
			
			public InclusionSponsor(AssemblyInstance outerInstance, java.lang.Class sponsoredClass, DesignContext context, AssemblyInstance owningAssembly) : base(sponsoredClass)
			{
				this.outerInstance = outerInstance;
				if (outerInstance == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(outerInstance);
				}
				this.context = context;
				this.owningAssembly = owningAssembly;
			}

			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
                System.Object retVal = base.MemberwiseClone();
				return retVal;
			}

            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}   // CLASS com.renvonix.design.client.AssemblyInstance.InclusionSponsor
	} // CLASS AssemblyInstance
}
