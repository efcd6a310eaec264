/*
 * Presents a session's design points to COM clients as an enumerable, indexable collection. New
 * points can be created either from explicit coordinates or at the centre of a circular edge
 * within a given occurrence.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValreVo
{

	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("52DAABB5-628C-4fbf-A18A-36F3773FA935"),
		 Description("IADDesignPoints interface")
	]
	public interface IADDesignPoints
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		System.Collections.IEnumerator GetEnumerator();

		[DispId(0)]
		[Description("Given a numerical index into the collection, returns the corresponding design point")]
		IADDesignPoint Item(Object index);

		[DispId(1)]
		[Description("Returns the number of design points in this collection")]
		int Count { get; }

		[DispId(2)]
		[Description("Returns an enumerator for the collection")]
		DIEnum Enum { get; }


		[DispId(3)]
		[Description("Returns the design session for the collection")]
		IADDesignSession Session { get; }

		/// <summary>
		/// The coordinates arrive as plain doubles, and the name argument has a default value, so
		/// COM callers may leave it out.
		/// </summary>
		[DispId(4)]
		[Description("Creates a design point given X, Y and Z coordinates")]
		IADDesignPoint CreatePoint
		(
			[In] double XCoord,
			[In] double YCoord,
			[In] double ZCoord,
			[In, DefaultParameterValue("")] String name
		);

		/// <summary>
		/// This takes a typed edge object rather than a VARIANT, so the caller must pass an edge
		/// together with the occurrence it belongs to.
		/// </summary>
		[DispId(5)]
		[Description("Creates a design point at the center of a circular edge")]
		IADDesignPoint CreatePointFromCircularEdge
		(
			[In] IADOccurrence pOccurrence,
			[In] IADEdge pEdge,
			[In, DefaultParameterValue("")] String name
		); 
	}
}
