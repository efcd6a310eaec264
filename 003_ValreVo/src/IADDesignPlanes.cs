/*
 * Exposes a session's design planes as a COM collection that can be enumerated, indexed and
 * counted. It adds three ways to build a new plane: through three points, at an offset from a
 * plane, or at an angle to a plane about an axis. Each builder pairs every geometry argument with
 * the occurrence it belongs to and returns the new plane.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices; 

namespace ValreVo
{

	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), 
		 Guid("0357E5EB-7E85-4a90-B52F-99948809806E"),
		 Description("IADDesignPlanes interface.")
	]
	public interface IADDesignPlanes
	{
		/// <summary>
		/// Dispatch id -4 is the standard new-enumerator id, which lets scripting clients loop over
		/// the collection with For Each.
		/// </summary>
		[DispId(-4)]
		[Description("Returns an enumerator for the collection.")]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Dispatch id 0 makes this the default member, so late-bound callers can index the
		/// collection directly; the index travels as a VARIANT.
		/// </summary>
		[DispId(0)]
		[Description("Given a numerical index into the collection, returns the corresponding design plane.")]
		IADDesignPlane Item(Object index);

		[DispId(1)]
		[Description("Returns the number of design planes in this collection.")]
		int Count {get;}

		[DispId(2)]
		[Description("Returns an enumerator for the collection.")]
		DIEnum Enum {get;}

		[DispId(3)]
		[Description("Returns the design session for the collection.")]
		IADDesignSession Session {get;}

		[DispId(4)]
		[Description("Create design plane by three points/vertices.")]
		IADDesignPlane CreateBy3Points
		(
			[In] IADOccurrence pOccurrence1, 
			[In, MarshalAs(UnmanagedType.IDispatch)] object pPnt1,
			[In] IADOccurrence pOccurrence2, 
			[In, MarshalAs(UnmanagedType.IDispatch)] object pPnt2,
			[In] IADOccurrence pOccurrence3,
			[In, MarshalAs(UnmanagedType.IDispatch)] object pPnt3,
			[In, DefaultParameterValue("")] String name
		);

		/// <summary>
		/// The geometry object is marshaled as an IDispatch pointer, while the offset is a VARIANT,
		/// so callers can pass a value of any automation type.
		/// </summary>
		[DispId(5)]
		[Description("Create design plane by offsetting existing plane or planar face; offset can be negative.")]
		IADDesignPlane CreateAtOffsetToPlane
		(
			[In] IADOccurrence pOcc,
			[In, MarshalAs(UnmanagedType.IDispatch)] object pPlaneObject,
			[In] object Offset,
			[In, DefaultParameterValue("")] String name
		);

		[DispId(6)]
		[Description("Create design plane at an angle to existing plane/face and passing through an axis/edge.")]
		IADDesignPlane CreateAtAngleToPlane
		(
			[In] IADOccurrence pPlaneOcc, 
			[In, MarshalAs(UnmanagedType.IDispatch)] object pPlane,
			[In] IADOccurrence pAxisOcc, 
			[In, MarshalAs(UnmanagedType.IDispatch)] object pAxis,
			[In] object Angle,
			[In, DefaultParameterValue("")] String name 
		);

	}
}
