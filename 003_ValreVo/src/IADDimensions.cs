/*
 * Exposes a sketch's dimensions to COM clients as an enumerable, indexable collection. It places
 * new linear, radial or diametric dimensions on sketch lines, figures or circles and returns each
 * new dimension.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValreVo
{
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("035F84BC-46B0-42de-84E7-713B9CD01F24"),
		 Description("IADDimensions interface")
	]
	public interface IADDimensions
	{
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// The index is a plain int, unlike the VARIANT index of the design geometry collections,
		/// so callers must pass a number.
		/// </summary>
		[DispId(0)]
		[Description("Given a numerical index into the collection, returns the corresponding Dimension")]
		IADDimension Item(int index);
		
		[DispId(1)]
		[Description("Returns the number of Dimensions this collection")]
		int Count{get;}
	
		[DispId(2)]
		[Description("Returns an enumerator for the collection")]
		DIEnum Enum{get;}

		[DispId(3)]
		[Description("Returns the parent sketch for the collection")]
		IADSketch Sketch { get; }
		
		/// <summary>
		/// The value argument is optional and passed as a VARIANT, so callers may leave it out or
		/// supply any automation value.
		/// </summary>
		[DispId(4)]
		[Description("Places a linear dimension between the end points of the line")]
		IADDimension PlaceLinearDimension([In] IADSketchLine pSketchLine, [In, Optional] object dimension);

		[DispId(5)]
		[Description("Places a radial dimension for Circle/CiruclarArc type figures")]
		IADDimension PlaceRadialDimension([In] IADSketchFigure pSketchFigure, [In,Optional] object dimension);

		[DispId(6)]
		[Description("Places a diametric dimension")]
		IADDimension PlaceDiametricDimension([In]  IADSketchCircle pSketchCircle, [In,Optional] object dimension);
	
	}
}
