/*
 * Exposes a 3D sketch's figure collection to COM clients and creates new figures in it. Clients
 * can walk it with the standard enumerator, with the DIEnum-based Enum property, or with Count
 * together with the integer-indexed Item. Most Add methods take either raw x, y, z doubles or
 * IADPoint objects, and each returns the matching derived figure interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for IAD3DSketchFigures.
	/// </summary>
	[
	  ComVisible(true),
	  Description("IAD3DSketchFigures interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("315A9C4D-0A6A-408f-BCE4-231B968B9AF5")
	]
	public interface IAD3DSketchFigures
	{
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM, which lets COM clients such as scripting
		/// languages iterate the collection with for-each.
		/// </summary>
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 makes Item the default member, so late-bound callers can index the collection
		/// directly; unlike the sibling collections, this one takes only an integer index.
		/// </summary>
		[DispId(0)]
		[Description("Given a numerical index into the collection, returns the corresponding sketch figure")]
		IAD3DSketchFigure Item(int index);

		[DispId(1)]
		int    Count { [Description("Returns the number of figures in this collection")] get;}

		[DispId(2)]
		DIEnum Enum { [Description("Returns an enumerator for the collection")] get;}

		[DispId(3)]
		IAD3DSketch Sketch { [Description("Returns the parent sketch for the collection")] get; }

		/// <summary>
		/// COM dispatch has no overloading, so each overload here is given its own DispId, and
		/// callers pick the point-object or coordinate form by that number.
		/// </summary>
		[DispId(4), Description("Creates a point figure in the 3D sketch.")]
		IAD3DSketchPoint AddPoint(IADPoint point);

		[DispId(5), Description("Creates a point figure in the 3D sketch.")]
		IAD3DSketchPoint AddPoint(double x, double y, double z);

		[DispId(6), Description("Creates a line figure in the 3D sketch.")]
		IAD3DSketchLine AddLine(double x1, double y1, double z1, double x2, double y2, double z2);

		[DispId(7), Description("Creates a line figure in the 3D sketch.")]
		IAD3DSketchLine AddLine(IADPoint start, IADPoint end);

		[DispId(8), Description("Adds a circular arc to the sketch given the arc center point, start point and end point.")]
		IAD3DSketchCircularArc AddCircularArcByCenterStartEnd(double XCenter, double YCenter, double ZCenter, double XStartPt, double YStartPt, double ZStartPt, double XEndPt, double YEndPt, double ZEndPt);

		[DispId(9), Description("Adds a circular arc to the sketch given the arc center point, start point and end point.")]
		IAD3DSketchCircularArc AddCircularArcByCenterStartEnd(IADPoint center, IADPoint start, IADPoint end);

		/// <summary>
		/// Unlike the other Add methods, this one takes its points as a System.Array passed by
		/// reference rather than as separate coordinates or point objects.
		/// </summary>
		[DispId(10), Description("Creates a 3D Bspline defined by an array of interpolation points.")]
		IAD3DSketchBspline AddBsplineByInterpolation(ref System.Array pInterpolationPoints);
  };
}
