/*
 * Wraps a native record holding a size field and an inline certificate hash. It keeps public
 * fields for callers and a sequential-layout helper that the interop marshaller can copy.
 * getUrtStruct pushes the public fields into the helper, and getAddr writes that helper into
 * native memory. toJavaStruct goes the other way: it builds a wrapper from a helper or native
 * pointer and fills the public fields through copyToJavaStruct. An integer flag makes a copy that
 * is already under way return early instead of running again.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.@struct;

namespace com.renvonix.os
{
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.os._CERT_CREDENTIAL_INFO+_CERT_CREDENTIAL_INFOHelper"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	public class _CERT_CREDENTIAL_INFO : IJavaStruct
	{
		[NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private _CERT_CREDENTIAL_INFOHelper _helper_struct;

		/// <summary>
		/// 0 means no copy is running and 1 means one is. Each copy method sets it before copying
		/// and clears it afterwards.
		/// </summary>
		[NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private int _status_field;

		[NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private IntPtr _addr_of_struct_fld;

		/// <summary>
		/// Nothing in this type computes cbSize. It stays 0 unless a caller assigns it or it is
		/// copied in from a helper.
		/// </summary>
		public int cbSize;

		public sbyte[] RgbHashOfCert;

		public _CERT_CREDENTIAL_INFO()
		{
			this._helper_struct = new _CERT_CREDENTIAL_INFOHelper();
			this._status_field = 0;
			this.initStructHelper(this._helper_struct);
		}

		/// <summary>
		/// Stores the given helper without copying it. The public fields keep their defaults until
		/// copyToJavaStruct runs, as toJavaStruct does right after construction.
		/// </summary>
		[JavaFlags(32772), EditorBrowsable(EditorBrowsableState.Never)]
		public _CERT_CREDENTIAL_INFO(_CERT_CREDENTIAL_INFOHelper _obj)
		{
			this._helper_struct = _obj;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			if (!(_new_data is _CERT_CREDENTIAL_INFOHelper))
			{
				throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os._CERT_CREDENTIAL_INFO+_CERT_CREDENTIAL_INFOHelper");
			}
			if (this._status_field == 0)
			{
				this._status_field = 1;
				_CERT_CREDENTIAL_INFOHelper helper = (_CERT_CREDENTIAL_INFOHelper)_new_data;
				// Values go helper to helper first, then helper to public fields. The hash array
				// is assigned by reference, so the public field, this helper and the source helper
				// all end up sharing one array.
				this._helper_struct.RgbHashOfCert = helper.RgbHashOfCert;
				this._helper_struct.cbSize = helper.cbSize;
				this.RgbHashOfCert = this._helper_struct.RgbHashOfCert;
				this.cbSize = this._helper_struct.cbSize;
				this._status_field = 0;
			}
		}

		/// <summary>
		/// Allocates native memory for the helper on the first call and reuses that address
		/// afterwards; it is never freed here. Each call writes the helper's current contents to
		/// it, so call getUrtStruct first if the public fields changed.
		/// </summary>
		[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IntPtr getAddr()
		{
			if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				// Under sequential layout Marshal.SizeOf counts 4 bytes for cbSize plus the 20
				// inline hash bytes, 24 in all.
				this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(this._helper_struct));
			}
			Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
			return this._addr_of_struct_fld;
		}

		[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object getUrtStruct()
		{
			// A copy on this instance is already running, so the helper is returned without being
			// refreshed from the public fields.
			if (this._status_field != 0)
			{
				return this._helper_struct;
			}
			this._status_field = 1;
			this._helper_struct.RgbHashOfCert = this.RgbHashOfCert;
			this._helper_struct.cbSize = this.cbSize;
			object result = this._helper_struct;
			this._status_field = 0;
			return result;
		}

		[JavaFlags(32772), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void initStructHelper(object _struct_helper)
		{
			this._helper_struct = (_CERT_CREDENTIAL_INFOHelper)_struct_helper;
		}

		[com.ms.vjsharp.cor.JavaFlags(32777), EditorBrowsable(EditorBrowsableState.Never)]
		public static object toJavaStruct(object _obj)
		{
			object result;
			if (_obj == null)
			{
				result = null;
			}
			else
			{
				// A non-null argument that is neither an IntPtr nor a helper fails the cast with
				// InvalidCastException. For a pointer, the helper comes from
				// JavaStructMarshalHelper.ptrToStruct, given this wrapper's class.
				_CERT_CREDENTIAL_INFO instance = new _CERT_CREDENTIAL_INFO((_CERT_CREDENTIAL_INFOHelper)((!(_obj is IntPtr)) ? _obj : JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(_CERT_CREDENTIAL_INFO)), (IntPtr)_obj)));
				// Passing the instance's own helper turns the helper-to-helper half of the copy
				// into self-assignment. The other half is what fills the public fields.
				instance.copyToJavaStruct(instance._helper_struct);
				result = instance;
			}
			return result;
		}

		/// <summary>
		/// Declaration order here is the native field order: cbSize first, then the inline hash.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32809)]
		public class _CERT_CREDENTIAL_INFOHelper
		{
			[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			public int cbSize;

			/// <summary>
			/// The native layout holds the 20 bytes of the certificate's hash inline.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public sbyte[] RgbHashOfCert;

			public _CERT_CREDENTIAL_INFOHelper()
			{
			}

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
