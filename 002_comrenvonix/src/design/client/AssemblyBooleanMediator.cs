/*
 * Sorts the user's picks into a blank set and a tool set for an assembly boolean, then asks the
 * current session to write the boolean result files. Picks reach processSelections from the
 * context's selection when the mediator activates, and later through BooleanSelectionObserver.
 * Part instances are kept as they are, while assembly and mating picks expand to all their
 * sub-parts. The set named by the current interest area is rebuilt, the other set loses any
 * overlap, and updateSelection pushes the rebuilt set back to the context. apply turns both sets
 * into members plus generated .SAT paths in the temporary folder, and onDeactivate detaches the
 * observer and clears this state.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.io;
using java.lang;
using System.Windows.Forms;
using Array = com.fenvovio.jgl.Array;
using Enumeration = java.util.Enumeration;


namespace com.renvonix.design.client
{
	public sealed class AssemblyBooleanMediator:DesignMediator
	{
		/// <summary>
		/// Interest areas are compared by reference in updateSelection and processSelections, so
		/// these two instances are the only values that select a set.
		/// </summary>
		public static readonly InterestArea SELECT_BLANKS = new InterestArea("Blanks");
		
		public static readonly InterestArea SELECT_TOOLS = new InterestArea("Tools");
		
		
		/// <summary>
		/// Static, so the number keeps growing across instances and across calls to apply within
		/// the process; it rises once per name generation and once more per clash in join mode.
		/// </summary>
		private static int fileNameUseCount;
		
		/// <summary>
		/// When true, generateNewPartFileNames produces a single path; when false, it produces one
		/// path per blank.
		/// </summary>
		private bool joinAllBlanks;
		private bool insertIntoRoot;
		
		/// <summary>
		/// blanks and tools hold expanded part instances, one per leaf part, and these are what
		/// apply and updateSelection use.
		/// </summary>
		private Sequence blanks;
		private Sequence tools;
		private Sequence intermediateFileNames;
		
		/// <summary>
		/// The selection lists hold items as they were picked, either part instances or owning
		/// assemblies, in pick order.
		/// </summary>
		private Sequence blanksSelection;
		private Sequence toolsSelection;
		
		/// <summary>
		/// True only while updateSelection pushes a selection to the context, so the observer
		/// ignores the echo instead of re-entering processSelections.
		/// </summary>
		private bool updatingSelection;
		
		private SelectionObserver selectionObserver;
		
		/// <summary>
		/// Keys the per-workspace counters in generateNewPartFileNames by exact ordinal string
		/// equality.
		/// </summary>
		private static readonly BinaryPredicate stringEqualsString = new StringEqualsPredicate();
		
		public AssemblyBooleanMediator(DesignContext context):base(context)
		{
			joinAllBlanks = true;
			insertIntoRoot = true;
			blanks = new Array();
			tools = new Array();
			intermediateFileNames = null;
			
			blanksSelection = new Array();
			toolsSelection = new Array();
			updatingSelection = false;
			
			
			// Registered in onActivate and removed in onDeactivate.
			selectionObserver = new BooleanSelectionObserver(this);
		}
		
		public void  apply()
		{
			AssemblyBooleanMediator thisMediator = this;
			
			// canCommit refuses an empty blank set, but apply itself does not check it.
			Sequence blankMembers = getMembersFromPartInstances(blanks);
			Sequence toolMembers = getMembersFromPartInstances(tools);
			// Stored in the field so getIntermediateFileNames can report the paths after apply.
			intermediateFileNames = generateNewPartFileNames();
			
			bool successfullyGenerated = false;
			// In join mode the list holds one path; otherwise it holds one path per blank, in
			// blank order.
			successfullyGenerated = getContext().getCurrentSession().generateAssemblyBooleanFiles(intermediateFileNames, blankMembers, toolMembers, joinAllBlanks);
			if (!successfullyGenerated)
			{
				// The list is emptied rather than nulled, so a failed run reports no paths instead
				// of stale ones.
				intermediateFileNames.clear();
			}
		}
		
		/// <summary>
		/// Keeps order and duplicates, one member per instance.
		/// </summary>
		private Sequence getMembersFromPartInstances(Sequence partInstances)
		{
			Sequence members = new Array();
			ForwardIterator partInstancesIter = partInstances.start();
			PartInstance partInstance;
			while (!partInstancesIter.atEnd())
			{
				partInstance = (PartInstance)partInstancesIter.nextElement();
				members.add(partInstance.getMember());
			}
			return members;
		}
		
		private Sequence generateNewPartFileNames()
		{
			bool JOIN_ALL_BLANKS = true;
			string tempFolder = TemporaryFile.getTemporaryDirectoryPath();
			
			// Bumped before the first try. For example, a count of 2 makes this call start at 3.
			fileNameUseCount++;
			Sequence intermediateFileNames = new Array();
			
			if (joinAllBlanks == JOIN_ALL_BLANKS)
			{
				File intermediateFile = null;
				string nameOfFile;
				// Probes numbered names until one has no file. If the name for 3 exists, the count
				// moves to 4 and that name is tried next. The first free path is returned alone.
				do 
				{
					nameOfFile = LString.getLocalizedString("CLIENT_ASSEMBLY_B", new Integer(fileNameUseCount));
					nameOfFile = tempFolder + nameOfFile + ".SAT";
					intermediateFile = new File(nameOfFile);
					if (!intermediateFile.exists())
					{
						intermediateFileNames.add(nameOfFile);
						return intermediateFileNames;
					}
					fileNameUseCount++;
				}
				while (true);
			}
			else
			{
				// Maps each workspace name to its next suffix. Two blanks from workspace W give
				// the names W and W_1, leaving W mapped to 2.
				HashMap foundNames = new HashMap(stringEqualsString);
				// iterate over the selected parts and create the names based on the 
				//parts' owner's name counters
				ForwardIterator itr = blanks.start();
				while (itr.hasMoreElements())
				{
					PartInstance partInst = (PartInstance) itr.get();
					string workspaceName = partInst.getPart().getOwner().getName();
					bool nameExists = true; 
					// search for a name matching this workspace's name
					string nameBase = null;
					// If the path for a name already exists, the loop takes the next suffix, so
					// only free paths are added. Every blank in this call shares the same
					// fileNameUseCount.
					while (nameExists)
					{
						string name = null;
						Integer highestValue = (Integer) foundNames.get(workspaceName);
						if (highestValue == null)
						{
							foundNames.add(workspaceName, new Integer(1));
							name = workspaceName;
						}
						else
						{
							int val = highestValue.intValue();
							name = workspaceName + "_" + val;
							// The entry is removed before adding, which replaces the stored
							// counter.
							foundNames.remove(workspaceName);
							foundNames.add(workspaceName, new Integer(val + 1));
						}
						File intermediateFile = null;
						// create the intermediate file names
						string nameOfFile = LString.getLocalizedString("CLIENT__ASSMBOOL_", name, new Integer(fileNameUseCount));
						nameOfFile = tempFolder + nameOfFile + ".SAT";
						intermediateFile = new File(nameOfFile);
						if (!intermediateFile.exists())
						{
							nameExists = false;
							intermediateFileNames.add(nameOfFile);
						}
					}
					itr.advance();
				}

                return intermediateFileNames;
			}
		}
		
		/// <summary>
		/// Only blanks are required here; an empty tool set still passes to the base check.
		/// </summary>
		public override bool canCommit()
		{
			if (blanks.size() == 0)
			{
				return false;
			}
			return base.canCommit();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  onActivate()
		{
			AssemblyBooleanMediator thisMediator = this;
			
			base.onActivate();
			
			// The selection is read before setCurrentInterestArea can replace the context
			// selection through updateSelection. Switching to SELECT_BLANKS first makes
			// processSelections file these picks as blanks.
			Sequence currentSelection = getContext().getCurrentSelectedElements();
			if (currentSelection != null && !currentSelection.isEmpty())
			{
				
				setCurrentInterestArea(SELECT_BLANKS);
				thisMediator.processSelections(currentSelection);
			}
			
			// Attached last, so only later selection changes arrive through the observer.
			getContext().addCurrentSelectionObserver(selectionObserver);
		}
		
		public void  setJoinAllBlanks(bool value)
		{
			joinAllBlanks = value;
		}
		
		public bool getJoinAllBlanks()
		{
			return joinAllBlanks;
		}
		
		public void  setInsertIntoRoot(bool value)
		{
			insertIntoRoot = value;
		}
		
		public bool getInsertIntoRoot()
		{
			return insertIntoRoot;
		}
		
		public void  updateSelection(InterestArea targetInterestArea)
		{
			updatingSelection = true;
			
			Sequence newSelection = new Array();
			
			Sequence members = null;
			// Any other interest area leaves members null and deselects everything.
			if (targetInterestArea == SELECT_BLANKS)
			{
				members = getBlanks();
			}
			else if (targetInterestArea == SELECT_TOOLS)
			{
				members = getTools();
			}
			
			if (members == null)
			{
				//no items selected in this interest area, deselect all items in 
				//the session
				newSelection.add(null);
			}
			else
			{
				Enumeration selectionIterator = members.elements();
				if (!selectionIterator.hasMoreElements())
				{
					newSelection.add(null);
				}
				else
				{
					while (selectionIterator.hasMoreElements())
					{
						newSelection.add(selectionIterator.nextElement());
					}
				}
			}
			
			getContext().selectAll(newSelection, true);
			
			updatingSelection = false;
		}
		
		public override void  setCurrentInterestArea(InterestArea targetInterestArea)
		{
			// Re-selecting the current area does nothing: no selection push and no noteChanges.
			if (targetInterestArea != getCurrentInterestArea())
			{
				base.setCurrentInterestArea(targetInterestArea);
				updateSelection(targetInterestArea);
				noteChanges();
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  onDeactivate()
		{
			getContext().removeCurrentSelectionObserver(selectionObserver);
			
			blanks.clear();
			tools.clear();
			blanksSelection.clear();
			toolsSelection.clear();
			if (intermediateFileNames != null)
			{
				intermediateFileNames.clear();
				intermediateFileNames = null;
			}
			
			base.onDeactivate();
		}
		
		/// <summary>
		/// items holds Integer indexes into blanksSelection. For [A,B,C] with items [2,0], the list
		/// becomes [C,A]. It is then reprocessed as a fresh pick, which rebuilds the set of the
		/// current interest area.
		/// </summary>
		public void  resetBlanksSelection(Sequence items)
		{
			AssemblyBooleanMediator thisMediator = this;
			Sequence originalSelection = (Sequence) blanksSelection.MemberwiseClone();
			blanksSelection.clear();
			Enumeration selectionIterator = items.elements();
			while (selectionIterator.hasMoreElements())
			{
				int index = ((Integer) selectionIterator.nextElement()).intValue();
				blanksSelection.add(originalSelection.at(index));
			}
			thisMediator.processSelections((Sequence) blanksSelection.MemberwiseClone());
			noteChanges();
		}
		
		/// <summary>
		/// Works like resetBlanksSelection, but on the tool pick list.
		/// </summary>
		public void  resetToolsSelection(Sequence items)
		{
			AssemblyBooleanMediator thisMediator = this;
			Sequence originalSelection = (Sequence) toolsSelection.MemberwiseClone();
			toolsSelection.clear();
			Enumeration selectionIterator = items.elements();
			while (selectionIterator.hasMoreElements())
			{
				int index = ((Integer) selectionIterator.nextElement()).intValue();
				toolsSelection.add(originalSelection.at(index));
			}
			thisMediator.processSelections((Sequence) toolsSelection.MemberwiseClone());
			noteChanges();
		}
		
		/// <summary>  
		/// Get the Selected Blanks
		/// 
		/// </summary>
		/// <returns>    <code>Sequence</code> 
		/// </returns>
		public Sequence getSelectedBlanks()
		{
			return blanksSelection;
		}
		
		public Sequence getBlanks()
		{
			return blanks;
		}

		/// <summary>  
		/// Get the Selected Tools
		/// 
		/// </summary>
		/// <returns>    <code>Sequence</code> 
		/// </returns>
		public Sequence getSelectedTools()
		{
			return toolsSelection;
		}
		
		public Sequence getTools()
		{
			return tools;
		}
		
		public Sequence getIntermediateFileNames()
		{
			return intermediateFileNames;
		}

		/// <summary>
		/// Builds two lists: partInstanceSelection holds the picked items, and
		/// assemblyInstanceSelection holds the leaf part instances they cover. contains checks drop
		/// duplicates, items of other types are ignored, and a null input yields two empty lists.
		/// </summary>
		private void  processSelections(Sequence selectedItems)
		{
			AssemblyBooleanMediator thisMediator = this;
			Enumeration selectionIterator;
			PartInstance partInstance = null;
			Sequence partInstances = new Array();
			AssemblyInstance assemblyInstance = null;
			Object item = null;
			Sequence partInstanceSelection = new Array();
			Sequence assemblyInstanceSelection = new Array();
			
			partInstanceSelection.clear();
			assemblyInstanceSelection.clear();
			if (selectedItems != null)
			{
				selectionIterator = selectedItems.elements();
				while (selectionIterator.hasMoreElements())
				{
					item = selectionIterator.nextElement();
					partInstance = null;
					assemblyInstance = null;
					// collectAllSubParts adds into this list, so it must start empty for each
					// item.
					partInstances.clear();
					if (item is PartInstance)
					{
						if (!partInstanceSelection.contains(item))
							partInstanceSelection.add(item);
						partInstance = (PartInstance) item;
						if (!assemblyInstanceSelection.contains(partInstance))
							assemblyInstanceSelection.add(partInstance);
					}
					else if (item is AssemblyInstance)
					{
						if (!partInstanceSelection.contains(item))
							partInstanceSelection.add(item);
						assemblyInstance = (AssemblyInstance) item;
						assemblyInstance.collectAllSubParts(partInstances);
						if (!partInstances.isEmpty())
						{
							for (int i = 0; i < partInstances.size(); i++)
							{
								PartInstance tempInst = (PartInstance) partInstances.at(i);
								if (!assemblyInstanceSelection.contains(tempInst))
									assemblyInstanceSelection.add(tempInst);
							}
						}
					}
					else if (item is MatingInstance && !(item is ReferenceGeometryInstance))
					{
						//the selected item is a Mating
						assemblyInstance = (AssemblyInstance) ((MatingInstance) item).getOwner();
						if (!partInstanceSelection.contains(assemblyInstance))
							partInstanceSelection.add(assemblyInstance);
						assemblyInstance.collectAllSubParts(partInstances);
						for (int i = 0; i < partInstances.size(); i++)
						{
							PartInstance tempInst = (PartInstance) partInstances.at(i);
							if (!assemblyInstanceSelection.contains(tempInst))
								assemblyInstanceSelection.add(tempInst);
						}
					}
					else
					{
						//don't handle items of any other type
					}
				}
			}
			
			// Only the current area's set is replaced. If tools is {P1,P2} and the new blanks are
			// {P2,P3}, tools shrinks to {P1} and toolsSelection becomes [P1].
			if (getCurrentInterestArea() == SELECT_BLANKS)
			{
				blanks = (Sequence) assemblyInstanceSelection.MemberwiseClone();
				blanksSelection = (Sequence) partInstanceSelection.MemberwiseClone();
				thisMediator.removeIntersection((Array) tools, (Array) toolsSelection, (Array) blanks, (Array) blanksSelection);
			}
			else if (getCurrentInterestArea() == SELECT_TOOLS)
			{
				tools = (Sequence) assemblyInstanceSelection.MemberwiseClone();
				toolsSelection = (Sequence) partInstanceSelection.MemberwiseClone();
				thisMediator.removeIntersection((Array) blanks, (Array) blanksSelection, (Array) tools, (Array) toolsSelection);
			}
			
			// Pushes the rebuilt set back to the context, or clears the context selection if
			// nothing was kept.
			updateSelection(getCurrentInterestArea());
		}
		
		/// <summary>
		/// Removes every base part from targetParts. If anything was removed, the picked items in
		/// targetSelection are replaced by the remaining individual parts.
		/// </summary>
		private void  removeIntersection(Array targetParts, Array targetSelection, Array baseParts, Array baseSelection)
		{
			int beforeSize = targetParts.size();
			ForwardIterator iter = baseParts.start();
			while (iter.hasMoreElements())
			{
				Object part = iter.get();
				targetParts.remove(part);
				iter.advance();
			}
			if (beforeSize != targetParts.size())
			{
				targetSelection.clear();
				targetSelection.copy(targetParts);
			}
		}
		
		
		public class StringEqualsPredicate:BinaryPredicate
		{
			public virtual bool execute(Object first, Object second)
			{
				string firstString = (string) first;
				string secondString = (string) second;
				// Case-sensitive ordinal comparison; both arguments must be strings for the casts.
				return string.CompareOrdinal(firstString, secondString) == 0?true:false;
			}
		}
		
		
		public class BooleanSelectionObserver:SelectionObserver
		{
			private AssemblyBooleanMediator mediator;
			
			public override void  updateSelectionObserver(Selection selection, Object argument)
			{
				// Skips notifications raised by updateSelection itself.
				if (!mediator.updatingSelection)
				{
					mediator.processSelections(selection.getSelectedElements());
					mediator.noteChanges(selection);
				}
			}
			
			public BooleanSelectionObserver(AssemblyBooleanMediator mediator)
			{
				this.mediator = mediator;
			}
		}
	}
}
