/*
 * Defines the events a COM client receives from the design application: startup and shutdown,
 * sessions opening, closing and changing, and a model finishing loading.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ValreVo
{
	/// <summary>
	/// Declared InterfaceIsIDispatch rather than dual, so events arrive only through
	/// IDispatch.Invoke, and the DispIds below are what the event source uses to pick each handler.
	/// </summary>
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[System.Runtime.InteropServices.Guid("ef769fec-39e1-4be2-abdc-150ff4273a8d")]
	[System.Runtime.InteropServices.ComVisible(true), Description("Automation event callback dispinterface for Renvonix Design")]
	public interface _IADEventsCallback
	{
		[DispId(1), Description("Event notifying that Renvonix Design has been initialized")]
		void OnInitialize();

		[DispId(2), Description("Event notifying that Renvonix Design has been terminated")]
		void OnTerminate();

		[DispId(3), Description("Event notifying that a new top level session has been opened")]
		void OnSessionOpen([In] IADSession pSession);

		[DispId(4), Description("Event notifying that a session has been closed")]
		void OnSessionClose([In] IADSession pSession);

		/// <summary>
		/// pModifiedItems is a SAFEARRAY of IDispatch objects and changeType a SAFEARRAY of ints;
		/// both are passed by ref even though they are marked In.
		/// </summary>
		[DispId(5), Description("Event notifying that a session has been modified")]
		void OnSessionChange
		(
			[In] IADSession pSession, 
			[In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_DISPATCH)] ref System.Array pModifiedItems, 
			[In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_INT)] ref System.Array changeType
		);

		[DispId(6), Description("Event notifying that a model is completely loaded")]
		void OnModelLoadComplete([In] IADSession pSession);

	}
}
