/*
 * Defines a general, mutable COM collection of objects, returned by properties such as the
 * chamfer's selected vertices and the sketch analysis results.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;

namespace ValreVo
{

	/// <summary>
	/// IObjectCollector interface
	/// </summary>
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.Guid("ce2229d4-8e53-40ee-ad40-6932e966138a")]
	[System.Runtime.InteropServices.ComVisible(true), Description("IObjectCollector interface")]
	public interface IObjectCollector
	{

		[DispId(-4), Description("Returns an enumerator for the collection")]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Item takes its index as an object, so a late-bound caller can pass whatever key kind the
		/// implementation accepts. The element comes back as IDispatch, and Remove takes the same
		/// kind of index.
		/// </summary>
		[DispId(0), Description("Given an index into the collection, returns the corresponding element")]
		[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		object Item(object index);

		[DispId(1)]
		int Count
		{
			[Description("Returns the number of objects in this collection")]
			get;
		}

		[DispId(2)]
		DIEnum Enum
		{
			[Description("Returns an enumerator for the collection")]
			get;
		}

		ADObjectType ObjectType
		{
			[Description("Returns the type of the objects in the collection")]
			get;
		}

		[Description("Adds an object to the collection")]
		void Add([In][MarshalAs(UnmanagedType.IDispatch)] object pObject);

		[Description("Removes an object from the collection")]
		void Remove([In] object index);

		[Description("Removes all objects from the collection")]
		void Clear();
	}
}
