/*
 * Holds a set of access-right flags for an item (read, edit, delete, check-in/check-out and
 * administration), each of which a client reads or sets independently.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// IPermissionSelector interface
	/// </summary>
	[System.Runtime.InteropServices.Guid("d7c6116a-a81f-439e-b280-ce5dc2835500")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[System.Runtime.InteropServices.ComVisible(true), Description("IPermissionSelector interface")]
	public interface IPermissionSelector
	{
		/// <summary>
		/// Read and Write are separate rights, so a caller can grant read access without edit by
		/// setting Read true and Write false.
		/// </summary>
		bool Read
		{
			[Description("Sets/resets flag indicating right to read")]
			get;
			set;
		}

		bool Write
		{
			[Description("Sets/resets flag indicating right to edit")]
			get;
			set;
		}
		bool Delete
		{
			[Description("Sets/resets flag indicating right to delete")]
			get;
			set;
		}
		bool ViewOnly
		{
			[Description("Sets/resets flag indicating right to check-in and check-out. This property is obsolete.")]
			get;
			set;
		}
		bool Administrate
		{
			[DispId(10), Description("Sets/resets flag indicating right to administrate")]
			get;
			set;
		}
	}
}
