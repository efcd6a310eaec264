/*
 * Serves one exploded view of a design assembly inside a parent design session. It turns edits
 * into change items kept in a private ChangeContext that drives undo and redo: auto explosion,
 * restoring parts, member moves, trail visibility, scaling, and step edits and merges. Public edit
 * methods build a nested ChangeItem that holds both the new and the old values and pass it to
 * recordSessionChange, which notifies the parent session and marks it dirty; most of them then
 * post a collaboration message. Each change item calls back into the session's private implement
 * methods or straight into the exploded view, while the WithoutReplication methods do the work
 * directly with no change record. All change items share the view, assembly and parent references,
 * which closeSession clears.
 */
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using java;

using Enumeration = java.util.Enumeration;
namespace com.renvonix.design.server
{
	public partial class AssemblyExplodedViewSession : ReplicatingSession, IAssemblyExplodedViewSession
	{
		
		/// <summary>
		/// Undo and redo history for this session's change items; the private constructor creates
		/// it.
		/// </summary>
		private ChangeContext changes;
		
		/// <summary>
		/// Becomes null after closeSession; most implement methods and the visibility change items
		/// check for that and then do nothing.
		/// </summary>
		private AssemblyExplodedView assemblyExplodedView;
		
		/// <summary>
		/// Used only to add and remove the auto explosion.
		/// </summary>
		private DesignAssembly assembly;
		
		private DesignSession parentSession;
		
		/// <summary>
		/// Narrows each remote member reference to a DesignMember before its info holder is looked
		/// up in the view.
		/// </summary>
		private Orb orb;
		
		/// <summary>
		/// Chains to the private constructor first, so the change history and orb exist before the
		/// parent, view and assembly are set.
		/// </summary>
		public AssemblyExplodedViewSession(DesignSession ownerSession, AssemblyExplodedView currentExplodedView, DesignAssembly inputAssembly) : this(ownerSession.getSessionBroker())
		{
			parentSession = ownerSession;
			assemblyExplodedView = currentExplodedView;
			assembly = inputAssembly;
		}
		
		private AssemblyExplodedViewSession(com.renvonix.engineering.server.IEngineeringSessionBroker broker) : base(broker, 0)
		{
			// One history per session instance; undo and redo here never touch another session's
			// changes.
			changes = new ChangeContext();
			orb = Orb.getSingleton();
		}
		public static AssemblyExplodedViewSession newInstance(DesignSession parentSession, AssemblyExplodedView currentExplodedView, DesignAssembly inputAssembly)
		{

			return new AssemblyExplodedViewSession(parentSession, currentExplodedView, inputAssembly);
		}
		
		/// <summary>
		/// The recorded item asks the assembly for its current exploded view rather than using this
		/// session's view field, but removal later uses the field.
		/// </summary>
		public virtual void  addExplosionToExplodedView()
		{
			recordSessionChange(new AddExplosionItem(this));
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_AUTO_EXPLOSION"));
		}
		
		public virtual com.renvonix.design.IAssemblyExplodedView  getAssemblyExplodedView()
		{
            return assemblyExplodedView;
		}
		
		/// <summary>
		/// Recorded, replicated form of restorePartsToDefaultPositionsWithoutReplication; the
		/// change item keeps the trails and steps it takes away so that undo can put them back.
		/// </summary>
		public virtual void  restoreParts(Sequence memberList)
		{
			recordSessionChange(new RestorePartsChange(this, memberList));
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_RESTORE_PART"));
		}
		
		/// <summary>
		/// Applies the restore with no change record or collaboration message, so it cannot be
		/// undone through this session; a null or empty list returns without notifying the parent.
		/// </summary>
		public virtual void  restorePartsToDefaultPositionsWithoutReplication(Sequence memberList)
		{
			if (memberList == null || memberList.size() <= 0)
			{
				return ;
			}
			
			implementRestoreParts(memberList);
			parentSession.notifyExplodedViewChange(assemblyExplodedView);
		}
		
