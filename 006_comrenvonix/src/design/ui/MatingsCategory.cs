/*
 * Tree category for an assembly's constraints that shows a localized label and cannot be selected.
 * Its children are the assembly's displayed matings, with suppressed ones included when the
 * context's show-status flag is set.
 */
using com.renvonix.design.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;

using com.fenvovio.jgl;

namespace com.renvonix.design.ui
{
	public class MatingsCategory : Category
	{
		private AssemblyInstance assembly;

		public MatingsCategory( AssemblyInstance assemblyInstance )
		{
			this.assembly = assemblyInstance;
		}

		public override string ToString()
		{
			return LString.getLocalizedString("CONSTRAINTS");
		}
		
		public override bool Equals( object that )
		{
		    if ( !( that is MatingsCategory ) )
		        return false;
		    
		    MatingsCategory thatCategory = (MatingsCategory) that;
		    Sequence matings = assembly.getAssembly().getMatingsToDisplay();
		    
		    // The sequences from two getMatingsToDisplay calls are compared by reference, so
		    // equality holds only when both calls return the same object.
		    return ( matings == thatCategory.getMatings() );
		}
		
		public virtual Sequence getMatings()
		{
			return assembly.getAssembly().getMatingsToDisplay();
		}

		public override bool hasSubSources()
		{
			bool showSuppressed = true;
			// The initial true is always replaced by the context's "Show suppressed assm
			// constraints" status.
			showSuppressed = assembly.getContext().getShowStatus("Show suppressed assm constraints");
			Sequence matings = assembly.getAssembly().getMatingsToDisplay(showSuppressed);
			return matings != null && matings.size() > 0;
		}

		public override Container getSubSources()
		{
			bool showSuppressed = true;
			showSuppressed = assembly.getContext().getShowStatus("Show suppressed assm constraints");
			return assembly.getAssembly().getMatingsToDisplay(showSuppressed);
		}
		
		public override bool canSelect()
		{
			return false;
		}
	}
}
