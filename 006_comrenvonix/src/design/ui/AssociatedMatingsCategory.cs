/*
 * Builds a tree category that lists the parent assembly's displayed matings which use the
 * inclusion owning the design. getAssociatedMatings and hasSubSources each read the "Show
 * suppressed assm constraints" status from the design's context, ask the assembly for the matings
 * it displays under that setting, and then filter them by whether each one uses the owner's
 * inclusion. hasSubSources stops at the first match instead of building a list. The category
 * itself cannot be selected.
 */
using System;

namespace com.renvonix.design.ui
{
	using com.renvonix.engineering.client;
	using com.renvonix.engineering.ui;
	using com.renvonix.executive.locale;
	using com.fenvovio.jgl;
	
	public class AssociatedMatingsCategory:Category
	{
		
		private com.renvonix.design.client.DesignInstance design;
		private com.renvonix.design.client.AssemblyInstance parent;
		
		public AssociatedMatingsCategory(com.renvonix.design.client.DesignInstance designInstance, com.renvonix.design.client.AssemblyInstance parentInstance)
		{
			this.design = designInstance;
			parent = parentInstance;
		}
		public override System.String ToString()
		{
			return LString.getLocalizedString("CONSTRAINTS");
		}
		/// <summary>
		/// Two categories are equal when they are the same object or when their freshly filtered
		/// mating lists compare equal.
		/// </summary>
		public override bool Equals(System.Object that)
		{
			if (!(that is AssociatedMatingsCategory))
				return false;
			else
			{
				AssociatedMatingsCategory thatCategory = (AssociatedMatingsCategory) that;
				// Compares the contents of the sequences built by two calls, since each call
				// builds a new SList.
				return this == thatCategory || getAssociatedMatings().Equals(thatCategory.getAssociatedMatings());
			}
		}
		public virtual Sequence getAssociatedMatings()
		{
			bool showSuppressed = true;
			// This status decides whether suppressed matings are included in what the assembly
			// returns, so the listed children follow the user's display setting.
			showSuppressed = this.design.getContext().getShowStatus("Show suppressed assm constraints");
			
			Sequence allMatings = this.parent.getAssembly().getMatingsToDisplay(showSuppressed);
			return associatedMatings(allMatings);
		}
		public override bool hasSubSources()
		{
			bool showSuppressed = true;
			showSuppressed = this.design.getContext().getShowStatus("Show suppressed assm constraints");
			
			Sequence allMatings = this.parent.getAssembly().getMatingsToDisplay(showSuppressed);
			return hasAnyAssociatedMatings(allMatings);
		}
		public override Container getSubSources()
		{
			return getAssociatedMatings();
		}
		public override bool canSelect()
		{
			return false;
		}
		
		
		
		/// <summary>
		/// Keeps matings in iteration order when usesInclusion is true for the owner's inclusion. A
		/// null input or a design with no owner gives an empty list rather than null, so
		/// getSubSources callers can always iterate.
		/// </summary>
		private Sequence associatedMatings(Sequence allMatings)
		{
			if (allMatings == null)
				return new SList(); // "empty" sequence
			
			com.renvonix.design.client.InclusionInstance parentInclusionInstance = this.design.getOwner();
			if (parentInclusionInstance == null)
				return new SList(); // "empty" sequence
			
			com.renvonix.design.IDesignInclusion parentInclusion = parentInclusionInstance.getInclusion();
			
			SList associatedSeq = new SList();
			ForwardIterator iter = allMatings.start();
			while (!iter.atEnd())
			{
				// Check each mating to see if it uses the parent inclusion.
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) iter.nextElement();
				if (mating.usesInclusion(parentInclusion))
				{
					associatedSeq.add(mating);
				}
			}
			return associatedSeq;
		}
		/// <summary>
		/// Applies the same filter as associatedMatings but returns true at the first match. A null
		/// input or a design without an owner gives false, which matches the empty list
		/// associatedMatings would return.
		/// </summary>
		private bool hasAnyAssociatedMatings(Sequence allMatings)
		{
			if (allMatings == null)
				return false;
			
			com.renvonix.design.client.InclusionInstance parentInclusionInstance = this.design.getOwner();
			if (parentInclusionInstance == null)
				return false;
			
			com.renvonix.design.IDesignInclusion parentInclusion = parentInclusionInstance.getInclusion();
			
			ForwardIterator iter = allMatings.start();
			while (!iter.atEnd())
			{
				// Check each mating to see if it uses the parent inclusion.
				com.renvonix.design.IMating mating = (com.renvonix.design.IMating) iter.nextElement();
				if (mating.usesInclusion(parentInclusion))
				{
					return true;
				}
			}
			return false;
		}
	}
}