		/// <summary>
		/// Reverses a restore directly; trailStepPairs must be the list that implementRestoreParts
		/// returned for the same members in the same order.
		/// </summary>
		public virtual void  restorePartsToExplodedPositionsWithoutReplication(Sequence memberList, Sequence trailStepPairs)
		{
			if (memberList == null || memberList.size() <= 0)
			{
				return ;
			}
			
			implementUnRestoreParts(memberList, trailStepPairs);
			parentSession.notifyExplodedViewChange(assemblyExplodedView);
		}
		
		public virtual void  moveMemberWithoutReplication(Sequence memberList, VectorXYZ moveVector, bool generateNote)
		{
			// An empty list or a zero-length move vector returns before anything changes.
			if (memberList == null || memberList.size() <= 0 || moveVector.isNullVector())
			{
				return ;
			}
			
			implementMoveMember(memberList, moveVector);
			
			// The parent hears of the move only when generateNote is true.
			if (generateNote)
			{
				parentSession.notifyExplodedViewChange(assemblyExplodedView);
			}
		}
		
		public virtual void  setTrailVisibility(Sequence memberList, bool newVisibility)
		{
			// The undo value is the plain negation of newVisibility, not a value read from the
			// view for each member.
			bool oldVisibility = newVisibility?false:true;
			
			recordSessionChange(new TrailVisibilityChange(this, memberList, newVisibility, oldVisibility));
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_SET_TRAIL_VISIBILITY"));
		}
		
		public virtual void  setGlobalTrailVisibility(bool newVisibility)
		{
			// Here the old value is read from the view, so undo returns the prior global setting.
			bool oldVisibility = assemblyExplodedView.getGlobalTrailVisibility();
			
			recordSessionChange(new GlobalTrailVisibilityChange(this, newVisibility, oldVisibility));
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_SET_GLOBAL_TRAIL_VISIBILITY"));
		}
		
		/// <summary>
		/// The base close runs first; after it the references are nulled, so guarded implement
		/// methods and change items that check the view do nothing from then on.
		/// </summary>
		public override void  closeSession()
		{
			base.closeSession();
			parentSession = null;
			assembly = null;
			assemblyExplodedView = null;
		}
		
		public virtual void  moveMember(Sequence memberList, VectorXYZ moveVector)
		{
			// Undo uses the negated vector, e.g. a move of (10, 0, -5) is undone by (-10, 0, 5);
			// no collaboration message is posted for moves.
			VectorXYZ oldVector = moveVector.negate();
			
			recordSessionChange(new MoveMemberChange(this, memberList, moveVector, oldVector));
		}
		
		public virtual void  scaleExplosion(bool expandScale)
		{
			// Apply and undo use reciprocal factors: with a factor of 2, expanding scales trails
			// by 2 and undo by 0.5, while shrinking scales by 0.5 and undo by 2. No collaboration
			// message is posted for scaling.
			double scaleFactor = expandScale?AssemblyExplodedView.EXPAND_FACTOR:1.0 / AssemblyExplodedView.EXPAND_FACTOR;
			double oldFactor = 1.0 / scaleFactor;
			
			recordSessionChange(new ScaleExplosionChange(this, scaleFactor, oldFactor));
		}
		
		public virtual void  modifyExplodedSteps(Sequence steps)
		{
            // Copies the caller's steps into a new list so the recorded change does not share the
            // caller's sequence; a null or empty input records an empty step list.
            Sequence stepInfoHolderList = new Array();
			if (stepInfoHolderList == null)
			{
				throw new java.lang.OutOfMemoryError();
			}
			
			if (steps != null && steps.size() > 0)
			{
				ForwardIterator stepIter = steps.start();
				while (!stepIter.atEnd())
				{
					// Each element must be an IExplodedStepInfoHolder, or the cast throws before
					// anything is recorded.
					IExplodedStepInfoHolder step = (IExplodedStepInfoHolder)stepIter.nextElement();
					stepInfoHolderList.pushBack(step);
				}
			}
			
			// Snapshot of the current steps, taken before recording, that undo puts back as a
			// whole.
			Sequence oldStepInfoHolders = assemblyExplodedView.getAllStepInfoHolders();
			
            recordSessionChange(new ModifyStepsChange(this, stepInfoHolderList, oldStepInfoHolders));
            getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_EDIT_EXPLODED_STEPS"));
		}
		
