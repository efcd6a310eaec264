/*
 * Holds a design session's design axes and creates new ones in three ways: through two points,
 * from a cylindrical face, or from two intersecting planes. Each creation method pairs every
 * geometric input with an IADOccurrence and takes an optional name. Existing axes are reached
 * through Item, Count or enumeration.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
[ComVisible(true)]
[Guid("DFE9F38A-A24E-4194-B23F-146D285F6EE5")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
[DescriptionAttribute("IADDesignAxes interface")]
public interface IADDesignAxes
{
	[DispId(-4)]
	[DescriptionAttribute("Returns an enumerator for the collection")]
	System.Collections.IEnumerator GetEnumerator();
	/// <summary>
	/// Item takes an object, so the index reaches the implementation as a VARIANT rather than a
	/// typed int.
	/// </summary>
	[DispId(0)]
	[DescriptionAttribute("Given a numerical index into the collection, returns the corresponding design axis")]
	IADDesignAxis Item(object index);
	[DispId(1)]
	int Count { [DescriptionAttribute("Returns the number of design axes in this collection")]get ; }
	[DispId(2)]
	DIEnum Enum { [DescriptionAttribute("Returns an enumerator for the collection")]get ; }
	[DispId(3)]
	IADDesignSession Session { [DescriptionAttribute("Returns the design session for the collection")]get ; }
	/// <summary>
	/// The point arguments are marshalled as IDispatch, so a point or a vertex can be passed
	/// through the same slot, each alongside its own occurrence. The name parameter is optional:
	/// when a caller leaves it out, DefaultParameterValue supplies the empty-string default.
	/// </summary>
	[DispId(4)]
	[DescriptionAttribute("Creates a design axis given two points/vertices")]
	IADDesignAxis CreateBy2Points([In] IADOccurrence pOccurrence1, [In, MarshalAs(UnmanagedType.IDispatch)] object pPoint1, [In] IADOccurrence pOccurrence2, [In, MarshalAs(UnmanagedType.IDispatch)] object pPoint2, [In, DefaultParameterValue("")] string name);
	/// <summary>
	/// Only one occurrence is needed here, because the single face supplies the axis.
	/// </summary>
	[DispId(5)]
	[DescriptionAttribute("Creates a design axis touching a cylindrical face")]
	IADDesignAxis CreateFromCylindricalFace([In] IADOccurrence pOccurrence, [In] IADFace pFace, [In, DefaultParameterValue("")] string name);
	/// <summary>
	/// As with the points, the plane arguments are untyped IDispatch so either a design plane or a
	/// face can be given. The two must intersect for an axis to exist.
	/// </summary>
	[DispId(6)]
	[DescriptionAttribute("Creates a design axis from two intersecting design planes/faces")]
	IADDesignAxis CreateBy2Planes([In] IADOccurrence pOccurrence1, [In, MarshalAs(UnmanagedType.IDispatch)] object pPlane1, [In] IADOccurrence pOccurrence2, [In, MarshalAs(UnmanagedType.IDispatch)] object pPlane2, [In, DefaultParameterValue("")] string name);
}
}
