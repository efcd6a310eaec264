/*
 * Runs an interference check on the current assembly design. It holds the check mode (all members,
 * or groups the user picks), two component groups filled from the live selection, and a list of
 * interference results with a cursor into it. While the mediator is active, the SelectionHandler
 * registered in onActivate sends each new selection through processSelections into group 1 or
 * group 2, depending on the current interest area. onDeactivate unregisters the handler and clears
 * the results and groups. findInterferenceData turns the groups into design members, asks the
 * assembly for interferences and drops mirrored pairs. Only the mode and the group option are
 * exported and imported as settings.
 */
using System;
using java.io;
using java.lang;
using java.util;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.renvonix.client;
using com.renvonix.topology;
using com.renvonix.utils;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.client
{

    public sealed class InterferenceMediator : DesignMediator
    {

        /// <summary>
        /// Interest areas that decide which group processSelections fills: SELECT_GROUP1 fills
        /// componentsG1 and SELECT_GROUP2 fills componentsG2.
        /// </summary>
        public static readonly InterestArea SELECT_GROUP1 = new InterestArea("SELECT_GROUP1");

		public static readonly InterestArea SELECT_GROUP2 = new InterestArea("SELECT_GROUP2");

		/// <summary>
		/// Values for userGroupOption, read by findInterferenceData: 1 checks group 1 against
		/// itself, 2 checks group 1 against group 2, and 3 checks group 1 against every member of
		/// the assembly.
		/// </summary>
		public const int optionGROUP1 = 1;

		public const int optionGROUP2 = 2;

		public const int optionALLOTHERS = 3;

		/// <summary>
		/// True checks every member of the assembly and ignores the groups. False uses
		/// userGroupOption.
		/// </summary>
		private bool globalCheckMode;

		private bool hidePartsOption;

		private bool showAllIntOption;

		private bool wireframePartsOption;

		[JavaFlags(0)]
		public Sequence interferenceDataArray;

		[JavaFlags(0)]
		public int currentInterferenceIndex;

		private Sequence componentsG1;

		private Sequence componentsG2;

		/// <summary>
		/// -1 means no group option has been chosen. In user group mode with -1,
		/// findInterferenceData leaves the result list empty.
		/// </summary>
		private int userGroupOption;

		/// <summary>
		/// Scratch list that processSelections rebuilds from each selection before it goes to a
		/// group.
		/// </summary>
		private Sequence selectedComponents;

		private SelectionObserver selectionObserver;

        public InterferenceMediator(DesignContext context)
            : base(context)
        {
            this.globalCheckMode = true;
			this.hidePartsOption = false;
			this.showAllIntOption = false;
			this.wireframePartsOption = false;
			this.interferenceDataArray = new Array();
			this.currentInterferenceIndex = -1;
			this.componentsG1 = new Array();
			this.componentsG2 = new Array();
			this.userGroupOption = -1;
			this.selectedComponents = new Array();
			this.selectionObserver = new SelectionHandler(this);
        }
        public void apply() {}

        /// <summary>
        /// Returns true only when both group sequences are non-null. It does not check whether they
        /// hold any entries.
        /// </summary>
        public override bool canCommit()
        {
            bool result;
			if(this.getComponentsGroup1() != null && this.getComponentsGroup2() != null)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
        }

        public override object exportSettings()
        {
            // Only the mode and the group option are packed. The display options, groups and
            // results are not part of the settings.
            object settings = new com.renvonix.design.client.InterferenceMediator.Settings(this.globalCheckMode, this.userGroupOption);
			return settings;
        }

        public override void importSettings(object importedSettings)
        {
            // Objects of any other type are ignored. noteChanges fires only when at least one of
            // the two values actually differs.
            if(importedSettings is com.renvonix.design.client.InterferenceMediator.Settings)
			{
				bool changed = false;
				com.renvonix.design.client.InterferenceMediator.Settings settings = (com.renvonix.design.client.InterferenceMediator.Settings) importedSettings;
				if(this.globalCheckMode != settings.globalCheckMode)
				{
					this.globalCheckMode = settings.globalCheckMode;
					changed = true;
				}
				if(this.userGroupOption != settings.userGroupOption)
				{
					this.userGroupOption = settings.userGroupOption;
					changed = true;
				}
				if(changed)
				{
					this.noteChanges();
				}
			}
        }

        public Sequence getComponentsGroup1()
        {
            Sequence result = this.componentsG1;
			return result;
        }

        public Sequence getComponentsGroup2()
        {
            Sequence result = this.componentsG2;
			return result;
        }

        public int getUserGroupOption()
        {
            int result = this.userGroupOption;
			return result;
        }

        [JavaFlags(4)]
		public override void onActivate()
		{
			// The mode is reset to global with no group option before the current selection is
			// read. Because processSelections switches to user group mode as soon as it sees a
			// part, assembly or mating, a selection made beforehand starts the tool in user group
			// mode with that selection as group 1.
			InterferenceMediator mediator = this;
			base.onActivate();
			this.globalCheckMode = true;
			this.userGroupOption = -1;
			Sequence selection = mediator.getContext().getCurrentSelectedElements();
			if(selection != null && !selection.isEmpty())
			{
				this.setCurrentInterestArea(com.renvonix.design.client.InterferenceMediator.SELECT_GROUP1);
				mediator.processSelections(selection);
			}
			// The observer is added after the initial selection has been processed, so that
			// selection is handled once here and not again through the handler.
			mediator.getContext().addCurrentSelectionObserver(this.selectionObserver);
		}

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            // The observer is removed first, so no selection event can refill the groups while
            // they are being cleared.
            this.getContext().removeCurrentSelectionObserver(this.selectionObserver);
			if(this.interferenceDataArray != null)
			{
				this.interferenceDataArray.clear();
				this.currentInterferenceIndex = -1;
			}
			this.globalCheckMode = true;
			this.userGroupOption = -1;
			this.componentsG1.clear();
			this.componentsG2.clear();
			base.onDeactivate();
        }

        public void setGlobalCheckMode()
        {
			this.globalCheckMode = true;
        }

        public void setUserGroupMode()
        {
			this.globalCheckMode = false;
        }

        /// <summary>
        /// A change clears the current result index, because the set of shown interferences may
        /// differ. noteChanges is called even when the value is unchanged, and the same holds for
        /// the other option setters below.
        /// </summary>
        public void setShowAllIntOption(bool status)
        {
			if(this.showAllIntOption != status)
			{
				this.showAllIntOption = status;
				this.currentInterferenceIndex = -1;
			}
			this.noteChanges();
        }

        public void setWireframePartsOption(bool status)
        {
			if(this.wireframePartsOption != status)
			{
				this.wireframePartsOption = status;
			}
			this.noteChanges();
        }

        public void setHidePartsOption(bool status)
        {
			if(this.hidePartsOption != status)
			{
				this.hidePartsOption = status;
			}
			this.noteChanges();
        }

        public void setUserGroupOption(int option)
        {
			if(this.userGroupOption != option)
			{
				this.userGroupOption = option;
			}
			this.noteChanges();
        }

        public bool isGlobalCheckMode()
        {
            bool result = this.globalCheckMode;
			return result;
        }

        public bool isUserGroupMode()
        {
            bool toggle = true;
			// XOR with true negates the flag, so this is always the opposite of isGlobalCheckMode.
			return this.globalCheckMode ^ toggle;
        }

        public bool isShowAllIntOption()
        {
            bool result = this.showAllIntOption;
			return result;
        }

        public bool isWireframePartsOption()
        {
            bool result = this.wireframePartsOption;
			return result;
        }

        public bool isHidePartsOption()
        {
            bool result = this.hidePartsOption;
			return result;
        }

        /// <summary>
        /// items holds Integer positions into the group as it was before the call. The entries at
        /// those positions are kept in the listed order. For example, group [P, Q, R] with items
        /// [2, 0] becomes [R, P]. The positions are read from the copy taken before clearing.
        /// </summary>
        public void resetGroup1Selection(Sequence items)
        {
			Sequence previous = (Sequence)this.componentsG1.MemberwiseClone();
			this.componentsG1.clear();
			Enumeration indices = items.elements();
			while(indices.hasMoreElements())
			{
				int index = ((Integer)indices.nextElement()).intValue();
				this.componentsG1.add(previous.at(index));
			}
        }

        public void resetGroup2Selection(Sequence items)
        {
			Sequence previous = (Sequence)this.componentsG2.MemberwiseClone();
			this.componentsG2.clear();
			Enumeration indices = items.elements();
			while(indices.hasMoreElements())
			{
				int index = ((Integer)indices.nextElement()).intValue();
				this.componentsG2.add(previous.at(index));
			}
        }

        public Sequence getInterferenceData()
        {
            Sequence result = this.interferenceDataArray;
			return result;
        }

        /// <summary>
        /// Clears the results and the cursor, and also returns the mode, the option and both groups
        /// to their activation state. Listeners are notified, and the now empty list is returned.
        /// </summary>
        public Sequence resetInterferenceData()
        {
            if(this.interferenceDataArray != null)
			{
				this.interferenceDataArray.clear();
				this.currentInterferenceIndex = -1;
			}
			this.globalCheckMode = true;
			this.userGroupOption = -1;
			this.componentsG1.clear();
			this.componentsG2.clear();
			this.noteChanges();
			return this.interferenceDataArray;
        }

        public int getInterferenceCount()
        {
            int result = this.interferenceDataArray.size();
			return result;
        }

        public int getCurrentInterferenceIndex()
        {
            int result = this.currentInterferenceIndex;
			return result;
        }

        public InterferenceData getCurrentInterferenceData()
        {
            // Returns null for the -1 "none" cursor and for any index past the end, for example
            // after the list has been replaced by a shorter one.
            InterferenceData result = this.currentInterferenceIndex < 0 || this.currentInterferenceIndex >= this.interferenceDataArray.size() ? null : (InterferenceData) this.interferenceDataArray.at(this.currentInterferenceIndex);
			return result;
        }

        public void setInterferenceData(Sequence sortedInterferenceData)
        {
            // The replacement happens only when the current list is non-empty. With no results,
            // the call changes nothing and does not notify. The given sequence is cleared after
            // its clone is taken, and the cursor is reset.
            if(this.interferenceDataArray != null && !this.interferenceDataArray.isEmpty())
			{
				this.interferenceDataArray.clear();
				this.interferenceDataArray = (Sequence)sortedInterferenceData.MemberwiseClone();
				sortedInterferenceData.clear();
				this.currentInterferenceIndex = -1;
				this.noteChanges();
			}
        }

        public void setCurrentInterferenceIndex(int index)
        {
            // Out-of-range indices and the index that is already current are ignored, so
            // noteChanges fires only on a real move.
            if(index >= 0 && index < this.interferenceDataArray.size() && this.currentInterferenceIndex != index)
			{
				this.currentInterferenceIndex = index;
				this.noteChanges();
			}
        }

        /// <summary>
        /// Each entry that is not a PartInstance gives a null member at the same position, so the
        /// output always has the same size as the input.
        /// </summary>
        private Sequence getMembersFromPartInstances(Sequence partInstances)
        {
            Sequence members = new Array();
			int count = partInstances.size();
			for(int i = 0; i < count; i++)
			{
				object member = null;
				object item = null;
				item = partInstances.at(i);
				if(item is PartInstance)
				{
					member = ((PartInstance) item).getMember();
				}
				members.add(member);
			}
			return members;
        }

        /// <summary>
        /// Drops mirrored pairs. Take (A,B), (C,D), (B,A): the result is (A,B), (C,D), because
        /// (B,A) matches the kept (A,B) with its members swapped. An exact repeat of (A,B) is not a
        /// mirror, so it stays. A null, empty, or one-entry list comes back unchanged as the same
        /// object.
        /// </summary>
        private Sequence removeMultipleOccurencesFromData(Sequence originalData)
        {
            Sequence result;
			if(originalData != null && !originalData.isEmpty() && originalData.size() > 1)
			{
				Sequence unique = new Array();
				for(int i = 0; i < originalData.size(); i++)
				{
					InterferenceData data = (InterferenceData)originalData.at(i);
					if(unique.size() == 0)
					{
						unique.add(data);
					}
					else
					{
						int j = 0;
						for(j = 0; j < unique.size(); j++)
						{
							InterferenceData existing = (InterferenceData)unique.at(j);
							// Only a swapped match counts as a duplicate. An entry equal in the
							// same order is kept, because the inner loop runs to the end and j
							// equals unique.size().
							if(data.getDesignMember1().Equals(existing.getDesignMember2()) && data.getDesignMember2().Equals(existing.getDesignMember1()))
							{
								break;
							}
						}
						if(j == unique.size())
						{
							unique.add(data);
						}
					}
				}
				result = unique;
			}
			else
			{
				result = originalData;
			}
			return result;
        }

        /// <summary>
        /// Gathers the components of the selection without duplicates. Parts are added directly,
        /// assemblies add all their sub-parts, and matings add their owner. PlaneInstance matings
        /// are skipped, and so are all other element types. Any accepted item switches the mediator
        /// to user group mode.
        /// </summary>
        private void processSelections(Sequence selectedItems)
        {
            Enumeration items = null;
			object component = null;
			Sequence subParts = new Array();
			AssemblyInstance assembly = null;
			this.selectedComponents.clear();
			object item = null;
			if(selectedItems != null && !selectedItems.isEmpty())
			{
				items = selectedItems.elements();
				while(items.hasMoreElements())
				{
					item = items.nextElement();
					component = null;
					assembly = null;
					// subParts is reused for every item, so it is emptied before each assembly
					// fills it.
					subParts.clear();
					if(item is PartInstance)
					{
						this.setUserGroupMode();
						component = (PartInstance) item;
						if(!this.selectedComponents.contains(component))
						{
							this.selectedComponents.add(component);
						}
					}
					else if(item is AssemblyInstance)
					{
						this.setUserGroupMode();
						assembly = (AssemblyInstance) item;
						assembly.collectAllSubParts(subParts);
						if(!subParts.isEmpty())
						{
							for(int i = 0; i < subParts.size(); i++)
							{
								PartInstance part = (PartInstance) subParts.at(i);
								if(!this.selectedComponents.contains(part))
								{
									this.selectedComponents.add(part);
								}
							}
						}
					}
					else if(item is MatingInstance && !(item is PlaneInstance))
					{
						this.setUserGroupMode();
						component = ((MatingInstance) item).getOwner();
						if(!this.selectedComponents.contains(component))
						{
							this.selectedComponents.add(component);
						}
					}
				}
			}
			// When nothing usable was selected, both groups keep their old contents. Otherwise the
			// group matching the current interest area is replaced with a clone of the scratch
			// list, and under any other area neither group changes.
			if(!this.selectedComponents.isEmpty())
			{
				if(this.getCurrentInterestArea() == SELECT_GROUP1)
				{
					this.componentsG1 = (Sequence)this.selectedComponents.MemberwiseClone();
				}
				else if(this.getCurrentInterestArea() == SELECT_GROUP2)
				{
					this.componentsG2 = (Sequence)this.selectedComponents.MemberwiseClone();
				}
			}
        }

        public void findInterferenceData()
        {
			InterferenceMediator mediator = this;
			// Works only when the current design is an assembly. For any other design, the results
			// stay as they are and no notification fires.
			if(mediator.getContext().getCurrentDesign().getDesign() is IDesignAssembly)
			{
				if(this.interferenceDataArray != null)
				{
					// The list is emptied before the branches. In user group mode with an option
					// other than 1, 2 or 3, no branch assigns a new list, so the result is this
					// emptied list.
					this.interferenceDataArray.clear();
				}
				IDesignAssembly assembly = (IDesignAssembly)mediator.getContext().getCurrentDesign().getDesign();
				if(this.globalCheckMode)
				{
					this.interferenceDataArray = assembly.findInterferences(assembly.getAllMembers());
				}
				else if(this.userGroupOption == optionGROUP1)
				{
					this.interferenceDataArray = assembly.findInterferences(mediator.getMembersFromPartInstances(this.getComponentsGroup1()));
				}
				else if(this.userGroupOption == optionGROUP2)
				{
					this.interferenceDataArray = assembly.findInterferences(mediator.getMembersFromPartInstances(this.getComponentsGroup1()), mediator.getMembersFromPartInstances(this.getComponentsGroup2()));
				}
				else if(this.userGroupOption == optionALLOTHERS)
				{
					this.interferenceDataArray = assembly.findInterferences(mediator.getMembersFromPartInstances(this.getComponentsGroup1()), assembly.getAllMembers());
				}
				// Mirrored pairs that a group-against-group or group-against-all query can report
				// twice are removed before listeners are told.
				this.interferenceDataArray = mediator.removeMultipleOccurencesFromData(this.interferenceDataArray);
				this.noteChanges();
			}
        }
        /// <summary>
        /// Immutable snapshot used by exportSettings and importSettings.
        /// </summary>
        [Serializable]
		[JavaFlags(42)]
		private class Settings
		{
			[JavaFlags(16)]
			public readonly bool globalCheckMode;

			[JavaFlags(16)]
			public readonly int userGroupOption;

			[JavaFlags(0)]
			public Settings(bool globalCheckMode, int userGroupOption)
			{
				this.globalCheckMode = globalCheckMode;
				this.userGroupOption = userGroupOption;
			}

			/// <summary>
			/// Two settings are equal only when both the mode and the group option match. That
			/// keeps GetHashCode, which uses the option alone, consistent with equality.
			/// </summary>
			public override bool Equals(object that)
			{
				Settings other;
				bool result;
				if(!(that is Settings))
				{
					result = false;
				}
				else
				{
					other = (Settings)that;
					int equal;
					if(other.globalCheckMode != this.globalCheckMode || other.userGroupOption != this.userGroupOption)
					{
						equal = 0;
					}
					else
					{
						equal = 1;
					}
					result = equal != 0;
				}
				return result;
			}

			public override int GetHashCode()
			{
				return this.userGroupOption;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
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
		} // Settings

		[InnerAttribute]
		[JavaFlags(32)]
		public class SelectionHandler : SelectionObserver
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private InterferenceMediator mediator;

			/// <summary>
			/// Updates with no selected elements are ignored, so clearing the selection in the view
			/// keeps the groups already collected. Otherwise the selection fills the group for the
			/// current interest area, and the mediator is notified with the selection.
			/// </summary>
			public override void updateSelectionObserver(Selection selection, object argument)
			{
				object first = selection.countSelectedElements() <= 0 ? null : selection.getFirstSelectedElement();
				if(first != null)
				{
					this.mediator.processSelections(selection.getSelectedElements());
					this.mediator.noteChanges(selection);
				}
			}

			public SelectionHandler(InterferenceMediator mediator)
			{
				this.mediator = mediator;
				if(mediator == null)
				{
					Class type = com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
				}
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		} // SelectionHandler
    } // InterferenceMediator
}