		public virtual void  mergeSteps(System.String[] steps)
		{
			// Null or empty input returns before anything is recorded or posted.
			if (steps == null || steps.Length <= 0)
			{
				return ;
			}
			
			System.String[] stepNames = steps;
			// Undo does not unmerge step by step; it restores this whole snapshot of the steps.
			Sequence oldStepInfoHolders = assemblyExplodedView.getAllStepInfoHolders();
			
			recordSessionChange(new MergeStepsChange(this, stepNames, oldStepInfoHolders));
			getCollaborationSessionAgent().postSessionMessage(new LStringWithArguments("SERVER_OPERATION_EDIT_EXPLODED_STEPS"));
		}

        public virtual bool canRedo()
        {
            return changes.canRedo();
        }

        public virtual bool canUndo()
        {
            return changes.canUndo();
        }
		
        /// <summary>
        /// clearDirty and resetChanges only forward to their Internal forms, which act on this
        /// session's change history alone.
        /// </summary>
        public virtual void clearDirty()
        {
            clearDirtyInternal();
        }
		
        public virtual void clearDirtyInternal()
        {
            changes.clearDirty();
        }

        public virtual void redoChange()
        {
            redoChangeInternal();
        }

        public virtual void resetChanges()
        {
            resetChangesInternal();
        }

        public virtual void resetChangesInternal()
        {
            changes.reset();
		}

        public virtual void undoChange()
        {
            undoChangeInternal();
        }

        /// <summary>
        /// Guarded by canUndo, so a call with an empty history does nothing; redoChangeInternal
        /// follows the same rule with canRedo.
        /// </summary>
        public virtual void undoChangeInternal()
        {
            if (changes.canUndo())
            {
                changes.undo();
            }
        }

        public virtual void redoChangeInternal()
        {
            if (changes.canRedo())
            {
                changes.redo();
            }
        }
		
		/// <summary>
		/// Returns the members the assembly placed in the auto explosion, or null when the assembly
		/// reference is gone; AddExplosionItem keeps this list for the later removal.
		/// </summary>
		private Sequence implementAddExplosionToExplodedView()
		{
			Sequence explodedMemberList = null;
			
			if (assembly != null)
			{
				AssemblyExplodedView currentExplodedView = assembly.getCurrentAssemblyExplodedView();
				explodedMemberList = assembly.addAutoExplosionToExplodedView(currentExplodedView);
			}

            return explodedMemberList;
		}
		
		/// <summary>
		/// Moves every listed member that has an info holder in the view by moveVector and puts them
		/// all in one step; members without one are passed by. The owner step of the first moved
		/// member is passed to addMove for the later members. After the loop that step becomes the
		/// owner of every moved member. The first moved member's own addMove gets a null step.
		/// </summary>
		private void  implementMoveMember(Sequence memberList, VectorXYZ moveVector)
		{
			// With no view, the move does nothing at all.
			if (assemblyExplodedView != null)
			{
				ExplodedStepInfoHolder tempStepHolder = null;
				Sequence infoHolders = new Array();
				ForwardIterator memberIter = memberList.start();
				while (!memberIter.atEnd())
				{
					// Each entry is a remote reference, narrowed through the orb before the view
					// lookup.
					DesignMember member = (DesignMember) orb.narrow((IRemote)memberIter.nextElement());
					DesignMemberExplodedViewInfoHolder holder = assemblyExplodedView.getMemberInfoHolder(member);
					if (holder != null)
					{
						holder.addMove(moveVector, tempStepHolder);
					
						if (tempStepHolder == null)
						{
							tempStepHolder = holder.getOwnerStep();
						}
					
						infoHolders.add(holder);
					}
				}
				
				if (infoHolders != null && infoHolders.size() > 0)
				{
					for (int i = 0; i < infoHolders.size(); i++)
					{
						((DesignMemberExplodedViewInfoHolder) infoHolders.at(i)).setOwnerStep(tempStepHolder);
					}
				}
			}
		}
		
