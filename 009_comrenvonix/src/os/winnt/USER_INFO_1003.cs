/*
 * Carries a single password string between a public field and a nested helper whose sequential
 * Unicode layout can be marshalled to native memory. getUrtStruct fills the helper from the field.
 * getAddr writes the helper to an unmanaged block it allocates on first use and returns that
 * address. toJavaStruct turns a helper or a native pointer into an instance, whose field
 * copyToJavaStruct then fills. The helper and a busy flag are shared by these methods.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.@struct;
using com.ms.vjsharp.lang;
using java.lang;
using System.ComponentModel.Design;
using System.Resources;
namespace com.renvonix.os.winnt
{
	[JavaStruct("com.renvonix.os.winnt.USER_INFO_1003+USER_INFO_1003Helper")]
	[JavaInterfaces("2;com/renvonix/os/winnt/USER_INFO;com/ms/vjsharp/struct/IJavaStruct;")]
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	public class USER_INFO_1003 : USER_INFO, IJavaStruct
	{
		[JavaFlags(0)]
		public string usri1003_password;

		public const int INFO_LEVEL = 1003;

		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NonSerialized]
		private USER_INFO_1003.USER_INFO_1003Helper _helper_struct = new USER_INFO_1003.USER_INFO_1003Helper();

		/// <summary>
		/// Set to 1 around each copy between the field and the helper and back to 0 after. While it
		/// is nonzero, copyToJavaStruct does nothing and getUrtStruct returns the helper as it
		/// stands.
		/// </summary>
		[JavaFlags(32898)]
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private int _status_field = 0;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		[NonSerialized]
		private IntPtr _addr_of_struct_fld;

		public USER_INFO_1003()
		{
			this.initStructHelper(_helper_struct);
		}

		/// <summary>
		/// Stores the given helper by reference without reading it; the public password stays null
		/// until copyToJavaStruct runs.
		/// </summary>
		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public USER_INFO_1003(USER_INFO_1003.USER_INFO_1003Helper _obj)
		{
			this._helper_struct = _obj;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Rejects null and any non-helper with IllegalArgumentException. The password is copied
		/// into this instance's helper first, and the public field is then converted from that copy
		/// with marshalToJavaString.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			if (_new_data is USER_INFO_1003.USER_INFO_1003Helper)
			{
				if (this._status_field == 0)
				{
					this._status_field = 1;
					USER_INFO_1003.USER_INFO_1003Helper sourceHelper = (USER_INFO_1003.USER_INFO_1003Helper)_new_data;
					this._helper_struct.usri1003_password = sourceHelper.usri1003_password;
					this.usri1003_password = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri1003_password);
					this._status_field = 0;
				}
			}
			else
			{
				throw new IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.USER_INFO_1003+USER_INFO_1003Helper");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual IntPtr getAddr()
		{
			// Native memory for the helper is allocated once and its address reused. The native copy
			// is refreshed from the helper on every call.
			if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				// The helper holds one string pointer, so this block is 4 bytes in a 32-bit
				// process and 8 in a 64-bit one.
				this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USER_INFO_1003.USER_INFO_1003Helper)));
			}
			Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
			return this._addr_of_struct_fld;
		}

		/// <summary>
		/// The returned object is this instance's helper itself, so a caller who edits it changes
		/// what the next getAddr writes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			USER_INFO_1003.USER_INFO_1003Helper result;
			if (this._status_field != 0)
			{
				result = this._helper_struct;
			}
			else
			{
				this._status_field = 1;
				this._helper_struct.usri1003_password = JavaStructMarshalHelper.marshalToSystemString(this.usri1003_password);
				result = this._helper_struct;
				this._status_field = 0;
			}
			return result;
		}

		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void initStructHelper(object _struct_helper)
		{
			this._helper_struct = (USER_INFO_1003.USER_INFO_1003Helper)_struct_helper;
		}

		/// <summary>
		/// A null argument returns null. An IntPtr is decoded with ptrToStruct, and any other
		/// object is cast to the helper type, which throws InvalidCastException if it is not one.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32777)]
		public static object toJavaStruct(object _obj)
		{
			object result;
			if (_obj == null)
			{
				result = null;
			}
			else
			{
				USER_INFO_1003 structInfo = new USER_INFO_1003((USER_INFO_1003.USER_INFO_1003Helper)((_obj is IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_1003)), (IntPtr)_obj) : _obj));
				structInfo.copyToJavaStruct(structInfo._helper_struct);
				result = structInfo;
			}
			return result;
		}

		[JavaFlags(32809)]
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class USER_INFO_1003Helper
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri1003_password;

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
