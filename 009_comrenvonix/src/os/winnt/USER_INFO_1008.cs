/*
 * Carries one integer flags value between a public field and a nested helper laid out for
 * marshalling. The value is copied unchanged in both directions: getUrtStruct pushes the field
 * into the helper, and copyToJavaStruct pulls a helper's value into this instance. toJavaStruct
 * builds an instance from a helper or a native pointer. Unlike the string-based user-info types
 * here, getAddr pins the helper itself rather than allocating an unmanaged block.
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
	[JavaStruct("com.renvonix.os.winnt.USER_INFO_1008+USER_INFO_1008Helper")]
	[JavaInterfaces("2;com/renvonix/os/winnt/USER_INFO;com/ms/vjsharp/struct/IJavaStruct;")]
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	public class USER_INFO_1008 : USER_INFO, IJavaStruct
	{
		[JavaFlags(0)]
		public int usri1008_flags;

		public const int INFO_LEVEL = 1008;

		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NonSerialized]
		private USER_INFO_1008.USER_INFO_1008Helper _helper_struct = new USER_INFO_1008.USER_INFO_1008Helper();

		/// <summary>
		/// Guard set to 1 during each copy and cleared after. A nonzero value makes
		/// copyToJavaStruct skip its work and getUrtStruct return the helper unchanged.
		/// </summary>
		[NonSerialized]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private int _status_field = 0;

		[NonSerialized]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private IntPtr _addr_of_struct_fld;

		/// <summary>
		/// Pinned handle on the helper, made by the first getAddr call. It keeps the helper from
		/// moving, so the address handed out stays the same across calls.
		/// </summary>
		[NonSerialized]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private GCHandle _gc_handle_fld;

		public USER_INFO_1008()
		{
			this.initStructHelper(_helper_struct);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public USER_INFO_1008(USER_INFO_1008.USER_INFO_1008Helper _obj)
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
		/// A helper argument's flags are copied as a plain int, so a value such as 0x202 stays
		/// 0x202. A null argument or any other type throws IllegalArgumentException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			if (_new_data is USER_INFO_1008.USER_INFO_1008Helper)
			{
				if (this._status_field == 0)
				{
					this._status_field = 1;
					USER_INFO_1008.USER_INFO_1008Helper sourceHelper = (USER_INFO_1008.USER_INFO_1008Helper)_new_data;
					this._helper_struct.usri1008_flags = sourceHelper.usri1008_flags;
					this.usri1008_flags = this._helper_struct.usri1008_flags;
					this._status_field = 0;
				}
			}
			else
			{
				throw new IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.USER_INFO_1008+USER_INFO_1008Helper");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual IntPtr getAddr()
		{
			// The zero check means pinning happens only once; later calls reuse the pinned
			// address. StructureToPtr writes the helper's 4-byte I4 value there on every call.
			if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				this._gc_handle_fld = GCHandle.Alloc(this._helper_struct, GCHandleType.Pinned);
				this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();
			}
			Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
			return this._addr_of_struct_fld;
		}

		/// <summary>
		/// Returns the helper object itself after copying the public flags into it, so the next
		/// getAddr writes that value.
		/// </summary>
		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object getUrtStruct()
		{
			USER_INFO_1008.USER_INFO_1008Helper result;
			if (this._status_field != 0)
			{
				result = this._helper_struct;
			}
			else
			{
				this._status_field = 1;
				this._helper_struct.usri1008_flags = this.usri1008_flags;
				result = this._helper_struct;
				this._status_field = 0;
			}
			return result;
		}

		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void initStructHelper(object _struct_helper)
		{
			this._helper_struct = (USER_INFO_1008.USER_INFO_1008Helper)_struct_helper;
		}

		/// <summary>
		/// A null argument yields null. An IntPtr is read through ptrToStruct, and anything else
		/// must be a helper or the cast throws InvalidCastException.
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
				USER_INFO_1008 structInfo = new USER_INFO_1008((USER_INFO_1008.USER_INFO_1008Helper)((_obj is IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_1008)), (IntPtr)_obj) : _obj));
				structInfo.copyToJavaStruct(structInfo._helper_struct);
				result = structInfo;
			}
			return result;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32809)]
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
		public class USER_INFO_1008Helper
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.I4)]
			public int usri1008_flags;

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
