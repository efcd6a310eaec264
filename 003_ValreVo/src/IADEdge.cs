/*
 * Describes one edge of a solid body to COM clients: its owning part session and body, the faces
 * that meet at it, its start and end vertices, and the curve that carries its geometry. A face
 * passed to Coedge picks which face's coedge is returned. GetExtents reports the bounding box as a
 * lower and an upper corner point through two out arguments. Key yields a byte array identifying
 * the edge, and TimeStamp lets callers detect a modification between reads.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("3CBB1377-A7BB-4f01-8948-59CB0D02046A")]
    [Description("IADEdge interface")]
    public interface IADEdge
    {
        #region  Properties

        [DispId(1)]
        ADObjectType Type
        {
            [Description("Returns a pre-defined constant that identifies the type of this object")]
            get;
        }

        [DispId(2)]
        ADTopologyType TopologyType
        {
            [Description("Returns a pre-defined constant that identifies the topology type of this object")]
            get;
        }

        /// <summary>
        /// DispId 3 is not assigned in this interface; gaps are allowed, but existing numbers must
        /// not be reused for other members.
        /// </summary>
        [DispId(4)]
        IADPartSession Part
        {
            [Description("Get the part session owning the body")]
            get;
        }

        [DispId(5)]
        IADBody Body
        {
            [Description("Get the owning body")]
            get;
        }

        [DispId(6)]
        IADFaces Faces
        {
            [Description("Get all faces sharing this edge")]
            get;
        }

        [Description("Get one Coedge of the Edge on the given face")]
        [DispId(7)]
        IADCoedge Coedge([In] IADFace face);

        [DispId(8)]
        IADVertex StartVertex
        {
            [Description("Gets the start vertex of the edge")]
            get;
        }

        [DispId(9)]
        IADVertex EndVertex
        {
            [Description("Gets the end vertex of the edge")]
            get;
        }

        /// <summary>
        /// Marshaled as a SAFEARRAY of unsigned bytes (VT_UI1), so COM clients receive a byte array
        /// rather than a string.
        /// </summary>
        [DispId(10)]
        System.Array Key
        {
            [Description("Gets the Persistent Key property of this Edge")]
            [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)]
            get;
        }

        [DispId(11)]
        IADCurve Geometry
        {
            [Description("Get the curve geometry associated with this edge")]
            get;
        }

        [Description("Returns Range Box that denotes the max/min of a 3D box for this edge")]
        [DispId(12)]
        void GetExtents(out IADPoint ppLower, out IADPoint ppUpper);

        [DispId(13)]
        bool IsSenseReversed
        {
            [Description("Returns true if the direction Geometry is not in the direction of the Edge")]
            get;
        }

        [DispId(14)]
        int TimeStamp
        {
            [Description("Returns time stamp of this edge; the time stamp changes when the edge is modified")]
            get;
        }

        #endregion
    }
}
