/*
 * Holds a set of independent on/off flags that choose which kinds of events on an item a client
 * wants to be notified about: edit, delete, check-out, check-in and administrative changes.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// INotificationSelector interface
	/// </summary>
	[System.Runtime.InteropServices.Guid("47230325-d233-4e28-930a-a54d23db0673")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.ComVisible(true), Description("INotificationSelector interface")]
	public interface INotificationSelector
	{
		/// <summary>
		/// Each flag is read-write and carries no DispId attribute, so late-bound callers reach it
		/// by name.
		/// </summary>
		bool Write
		{
			[Description("Sets/resets flag indicating whether to receive notification upon edit")]
			get;
			set;
		}
		bool Delete
		{
			[Description("Sets/resets flag indicating whether to receive notification upon delete")]
			get;
			set;
		}
		bool CheckOut
		{
			[Description("Sets/resets flag indicating whether to receive notification upon check-out")]
			get;
			set;
		}
		bool CheckIn
		{
			[Description("Sets/resets flag indicating whether to receive notification upon check-in")]
			get;
			set;
		}
		bool Administrate
		{
			[Description("Sets/resets flag indicating whether to receive notification upon administrative changes")]
			get;
			set;
		}
	}
}