		/// <summary>
		/// Wraps the assembly's own restorer in an ExplosionRestorer; null comes back when the
		/// assembly reference is gone.
		/// </summary>
		private com.renvonix.utils.Restorer  implementRemoveExplosionFromExplodedView(Sequence explodedMemberList)
		{
			Restorer restorer = null;
			
			if (assembly != null)
			{
				Restorer removeExplodedViewRestorer = assembly.removeAutoExplosionFromExplodedView(explodedMemberList, assemblyExplodedView);
				restorer = new ExplosionRestorer(this, removeExplodedViewRestorer);
			}

            return restorer;
		}
		
		/// <summary>
		/// Scales the local trail of every member holder in the view by inputScale and leaves
		/// holders without a trail alone; apply and undo pass reciprocal factors, so one undo
		/// brings the trails back to their earlier size.
		/// </summary>
		private void  implementScaleExplodedView(double inputScale)
		{
			if (assemblyExplodedView != null)
			{
				Enumeration memberInfoHolders = assemblyExplodedView.getAllMemberInfoHolders();
				while (memberInfoHolders.hasMoreElements())
				{
					DesignMemberExplodedViewInfoHolder info = (DesignMemberExplodedViewInfoHolder) memberInfoHolders.nextElement();
					TrailDefinition trail = info.getTrailDefinitionLocal();
					if (trail != null)
					{
						trail.scale(inputScale);
					}
				}
			}
		}
		
		/// <summary>
		/// Re-inserts parts using the list that implementRestoreParts returned. Each entry is
		/// Pair(trail, Pair(Integer step number, step holder)). memberList must be in the same
		/// order as that list; members without an info holder are passed by, so the list and the
		/// members that have one are walked in step.
		/// </summary>
		private void  implementUnRestoreParts(Sequence memberList, Sequence trailDefinitionStepPairs)
		{
			if (assemblyExplodedView != null)
			{
				// Maps each saved step number to its step holder; members that shared a step carry
				// the same number, so such a step sits under one key.
				HashMap stepIndexHash = new HashMap();
				Sequence indexListBackup = new Array();
				ForwardIterator indexIter = trailDefinitionStepPairs.start();
				while (!indexIter.atEnd())
				{
					// The first walk uses only the inner (step number, step holder) pair of each
					// entry.
					Pair indexPair = (Pair) ((Pair)indexIter.nextElement()).second;
					indexListBackup.pushBack(indexPair);
					stepIndexHash.add(indexPair.first, indexPair.second);
				}
				// Second walk over the same pairs, advanced once per member with a holder, so the
				// nth such member gets the nth trail and step.
				ForwardIterator indexBackupIter = trailDefinitionStepPairs.start();
				
				ForwardIterator memberIter = memberList.start();
				while (!memberIter.atEnd())
				{
					DesignMember member = (DesignMember) orb.narrow((IRemote)memberIter.nextElement());
					DesignMemberExplodedViewInfoHolder memberInfo = assemblyExplodedView.getMemberInfoHolder(member);
					// Members without a holder got no entry from implementRestoreParts.
					if (memberInfo == null)
						continue;
					// Advances once for each member that has a holder, matching how
					// implementRestoreParts built the list.
					Pair pair = (Pair)indexBackupIter.nextElement();
					Pair stepPair = (Pair) pair.second;
					// The step holder is taken from the map by the saved number, not from the
					// outer pair.
					ExplodedStepInfoHolder stepHolder = (ExplodedStepInfoHolder) stepIndexHash.get(stepPair.first);
					
					memberInfo.setOwnerStep(stepHolder);
					memberInfo.setTrailDefinition((TrailDefinition)pair.first);
					
					// Each member rejoins its step before the steps are put back into the view.
					stepHolder.addDesignMemberExplodedViewInfoHolder(memberInfo);
				}
				
				indexListBackup = null;
				// Rebuilt from the map, so insertSteps gets one (old number, step holder) pair for
				// each distinct step.
				indexListBackup = new Array();
                HashMapIterator hashIter = stepIndexHash.begin();
				while (!hashIter.atEnd())
				{
					indexListBackup.add(new Pair(hashIter.key(), hashIter.value()));
					hashIter.advance();
				}
				
				assemblyExplodedView.insertSteps(indexListBackup);
			}
		}
		
