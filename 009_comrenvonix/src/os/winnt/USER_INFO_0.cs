/*
 * Carries a single user name between a public string field and a nested helper whose layout is
 * what native code sees. Values go outward through getUrtStruct, and getAddr then writes the
 * helper to native memory. They come back through toJavaStruct, which takes either a native
 * pointer or a helper and fills usri0_name through copyToJavaStruct. The class also implements
 * USER_INFO, which it shares with USER_INFO_1.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.@struct;
using com.ms.win32;

namespace com.renvonix.os.winnt
{
	[JavaStruct("com.renvonix.os.winnt.USER_INFO_0+USER_INFO_0Helper")]
	[JavaInterfaces("2;com/renvonix/os/winnt/USER_INFO;com/ms/vjsharp/struct/IJavaStruct;")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class USER_INFO_0 : USER_INFO, IJavaStruct
	{
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private USER_INFO_0Helper _helper_struct;
		/// <summary>
		/// A guard against nested copies: 1 while getUrtStruct or copyToJavaStruct is running, 0
		/// otherwise.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private int _status_field;
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private IntPtr _addr_of_struct_fld;
		public string usri0_name;
		/// <summary>
		/// A compile-time constant equal to the digit in the class name; USER_INFO_1 declares 1.
		/// </summary>
		public const int INFO_LEVEL = 0;
		public USER_INFO_0()
		{
			_helper_struct = new USER_INFO_0Helper();
			_status_field = 0;
			initStructHelper(_helper_struct);
		}

		/// <summary>
		/// Keeps the given helper as it is; the public field stays null until copyToJavaStruct
		/// fills it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public USER_INFO_0(USER_INFO_0Helper _obj)
		{
			_helper_struct = _obj;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			// If a copy is already under way, the helper is returned as it stands, without
			// converting usri0_name.
			if (_status_field != 0)
			{
				return _helper_struct;
			}
			_status_field = 1;
			_helper_struct.usri0_name = JavaStructMarshalHelper.marshalToSystemString(usri0_name);
			object result = _helper_struct;
			_status_field = 0;
			return result;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public virtual void initStructHelper(object _struct_helper)
		{
			_helper_struct = (USER_INFO_0Helper)_struct_helper;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			// The type test is false for null, so a null argument falls through to the
			// IllegalArgumentException below.
			if (_new_data is USER_INFO_0Helper)
			{
				if (_status_field != 0)
				{
					return;
				}
				_status_field = 1;
				USER_INFO_0Helper userInfoHelper = (USER_INFO_0Helper)_new_data;
				_helper_struct.usri0_name = userInfoHelper.usri0_name;
				// The value is converted from the helper this object owns, not from the argument,
				// so the public field always matches the helper's new contents.
				usri0_name = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri0_name);
				_status_field = 0;
				return;
			}
			throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.USER_INFO_0+USER_INFO_0Helper");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual IntPtr getAddr()
		{
			// Allocated only on the first call; later calls write the current helper into the same
			// native block.
			if (_addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				_addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(_helper_struct));
			}
			Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
			return _addr_of_struct_fld;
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

		[JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static object toJavaStruct(object _obj)
		{
			if (_obj == null)
			{
				return null;
			}
			object o = _obj;
			// A pointer is turned into a fresh helper by ptrToStruct. A helper object passed in is
			// used directly and becomes the new object's helper without being copied.
			object helperObject = o is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_0)), (IntPtr)o) : o;
			USER_INFO_0 userInfo = new USER_INFO_0((USER_INFO_0Helper)helperObject);
			// The helper is passed as its own source, so copying it changes nothing and only
			// usri0_name is filled.
			userInfo.copyToJavaStruct(userInfo._helper_struct);
			return userInfo;
		}

		/// <summary>
		/// A single LPWStr pointer, which takes 8 bytes in a 64-bit process and 4 bytes in a 32-bit
		/// one.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
		[JavaFlags(32809)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class USER_INFO_0Helper
		{
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri0_name;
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
		}
	}
}
