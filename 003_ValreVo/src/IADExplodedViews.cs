/*
 * Exposes the exploded views of an assembly session as a COM collection with count, enumeration
 * and lookup, and reports which view is current.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F9713E78-2365-4644-95C4-7DD2193B8E0A")]
    [Description("IADExplodedViews interface")]
    public interface IADExplodedViews
    {
        [Description("Returns an enumerator for the collection")]
        [DispId(-4)]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Takes an Object so one member can accept either an identifier string or a numeric index
        /// through the same VARIANT argument.
        /// </summary>
        [Description("Given an exploded view's unique identifier or index, returns the exploded view")]
        [DispId(0)]
        IADExplodedView Item( Object index );

        [DispId(1)]
        int Count
        {
            [Description("Gets count of exploded views in this collection")]
            get;
        }

        [DispId(2)]
        DIEnum Enum
        {
            [Description("Returns an enumerator for the collection")]
            get;
        }

        [DispId(3)]
        IADExplodedView CurrentExplodedView
        {
            [Description("Returns current exploded view in this assembly session.")]
            get;
        }
    }
}
