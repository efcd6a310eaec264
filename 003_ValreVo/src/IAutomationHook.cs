/*
 * Provides a client's entry point to automation through Initialize or InitializeDebug, which take
 * a server URL, login and password, and through Root, which hands back the automation root object.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.Guid("424539a8-7014-4174-b0bf-f5ee5bb71df5")]
	[System.Runtime.InteropServices.ComVisible(true), Description("IAutomationHook interface")]
	/// <summary>
	/// IAutomationHook interface
	/// </summary>
	public interface IAutomationHook
	{
		/// <summary>
		/// Root is marshalled as an IDispatch pointer, so COM clients receive a late-bindable
		/// object and managed callers cast it to the interface they need.
		/// </summary>
		[DispId(1)]
		object Root
		{
			[Description("Returns the automation root")]
			[return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;
		}

		[DispId(2), Description("Initiates a new Renvonix Design Automation client")]
		void Initialize([In]string serverURL, [In] string loginID, [In] string passwd, [In] bool disableSecureMode, [In] int unused);

		[DispId(3), Description("Initiates a new Debug client")]
		void InitializeDebug([In]string serverURL, [In] string loginID, [In] string passwd, [In] bool disableSecureMode, [In] int unused);
	}
}
