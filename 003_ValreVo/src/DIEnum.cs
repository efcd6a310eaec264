/*
 * Declares a dual COM interface for pull-style enumeration, with a Boolean test for remaining
 * elements and a call that returns the next element as an IDispatch object.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ValreVo
{
	/// <summary>
	/// Summary description for DIEnum.
	/// </summary>
	[
	  ComVisible(true),
	  Description("DIEnum interface"),
	  InterfaceType(ComInterfaceType.InterfaceIsDual),
	  GuidAttribute("05EFE169-12B2-4D17-A729-A19AEC3BED80")
	]
	public interface DIEnum
	{
		/// <summary>
		/// DispId 0 makes NextElement the default member for late-bound callers, and its result is
		/// marshaled as an IDispatch pointer.
		/// </summary>
		[DispId(0)]
		[return: MarshalAs (UnmanagedType.IDispatch)]
		object NextElement();
		[DispId(1610743809)]
		bool   HasMoreElements ();
	}
}
