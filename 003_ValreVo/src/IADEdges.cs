/*
 * Exposes a COM collection of edges that can be indexed, counted or enumerated, and that reports
 * the part session it belongs to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("5993B2B1-7555-4bd5-951C-9E9D5977717B")]
    [Description("IADEdges interface")]
    public interface IADEdges
    {
        #region  Methods

        /// <summary>
        /// DispId -4 is the standard COM new-enum identifier, which lets late-bound callers iterate
        /// the collection with For Each.
        /// </summary>
        [Description("Returns an enumerator for the collection")]
        [DispId(-4)]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 marks Item as the default member, so late-bound callers can index the
        /// collection directly.
        /// </summary>
        [Description("Given a numerical index into the collection, returns the corresponding Edge")]
        [DispId(0)]
        IADEdge Item(int index);

        #endregion

        #region  Properties

        [DispId(1)]
        int Count
        {
            [Description("Returns the number of Edges in this collection")]
            get;
        }

        [DispId(2)]
        DIEnum Enum
        {
            [Description("Returns an enumerator for the collection")]
            get;
        }

        [Description("Returns the part session for the collection")]
        [DispId(3)]
        IADPartSession Session { get; }

        #endregion
    }
}
