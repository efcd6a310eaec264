/*
 * Carries a credential UI info record between Java-style public fields and a sequential-layout
 * helper that can be written to unmanaged memory. getUrtStruct copies the fields into the shared
 * helper, and getAddr writes that helper to a block it allocates once. toJavaStruct, together with
 * copyToJavaStruct, rebuilds the public fields from a pointer or a helper. A shared status flag
 * makes a copy return early while another is running.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.@struct;
using java.lang;
using java.util;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace com.renvonix.os
{
	[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	[JavaStruct("com.renvonix.os._CREDUI_INFO+_CREDUI_INFOHelper")]
	public class _CREDUI_INFO : IJavaStruct
	{
		/// <summary>
		/// cbSize travels like any other int. The class never fills in the record's size, so native
		/// code receives whatever the caller stored, 0 by default.
		/// </summary>
		[JavaFlags(0)]
        public int cbSize;
		[JavaFlags(0)]
        public int hwndParent;
		[JavaFlags(0)]
        public String pszMessageText;
		[JavaFlags(0)]
        public String pszCaptionText;
		[JavaFlags(0)]
        public int hbmBanner;
		
		[JavaFlags(32898)]
        [NonSerializedAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private _CREDUI_INFOHelper _helper_struct = null;

		/// <summary>
		/// Nonzero only between the steps of a copy, which makes a second copy return early.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private int _status_field = 0;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private System.IntPtr _addr_of_struct_fld;

		public _CREDUI_INFO() : base()
		{
			_helper_struct = new _CREDUI_INFOHelper();
			_status_field = 0;
			initStructHelper(_helper_struct);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public _CREDUI_INFO(_CREDUI_INFOHelper _obj) : base()
		{
			// Adopts the caller's helper without copying it, and toJavaStruct fills the public
			// fields from it right after.
			_helper_struct = _obj;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// The result of this call is discarded. The shallow copy returned shares the helper
			// and the native address with this object.
			ObjectImpl.clone(this);

            object T_jsl_retval_ = base.MemberwiseClone();

			return T_jsl_retval_;
		}

		[JavaFlags(4227073)]
        public override string ToString()
		{
			string T_jsl_retval_ = ObjectImpl.jloToString(this);

			return T_jsl_retval_;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			// Any other type, including null, ends in IllegalArgumentException.
			if (_new_data is _CREDUI_INFOHelper)
			{

				if (_status_field != 0)
					return;

				_status_field = 1;

				_CREDUI_INFOHelper _casted_data = (_CREDUI_INFOHelper) _new_data;

				_helper_struct.cbSize = _casted_data.cbSize;
				_helper_struct.hbmBanner = _casted_data.hbmBanner;
				_helper_struct.hwndParent = _casted_data.hwndParent;
				_helper_struct.pszCaptionText = _casted_data.pszCaptionText;
				_helper_struct.pszMessageText = _casted_data.pszMessageText;

				// The two strings are converted back to the Java-side form, and the three ints are
				// copied unchanged.
				cbSize = _helper_struct.cbSize;
				hbmBanner = _helper_struct.hbmBanner;
				hwndParent = _helper_struct.hwndParent;
				pszCaptionText = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.pszCaptionText);
				pszMessageText = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.pszMessageText);

				_status_field = 0;
			}
			else
				throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os._CREDUI_INFO+_CREDUI_INFOHelper");
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual IntPtr getAddr()
		{
			// Allocates native memory on first use and keeps that address; the memory is not
			// released here.
			if (_addr_of_struct_fld.Equals(IntPtr.Zero)) {
				_addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(_CREDUI_INFOHelper)));
			}

			// The native memory is refreshed from the helper on every call, but not from the
			// public fields.
			Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);

			return _addr_of_struct_fld;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			// While a copy is running, the helper is returned without the public fields' current
			// values.
			if (_status_field != 0)
				return _helper_struct;

			_status_field = 1;

			_helper_struct.cbSize = cbSize;
			_helper_struct.hbmBanner = hbmBanner;
			_helper_struct.hwndParent = hwndParent;
			_helper_struct.pszCaptionText = JavaStructMarshalHelper.marshalToSystemString(pszCaptionText);
			_helper_struct.pszMessageText = JavaStructMarshalHelper.marshalToSystemString(pszMessageText);

			// The same helper object is returned each time, so callers and getAddr all see one
			// shared instance.
			object T_jsl_retval_ = _helper_struct;

			_status_field = 0;

			return T_jsl_retval_;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public virtual void initStructHelper(object _struct_helper)
		{
			// A non-helper argument throws InvalidCastException.
			_helper_struct = (_CREDUI_INFOHelper) _struct_helper;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32777)]
		public static object toJavaStruct(object _obj)
		{
			if (_obj == null)
				return null;

			// A pointer is read into a helper through ptrToStruct. Otherwise the argument must
			// already be a helper, or the cast throws.
			_CREDUI_INFO _java_struct = new _CREDUI_INFO( (_CREDUI_INFOHelper) ( (_obj is System.IntPtr) ? JavaStructMarshalHelper.ptrToStruct( java.lang.Class.FromType(typeof(_CREDUI_INFO)), ((System.IntPtr)_obj) ) : _obj ));
			_java_struct.copyToJavaStruct(_java_struct._helper_struct);

			return _java_struct;
		}


		/// <summary>
		/// Field order and Pack = 8 fix the native layout. In a 64-bit process, two ints (bytes
		/// 0–8), two string pointers (8–24) and the last int (24–28) pad to 32 bytes. In a 32-bit
		/// process the five 4-byte fields take 20.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32809)]
		public class _CREDUI_INFOHelper
		{
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int cbSize;

			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int hwndParent;

			/// <summary>
			/// Strings cross as pointers to null-terminated UTF-16 text.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String pszMessageText;

			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String pszCaptionText;

			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int hbmBanner;

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);

                object T_jsl_retval_ = base.MemberwiseClone();

				return T_jsl_retval_;
			}

			[JavaFlags(4227073)]
            public override string ToString()
			{
				string T_jsl_retval_ = ObjectImpl.jloToString(this);

				return T_jsl_retval_;
			}

		}

	}
}
