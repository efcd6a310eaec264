/*
 * Holds one exploded view of a design assembly: a map from each design member to its exploded-view
 * info holder (transform, trail definition, visibility, owner step), and an ordered list of steps
 * that group those holders, where a step's position in the list is its step number. Members come
 * in through the constructors, addMember and updateExplodedView. Steps come in through addStep,
 * insertSteps, setStepsSequence, onTrailDefinitionChanged and mergeSteps. Holders and steps point
 * back to this view through setOwnerView, so a view built from another one re-points cloned
 * holders to itself. cleanupMembers prunes members that the owning assembly no longer lists, along
 * with their owner steps.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.server
{
	[JavaInterfaces("1;com/renvonix/design/IAssemblyExplodedView;")]
	public class AssemblyExplodedView : NamedDesignComponent, IAssemblyExplodedView
	{
		public static double EXPAND_FACTOR;

		/// <summary>
		/// View-wide trail flag, read and written only through the global accessors; per-member
		/// trail visibility is set separately by setTrailVisibility.
		/// </summary>
		private bool trailVisibility = true;
		/// <summary>
		/// Localized prefix for default step names, built once per view and used by
		/// getNextDefaultStepName.
		/// </summary>
		private readonly string EXPLODED_STEP = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_EXPLODED_STEP");
		/// <summary>
		/// Identity returned by getId. The two content constructors give it a new GUID; the
		/// workspace-only constructor leaves it null until setId is called.
		/// </summary>
		private com.renvonix.utils.Guid configId;
		/// <summary>
		/// Keys are DesignMember objects and values are their DesignMemberExplodedViewInfoHolder.
		/// The addMember overloads check or remove an existing key before adding, so a member keeps
		/// a single holder.
		/// </summary>
		private com.fenvovio.jgl.HashMap memberToConfigMap = new com.fenvovio.jgl.HashMap(true);
		/// <summary>
		/// Ordered steps; the index of a step here is its step number for getStepNumber and
		/// getStepInfoHolder(int).
		/// </summary>
		private com.fenvovio.jgl.SList explodedStepInfoHolderList = new com.fenvovio.jgl.SList();
		private bool autoExploded = false;
		/// <summary>
		/// Bare view with no name, no id and no members, for callers that fill it in afterwards.
		/// </summary>
		public AssemblyExplodedView(DesignWorkspace workspace) : base(workspace)
		{
		}

		/// <summary>
		/// A null memberList gives a named view with no members; otherwise each member gets a
		/// default holder owned by this view.
		/// </summary>
		public AssemblyExplodedView(DesignWorkspace workspace, com.fenvovio.jgl.Sequence memberList, string name) : base(workspace)
		{
            this.setName(name);
			this.configId = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
			if (memberList != null)
			{
				com.fenvovio.jgl.ForwardIterator memberIterator = memberList.start();
				while (!memberIterator.atEnd())
				{
					DesignMember m = (DesignMember)memberIterator.nextElement();
					DesignMemberExplodedViewInfoHolder inputMemberConfig = new DesignMemberExplodedViewInfoHolder(m);
					this.memberToConfigMap.@add(m, inputMemberConfig);
					inputMemberConfig.setOwnerView(this);
				}
			}
		}

		/// <summary>
		/// Copy constructor: with a null source the view only gets a new id. Otherwise it takes the
		/// source's flags, clones of its member holders and copies of its steps.
		/// </summary>
		public AssemblyExplodedView(DesignWorkspace workspace, AssemblyExplodedView sourceExplodedView) : base(workspace)
		{
			this.configId = com.renvonix.os.OSAdapter.getSingleton().createNewGuid();
			if (sourceExplodedView != null)
			{
				this.setName(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_COPY_OF_0", sourceExplodedView.getName()));
				this.setGlobalTrailVisibility(sourceExplodedView.getGlobalTrailVisibility());
				this.setAutoExploded(sourceExplodedView.isAutoExploded());
				java.util.Enumeration e = sourceExplodedView.getAllMemberInfoHolders();
				while (e.hasMoreElements())
				{
					// The clone is re-registered through addMember, which makes this view its
					// owner and leaves the source holder's owner unchanged.
					DesignMemberExplodedViewInfoHolder memberInfoHolder = (DesignMemberExplodedViewInfoHolder)((DesignMemberExplodedViewInfoHolder)e.nextElement()).MemberwiseClone();
					this.addMember(memberInfoHolder.getMemberLocal(), memberInfoHolder);
				}
				// Steps come from getAllStepInfoHoldersCopy, so the new view never shares a step
				// object with the source. addStep then drops any copy that isEqualTo a step
				// already added.
				com.fenvovio.jgl.Sequence stepInfoHolderList = sourceExplodedView.getAllStepInfoHoldersCopy();
				if (stepInfoHolderList != null && stepInfoHolderList.size() > 0)
				{
					int sizeSrc = 0;
					sizeSrc = stepInfoHolderList.size();
					for (int i = 0; i < sizeSrc; i++)
					{
						ExplodedStepInfoHolder stepInfoHolder = null;
						stepInfoHolder = (ExplodedStepInfoHolder)stepInfoHolderList.at(i);
						this.addStep(stepInfoHolder);
					}
				}
			}
		}

		/// <summary>
		/// Replaces any holder already stored for the member, then claims the new holder for this
		/// view.
		/// </summary>
		public virtual void addMember(DesignMember inputMember, DesignMemberExplodedViewInfoHolder inputMemberConfig)
		{
			this.memberToConfigMap.@remove(inputMember);
			this.memberToConfigMap.@add(inputMember, inputMemberConfig);
			inputMemberConfig.setOwnerView(this);
			return;
		}

		/// <summary>
		/// Does nothing if the member already has a holder, so an existing transform or trail is
		/// never overwritten with a default one.
		/// </summary>
		public virtual void addMember(DesignMember inputMember)
		{
			if (this.memberToConfigMap.@get(inputMember) != null)
			{
				return ;
			}
			DesignMemberExplodedViewInfoHolder inputMemberConfig = new DesignMemberExplodedViewInfoHolder(inputMember);
			this.memberToConfigMap.@add(inputMember, inputMemberConfig);
			inputMemberConfig.setOwnerView(this);
			return;
		}

		/// <summary>
		/// A null step is ignored. The list is created if it is missing, and the step is appended
		/// only when checkIfStepExists finds no step that isEqualTo it.
		/// </summary>
		public virtual void addStep(ExplodedStepInfoHolder stepInfoHolder)
		{
			AssemblyExplodedView self = this;
			if (stepInfoHolder == null)
			{
				return ;
			}
			if (this.explodedStepInfoHolderList == null)
			{
				this.explodedStepInfoHolderList = new com.fenvovio.jgl.SList();
			}
			// One-element array used as an out parameter by checkIfStepExists; addStep does not
			// read the match it receives.
			ExplodedStepInfoHolder[] ownerInTheList = null;
			int arraySize = 1;
			if (arraySize >= 0)
			{
				ownerInTheList = new ExplodedStepInfoHolder[arraySize];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			if (!self.checkIfStepExists(stepInfoHolder, ownerInTheList))
			{
				this.explodedStepInfoHolderList.pushBack(stepInfoHolder);
			}
			ownerInTheList = null;
			return ;
		}

		/// <summary>
		/// Puts back steps as (step number, step) pairs, each at its number; a step already in the
		/// view is left where it is.
		/// </summary>
		public virtual void insertSteps(com.fenvovio.jgl.Sequence indexedSteps)
		{
			// Works on a copy of the current order, then installs the result through
			// setStepsSequence, so the list is replaced only after every insertion is done.
			com.fenvovio.jgl.Array steps = new com.fenvovio.jgl.Array();
			for (int i = 0; this.explodedStepInfoHolderList != null && i < this.explodedStepInfoHolderList.size(); i++)
			{
				steps.add(this.explodedStepInfoHolderList.at(i));
			}
			// The pairs are walked by ascending number, so each insertion sees the lower-numbered
			// ones already placed. With current steps [A,B,C] and pairs (2,X),(0,Y): Y goes to 0
			// giving [Y,A,B,C], then X goes to 2 giving [Y,A,X,B,C]. Taken in the other order, X
			// would end up at 3.
			com.fenvovio.jgl.OrderedMap byNumber = new com.fenvovio.jgl.OrderedMap();
			for (int i = 0; i < indexedSteps.size(); i++)
			{
				com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)indexedSteps.at(i);
				byNumber.put(pair.first, pair.second);
			}
			for (com.fenvovio.jgl.ForwardIterator it = byNumber.start(); !it.atEnd(); it.advance())
			{
				com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)it.get();
				if (steps.indexOf(pair.second) < 0)
				{
					// A number past the end is clamped to the size, so (9,Z) on a three-step list
					// appends Z.
					steps.insert(java.lang.Math.min(((java.lang.Integer)pair.first).intValue(), steps.size()), pair.second);
				}
			}
			setStepsSequence(steps);
		}

		/// <summary>
		/// Only takes the step out of the list; the members' owner step is not cleared here.
		/// </summary>
		public virtual void removeStepInfoHolder(ExplodedStepInfoHolder stepInfoHolder)
		{
			if (this.explodedStepInfoHolderList != null)
			{
				this.explodedStepInfoHolderList.remove(stepInfoHolder);
			}
		}

		/// <summary>
		/// A changed trail moves its member: the member's place in the view is computed again. A
		/// member with a trail that is not yet owned by the given step joins it; with no step given
		/// it joins a new step, named by getNextDefaultStepName and added to the view.
		/// </summary>
		public virtual void onTrailDefinitionChanged(DesignMemberExplodedViewInfoHolder memberInfoHolder, ExplodedStepInfoHolder step)
		{
			// The member joins a step only when it has a trail and is not already in the given
			// step; otherwise only the view update below runs.
			if (memberInfoHolder.getTrailDefinitionLocal() != null && (step == null || step != memberInfoHolder.getOwnerStep()))
			{
				if (step == null)
				{
					// The new step holds just this member; with three steps already present it is
					// named from the prefix and 4, unless that name is taken.
					step = new ExplodedStepInfoHolder(new com.fenvovio.jgl.Array(1, memberInfoHolder), this.getNextDefaultStepName(), null);
					this.addStep(step);
				}
				else
				{
					step.addDesignMemberExplodedViewInfoHolder(memberInfoHolder);
				}
				memberInfoHolder.setOwnerStep(step);
			}
			// updateExplodedView hides every holder and then shows only the ones it is given, so
			// after this call this member is the only visible one.
			updateExplodedView(new com.fenvovio.jgl.Array(1, memberInfoHolder.getMember()));
		}

		/// <summary>
		/// Finds each named step by name and builds one step from them. It takes the name of the
		/// earliest step, the joined descriptions and all of their members, and points those
		/// members' owner step at it. The old steps leave the list and the merged step is appended
		/// at the end. Merging b and d in [a,b,c,d] gives [a,c,b'].
		/// </summary>
		public virtual void mergeSteps(string[] stepsToBeMerged)
		{
			AssemblyExplodedView self = this;
			if (stepsToBeMerged == null || stepsToBeMerged.Length <= 0 || this.explodedStepInfoHolderList == null || this.explodedStepInfoHolderList.size() <= 0)
			{
				return ;
			}
			// stepCounts[i] receives the list index of stepsToBeMerged[i], and min receives the
			// lowest of those indexes.
			int mergeCount = stepsToBeMerged.Length;
			int[] stepCounts = null;
			if (mergeCount >= 0)
			{
				stepCounts = new int[mergeCount];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			int min = 10000;
			for (int i = 0; i < stepsToBeMerged.Length; i++)
			{
				string stepName = stepsToBeMerged[i];
				for (int j = 0; j < self.explodedStepInfoHolderList.size(); j++)
				{
					IExplodedStepInfoHolder expStepInfo_0 = null;
					expStepInfo_0 = (IExplodedStepInfoHolder)self.explodedStepInfoHolderList.at(j);
					if (com.ms.vjsharp.lang.StringImpl.compareTo(expStepInfo_0.getStepName(), stepName) == 0)
					{
						stepCounts[i] = j;
						if (j < min)
						{
							min = j;
						}
						break;
					}
				}
			}
			ExplodedStepInfoHolder minStepInfo = null;
			minStepInfo = (ExplodedStepInfoHolder)self.explodedStepInfoHolderList.at(min);
			ExplodedStepInfoHolder mergedStepInfo = null;
			mergedStepInfo = new ExplodedStepInfoHolder();
			mergedStepInfo.setStepName(minStepInfo.getStepName());
			com.fenvovio.jgl.Array sortedStepArray = new com.fenvovio.jgl.Array();
			for (int j = 0; j < stepsToBeMerged.Length; j++)
			{
				sortedStepArray.pushBack(new java.lang.Integer(stepCounts[j]));
			}
			// Sorts the indexes in ascending order, so descriptions are joined in list order and
			// the removal loop below can shift its offsets correctly.
			com.fenvovio.jgl.algorithms.Sorting.sort(sortedStepArray, new AssemblyExplodedView.StepIndexComparator(this));
			// Setting the description
			string mergedDescription = com.ms.vjsharp.lang.StringImpl.createString();
			com.fenvovio.jgl.ForwardIterator sortedIterator = sortedStepArray.start();
			while (!sortedIterator.atEnd())
			{
				int index = ((java.lang.Integer)sortedIterator.nextElement()).intValue();
				ExplodedStepInfoHolder tempStepInfo = null;
				tempStepInfo = (ExplodedStepInfoHolder)self.explodedStepInfoHolderList.at(index);
				if (tempStepInfo.getStepDescription() != null && com.ms.vjsharp.lang.StringImpl.length(tempStepInfo.getStepDescription()) > 0)
				{
					// Each non-empty description is followed by the "-----" separator; empty or
					// null descriptions are skipped.
					mergedDescription = new java.lang.StringBuffer().append(mergedDescription).append(tempStepInfo.getStepDescription()).append("-----").ToString();
				}
			}
			mergedStepInfo.setStepDescription(mergedDescription);
			mergedStepInfo.setOwnerView(minStepInfo.getOwnerView());
			// Setting the members;
			com.fenvovio.jgl.Sequence memberInfoHolderList_1 = null;
			for (int i = 0; i < stepsToBeMerged.Length; i++)
			{
				ExplodedStepInfoHolder tempStepInfoHolder = null;
				tempStepInfoHolder = (ExplodedStepInfoHolder)self.explodedStepInfoHolderList.at(stepCounts[i]);
				memberInfoHolderList_1 = tempStepInfoHolder.getDesignMemberExplodedViewInfoHolders();
				for (int k = 0; k < memberInfoHolderList_1.size(); k++)
				{
					mergedStepInfo.addDesignMemberExplodedViewInfoHolder((DesignMemberExplodedViewInfoHolder)memberInfoHolderList_1.at(k));
					((DesignMemberExplodedViewInfoHolder)memberInfoHolderList_1.at(k)).setOwnerStep(mergedStepInfo);
				}
			}
			// Each removal shifts later elements down by one, so the k-th removal subtracts k.
			// Sorted indexes 1 and 3 remove index 1, then 3-1=2.
			int counter = 0;
			for (int i = 0; i < sortedStepArray.size(); i++)
			{
				self.explodedStepInfoHolderList.@remove(((java.lang.Integer)sortedStepArray.at(i)).intValue() - counter);
				counter++;
			}
			// The merged step goes to the end of the list, not to the position of the earliest
			// merged step.
			self.explodedStepInfoHolderList.pushBack(mergedStepInfo);
			return ;
		}

		/// <summary>
		/// Orders boxed step indexes ascending by int value for the sort in mergeSteps; execute
		/// does not read the outer view.
		/// </summary>
		[JavaFlags(32), JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;"), InnerAttribute]
		public class StepIndexComparator : com.fenvovio.jgl.BinaryPredicate
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private AssemblyExplodedView outerView;
			public virtual bool execute(object first, object second)
			{
				java.lang.Integer stepCount_0 = (java.lang.Integer)first;
				java.lang.Integer stepCount_1 = (java.lang.Integer)second;
				return stepCount_0.intValue() < stepCount_1.intValue();
			}

			public StepIndexComparator(AssemblyExplodedView a)
			{
				this.outerView = a;
				if (a == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
				}
				return ;
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Matches by step name rather than by object, and returns the zero-based index or -1 when
		/// the list is empty, the step is null or no name matches.
		/// </summary>
		public virtual int getStepNumber(ExplodedStepInfoHolder stepInfoHolder)
		{
			if (this.explodedStepInfoHolderList == null || this.explodedStepInfoHolderList.size() <= 0 || stepInfoHolder == null)
			{
				return -1;
			}
			for (int i = 0; i < this.explodedStepInfoHolderList.size(); i++)
			{
				ExplodedStepInfoHolder expStep = (ExplodedStepInfoHolder)this.explodedStepInfoHolderList.at(i);
				if (com.ms.vjsharp.lang.StringImpl.compareTo(expStep.getStepName(), stepInfoHolder.getStepName()) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns null for an empty list or an index outside 0 to size-1, instead of throwing.
		/// </summary>
		public virtual IExplodedStepInfoHolder getStepInfoHolder(int serialNumber)
		{
			if (this.explodedStepInfoHolderList == null || this.explodedStepInfoHolderList.size() <= 0)
			{
				return null;
			}
			int sizeOfList = this.explodedStepInfoHolderList.size();
			if (serialNumber < 0 || serialNumber >= sizeOfList)
			{
				return null;
			}
			return (IExplodedStepInfoHolder)this.explodedStepInfoHolderList.at(serialNumber);
		}

		/// <summary>
		/// Returns the first step whose name equals stepName; a null or empty name, on either side,
		/// never matches.
		/// </summary>
		public virtual IExplodedStepInfoHolder getStepInfoHolder(string stepName)
		{
			if (this.explodedStepInfoHolderList == null || this.explodedStepInfoHolderList.size() <= 0 || stepName == null || com.ms.vjsharp.lang.StringImpl.length(stepName) <= 0)
			{
				return null;
			}
			com.fenvovio.jgl.ForwardIterator stepIterator = this.explodedStepInfoHolderList.start();
			while (!stepIterator.atEnd())
			{
				ExplodedStepInfoHolder stepInfo = (ExplodedStepInfoHolder)stepIterator.nextElement();
				if (stepInfo != null && stepInfo.getStepName() != null && com.ms.vjsharp.lang.StringImpl.length(stepInfo.getStepName()) > 0 && com.ms.vjsharp.lang.StringImpl.compareTo(stepInfo.getStepName(), stepName) == 0)
				{
					return stepInfo;
				}
			}
			return null;
		}

		/// <summary>
		/// Copies of the steps in order, so that changing them leaves this view's steps as they are.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getAllStepInfoHoldersCopy()
		{
			// Each step is copied with the ExplodedStepInfoHolder copy constructor; with no list
			// the result is empty rather than null.
			com.fenvovio.jgl.Sequence copies = new com.fenvovio.jgl.Array();
			if (this.explodedStepInfoHolderList != null)
			{
				for (int i = 0; i < this.explodedStepInfoHolderList.size(); i++)
				{
					copies.add(new ExplodedStepInfoHolder((ExplodedStepInfoHolder)this.explodedStepInfoHolderList.at(i)));
				}
			}
			return copies;
		}

		/// <summary>
		/// Puts the steps in the given order; they become this view's steps.
		/// </summary>
		public virtual void setStepsSequence(com.fenvovio.jgl.Sequence steps)
		{
			this.explodedStepInfoHolderList = new com.fenvovio.jgl.SList();
			for (int i = 0; i < steps.size(); i++)
			{
				this.explodedStepInfoHolderList.pushBack(steps.at(i));
			}
		}

		/// <summary>
		/// Returns only the steps that pass checkForValidStep and have at least one member that is
		/// neither suppressed nor hidden. getStepCount still counts every step.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getAllStepInfoHolders()
		{
			AssemblyExplodedView self = this;
			com.fenvovio.jgl.Sequence stepInfoHolderList_0 = null;
			stepInfoHolderList_0 = new com.fenvovio.jgl.Array();
			if (this.explodedStepInfoHolderList != null || this.explodedStepInfoHolderList.size() > 0)
			{
				com.fenvovio.jgl.ForwardIterator stepIterator = this.explodedStepInfoHolderList.start();
				while (!stepIterator.atEnd())
				{
					ExplodedStepInfoHolder stepInfoHolder = (ExplodedStepInfoHolder)stepIterator.nextElement();
					if (self.checkForValidStep(stepInfoHolder))
					{
						// Checking if any members below exist and are visible
						// as well as checking if the step is valid
						com.fenvovio.jgl.Sequence memberInfoHolderList = null;
						memberInfoHolderList = stepInfoHolder.getDesignMemberExplodedViewInfoHolders();
						if (memberInfoHolderList == null || memberInfoHolderList.size() <= 0)
						{
							continue;
						}
						bool foundMemberBelow = false;
						for (int i = 0; i < memberInfoHolderList.size(); i++)
						{
							IDesignMember tempMember = null;
							tempMember = ((DesignMemberExplodedViewInfoHolder)memberInfoHolderList.at(i)).getMember();
							if (tempMember != null && !tempMember.isSuppressed() && tempMember.isVisible())
							{
								foundMemberBelow = true;
								break;
							}
						}
						if (foundMemberBelow)
						{
							stepInfoHolderList_0.pushBack(stepInfoHolder);
						}
					}
				}
				return stepInfoHolderList_0;
			}
			return null;
		}

		/// <summary>
		/// Returns false for a null step, a step with no members, a null member holder, or a holder
		/// whose member or member transform is null.
		/// </summary>
		private bool checkForValidStep(ExplodedStepInfoHolder stepInfoHolder)
		{
			bool retVal = true;
			if (stepInfoHolder == null || stepInfoHolder.getDesignMemberExplodedViewInfoHolders() == null || stepInfoHolder.getDesignMemberExplodedViewInfoHolders().size() <= 0)
			{
				return false;
			}
			else
			{
				retVal = true;
			}
			com.fenvovio.jgl.Sequence mInfoHolderList = stepInfoHolder.getDesignMemberExplodedViewInfoHolders();
			com.fenvovio.jgl.ForwardIterator holderIterator = mInfoHolderList.start();
			while (!holderIterator.atEnd())
			{
				DesignMemberExplodedViewInfoHolder mInfoHolder = null;
				mInfoHolder = (DesignMemberExplodedViewInfoHolder)holderIterator.nextElement();
				if (mInfoHolder == null)
				{
					retVal = false;
					break;
				}
				if (mInfoHolder.getMember() == null || mInfoHolder.getMember().getTransform() == null)
				{
					retVal = false;
					break;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Linear scan with isEqualTo that skips null entries. ownerInTheList[0] ends up holding
		/// the matching step, or null when none matches.
		/// </summary>
		private bool checkIfStepExists(ExplodedStepInfoHolder stepInfoHolder, ExplodedStepInfoHolder[] ownerInTheList)
		{
			bool foundWithSameName = false;
			for (int i = 0; i < this.explodedStepInfoHolderList.size(); i++)
			{
				if (this.explodedStepInfoHolderList.at(i) == null)
				{
					continue;
				}
				ownerInTheList[0] = (ExplodedStepInfoHolder)this.explodedStepInfoHolderList.at(i);
				if (ownerInTheList[0].isEqualTo(stepInfoHolder))
				{
					foundWithSameName = true;
					break;
				}
			}
			if (!foundWithSameName)
			{
				ownerInTheList[0] = null;
			}
			return foundWithSameName;
		}

		public virtual int getStepCount()
		{
			if (this.explodedStepInfoHolderList == null)
			{
				return 0;
			}
			return this.explodedStepInfoHolderList.size();
		}

		/// <summary>
		/// Views can always be deleted.
		/// </summary>
		public virtual bool canDelete()
		{
			return true;
		}

		public virtual com.renvonix.utils.Guid getId()
		{
			return this.configId;
		}

		public virtual DesignMemberExplodedViewInfoHolder getMemberInfoHolder(DesignMember inputMember)
		{
			return (DesignMemberExplodedViewInfoHolder)this.memberToConfigMap.@get(inputMember);
		}

		/// <summary>
		/// Map keys are local DesignMember objects, so the interface reference is narrowed through
		/// the Orb before the lookup.
		/// </summary>
		public virtual IDesignMemberExplodedViewInfoHolder getMemberInfoHolder(IDesignMember inputMember)
		{
			DesignMember inputMemberLocal = (DesignMember)com.renvonix.net.Orb.getSingleton().narrow(inputMember);
			return (IDesignMemberExplodedViewInfoHolder)this.memberToConfigMap.@get(inputMemberLocal);
		}

		public virtual bool getGlobalTrailVisibility()
		{
			return this.trailVisibility;
		}

		/// <summary>
		/// Returns null when the member has no holder in this view.
		/// </summary>
		public virtual com.renvonix.geometry.TransformXYZ getTransform(DesignMember inputMember)
		{
			DesignMemberExplodedViewInfoHolder memberInfo = this.getMemberInfoHolder(inputMember);
			if (memberInfo != null)
			{
				return memberInfo.getTransform();
			}
			return null;
		}

		public virtual com.renvonix.geometry.TransformXYZ getTransform(IDesignMember inputMember)
		{
			DesignMember inputMemberLocal = (DesignMember)com.renvonix.net.Orb.getSingleton().narrow(inputMember);
			return this.getTransform(inputMemberLocal);
		}

		public virtual bool isAutoExploded()
		{
			return this.autoExploded;
		}

		/// <summary>
		/// The view counts as exploded as soon as any member holder has a trail definition, whether
		/// or not that trail is visible.
		/// </summary>
		public virtual bool isExploded()
		{
			java.util.Enumeration e = this.getAllMemberInfoHolders();
			while (e.hasMoreElements())
			{
				DesignMemberExplodedViewInfoHolder memberInfoHolder = (DesignMemberExplodedViewInfoHolder)e.nextElement();
				if (memberInfoHolder.getTrailDefinitionLocal() != null)
				{
					return true;
				}
			}
			return false;
		}

		public virtual java.util.Enumeration getAllMemberInfoHolders()
		{
			return this.memberToConfigMap.elements();
		}

		public virtual java.util.Enumeration getAllMembers()
		{
			return this.memberToConfigMap.keys();
		}

		public virtual void setAutoExploded(bool isExploded)
		{
			this.autoExploded = isExploded;
		}

		public virtual void setGlobalTrailVisibility(bool inputVisibility)
		{
			this.trailVisibility = inputVisibility;
		}

		public virtual void setId(com.renvonix.utils.Guid inputGuid)
		{
			this.configId = inputGuid;
		}

		/// <summary>
		/// Re-homes the view by passing the workspace to the base component.
		/// </summary>
		public virtual void setOwningWorkspace(DesignWorkspace inputWorkspace)
		{
			base.setWorkspace(inputWorkspace);
			return ;
		}

		/// <summary>
		/// Sets the visibility of each listed member's own trail; members without a holder or a
		/// trail are skipped, and the global trail flag is left alone.
		/// </summary>
		public virtual void setTrailVisibility(com.fenvovio.jgl.Sequence memberList, bool inputVisibility)
		{
			if (memberList != null)
			{
				com.fenvovio.jgl.ForwardIterator memberIterator = memberList.start();
				while (!memberIterator.atEnd())
				{
					DesignMember inputMemberLocal = (DesignMember)com.renvonix.net.Orb.getSingleton().narrow((IDesignMember)memberIterator.nextElement());
					// A member with no entry in the map gives a null holder here, and is
					// skipped.
					DesignMemberExplodedViewInfoHolder memberInfo = (DesignMemberExplodedViewInfoHolder)this.memberToConfigMap.@get(inputMemberLocal);
					TrailDefinition trailDef = memberInfo == null ? null : memberInfo.getTrailDefinitionLocal();
					if (trailDef != null)
					{
						trailDef.setVisible(inputVisibility);
					}
				}
			}
		}

		/// <summary>
		/// With a null list nothing changes, not even the visibility reset. Otherwise listed
		/// members become the only visible ones, and any listed member missing from the map gets a
		/// new default holder.
		/// </summary>
		public virtual void updateExplodedView(com.fenvovio.jgl.Sequence memberList)
		{
			if (memberList != null)
			{
				// Resetting the visibility state.
				java.util.Enumeration holderEnumeration = this.memberToConfigMap.elements();
				while (holderEnumeration.hasMoreElements())
				{
					((DesignMemberExplodedViewInfoHolder)holderEnumeration.nextElement()).setVisibility(false);
				}
				com.fenvovio.jgl.ForwardIterator memberIterator = memberList.start();
				while (!memberIterator.atEnd())
				{
					// Elements are cast straight to DesignMember, so callers must pass local
					// members, not remote references.
					DesignMember inputMemberLocal = (DesignMember)memberIterator.nextElement();
					DesignMemberExplodedViewInfoHolder memberInfoHolder = this.getMemberInfoHolder(inputMemberLocal);
					if (memberInfoHolder == null)
					{
						memberInfoHolder = new DesignMemberExplodedViewInfoHolder(inputMemberLocal);
						this.memberToConfigMap.put(inputMemberLocal, memberInfoHolder);
					}
					// set the visibility
					memberInfoHolder.setVisibility(true);
					memberInfoHolder.setOwnerView(this);
				}
			}
		}

		/// <summary>
		/// Takes the assembly from the first member whose inclusion has one. If none is found, the
		/// whole member map is cleared and the steps are left as they are.
		/// </summary>
		public virtual void cleanupMembers()
		{
			AssemblyExplodedView self = this;
			IDesignAssembly assemblyLocal = null;
			com.fenvovio.jgl.ForwardIterator mapIterator = this.memberToConfigMap.start();
			while (mapIterator.hasMoreElements())
			{
				com.fenvovio.jgl.Pair pair = (com.fenvovio.jgl.Pair)mapIterator.get();
				Member member_1 = (Member)pair.first;
				IDesignInclusion incl = member_1.getInclusion();
				if (incl != null)
				{
					assemblyLocal = incl.getAssembly();
					if (assemblyLocal != null)
					{
						break;
					}
				}
				mapIterator.advance();
			}
			if (assemblyLocal == null)
			{
				this.memberToConfigMap.clear();
				return ;
			}
			// Members are copied into a set so that each map key is checked with one lookup.
			com.fenvovio.jgl.Sequence allMembers = assemblyLocal.getAllMembers(true, true);
			com.fenvovio.jgl.HashSet assemblyMembers = new com.fenvovio.jgl.HashSet();
			com.fenvovio.jgl.ForwardIterator allMembersIterator = allMembers.start();
			while (allMembersIterator.hasMoreElements())
			{
				Member member_2 = (Member)allMembersIterator.get();
				assemblyMembers.@add(member_2);
				allMembersIterator.advance();
			}
			java.util.Enumeration allMemberKeys = this.memberToConfigMap.keys();
			while (allMemberKeys.hasMoreElements())
			{
				Member member_3 = (Member)allMemberKeys.nextElement();
				// find returns end() for a member that the assembly no longer lists.
				if (assemblyMembers.find(member_3).Equals(assemblyMembers.end()))
				{
					DesignMemberExplodedViewInfoHolder expMember = this.getMemberInfoHolder((DesignMember)member_3);
					ExplodedStepInfoHolder ownerStep_ = expMember.getOwnerStep();
					if (ownerStep_ != null)
					{
						ExplodedStepInfoHolder[] ownerInStepList = null;
						int arraySize = 1;
						if (arraySize >= 0)
						{
							ownerInStepList = new ExplodedStepInfoHolder[arraySize];
						}
						else
						{
							throw new java.lang.NegativeArraySizeException();
						}
						if (null == ownerInStepList)
						{
							throw new java.lang.OutOfMemoryError();
						}
						if (self.checkIfStepExists(ownerStep_, ownerInStepList))
						{
							// The whole owner step leaves the list, not only this member's place
							// in it.
							this.explodedStepInfoHolderList.@remove(ownerInStepList[0]);
							expMember.setOwnerStep(null);
							ownerStep_ = null;
							ownerInStepList[0] = null;
						}
					}
					this.memberToConfigMap.@remove(member_3);
				}
			}
			return ;
		}

		/// <summary>
		/// Starts at the prefix plus step count + 1 and adds one while any step already has that
		/// name, rescanning from the start after each match. With steps named prefix 1 and prefix
		/// 3, the count 2 gives prefix 3, which is taken, so the result is prefix 4.
		/// </summary>
		public virtual string getNextDefaultStepName()
		{
			string nextStep_ = new java.lang.StringBuffer().append(EXPLODED_STEP).append(" ").append(this.explodedStepInfoHolderList.size() + 1).ToString();
			int counter_ = this.explodedStepInfoHolderList.size() + 1;
			bool nameMatches_ = false;
			do
			{
				nameMatches_ = false;
				com.fenvovio.jgl.ForwardIterator stepIterator = this.explodedStepInfoHolderList.start();
				while (!stepIterator.atEnd())
				{
					ExplodedStepInfoHolder StepInfo = (ExplodedStepInfoHolder)stepIterator.nextElement();
					if (StepInfo != null)
					{
						string tempName = StepInfo.getStepName();
						if (tempName != null && com.ms.vjsharp.lang.StringImpl.length(tempName) > 0 && com.ms.vjsharp.lang.StringImpl.compareTo(tempName, nextStep_) == 0)
						{
							nameMatches_ = true;
							counter_++;
							nextStep_ = new java.lang.StringBuffer().append(EXPLODED_STEP).append(" ").append(counter_).ToString();
							break;
						}
					}
				}
			}
			while (nameMatches_ == true);
			return nextStep_;
		}
	}
}
