/*
 * Exposes the 3D sketches of a design session to COM clients. It offers the same three ways of
 * walking the collection as the other collections (standard enumerator, DIEnum property, Count
 * plus Item) and a factory that adds a new named sketch.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD3DSketches.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD3DSketches interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("BF71B7D1-28A6-4F10-A94C-85EFDD2D9139")
	]
	public interface IAD3DSketches
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// The index is typed as object so the COM caller passes a VARIANT, even though the
		/// description mentions only a numerical index.
		/// </summary>
		[DispId(0)]
		[Description("Given a numerical index into the collection, returns the corresponding design sketch")]
		IAD3DSketch Item(object index);

		[DispId(1)]
		int    Count { [Description("Returns the number of 3D design sketches in this collection")] get;}

		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get;}

		[DispId(3)]
		IADDesignSession Session { [Description("Returns the design session for the collection")] get; }

		[DispId(4), Description("Creates a new 3D Sketch with the specified name.")]
		IAD3DSketch Add3DSketch(string name);
	};
}
