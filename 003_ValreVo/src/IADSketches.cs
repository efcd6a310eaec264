using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADSketches interface
    /// IADSketches provides access to members of a sketch collection (obtained from IADSketch parent).
    /// </summary>
    [ComVisible(true), Guid("CB525560-79AA-498d-851B-495A98D5DD38"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADSketches interface")]
    public interface IADSketches
    {
		/// <summary>
		/// DispId -4 is the standard COM DISPID_NEWENUM, which lets scripting clients run a For
		/// Each loop over the sketches. COM interop exposes this IEnumerator return to COM callers
		/// as an IEnumVARIANT. Keep the id at -4 and keep this member's signature as it is, because
		/// late-bound callers find the enumerator by that id rather than by name. Item keeps DispId
		/// 0, the COM default member, so that an indexed call such as Sketches(1) resolves to it.
		/// The Enum property at DispId 2 is a separate accessor and does not stand in for this
		/// member. Renumbering any of these DispIds would break existing dual-interface clients
		/// that bind by id.
		/// </summary>
		[DispId(-4)]
		[Description("Returns an enumerator for the collection")]
		IEnumerator GetEnumerator();
		
        /// <summary>
        /// Given a numerical index into the collection, returns the corresponding design sketch
        /// </summary>

        [DispId(0)]
        [Description("Given a numerical index into the collection, returns the corresponding design sketch")]
        IADSketch Item(
            object index);

        /// <summary>
        /// Returns the number of design sketches in this collection
        /// </summary>

        [DispId(1)]
        int Count { [Description("Returns the number of design sketches in this collection")] get; }

        /// <summary>
        /// Returns an enumerator for the collection
        /// </summary>

        [DispId(2)]
        ValreVo.DIEnum Enum { [Description("Returns an enumerator for the collection")] get; }

        /// <summary>
        /// Returns the design session for the collection
        /// </summary>

        [DispId(3)]
        IADDesignSession Session { [Description("Returns the design session for the collection")] get; }

        /// <summary>
        /// Adds a new sketch to the design. A planar face or design plane can define a sketch plane; if face, optionally input the Occurrence to which planar face belongs
        /// </summary>
        /// <param name="pOccurrence">[in] If the input sketch plane parameter is a planar face then user can optionally input the Occurrence to which the planar face belongs - if no occurrence parameter is input and the final face selected belongs to an occurrence then the occurrence containing the final face planar face is automatically considered as the occurrence for this sketch.</param>
        /// <param name="pSketchPlane">[in] Either a IADFace or IADPlane. If IADFace, then it has to be planar.</param>
        /// <param name="name">[in] The name of the sketch. Input empty BSTR if a default name the system should generate is OK.</param>

        [DispId(4)]
        [Description("Adds a new sketch to the design. A planar face or design plane can define a sketch plane; if face, optionally input the Occurrence to which planar face belongs")]
        IADSketch AddSketch(
            [In] IADOccurrence pOccurrence,
            [In, MarshalAs(UnmanagedType.IDispatch)] object pSketchPlane,
            [In, DefaultParameterValue("")] string name);
    }
}
