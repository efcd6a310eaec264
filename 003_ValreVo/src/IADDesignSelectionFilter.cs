/*
 * Holds a design session's selection filter as a dual COM interface. Solids and surfaces take an
 * enumerated filter option, while each of the other entity kinds is simply switched to selectable
 * or not.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("9190EF5B-4110-46ab-9F52-9FC1BB350C5C"),
		 Description("IADDesignSelectionFilter interface")
	]
	public interface IADDesignSelectionFilter
	{

		/// <summary>
		/// Solids and surfaces use the enumerated option type, whereas the remaining eight settings
		/// are plain Booleans.
		/// </summary>
		[DispId(1)]
		[Description("Gets/sets the current selection filter setting for Solids.")]
		ADSelectionFilterOption Solid { get; set;}

		[DispId(2)]
		[Description("Gets/sets the current selection filter setting for Surfaces.")]
		ADSelectionFilterOption Surface { get; set;}

		/// <summary>
		/// Every setting can be written, so a client can save the current values, change them for
		/// its own pick and restore them afterwards.
		/// </summary>
		[DispId(3)]
		[Description("If true, reference planes are selectable.")]
		Boolean Planes { get; set;}

		[DispId(4)]
		[Description("If true, reference axes are selectable.")]
		Boolean Axes { get; set;}

		[DispId(5)]
		[Description("If true, reference points are selectable.")]
		Boolean Points { get; set;}

		[DispId(6)]
		[Description("If true, 2D sketches are selectable.")]
		Boolean Sketches2D { get; set;}

		[DispId(7)]
		[Description("If true, 3D sketches are selectable.")]
		Boolean Sketches3D {get; set; }

		[DispId(8)]
		[Description("If true, dimensions are selectable.")]
		Boolean Dimensions { get; set;}

		[DispId(9)]
		[Description("If true, annotations are selectable.")]
		Boolean Annotations { get; set;}

		[DispId(10)]
		[Description("If true, redlines are selectable.")]
		Boolean Redlines {get; set; }



	}
}
