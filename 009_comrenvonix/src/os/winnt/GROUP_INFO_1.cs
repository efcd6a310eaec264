/*
 * Holds a group's name and comment in two public string fields, and keeps a nested helper with
 * sequential Unicode layout as the form that reaches native code. getUrtStruct copies the public
 * fields into the helper, and getAddr writes that helper into native memory. toJavaStruct and
 * copyToJavaStruct carry values the other way, from a pointer or a helper into the public fields.
 * getAddr reads only the helper, so getUrtStruct has to run first for edits to the public fields
 * to reach native memory.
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
	[JavaStruct("com.renvonix.os.winnt.GROUP_INFO_1+GROUP_INFO_1Helper")]
	[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class GROUP_INFO_1 : IJavaStruct
	{
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private GROUP_INFO_1Helper _helper_struct;
		/// <summary>
		/// Set to 1 only for the length of a copy and reset to 0 afterwards; while it is not 0,
		/// both copy methods return early instead of copying again.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private int _status_field;
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private IntPtr _addr_of_struct_fld;
		public string grpi1_name;
		public string grpi1_comment;
		public GROUP_INFO_1()
		{
			_helper_struct = new GROUP_INFO_1Helper();
			_status_field = 0;
			initStructHelper(_helper_struct);
		}

		/// <summary>
		/// Wraps an existing helper without copying its values. _status_field stays at its default
		/// of 0, which lets the copyToJavaStruct call that toJavaStruct makes next go ahead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public GROUP_INFO_1(GROUP_INFO_1Helper _obj)
		{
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
			_helper_struct.grpi1_comment = JavaStructMarshalHelper.marshalToSystemString(grpi1_comment);
			_helper_struct.grpi1_name = JavaStructMarshalHelper.marshalToSystemString(grpi1_name);
			object result = _helper_struct;
			_status_field = 0;
			return result;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public virtual void initStructHelper(object _struct_helper)
		{
			_helper_struct = (GROUP_INFO_1Helper)_struct_helper;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			// An argument of any other type, null included, fails this test and ends in
			// IllegalArgumentException.
			if (_new_data is GROUP_INFO_1Helper)
			{
				if (_status_field != 0)
				{
					return;
				}
				_status_field = 1;
				GROUP_INFO_1Helper groupInfoHelper = (GROUP_INFO_1Helper)_new_data;
				// The values go into this object's own helper first, and the public fields are
				// then filled from that helper, so afterwards the two hold matching values.
				_helper_struct.grpi1_comment = groupInfoHelper.grpi1_comment;
				_helper_struct.grpi1_name = groupInfoHelper.grpi1_name;
				grpi1_comment = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.grpi1_comment);
				grpi1_name = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.grpi1_name);
				_status_field = 0;
				return;
			}
			throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.GROUP_INFO_1+GROUP_INFO_1Helper");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual IntPtr getAddr()
		{
			// Native memory for the helper is allocated once and its address kept, so later calls reuse the same
			// address; each call still rewrites the current helper values into that memory.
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
			// An IntPtr is read into a new helper through ptrToStruct. Any other object is cast
			// directly, so an object of the wrong type fails with InvalidCastException.
			object helperObject = o is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(GROUP_INFO_1)), (IntPtr)o) : o;
			GROUP_INFO_1 groupInfo = new GROUP_INFO_1((GROUP_INFO_1Helper)helperObject);
			// Passing the object's own helper copies it onto itself. This leaves the helper
			// unchanged and fills the public fields from it.
			groupInfo.copyToJavaStruct(groupInfo._helper_struct);
			return groupInfo;
		}

		/// <summary>
		/// Sequential layout keeps the fields in their declared order. With Pack = 8, the two
		/// LPWStr pointers take 16 bytes in a 64-bit process and 8 bytes in a 32-bit one.
		/// Reordering the fields changes the native layout.
		/// </summary>
		[JavaFlags(32809)]
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class GROUP_INFO_1Helper
		{
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public string grpi1_name;
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.LPWStr)]
			public string grpi1_comment;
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
