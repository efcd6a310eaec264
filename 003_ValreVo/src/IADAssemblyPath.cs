/*
 * Represents a path of occurrences through an assembly's nesting as a COM collection. Besides the
 * usual enumerator, Count, Enum and name-or-index Item, it offers lookup by nest level and direct
 * access to the first, last and root occurrences of the path.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IADAssemblyPath.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IADAssemblyPath interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("28EC7410-0B7B-4bb3-A652-6EFECF9CD465")
	]
	public interface IADAssemblyPath
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		new IEnumerator GetEnumerator();

		[DispId(0)]
		[Description("Given an Occurrence's name or index, returns its Occurrence")]
		IADOccurrence Item(object index);

		[DispId(1)]
		int Count{ [Description("Gets count of Occurrences in this path collection")] get;} 

		[DispId(2)]
		DIEnum Enum{ [Description("Returns an enumerator for this path")] get;} 

		/// <summary>
		/// This lookup goes by nest level, which is separate from the name or index that Item
		/// accepts.
		/// </summary>
		[DispId(3),
		Description("Returns item of given Nest level")]
		IADOccurrence getItemOfNestLevel([In] int itemNestLevel);
		
		[DispId(4),
		Description("Returns first Occurrence in path")]
		IADOccurrence getFirstOccurrence();
		[DispId(5),
		Description("Returns last Occurrence in path")]
		IADOccurrence getLastOccurrence();
		[DispId(6),
		Description("Returns root Occurrence in path")]
		IADOccurrence getRootOccurrence();
	}
}
