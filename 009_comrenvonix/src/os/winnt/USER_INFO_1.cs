/*
 * Mirrors eight user fields (five strings and three ints) between public fields and a nested
 * helper laid out for native code. getUrtStruct moves every public value into the helper,
 * converting the strings and assigning the ints as they are. getAddr allocates native memory on
 * first use and writes the helper there. toJavaStruct reads either a native pointer or a helper
 * and fills the public fields through copyToJavaStruct. _status_field is set during each copy so
 * that a nested call returns early. Because getAddr reads only the helper, getUrtStruct must come
 * first for public-field edits to reach native memory.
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
	[JavaInterfaces("2;com/renvonix/os/winnt/USER_INFO;com/ms/vjsharp/struct/IJavaStruct;")]
	[JavaStruct("com.renvonix.os.winnt.USER_INFO_1+USER_INFO_1Helper")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class USER_INFO_1 : USER_INFO, IJavaStruct
	{
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private USER_INFO_1Helper _helper_struct;
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private int _status_field;
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private IntPtr _addr_of_struct_fld;
		public string usri1_name;
		public string usri1_password;
		/// <summary>
		/// Plain int fields are copied in both directions by assignment, with no conversion step;
		/// the string fields go through JavaStructMarshalHelper.
		/// </summary>
		public int usri1_password_age;
		public int usri1_priv;
		public string usri1_home_dir;
		public string usri1_comment;
		public int usri1_flags;
		public string usri1_script_path;
		public const int INFO_LEVEL = 1;
		/// <summary>
		/// The helper is created here with its strings null and its ints 0, and initStructHelper,
		/// being virtual, lets a subclass swap in its own helper.
		/// </summary>
		public USER_INFO_1()
		{
			_helper_struct = new USER_INFO_1Helper();
			_status_field = 0;
			initStructHelper(_helper_struct);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public USER_INFO_1(USER_INFO_1Helper _obj)
		{
			// The helper is adopted without copying, and the public fields keep their defaults
			// until copyToJavaStruct runs.
			_helper_struct = _obj;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			if (_status_field != 0)
			{
				return _helper_struct;
			}
			_status_field = 1;
			_helper_struct.usri1_comment = JavaStructMarshalHelper.marshalToSystemString(usri1_comment);
			// The order of these assignments does not matter; each one writes one helper field
			// from its own public field.
			_helper_struct.usri1_flags = usri1_flags;
			_helper_struct.usri1_home_dir = JavaStructMarshalHelper.marshalToSystemString(usri1_home_dir);
			_helper_struct.usri1_name = JavaStructMarshalHelper.marshalToSystemString(usri1_name);
			_helper_struct.usri1_password = JavaStructMarshalHelper.marshalToSystemString(usri1_password);
			_helper_struct.usri1_password_age = usri1_password_age;
			_helper_struct.usri1_priv = usri1_priv;
			_helper_struct.usri1_script_path = JavaStructMarshalHelper.marshalToSystemString(usri1_script_path);
			object result = _helper_struct;
			_status_field = 0;
			return result;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public virtual void initStructHelper(object _struct_helper)
		{
			_helper_struct = (USER_INFO_1Helper)_struct_helper;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			// Only a USER_INFO_1Helper passes; null or any other type reaches the
			// IllegalArgumentException at the end.
			if (_new_data is USER_INFO_1Helper)
			{
				if (_status_field != 0)
				{
					return;
				}
				_status_field = 1;
				USER_INFO_1Helper userInfoHelper = (USER_INFO_1Helper)_new_data;
				// All eight values are first copied into this object's helper, so the conversions
				// below read from one source even when the argument is a different helper object.
				_helper_struct.usri1_comment = userInfoHelper.usri1_comment;
				_helper_struct.usri1_flags = userInfoHelper.usri1_flags;
				_helper_struct.usri1_home_dir = userInfoHelper.usri1_home_dir;
				_helper_struct.usri1_name = userInfoHelper.usri1_name;
				_helper_struct.usri1_password = userInfoHelper.usri1_password;
				_helper_struct.usri1_password_age = userInfoHelper.usri1_password_age;
				_helper_struct.usri1_priv = userInfoHelper.usri1_priv;
				_helper_struct.usri1_script_path = userInfoHelper.usri1_script_path;
				// The public fields are then filled from the updated helper, with strings
				// converted back and ints assigned, which leaves both sides matching.
				usri1_comment = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri1_comment);
				usri1_flags = _helper_struct.usri1_flags;
				usri1_home_dir = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri1_home_dir);
				usri1_name = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri1_name);
				usri1_password = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri1_password);
				usri1_password_age = _helper_struct.usri1_password_age;
				usri1_priv = _helper_struct.usri1_priv;
				usri1_script_path = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri1_script_path);
				_status_field = 0;
				return;
			}
			throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.USER_INFO_1+USER_INFO_1Helper");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual IntPtr getAddr()
		{
			// The first call allocates native memory for the helper and keeps its address; later calls rewrite the
			// current values into that block without allocating again.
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
			// IntPtr input goes through ptrToStruct to build a new helper; other input is cast, so
			// an object of the wrong type throws InvalidCastException.
			object helperObject = o is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_1)), (IntPtr)o) : o;
			USER_INFO_1 userInfo = new USER_INFO_1((USER_INFO_1Helper)helperObject);
			// The new object's own helper is passed as the source, so the helper is left as it is
			// and only the eight public fields are filled.
			userInfo.copyToJavaStruct(userInfo._helper_struct);
			return userInfo;
		}

		/// <summary>
		/// Sequential layout with Pack = 8 in a 64-bit process gives these offsets: name 0,
		/// password 8, password_age 16, priv 20, home_dir 24, comment 32, flags 40, then 4 bytes of
		/// padding, script_path 48, for 56 bytes in all. A 32-bit process packs all eight fields
		/// into 32 bytes. Reordering the fields changes these offsets.
		/// </summary>
		[JavaFlags(32809)]
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class USER_INFO_1Helper
		{
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public string usri1_name;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri1_password;
			/// <summary>
			/// I4 fixes each int at 4 bytes in native memory, so the pointers on either side keep
			/// the offsets shown above.
			/// </summary>
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			public int usri1_password_age;
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int usri1_priv;
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public string usri1_home_dir;
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public string usri1_comment;
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int usri1_flags;
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri1_script_path;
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
