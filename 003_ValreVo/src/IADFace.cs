/*
 * Describes one face of a solid body to COM clients: its owning part session, body and shell, the
 * loops, edges and vertices that bound it, and the surface that carries its geometry. Beyond what
 * an edge offers, a point can be classified against the face, and the face can be tessellated into
 * triangles within a given tolerance. Key yields a byte-array identity, and TimeStamp changes when
 * the face is modified.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("9E8E4DF7-4D59-49a5-8A26-4C4B86689176")]
    [Description("IADFace interface")]
    public interface IADFace
    {
        #region  Properties

        [DispId(1)]
        ADObjectType Type
        {
            [Description("Returns a pre-defined constant that identifies the type of this object.")]
            get;
        }

        [DispId(2)]
        ADTopologyType TopologyType
        {
            [Description("Returns a pre-defined constant that identifies the topology type of this object.")]
            get;
        }

        [DispId(4)]
        IADPartSession Part
        {
            [Description("Get the part session owning the body.")]
            get;
        }

        [DispId(5)]
        IADBody Body
        {
            [Description("Get owning body.")]
            get;
        }

        [DispId(6)]
        IADShell Shell
        {
            [Description("Get owning shell.")]
            get;
        }

        [DispId(7)]
        IADLoops Loops
        {
            [Description("Get all Loops in a Face.")]
            get;
        }

        [DispId(8)]
        IADEdges Edges
        {
            [Description("Get all Edges in a Face.")]
            get;
        }

        [DispId(9)]
        IADVertices Vertices
        {
            [Description("Get all Vertices in a Face.")]
            get;
        }

        [DispId(10)]
        System.Array Key
        {
            [Description("Gets the Persistent Key property of this face.")]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)]
            get;
        }

        [DispId(11)]
        IADSurface Geometry
        {
            [Description("Get the surface geometry associated with this face.")]
            get;
        }

        /// <summary>
        /// DispIds 12 to 17 are unassigned here; new members may take them, but existing numbers
        /// must not change.
        /// </summary>
        [Description("Returns Range Box that denotes the max/min of a 3D box for this face.")]
        [DispId(18)]
        void GetExtents(out IADPoint ppLower, out IADPoint ppUpper);

        [DispId(19)]
        bool IsSenseReversed
        {
            [Description("Returns true if the normal of the Surface is not in the direction of the Face normal.")]
            get;
        }

        /// <summary>
        /// Returns an ADEntityPointRelation value, not a bool, so callers compare the result
        /// against that enum's members to learn how the point relates to the face.
        /// </summary>
        [Description("Returns true of the input point lies on the face.")]
        [DispId(20)]
        ADEntityPointRelation PointOnFace([In] IADPoint pPoint);

        /// <summary>
        /// The tolerance bounds how far any facet may deviate from the true surface. The result is
        /// marshaled as a SAFEARRAY of doubles (VT_R8).
        /// </summary>
        [Description("Returns triangular mesh data for face given the maximum deviation of a facet from the surface")]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)]
        System.Array FacetData([In] double dSurfaceTol);

        /// <summary>
        /// Marshaled as a 32-bit signed integer (I4).
        /// </summary>
        [DispId(22)]
        int TimeStamp
        {
            [Description("Returns time stamp of this face; the time stamp changes when the face is modified")]
            [return: MarshalAs(UnmanagedType.I4)]
            get;
        }

        #endregion
    }
}
