/*
 * Holds the child occurrences of an assembly and creates new ones: empty parts, empty assemblies,
 * or an occurrence of an existing design. Each add method takes an IADTransformation that places
 * the new occurrence and returns the new occurrence's interface.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("E1F4DA56-3383-4827-BE0A-8469395BA577"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADOccurrences interface")]
	public interface IADOccurrences
	{
		// Methods:
		[DispId(-4), Description("Returns an enumerator for the collection")]
		new System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// The index is an object marshaled as a VARIANT, so a single parameter accepts either a
		/// name string or a number.
		/// </summary>
		[DispId(0), Description("Given an Occurrence's name or index, returns its Occurrence")]
		IADOccurrence Item(object index);
		
		[DispId(3), Description("Adds an empty part Occurrence")]
		IADOccurrence AddEmptyPart([In] string name, [In] bool isSheetMetal, [In] IADTransformation pTransform);

		[DispId(4), Description("Adds an empty Assembly Occurrence")]
		IADOccurrence AddEmptyAssembly([In] string name, [In] IADTransformation pTransform);
		
		/// <summary>
		/// designObject is a by-ref VARIANT, so one parameter can carry a design session, a folder
		/// item or a path string.
		/// </summary>
		[DispId(5), Description("Adds an Occurrence of a part or subassembly which can be input as IADDesignSession, IADFolderItem or a Windows file-path string")]
		IADOccurrence Add([In] ref object designObject, [In] IADTransformation pTransform);
		
		// Properties:
		[DispId(1)]
		int Count { [Description("Gets count of Occurrences in this collection")] get; }

		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
	}
}

#pragma warning restore
