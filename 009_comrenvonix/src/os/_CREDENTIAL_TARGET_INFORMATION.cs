/*
 * Mirrors a native credential target information record between Java-style public fields and a
 * sequential-layout helper object that the interop marshaller can copy to native memory. Going
 * out, getUrtStruct converts the public strings, copies the ints into the shared helper, and
 * getAddr writes that helper into unmanaged memory. Coming in, toJavaStruct builds a helper from a
 * pointer or an existing helper, and copyToJavaStruct copies it into the public fields. The
 * helper, a status flag and the native address are per-instance state shared by all these methods.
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
	[JavaStruct("com.renvonix.os._CREDENTIAL_TARGET_INFORMATION+_CREDENTIAL_TARGET_INFORMATIONHelper")]
	public class _CREDENTIAL_TARGET_INFORMATION : IJavaStruct
	{
        /// <summary>
        /// These are Java-facing values. They reach or leave native memory only through the helper,
        /// and each string is converted by JavaStructMarshalHelper on the way.
        /// </summary>
        public String TargetName;
        public String NetbiosServerName;
        public String DnsServerName;
        public String NetbiosDomainName;
        public String DnsDomainName;
        public String DnsTreeName;
        public String PackageName;
        public int Flags;
        public int CredTypeCount;
        public int CredTypes;
		/// <summary>
		/// The field order and layout of this instance define the native record. The default
		/// constructor creates one, while the helper constructor adopts the caller's object without
		/// copying it.
		/// </summary>
		[JavaFlags(32898)]
        [NonSerializedAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private _CREDENTIAL_TARGET_INFORMATIONHelper _helper_struct = null;

		/// <summary>
		/// Set to 1 while a copy between the public fields and the helper is running, and reset to
		/// 0 afterwards. Any copy that finds it nonzero skips its work.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private int _status_field = 0;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private System.IntPtr _addr_of_struct_fld;

		public _CREDENTIAL_TARGET_INFORMATION() : base()
		{
			_helper_struct = new _CREDENTIAL_TARGET_INFORMATIONHelper();
			_status_field = 0;
			initStructHelper(_helper_struct);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public _CREDENTIAL_TARGET_INFORMATION(_CREDENTIAL_TARGET_INFORMATIONHelper _obj) : base()
		{
			// Takes the helper as it is. The public fields keep their defaults until
			// copyToJavaStruct runs, as toJavaStruct does right after this constructor.
			_helper_struct = _obj;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// The result of this call is discarded. The returned object is the shallow base copy,
			// so the original and the copy share one helper and one native address.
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
			// A null or other-typed argument fails this test and raises IllegalArgumentException.
			if (_new_data is _CREDENTIAL_TARGET_INFORMATIONHelper)
			{

				if (_status_field != 0)
					return;

				_status_field = 1;

				_CREDENTIAL_TARGET_INFORMATIONHelper _casted_data = (_CREDENTIAL_TARGET_INFORMATIONHelper) _new_data;

				// Copies the argument into this instance's helper first. When the argument is that
				// helper itself, as in toJavaStruct, these assignments leave it unchanged.
				_helper_struct.CredTypeCount = _casted_data.CredTypeCount;
				_helper_struct.CredTypes = _casted_data.CredTypes;
				_helper_struct.DnsDomainName = _casted_data.DnsDomainName;
				_helper_struct.DnsServerName = _casted_data.DnsServerName;
				_helper_struct.DnsTreeName = _casted_data.DnsTreeName;
				_helper_struct.Flags = _casted_data.Flags;
				_helper_struct.NetbiosDomainName = _casted_data.NetbiosDomainName;
				_helper_struct.NetbiosServerName = _casted_data.NetbiosServerName;
				_helper_struct.PackageName = _casted_data.PackageName;
				_helper_struct.TargetName = _casted_data.TargetName;

				// Then fills the public fields from the helper, converting each string back to the
				// Java-side form.
				CredTypeCount = _helper_struct.CredTypeCount;
				CredTypes = _helper_struct.CredTypes;
				DnsDomainName = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.DnsDomainName);
				DnsServerName = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.DnsServerName);
				DnsTreeName = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.DnsTreeName);
				Flags = _helper_struct.Flags;
				NetbiosDomainName = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.NetbiosDomainName);
				NetbiosServerName = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.NetbiosServerName);
				PackageName = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.PackageName);
				TargetName = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.TargetName);

				_status_field = 0;
			}
			else
				throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os._CREDENTIAL_TARGET_INFORMATION+_CREDENTIAL_TARGET_INFORMATIONHelper");
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual IntPtr getAddr()
		{
			// Native memory is allocated once, on the first call, and the same address is reused
			// afterwards. The memory is never freed here, so it stays allocated for the life
			// of this object.
			if (_addr_of_struct_fld.Equals(IntPtr.Zero)) {
				// The size is taken from the helper instance, so a null helper makes this call
				// fail before anything is allocated.
				_addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(_helper_struct));
			}

			// Rewrites the native block from the helper on every call, so native code sees the
			// helper's current values. The public fields reach native code only after getUrtStruct
			// has copied them in.
			Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);

			return _addr_of_struct_fld;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			// While a copy is running, the helper is handed back as it stands, without the public
			// fields' latest values.
			if (_status_field != 0)
				return _helper_struct;

			_status_field = 1;

			// Overwrites every helper field from the public fields, so values written into the
			// helper directly are lost here.
			_helper_struct.CredTypeCount = CredTypeCount;
			_helper_struct.CredTypes = CredTypes;
			_helper_struct.DnsDomainName = JavaStructMarshalHelper.marshalToSystemString(DnsDomainName);
			_helper_struct.DnsServerName = JavaStructMarshalHelper.marshalToSystemString(DnsServerName);
			_helper_struct.DnsTreeName = JavaStructMarshalHelper.marshalToSystemString(DnsTreeName);
			_helper_struct.Flags = Flags;
			_helper_struct.NetbiosDomainName = JavaStructMarshalHelper.marshalToSystemString(NetbiosDomainName);
			_helper_struct.NetbiosServerName = JavaStructMarshalHelper.marshalToSystemString(NetbiosServerName);
			_helper_struct.PackageName = JavaStructMarshalHelper.marshalToSystemString(PackageName);
			_helper_struct.TargetName = JavaStructMarshalHelper.marshalToSystemString(TargetName);

			// Returns the shared helper itself, not a copy, and getAddr marshals exactly this
			// object.
			object T_jsl_retval_ = _helper_struct;

			_status_field = 0;

			return T_jsl_retval_;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public virtual void initStructHelper(object _struct_helper)
		{
			// A helper of any other type throws InvalidCastException.
			_helper_struct = (_CREDENTIAL_TARGET_INFORMATIONHelper) _struct_helper;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32777)]
		public static object toJavaStruct(object _obj)
		{
			if (_obj == null)
				return null;

			// A pointer is first turned into a helper by ptrToStruct. Any other argument must
			// already be a helper, or the cast throws InvalidCastException.
			_CREDENTIAL_TARGET_INFORMATION _java_struct = new _CREDENTIAL_TARGET_INFORMATION( (_CREDENTIAL_TARGET_INFORMATIONHelper) ( (_obj is System.IntPtr) ? JavaStructMarshalHelper.ptrToStruct( java.lang.Class.FromType(typeof(_CREDENTIAL_TARGET_INFORMATION)), ((System.IntPtr)_obj) ) : _obj ));
			// Passing the new instance's own helper fills its public fields from it.
			_java_struct.copyToJavaStruct(_java_struct._helper_struct);

			return _java_struct;
		}


		/// <summary>
		/// Declares the native record, whose layout is fixed by field order, Unicode string
		/// pointers and Pack = 8. In a 64-bit process, seven 8-byte pointers (56 bytes) plus three
		/// 4-byte ints (12) give 68 bytes, padded to 72. In a 32-bit process the record is 7 × 4 +
		/// 12 = 40 bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32809)]
		public class _CREDENTIAL_TARGET_INFORMATIONHelper
		{
			/// <summary>
			/// Each string crosses as a pointer to null-terminated UTF-16 text, so reordering these
			/// fields changes the offsets native code reads.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String TargetName;

			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String NetbiosServerName;

			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String DnsServerName;

			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String NetbiosDomainName;

			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String DnsDomainName;

			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String DnsTreeName;

			[MarshalAs(UnmanagedType.LPWStr)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public String PackageName;

			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int Flags;

			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int CredTypeCount;

			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public int CredTypes;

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
