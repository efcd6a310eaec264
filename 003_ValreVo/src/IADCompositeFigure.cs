/*
 * Groups the constituent figures of a complex sketch figure for COM clients. It offers indexing,
 * counting and enumeration, and back-links to both a sketch shape pattern and a complex sketch
 * figure.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("635D96E7-2593-479a-8FD3-E7A354BB1D98")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADCompositeFigure interface")]
public interface IADCompositeFigure
{
	[DispId(-4)]
	[DescriptionAttribute("Returns an enumerator for the collection")]
	System.Collections.IEnumerator GetEnumerator();
	/// <summary>
	/// The index is typed as object, so it reaches the implementation as a VARIANT; the caller's
	/// int is boxed on the way in.
	/// </summary>
	[DispId(0)]
	[DescriptionAttribute("Given a numerical index into the collection, returns the corresponding constituent sketch figure.")]
	IADSketchFigure Item(object index);
	[DispId(1)]
	int Count { [DescriptionAttribute("Returns the number of constituent sketch figures in this composite figure")]get ; }
	[DispId(2)]
	DIEnum Enum { [DescriptionAttribute("Returns an enumerator for the collection")]get ; }
	/// <summary>
	/// Two back-links are offered here: ShapePattern leads to an owning sketch shape pattern, and
	/// SketchFigure leads to the IADComplexSketchFigure whose CompositeFigure returns this object.
	/// </summary>
	[DispId(3)]
	IADSketchShapePattern ShapePattern { [DescriptionAttribute("Returns the sketch shape pattern which owns this composite figure")]get ; }
	[DispId(4)]
	IADComplexSketchFigure SketchFigure { [DescriptionAttribute("Returns the sketch figure which owns this composite figure")]get ; }
}
}
