/*
 * Exposes a COM collection of faces that can be indexed, counted and enumerated, and reports the
 * part session it belongs to; an edge's Faces property returns this type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("71012787-A91F-4d00-BE8D-F8C0B9958A8C")]
    [Description("IADFaces interface")]
    public interface IADFaces
    {
        [Description("Returns an enumerator for the collection")]
        [DispId(-4)]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The index is an int here, whereas the exploded-view collections take a VARIANT so they
        /// can also accept a name or identifier.
        /// </summary>
        [Description("Given a numerical index into the collection, returns the corresponding face")]
        [DispId(0)]
        IADFace Item(int index);

        [DispId(1)]
        int Count
        {
            [Description("Returns the number of faces in this collection")]
            get;
        }

        [DispId(2)]
        DIEnum Enum
        {
            [Description("Returns an enumerator for the collection")]
            get;
        }

        [DispId(3)]
        IADPartSession Session
        {
            [Description("Returns the part session for the collection")]
            get;
        }
    }
}
