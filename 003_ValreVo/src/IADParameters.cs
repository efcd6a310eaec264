/*
 * A collection of parameters, looked up by name or number, that also creates parameters and
 * brackets changes in transactions. NewParameter takes a name and an ADParameterType and returns
 * the new parameter's interface.
 */
#pragma warning disable 1591

namespace ValreVo
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Guid("D7D87458-500F-4e0d-AB8C-B496C5DDF5E5"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true), Description("IADParameters Interface")]
	public interface IADParameters
	{
		// Methods:
		[DispId(-4), Description("Returns an enumerator for the collection")]
		new System.Collections.IEnumerator GetEnumerator();
		
		[DispId(0), Description("Given a name or numerical index into the collection, returns the corresponding parameter")]
		IADParameter Item(object index);
		
		[DispId(3), Description("Creates a new parameter and returns its interface")]
		IADParameter NewParameter([In] string name, [In] ADParameterType type);
		
		/// <summary>
		/// The transaction calls take and return nothing, so the open transaction is state held by
		/// the implementing object. Callers open first, then either close or cancel.
		/// </summary>
		[DispId(4), Description("Open a parameter transaction")]
		void OpenParameterTransaction();
		
		[DispId(5), Description("Close a parameter transaction")]
		void CloseParameterTransaction();
		
		[DispId(6), Description("Cancel a parameter transaction")]
		void CancelParameterTransaction();

		// Properties:
		[DispId(1)]
		int Count { [Description("Returns the number of parameters in this collection")] get; }

		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }
	}
}

#pragma warning restore
