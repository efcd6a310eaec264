/*
 * Extends the design session interface with assembly-level operations. These cover the root and
 * the writable active occurrence, the constraint and exploded view collections, interference
 * checks, batch transformations, bulk constraint suppression, and a query for geometry shared
 * between constituents.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADAssemblySession.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADAssemblySession interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("C34BFCE9-E873-497c-95EF-38C441157296")
	]
	public interface IADAssemblySession : IADDesignSession
	{
		[DispId(2)]
		IADOccurrence RootOccurrence{[Description("Returns the root occurrence of the assembly.")] get;}

		/// <summary>
		/// Setting the active occurrence selects which occurrence later API edits can modify,
		/// according to its description.
		/// </summary>
		[DispId(3)]
		IADOccurrence ActiveOccurrence{[Description("Sets/Returns the Active Occurrence, which is the Occurrence API can modify.")] get;set;}

		[DispId(4)]
		IADAssemblyConstraints AssemblyConstraints{[Description("Returns Constraints in the Assembly Session")] get;}

		/// <summary>
		/// Both groups are optional VARIANTs passed by reference; with both empty the whole
		/// assembly is checked, and otherwise the check is limited to the given group or groups.
		/// </summary>
		[DispId(5),
		Description("Checks interference on the assembly between occurrences groups given, if both Occurrence Groups are empty, interference check is done for the entire assembly else is done with one group")]
		IADInterferences CheckInterference([In,Optional]ref Object occurrencesGroup1, 
										   [In,Optional]ref Object occurrencesGroup2);

		/// <summary>
		/// Occurrences and their transformations arrive in two separate collectors. The description
		/// limits use to assemblies without constraints and says optimized mode skips undo history
		/// and has a session-type restriction.
		/// </summary>
		[DispId(6),
		Description("Applies a set of transformations to a set of occurrences. Method should be used only in the assembly without any type of constraints. Setting runInOptimizedMode to True will avoid creating undo history and won't work in Team Design session.")]
		void ApplyTransformations([In]IObjectCollector pOccurrences, [In]IObjectCollector pTransformations, [In]bool runInOptimizedMode);

		[DispId(7)]
		IADExplodedViews ExplodedViews { [Description("Returns the collection of all exploded views in this assembly session")] get; }

		/// <summary>
		/// Suppress and unsuppress act on whole collectors of constraints, complementing the
		/// per-constraint IsSuppressed setter; each is described as acting on constraints currently
		/// in the opposite state.
		/// </summary>
		[DispId(8),
		Description("Suppresses the input set of constraints that are currently in unsuppressed state")]
		void SuppressConstraints([In]IObjectCollector pConstraints);

		[DispId(9),
		Description("Unsuppresses the input set of constraints that are currently in suppressed state")]
		void UnsuppressConstraints([In]IObjectCollector pConstraints);

		[DispId(10),
		Description("Returns True if assembly has atleast one constituent whose geometry depends on geometry from another constituent")]
		bool HasInterDesignRelations();
	}
}
