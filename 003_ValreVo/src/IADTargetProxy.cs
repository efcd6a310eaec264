using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// IADTargetProxy object stores an Occurrence-Target pair in Share and End conditions.
    /// </summary>
    [ComVisible(true), Guid("FDD89A8C-9235-4f8f-8CE3-4B3BFDFEDB9E"), InterfaceType(ComInterfaceType.InterfaceIsDual), Description("IADTargetProxy interface")]
    public interface IADTargetProxy
    {
        /// <summary>
        /// Returns the occurrence of this target proxy
        /// </summary>

        [DispId(1)]
        ValreVo.IADOccurrence Occurrence { [Description("Returns the occurrence of this target proxy")] get; }

        /// <summary>
        /// Returns the object of this target proxy
        /// </summary>

        [DispId(2)]
        object Target
        {
            // The target is returned as an IDispatch pointer so that late-bound clients can call
            // its members without knowing its concrete interface type. Whatever object is stored
            // as the target must therefore support IDispatch.
            [Description("Returns the object of this target proxy")]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
}
