/*
 * Defines the notifications that the design application calls when it starts up or shuts down,
 * when a top-level session opens, closes or changes, and when a model has finished loading.
 * Implementers receive these calls, and each session event passes the affected session.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
    /// <summary>
    /// Declared IUnknown-only rather than dual, so calls arrive through the vtable in declaration
    /// order and there is no IDispatch for late binding. Reordering the methods changes their
    /// slots.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("67215708-25CF-484a-B462-8CB7FD341D82")]
    [Description("Automation event callback interface for Renvonix Design")]
    public interface IADEventsCallback
    {
        [Description("Event notifying that Renvonix Design has been initialized")]
        [DispId(1)]
        void OnInitialize();

        [Description("Event notifying that Renvonix Design has been terminated")]
        [DispId(2)]
        void OnTerminate();

        [Description("Event notifying that a new top level session has been opened")]
        [DispId(3)]
        void OnSessionOpen([In] IADSession pSession);

        [Description("Event notifying that a session has been closed")]
        [DispId(4)]
        void OnSessionClose([In] IADSession pSession);

        [Description("Event notifying that a session has been modified")]
        [DispId(5)]
        void OnSessionChange([In] IADSession pSession, 
                             [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DISPATCH)] ref System.Array pModifiedItems, 
                             [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)] ref System.Array changeType);

        [Description("Event notifying that model is loaded completely")]
        [DispId(6)]
        void OnModelLoadComplete([In] IADSession pSession);
    }
}
