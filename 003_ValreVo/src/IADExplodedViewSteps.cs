/*
 * Exposes the steps of one exploded view as a COM collection that can be counted, enumerated, or
 * looked up by name or index.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("0896C891-8A11-443f-B4C9-7527C0148942")]
    [Description("IADExplodedViewSteps interface")]
    public interface IADExplodedViewSteps
    {
        [Description("Returns an enumerator for the collection")]
        [DispId(-4)]
        System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// The argument is a VARIANT, so one member accepts either a step name or a numeric index.
        /// </summary>
        [Description("Given an exploded view step's name or index, returns the exploded view step")]
        [DispId(0)]
        IADExplodedViewStep Item(Object index);

        [DispId(1)]
        int Count
        {
            [Description("Gets count of exploded view steps in this collection")]
            get;
        }

        [DispId(2)]
        DIEnum Enum
        {
            [Description("Returns an enumerator for the collection")]
            get;
        }
    }
}