		/// <summary>
		/// Detaches each listed member that has an info holder from its trail and step. It returns,
		/// in member order, one Pair(trail, Pair(Integer step number, step holder)) for each such
		/// member, or null when there is no view; members without a holder add no entry.
		/// </summary>
		private Sequence  implementRestoreParts(Sequence memberList)
		{
			Sequence tempList, trailDefinitionStepPairs;
			
			if (assemblyExplodedView != null)
			{
				tempList = new Array();
				trailDefinitionStepPairs = new Array();
				// This first pass reads every step number before the second pass removes any step,
				// so the saved numbers all come from the view as it stood when the call began.
				ForwardIterator memberIter = memberList.start();
				while (!memberIter.atEnd())
				{
					DesignMember member = (DesignMember) orb.narrow((IRemote)memberIter.nextElement());
                    DesignMemberExplodedViewInfoHolder mHolder = assemblyExplodedView.getMemberInfoHolder(member);
					if (mHolder != null)
					{
                        System.Int32 stepIndex = assemblyExplodedView.getStepNumber(mHolder.getOwnerStep());
                        Pair stepPair = new Pair(new java.lang.Integer(stepIndex), mHolder.getOwnerStep());
						trailDefinitionStepPairs.pushBack(stepPair);
					}
				}
				
				ForwardIterator stepPairIter = trailDefinitionStepPairs.start();
				ForwardIterator memberIter_Renamed = memberList.start();
				while (!memberIter_Renamed.atEnd())
				{
					DesignMember member = (DesignMember) orb.narrow((IRemote)memberIter_Renamed.nextElement());
					DesignMemberExplodedViewInfoHolder mHolder = assemblyExplodedView.getMemberInfoHolder(member);
					if (mHolder != null)
					{
						// Takes the step pair saved for this member in the first pass, in the same
						// order.
						Pair stepPair = (Pair)stepPairIter.nextElement();
						
						Pair pair = new Pair(mHolder.getTrailDefinitionLocal(), stepPair);
						tempList.add(pair);
						
						// A step is removed from the view only when this holder is its only
						// member; e.g. if A alone is in step S, S itself goes, and its saved
						// number lets implementUnRestoreParts insert it again.
						if (mHolder.getOwnerStep().getDesignMemebrInfoHolderCount() == 1 && mHolder.getOwnerStep().containsMemberInfoHolder(mHolder))
						{
							assemblyExplodedView.removeStepInfoHolder(mHolder.getOwnerStep());
						}
						
						// The step is then looked up by name; when the view has no step of that
						// name, removing the holder is skipped.
						ExplodedStepInfoHolder stepInfoHolder = (ExplodedStepInfoHolder) assemblyExplodedView.getStepInfoHolder(mHolder.getOwnerStep().getStepName());
						if (null != stepInfoHolder)
							stepInfoHolder.removeDesignMemberExplodedViewInfoHolder(mHolder);
						// Trail and owner step are cleared only after both have been saved in the
						// pair above.
						mHolder.setTrailDefinition(null);
						mHolder.setOwnerStep(null);
					}
				}
                return tempList;

			}
            return null;
		}
		
		/// <summary>
		/// Recording failures are printed and swallowed, so the parent is still notified and made
		/// dirty even when the change was not recorded.
		/// </summary>
		private void  recordSessionChange(com.renvonix.utils.ChangeItem change)
		{
			try
			{
				changes.recordChange(change);
			}
			catch (System.Exception e)
			{
                java.lang.Throwable __ThrowableTemp, t;
				__ThrowableTemp = t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
				t.printStackTrace();
			}
			parentSession.notifyExplodedViewChange(assemblyExplodedView);
            parentSession.makeDirty();
		}
		
