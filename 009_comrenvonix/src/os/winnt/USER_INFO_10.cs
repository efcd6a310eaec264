/*
 * Keeps four user-information strings in two forms: public fields for callers, and a nested helper
 * with a sequential Unicode layout that the interop marshaller can write to unmanaged memory. For
 * the native side, getUrtStruct copies the public fields into the helper, and getAddr writes the
 * helper to a native block and returns its address. In the other direction, toJavaStruct builds an
 * instance from a helper or a native pointer and fills the public fields through copyToJavaStruct.
 * Edits to the public fields reach the native image only after getUrtStruct has run, because
 * getAddr reads only the helper.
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
	[JavaStruct("com.renvonix.os.winnt.USER_INFO_10+USER_INFO_10Helper")]
	[JavaInterfaces("2;com/renvonix/os/winnt/USER_INFO;com/ms/vjsharp/struct/IJavaStruct;")]
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	public class USER_INFO_10 : USER_INFO, IJavaStruct
	{
		public string usri10_name;

		public string usri10_comment;

		public string usri10_usr_comment;

		public string usri10_full_name;

		public const int INFO_LEVEL = 10;

		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NonSerialized]
		private USER_INFO_10.USER_INFO_10Helper _helper_struct = new USER_INFO_10.USER_INFO_10Helper();

		/// <summary>
		/// Busy flag, set to 1 only while values move between the public fields and the helper.
		/// While it is nonzero, copyToJavaStruct returns at once and getUrtStruct hands back the
		/// helper without refreshing it.
		/// </summary>
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NonSerialized]
		private int _status_field = 0;

		/// <summary>
		/// Address of the native copy of the helper; zero until getAddr first runs.
		/// </summary>
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NonSerialized]
		private IntPtr _addr_of_struct_fld;

		public USER_INFO_10()
		{
			this.initStructHelper(_helper_struct);
		}

		/// <summary>
		/// Keeps the caller's helper object itself, not a copy, and leaves the public fields null;
		/// toJavaStruct fills them right after this constructor runs.
		/// </summary>
		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public USER_INFO_10(USER_INFO_10.USER_INFO_10Helper _obj)
		{
			this._helper_struct = _obj;
		}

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

		/// <summary>
		/// Copies the four strings from the given helper into this instance's helper, then sets
		/// each public field from the helper through marshalToJavaString. A null argument or any
		/// other type throws IllegalArgumentException.
		/// </summary>
		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			if (_new_data is USER_INFO_10.USER_INFO_10Helper)
			{
				if (this._status_field == 0)
				{
					this._status_field = 1;
					USER_INFO_10.USER_INFO_10Helper sourceHelper = (USER_INFO_10.USER_INFO_10Helper)_new_data;
					this._helper_struct.usri10_comment = sourceHelper.usri10_comment;
					this._helper_struct.usri10_full_name = sourceHelper.usri10_full_name;
					this._helper_struct.usri10_name = sourceHelper.usri10_name;
					this._helper_struct.usri10_usr_comment = sourceHelper.usri10_usr_comment;
					this.usri10_comment = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri10_comment);
					this.usri10_full_name = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri10_full_name);
					this.usri10_name = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri10_name);
					this.usri10_usr_comment = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri10_usr_comment);
					this._status_field = 0;
				}
			}
			else
			{
				throw new IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.USER_INFO_10+USER_INFO_10Helper");
			}
		}

		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IntPtr getAddr()
		{
			// Native memory is allocated only on the first call, so its address stays the same on later
			// calls. Each call still rewrites the native image from the helper's current values.
			if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				// The helper's native size is four string pointers: 16 bytes in a 32-bit process
				// and 32 in a 64-bit one.
				this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(USER_INFO_10.USER_INFO_10Helper)));
			}
			Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
			return this._addr_of_struct_fld;
		}

		/// <summary>
		/// Returns this instance's helper object, not a copy, after converting each public string
		/// into it with marshalToSystemString. Later changes a caller makes to the result therefore
		/// change what getAddr writes.
		/// </summary>
		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object getUrtStruct()
		{
			USER_INFO_10.USER_INFO_10Helper result;
			if (this._status_field != 0)
			{
				result = this._helper_struct;
			}
			else
			{
				this._status_field = 1;
				this._helper_struct.usri10_comment = JavaStructMarshalHelper.marshalToSystemString(this.usri10_comment);
				this._helper_struct.usri10_full_name = JavaStructMarshalHelper.marshalToSystemString(this.usri10_full_name);
				this._helper_struct.usri10_name = JavaStructMarshalHelper.marshalToSystemString(this.usri10_name);
				this._helper_struct.usri10_usr_comment = JavaStructMarshalHelper.marshalToSystemString(this.usri10_usr_comment);
				result = this._helper_struct;
				this._status_field = 0;
			}
			return result;
		}

		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void initStructHelper(object _struct_helper)
		{
			this._helper_struct = (USER_INFO_10.USER_INFO_10Helper)_struct_helper;
		}

		/// <summary>
		/// A null argument gives null. An IntPtr is read into a helper through ptrToStruct; any
		/// other object must already be a helper, or the cast throws InvalidCastException. Because
		/// the new instance is passed its own helper, copyToJavaStruct only fills the public
		/// fields.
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
				USER_INFO_10 structInfo = new USER_INFO_10((USER_INFO_10.USER_INFO_10Helper)((_obj is IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_10)), (IntPtr)_obj) : _obj));
				structInfo.copyToJavaStruct(structInfo._helper_struct);
				result = structInfo;
			}
			return result;
		}

		/// <summary>
		/// Field order here (name, comment, usr_comment, full_name) fixes the native layout and
		/// differs from the outer class. The copy methods match fields by name, so only reordering
		/// this class changes what getAddr writes. Each string marshals as a pointer to a
		/// null-terminated UTF-16 string.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
		[JavaFlags(32809)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class USER_INFO_10Helper
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri10_name;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.LPWStr)]
			public string usri10_comment;

			[MarshalAs(UnmanagedType.LPWStr)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public string usri10_usr_comment;

			[MarshalAs(UnmanagedType.LPWStr)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public string usri10_full_name;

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
