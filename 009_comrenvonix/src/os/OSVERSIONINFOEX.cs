/*
 * Mirrors a Windows OSVERSIONINFOEX record so it can be handed to native calls. The public fields
 * are the side callers read and write, and a nested sequential-layout helper holds the same values
 * in the shape the interop marshaller copies. getUrtStruct copies the public fields into the
 * helper. getAddr writes the helper into a reused unmanaged block and returns its address.
 * toJavaStruct and copyToJavaStruct bring values from a pointer or a helper back into the public
 * fields. Call getUrtStruct before getAddr, because getAddr marshals the helper as it stands.
 */
namespace com.renvonix.os
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[com.ms.vjsharp.cor.JavaStruct("com.renvonix.os.OSVERSIONINFOEX+OSVERSIONINFOEXHelper")]
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	public class OSVERSIONINFOEX
		: com.ms.vjsharp.@struct.IJavaStruct
	{
		/// <summary>
		/// Platform ids compared against dwPlatformId.
		/// </summary>
		public const int VER_PLATFORM_WIN32s = 0;
		public const int VER_PLATFORM_WIN32_WINDOWS = 1;
		public const int VER_PLATFORM_WIN32_NT = 2;
		public const int VER_PLATFORM_WIN32_CE = 3;
		/// <summary>
		/// Windows expects the structure's byte size here: 284 for this layout (five ints 20, a
		/// 128-character UTF-16 buffer 256, three shorts 6, two bytes 2). Neither constructor sets
		/// it, so it stays 0 until the caller assigns it.
		/// </summary>
		public System.Int32 dwOSVersionInfoSize;
		public System.Int32 dwMajorVersion;
		public System.Int32 dwMinorVersion;
		public System.Int32 dwBuildNumber;
		public System.Int32 dwPlatformId;
		/// <summary>
		/// Crosses to and from the helper through JavaStructMarshalHelper's string conversions, so
		/// the helper's copy is a separate string value.
		/// </summary>
		public System.String szCSDVersion;
		public System.Int16 wServicePackMajor;
		public System.Int16 wServicePackMinor;
		/// <summary>
		/// Holds an OR of VER_SUITE_* bits, for example ENTERPRISE with TERMINAL gives 2 | 16 = 18.
		/// Test one bit with (wSuiteMask &amp; VER_SUITE_TERMINAL) != 0.
		/// </summary>
		public System.Int16 wSuiteMask;
		/// <summary>
		/// Compared against the VER_NT_* values below.
		/// </summary>
		public System.SByte wProductType;
		public System.SByte wReserved;
		/// <summary>
		/// Each suite value is a distinct power of two, so any set of them combines into wSuiteMask
		/// without overlap.
		/// </summary>
		public const int VER_SUITE_SMALLBUSINESS = 1;
		public const int VER_SUITE_ENTERPRISE = 2;
		public const int VER_SUITE_BACKOFFICE = 4;
		public const int VER_SUITE_COMMUNICATIONS = 8;
		public const int VER_SUITE_TERMINAL = 16;
		public const int VER_SUITE_SMALLBUSINESS_RESTRICTED = 32;
		public const int VER_SUITE_EMBEDDEDNT = 64;
		public const int VER_SUITE_DATACENTER = 128;
		public const int VER_SUITE_SINGLEUSERTS = 256;
		public const int VER_SUITE_PERSONAL = 512;
		
		public const int VER_SUITE_SERVERAPPLIANCE = 1024;
		/// <summary>
		/// Minor numbers repeat: 0 names 95, NT 4.0, 2000 and Vista alike. Match them together with
		/// dwMajorVersion and dwPlatformId, never alone.
		/// </summary>
		public const int VER_MINOR_WIN_95 = 0;
		public const int VER_MINOR_WIN_98 = 10;

		public const int VER_MINOR_WIN_ME = 90;

		public const int VER_MINOR_WIN_NT_3_51 = 51;

		public const int VER_MINOR_WIN_NT_4_0 = 0;

		public const int VER_MINOR_WIN_2000 = 0;

		public const int VER_MINOR_WIN_XP = 1;

		public const int VER_MINOR_WIN_DOTNET_SERVER = 2;

		public const int VER_MINOR_VISTA = 0;

		/// <summary>
		/// Product types stored in wProductType.
		/// </summary>
		public const int VER_NT_WORKSTATION = 1;

		public const int VER_NT_DOMAIN_CONTROLLER = 2;

		public const int VER_NT_SERVER = 3;

		/// <summary>
		/// The marshallable copy of the fields, read and written by getUrtStruct, copyToJavaStruct
		/// and getAddr, and replaced wholesale by initStructHelper.
		/// </summary>
		[System.NonSerialized()]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper _helper_struct;
		/// <summary>
		/// Reentrancy marker: 0 when idle, 1 while getUrtStruct or copyToJavaStruct is copying.
		/// Each copy resets it to 0 when done.
		/// </summary>
		[System.NonSerialized()]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private System.Int32 _status_field;
		/// <summary>
		/// Unmanaged block from AllocHGlobal. It is IntPtr.Zero until the first getAddr call and
		/// then reused by every later call.
		/// </summary>
		[System.NonSerialized()]
		[com.ms.vjsharp.cor.JavaFlags(32898)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		private System.IntPtr _addr_of_struct_fld;
		/// <summary>
		/// Creates an empty helper and stores it through initStructHelper. That method is virtual,
		/// so an override runs here during construction.
		/// </summary>
		public OSVERSIONINFOEX()
		{
			this._helper_struct = new com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper();
			this._status_field = 0;
			this.initStructHelper(this._helper_struct);
		}
		/// <summary>
		/// Wraps the given helper as is, without copying its values into the public fields.
		/// toJavaStruct follows this with copyToJavaStruct. _obj must not be null, since the copy
		/// methods dereference the helper.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public OSVERSIONINFOEX(com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper _obj)
		{
			this._helper_struct = _obj;
		}
		
		
		/// <summary>
		/// Returns base.MemberwiseClone's shallow copy and discards the result of ObjectImpl.clone.
		/// The copy shares _helper_struct and the unmanaged address with the original, so writes
		/// through one show in the other.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		
		/// <summary>
		/// Copies in two steps: from _new_data into _helper_struct, then from _helper_struct into
		/// the public fields. When _new_data is _helper_struct itself, as toJavaStruct passes it,
		/// the first step only copies fields onto themselves. Any other type, null included, throws
		/// IllegalArgumentException.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void copyToJavaStruct(System.Object _new_data)
		{
			if (_new_data is com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper)
			{
				// A copy already in progress makes this call return with nothing changed.
				if (this._status_field != 0)
				{
					return ;
				}
				this._status_field = 1;
                com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper helper_variable = (com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper)_new_data;
				this._helper_struct.dwBuildNumber = helper_variable.dwBuildNumber;
				this._helper_struct.dwMajorVersion = helper_variable.dwMajorVersion;
				this._helper_struct.dwMinorVersion = helper_variable.dwMinorVersion;
				this._helper_struct.dwOSVersionInfoSize = helper_variable.dwOSVersionInfoSize;
				this._helper_struct.dwPlatformId = helper_variable.dwPlatformId;
				this._helper_struct.szCSDVersion = helper_variable.szCSDVersion;
				this._helper_struct.wProductType = helper_variable.wProductType;
				this._helper_struct.wReserved = helper_variable.wReserved;
				this._helper_struct.wServicePackMajor = helper_variable.wServicePackMajor;
				this._helper_struct.wServicePackMinor = helper_variable.wServicePackMinor;
				this._helper_struct.wSuiteMask = helper_variable.wSuiteMask;
				this.dwBuildNumber = this._helper_struct.dwBuildNumber;
				this.dwMajorVersion = this._helper_struct.dwMajorVersion;
				this.dwMinorVersion = this._helper_struct.dwMinorVersion;
				this.dwOSVersionInfoSize = this._helper_struct.dwOSVersionInfoSize;
				this.dwPlatformId = this._helper_struct.dwPlatformId;
				// Converts the helper's string back into the string type the public field holds.
				this.szCSDVersion = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.szCSDVersion);
				this.wProductType = this._helper_struct.wProductType;
				this.wReserved = this._helper_struct.wReserved;
				this.wServicePackMajor = this._helper_struct.wServicePackMajor;
				this.wServicePackMinor = this._helper_struct.wServicePackMinor;
				this.wSuiteMask = this._helper_struct.wSuiteMask;
				// Cleared only on the normal path, so later copies are not skipped.
				this._status_field = 0;
				return ;
			}
			throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.OSVERSIONINFOEX+OSVERSIONINFOEXHelper");
		}

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public virtual System.IntPtr getAddr()
        {
            // Allocates on the first call only, so every call returns the same address.
            if (this._addr_of_struct_fld.Equals(System.IntPtr.Zero))
            {
                // Sized from the helper type's marshalled size, 284 bytes by the layout traced at
                // dwOSVersionInfoSize.
                this._addr_of_struct_fld = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper)));
            }
            // false skips freeing what the block held before. The string is stored inline in the
            // block, so there is no separate native buffer to release.
            System.Runtime.InteropServices.Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
            // The same pointer each time, so addresses handed out earlier see this write.
            return this._addr_of_struct_fld;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
		public virtual System.Object getUrtStruct()
		{
			System.Object var_var;
			// During another copy, returns the helper as it stands, without refreshing it from the
			// public fields.
			if (this._status_field != 0)
			{
				var_var = this._helper_struct;
			}
			else
			{
				this._status_field = 1;
				this._helper_struct.dwBuildNumber = this.dwBuildNumber;
				this._helper_struct.dwMajorVersion = this.dwMajorVersion;
				this._helper_struct.dwMinorVersion = this.dwMinorVersion;
				this._helper_struct.dwOSVersionInfoSize = this.dwOSVersionInfoSize;
				this._helper_struct.dwPlatformId = this.dwPlatformId;
				// Converts the public string into the form the helper's ByValTStr field marshals.
				this._helper_struct.szCSDVersion = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.szCSDVersion);
				this._helper_struct.wProductType = this.wProductType;
				this._helper_struct.wReserved = this.wReserved;
				this._helper_struct.wServicePackMajor = this.wServicePackMajor;
				this._helper_struct.wServicePackMinor = this.wServicePackMinor;
				this._helper_struct.wSuiteMask = this.wSuiteMask;
				var_var = this._helper_struct;
				this._status_field = 0;
			}
			return var_var;
		}
		
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		public virtual void initStructHelper(System.Object _struct_helper)
		{
			// A non-helper argument throws InvalidCastException. Null is accepted and leaves the
			// wrapper without a helper.
			this._helper_struct = (com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper)_struct_helper;
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static System.Object toJavaStruct(System.Object _obj)
		{
			System.Object var_var;
			// Null maps to null and no wrapper is created.
			if (_obj == null)
			{
				var_var = null;
			}
			else
			{
				// An IntPtr is read from native memory through ptrToStruct. Any other object must
				// already be a helper, or the cast throws InvalidCastException.
				com.renvonix.os.OSVERSIONINFOEX _retval = new com.renvonix.os.OSVERSIONINFOEX(
					  (com.renvonix.os.OSVERSIONINFOEX.OSVERSIONINFOEXHelper)((_obj is System.IntPtr) ? com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.os.OSVERSIONINFOEX)), (System.IntPtr)_obj) : _obj));
				// Fills the public fields from the wrapped helper. Without this step they stay at
				// their defaults.
				_retval.copyToJavaStruct(_retval._helper_struct);
				var_var = _retval;
			}
			return var_var;
		}
		
		/// <summary>
		/// The field order below is the native memory order. Sequential layout and Unicode strings
		/// make it match the wide-character Windows record, so reordering fields or changing a
		/// MarshalAs breaks every native call that receives it.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8, CharSet
			 = System.Runtime.InteropServices.CharSet.Unicode)]
		[com.ms.vjsharp.cor.JavaFlags(32809)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public class OSVERSIONINFOEXHelper
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.Int32 dwOSVersionInfoSize;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.Int32 dwMajorVersion;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.Int32 dwMinorVersion;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.Int32 dwBuildNumber;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.Int32 dwPlatformId;
			/// <summary>
			/// An inline buffer of 128 UTF-16 characters (256 bytes) inside the record, not a
			/// pointer to a separate string.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst
				 = 128)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.String szCSDVersion;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.Int16 wServicePackMajor;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.Int16 wServicePackMinor;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.Int16 wSuiteMask;
			/// <summary>
			/// One byte in native memory. This field and wReserved end the 284-byte record.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.SByte wProductType;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
			[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public System.SByte wReserved;
			
			
			public OSVERSIONINFOEXHelper()
				: base()
			{
			}
			
			
			/// <summary>
			/// Shallow copy: szCSDVersion is shared by reference with the original.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