		/// <summary>
		/// Notifies the parent of a view change without marking it dirty.
		/// </summary>
		private void  updateParentSession()
		{
			parentSession.notifyExplodedViewChange(assemblyExplodedView);
		}
		
		public override System.Object MemberwiseClone()
		{
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
		}
		
		/// <summary>
		/// New-item change: implementNew creates the auto explosion and keeps its member list, and
		/// implementRemove takes it out again and returns a restorer that can bring it back.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AddExplosionItem : StandardNewItem
		{
			public Sequence memberList;

			public override void  implementNew()
			{
				this.memberList = enclosing.implementAddExplosionToExplodedView();
			}
			
			public override Restorer implementRemove()
			{
				return enclosing.implementRemoveExplosionFromExplodedView(memberList);
			}
			
			virtual public void  implementRestor(Restorer restorer)
			{
				restorer.restore();
			}
			
			public AddExplosionItem(AssemblyExplodedViewSession enclosing_Renamed)
			{
                enclosing = enclosing_Renamed;
			}
			public virtual System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}


		/// <summary>
		/// Apply detaches the members and keeps the returned trail and step pairs; unapply passes
		/// the same member list and those pairs back, so it relies on an earlier apply having
		/// filled trailDefinitionStepPairs.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class RestorePartsChange : ChangeItem
		{
			public Sequence trailDefinitionStepPairs;
			public readonly Sequence redoMemberList;

			public override System.Object implementApply()
			{
				this.trailDefinitionStepPairs = enclosing.implementRestoreParts(redoMemberList);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				enclosing.implementUnRestoreParts(redoMemberList, trailDefinitionStepPairs);
				return null;
			}
			
			public RestorePartsChange(AssemblyExplodedViewSession enclosing_Renamed, Sequence memberList)
			{
				enclosing = enclosing_Renamed;
				redoMemberList = memberList;
			}
			public virtual System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}


		/// <summary>
		/// Sets the listed members' trail visibility to the stored new or old value; both
		/// directions do nothing once the view is null.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class TrailVisibilityChange : ChangeItem
		{
			public readonly Sequence memberList;
			public readonly bool visibility;
			public readonly bool oldVisibility;

			public override System.Object implementApply()
			{
				if (enclosing.assemblyExplodedView != null)
				{
					enclosing.assemblyExplodedView.setTrailVisibility(memberList, visibility);
				}
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				if (enclosing.assemblyExplodedView != null)
				{
					enclosing.assemblyExplodedView.setTrailVisibility(memberList, oldVisibility);
				}
				return null;
			}
			
			public TrailVisibilityChange(AssemblyExplodedViewSession enclosing_Renamed, Sequence memberList, bool newVisibility, bool oldVisibility)
			{
				enclosing = enclosing_Renamed;
				this.memberList = memberList;
				this.visibility = newVisibility;
				this.oldVisibility = oldVisibility;
			}
			public virtual System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}


		/// <summary>
		/// Switches the view-wide trail visibility between the stored new and old values, and does
		/// nothing once the view is null.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class GlobalTrailVisibilityChange : ChangeItem
		{
			public readonly bool newVisibility;
			public readonly bool oldVisibility;

			public override System.Object implementApply()
			{
				if (enclosing.assemblyExplodedView != null)
				{
					enclosing.assemblyExplodedView.setGlobalTrailVisibility(newVisibility);
				}
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				if (enclosing.assemblyExplodedView != null)
				{
					enclosing.assemblyExplodedView.setGlobalTrailVisibility(oldVisibility);
				}
				return null;
			}
			
			public GlobalTrailVisibilityChange(AssemblyExplodedViewSession enclosing_Renamed, bool newVisibility, bool oldVisibility)
			{
				enclosing = enclosing_Renamed;
				this.newVisibility = newVisibility;
				this.oldVisibility = oldVisibility;
			}
			public virtual System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}

