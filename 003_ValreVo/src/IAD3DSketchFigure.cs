/*
 * Defines the members shared by the point, line, arc and B-spline figure interfaces, which derive
 * from it and start their own DispId numbering at 1 again.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD3DSketchFigure.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD3DSketchFigure interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("F3D516E7-794E-41b7-8CF8-25A7BE4E10F3")
	]
	public interface IAD3DSketchFigure
	{
		[DispId(1)]
		ADObjectType Type { [Description("Returns a pre-defined constant that identifies the type of this object")] get; }

		/// <summary>
		/// Type reports the general automation object kind, while FigureType gives the geometric
		/// kind of figure, which a caller can check before casting to a derived interface.
		/// </summary>
		[DispId(2)]
		ADGeometryType FigureType { [Description("Returns the type of this sketch figure")] get; }

		[DispId(3)]
		IADRoot Root { [Description("Returns the automation root")] get; }

		[DispId(4)]
		IAD3DSketch Sketch { [Description("Returns the 3D sketch to which this figure belongs")] get; }

		[DispId(5)]
		bool IsReference { [Description("Gets flag indicating if this figure is a reference figure")] get; }
  }
}
