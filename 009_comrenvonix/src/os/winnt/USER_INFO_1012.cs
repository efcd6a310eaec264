/*
 * Moves one user comment string between a public field and a nested helper with a sequential
 * Unicode layout that can be written to native memory. getUrtStruct converts the field into the
 * helper. getAddr writes that helper to an unmanaged block allocated on the first call and returns
 * its address. toJavaStruct creates an instance from a helper or a native pointer and fills the
 * field through copyToJavaStruct. A native image shows a changed comment only after getUrtStruct
 * has pushed it into the helper.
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
	[JavaStruct("com.renvonix.os.winnt.USER_INFO_1012+USER_INFO_1012Helper")]
	[JavaInterfaces("2;com/renvonix/os/winnt/USER_INFO;com/ms/vjsharp/struct/IJavaStruct;")]
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	public class USER_INFO_1012 : USER_INFO, IJavaStruct
	{
		public const int INFO_LEVEL = 1012;

		[JavaFlags(0)]
		public string usri1012_usr_comment;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[NonSerialized]
		[JavaFlags(32898)]
		private USER_INFO_1012.USER_INFO_1012Helper _helper_struct = new USER_INFO_1012.USER_INFO_1012Helper();

		/// <summary>
		/// Set to 1 while a copy between the comment field and the helper is running, 0 otherwise.
		/// When it is set, copyToJavaStruct returns without work and getUrtStruct skips its
		/// refresh.
		/// </summary>
		[NonSerialized]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private int _status_field = 0;

		[NonSerialized]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private IntPtr _addr_of_struct_fld;

		public USER_INFO_1012()
		{
			this.initStructHelper(_helper_struct);
		}

		/// <summary>
		/// Takes the helper by reference; the public comment stays null here and is filled later by
		/// copyToJavaStruct.
		/// </summary>
		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public USER_INFO_1012(USER_INFO_1012.USER_INFO_1012Helper _obj)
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
		/// Only a helper is accepted; null or any other type raises IllegalArgumentException. The
		/// comment goes into this instance's helper first, and the field is then set from it with
		/// marshalToJavaString.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			if (_new_data is USER_INFO_1012.USER_INFO_1012Helper)
			{
				if (this._status_field == 0)
				{
					this._status_field = 1;
					USER_INFO_1012.USER_INFO_1012Helper sourceHelper = (USER_INFO_1012.USER_INFO_1012Helper)_new_data;
					this._helper_struct.usri1012_usr_comment = sourceHelper.usri1012_usr_comment;
					this.usri1012_usr_comment = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri1012_usr_comment);
					this._status_field = 0;
				}
			}
			else
			{
				throw new IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.USER_INFO_1012+USER_INFO_1012Helper");
			}
		}

		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IntPtr getAddr()
		{
			// Native memory for the helper is allocated once and its address kept; every call
			// writes the current comment to that address.
			if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				// One string pointer in the helper gives a block of 4 bytes in a 32-bit process or
				// 8 in a 64-bit one.
				this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USER_INFO_1012.USER_INFO_1012Helper)));
			}
			Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
			return this._addr_of_struct_fld;
		}

		/// <summary>
		/// Hands back the helper itself, not a copy, after marshalToSystemString has converted the
		/// public comment into it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			USER_INFO_1012.USER_INFO_1012Helper result;
			if (this._status_field != 0)
			{
				result = this._helper_struct;
			}
			else
			{
				this._status_field = 1;
				this._helper_struct.usri1012_usr_comment = JavaStructMarshalHelper.marshalToSystemString(this.usri1012_usr_comment);
				result = this._helper_struct;
				this._status_field = 0;
			}
			return result;
		}

		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void initStructHelper(object _struct_helper)
		{
			this._helper_struct = (USER_INFO_1012.USER_INFO_1012Helper)_struct_helper;
		}

		/// <summary>
		/// A null argument returns null. An IntPtr goes through ptrToStruct, while other objects
		/// are cast to the helper type and throw InvalidCastException if they are not one.
		/// </summary>
		[JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static object toJavaStruct(object _obj)
		{
			object result;
			if (_obj == null)
			{
				result = null;
			}
			else
			{
				USER_INFO_1012 structInfo = new USER_INFO_1012((USER_INFO_1012.USER_INFO_1012Helper)((_obj is IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_1012)), (IntPtr)_obj) : _obj));
				structInfo.copyToJavaStruct(structInfo._helper_struct);
				result = structInfo;
			}
			return result;
		}

		[JavaFlags(32809)]
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class USER_INFO_1012Helper
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri1012_usr_comment;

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