		/// <summary>
		/// The constructor stores its redoVector argument in undoMoveVector and its undoVector
		/// argument in redoMoveVector, so apply moves by the original vector and unapply by its
		/// negation.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class MoveMemberChange : ChangeItem
		{
			public readonly VectorXYZ redoMoveVector;
			public readonly Sequence memberList;
			public readonly VectorXYZ undoMoveVector;

			public override System.Object implementApply()
			{
				enclosing.implementMoveMember(memberList, undoMoveVector);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				enclosing.implementMoveMember(memberList, redoMoveVector);
				return null;
			}
			
			public MoveMemberChange(AssemblyExplodedViewSession enclosing_Renamed, Sequence memberList, VectorXYZ redoVector, VectorXYZ undoVector)
			{
				enclosing = enclosing_Renamed;
				this.memberList = memberList;
				this.undoMoveVector = redoVector;
				this.redoMoveVector = undoVector;
			}
			public virtual System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}


		/// <summary>
		/// Apply scales all trails by scaleFactor and unapply by oldFactor, which scaleExplosion
		/// builds as its reciprocal.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ScaleExplosionChange : ChangeItem
		{
			public readonly double scaleFactor;
			public readonly double oldFactor;

			public override System.Object implementApply()
			{
				enclosing.implementScaleExplodedView(scaleFactor);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				enclosing.implementScaleExplodedView(oldFactor);
				return null;
			}
			
			public ScaleExplosionChange(AssemblyExplodedViewSession enclosing_Renamed, double scaleFactor, double oldFactor)
			{
				enclosing = enclosing_Renamed;
				this.scaleFactor = scaleFactor;
				this.oldFactor = oldFactor;
			}
			public virtual System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}


		/// <summary>
		/// Swaps the view's whole step sequence between the copied new list and the snapshot taken
		/// before the edit.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ModifyStepsChange : ChangeItem
		{
			public readonly Sequence redoStepHolders;
			public readonly Sequence oldStepHolders;

			public override System.Object implementApply()
			{
				enclosing.assemblyExplodedView.setStepsSequence(redoStepHolders);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				enclosing.assemblyExplodedView.setStepsSequence(oldStepHolders);
				return null;
			}
			
			public ModifyStepsChange(AssemblyExplodedViewSession enclosing_Renamed, Sequence redoStepHolders, Sequence oldHolders)
			{
				enclosing = enclosing_Renamed;
				this.redoStepHolders = redoStepHolders;
                this.oldStepHolders = oldHolders;
                
			}
			public virtual System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}


		/// <summary>
		/// Apply asks the view to merge the named steps; unapply replaces the step sequence with
		/// the snapshot taken before the merge.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class MergeStepsChange : ChangeItem
		{
			public readonly Sequence stepInfoHolders;
			public readonly string[] stepNames;

			public override System.Object implementApply()
			{
				enclosing.assemblyExplodedView.mergeSteps(stepNames);
				return null;
			}
			
			public override System.Object implementUnapply()
			{
				enclosing.assemblyExplodedView.setStepsSequence(stepInfoHolders);
				return null;
			}
			
			public MergeStepsChange(AssemblyExplodedViewSession enclosing_Renamed, string[] steps, Sequence holders)
			{
				enclosing = enclosing_Renamed;
				stepNames = steps;
				stepInfoHolders = holders;
			}
			public virtual System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}


		/// <summary>
		/// Forwards restore to the restorer that the assembly returned when it removed the auto
		/// explosion.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ExplosionRestorer : Restorer
		{
			public readonly Restorer restorer;
			public override void  restore()
			{
				restorer.restore();
			}
			
			public ExplosionRestorer(AssemblyExplodedViewSession enclosing_Renamed, Restorer restorer_Renamed)
			{
				enclosing = enclosing_Renamed;
				this.restorer = restorer_Renamed;
			}
			public override System.Object MemberwiseClone()
			{
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
			}
			public override System.String ToString()
			{
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			private AssemblyExplodedViewSession enclosing;
		}
	}
}
