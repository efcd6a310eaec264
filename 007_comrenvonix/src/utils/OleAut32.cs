using System;
using System.Runtime.InteropServices;

namespace com.renvonix.utils
{
	/// <summary>
	/// The running object table functions of oleaut32.
	/// </summary>
	public sealed class OleAut32
	{
		private OleAut32()
		{
		}

		/// <summary>Registers the object as the active one of its class; returns the cookie.</summary>
		[DllImport("oleaut32.dll", PreserveSig = false)]
		public static extern int RegisterActiveObject([MarshalAs(UnmanagedType.IUnknown)] object punk, ref System.Guid rclsid, int dwFlags);

		[DllImport("oleaut32.dll", EntryPoint = "RevokeActiveObject", PreserveSig = false)]
		private static extern void RevokeActiveObject(int dwRegister, IntPtr pvReserved);

		public static void RevokeActiveObject(int dwRegister)
		{
			RevokeActiveObject(dwRegister, IntPtr.Zero);
		}
	}
}
