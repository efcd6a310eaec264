/*
 * Mirrors a native credential record between Java-visible public fields and a sequential-layout
 * helper used for marshalling. The record holds flags, a type, target and user names, a comment, a
 * last-written timestamp, and blob and attribute references. getUrtStruct fills the helper from
 * the public fields, converting strings through JavaStructMarshalHelper and the timestamp through
 * the FILETIME wrapper. getAddr then copies that helper into a native block. toJavaStruct and
 * copyToJavaStruct run the reverse path from a helper or native pointer, and an integer status
 * field makes a copy already under way return early.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.@struct;
using com.ms.win32;
using FILETIME = com.ms.win32.FILETIME;

namespace com.renvonix.os
{
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaStruct("com.renvonix.os._CREDENTIAL+_CREDENTIALHelper")]
	public class _CREDENTIAL : IJavaStruct
	{
		[NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private _CREDENTIALHelper _helper_struct;

		/// <summary>
		/// 0 when idle and 1 while either copy direction runs. A nested call on this instance sees
		/// 1 and skips its work.
		/// </summary>
		[JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never), NonSerialized]
		private int _status_field;

		[NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private IntPtr _addr_of_struct_fld;

		public int Flags;

		public int Type;

		public string TargetName;

		public string Comment;

		public FILETIME LastWritten;

		public int CredentialBlobSize;

		/// <summary>
		/// Held as a 32-bit value and copied as a plain number. Nothing here reads the blob it
		/// refers to or checks it against CredentialBlobSize.
		/// </summary>
		public int CredentialBlob;

		public int Persist;

		public int AttributeCount;

		/// <summary>
		/// Also a plain 32-bit value. AttributeCount is copied, but no code here uses it to read
		/// _CREDENTIAL_ATTRIBUTE entries.
		/// </summary>
		public int Attributes;

		public string TargetAlias;

		public string UserName;

		public _CREDENTIAL()
		{
			this._helper_struct = new _CREDENTIALHelper();
			this._status_field = 0;
			this.initStructHelper(this._helper_struct);
		}

		/// <summary>
		/// Keeps the given helper as is. The public fields stay at their defaults until
		/// copyToJavaStruct is called.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32772)]
		public _CREDENTIAL(_CREDENTIALHelper _obj)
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

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			// Null fails this type test too, so it also raises IllegalArgumentException.
			if (!(_new_data is _CREDENTIALHelper))
			{
				throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os._CREDENTIAL+_CREDENTIALHelper");
			}
			if (this._status_field != 0)
			{
				return;
			}
			this._status_field = 1;
			_CREDENTIALHelper helper = (_CREDENTIALHelper)_new_data;
			// Every field is copied into this wrapper's own helper first and only then out to the
			// public fields. So the public values are read from _helper_struct, not directly from
			// the argument.
			this._helper_struct.AttributeCount = helper.AttributeCount;
			this._helper_struct.Attributes = helper.Attributes;
			this._helper_struct.Comment = helper.Comment;
			this._helper_struct.CredentialBlob = helper.CredentialBlob;
			this._helper_struct.CredentialBlobSize = helper.CredentialBlobSize;
			this._helper_struct.Flags = helper.Flags;
			this._helper_struct.LastWritten = helper.LastWritten;
			this._helper_struct.Persist = helper.Persist;
			this._helper_struct.TargetAlias = helper.TargetAlias;
			this._helper_struct.TargetName = helper.TargetName;
			this._helper_struct.Type = helper.Type;
			this._helper_struct.UserName = helper.UserName;
			this.AttributeCount = this._helper_struct.AttributeCount;
			this.Attributes = this._helper_struct.Attributes;
			this.Comment = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.Comment);
			this.CredentialBlob = this._helper_struct.CredentialBlob;
			this.CredentialBlobSize = this._helper_struct.CredentialBlobSize;
			this.Flags = this._helper_struct.Flags;
			FILETIME lastWritten = this.LastWritten;
			// An existing LastWritten wrapper is updated in place, so references to it held
			// elsewhere see the new time. Only when none exists is a new one built by
			// FILETIME.toJavaStruct.
			if (lastWritten != null)
			{
				lastWritten.copyToJavaStruct(this._helper_struct.LastWritten);
			}
			else
			{
				this.LastWritten = (FILETIME)FILETIME.toJavaStruct(this._helper_struct.LastWritten);
			}
			this.Persist = this._helper_struct.Persist;
			this.TargetAlias = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.TargetAlias);
			this.TargetName = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.TargetName);
			this.Type = this._helper_struct.Type;
			this.UserName = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.UserName);
			// Cleared only after every field has been copied. Until then a re-entrant call returns
			// at the guard above.
			this._status_field = 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public virtual IntPtr getAddr()
		{
			// Allocated once. Later calls reuse the address and only rewrite the helper's contents
			// there.
			if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(this._helper_struct));
			}
			// Passing false writes over the block without first releasing the native strings an
			// earlier call placed there. This method does not reclaim those string copies.
			Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
			return this._addr_of_struct_fld;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			// A caller arriving during a copy gets the helper as it stands, which may be only
			// partly refreshed.
			if (this._status_field != 0)
			{
				return this._helper_struct;
			}
			this._status_field = 1;
			this._helper_struct.AttributeCount = this.AttributeCount;
			this._helper_struct.Attributes = this.Attributes;
			this._helper_struct.Comment = JavaStructMarshalHelper.marshalToSystemString(this.Comment);
			this._helper_struct.CredentialBlob = this.CredentialBlob;
			this._helper_struct.CredentialBlobSize = this.CredentialBlobSize;
			this._helper_struct.Flags = this.Flags;
			FILETIME lastWritten = this.LastWritten;
			// When LastWritten is null, the helper keeps whatever timestamp helper it already held
			// rather than being cleared.
			if (lastWritten != null)
			{
				this._helper_struct.LastWritten = (FILETIME.FILETIMEHelper)lastWritten.getUrtStruct();
			}
			this._helper_struct.Persist = this.Persist;
			this._helper_struct.TargetAlias = JavaStructMarshalHelper.marshalToSystemString(this.TargetAlias);
			this._helper_struct.TargetName = JavaStructMarshalHelper.marshalToSystemString(this.TargetName);
			this._helper_struct.Type = this.Type;
			this._helper_struct.UserName = JavaStructMarshalHelper.marshalToSystemString(this.UserName);
			object result = this._helper_struct;
			this._status_field = 0;
			return result;
		}

		[JavaFlags(32772), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void initStructHelper(object _struct_helper)
		{
			this._helper_struct = (_CREDENTIALHelper)_struct_helper;
		}

		[JavaFlags(32777), EditorBrowsable(EditorBrowsableState.Never)]
		public static object toJavaStruct(object _obj)
		{
			object result;
			if (_obj == null)
			{
				result = null;
			}
			else
			{
				// Null yields null. An IntPtr is turned into a helper by
				// JavaStructMarshalHelper.ptrToStruct for this wrapper's class, and any other
				// object is cast straight to the helper type.
				_CREDENTIAL instance = new _CREDENTIAL((_CREDENTIALHelper)((!(_obj is IntPtr)) ? _obj : JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(_CREDENTIAL)), (IntPtr)_obj)));
				// The new instance has no LastWritten yet, so this self-copy fills the public
				// fields and builds a fresh FILETIME wrapper from the helper.
				instance.copyToJavaStruct(instance._helper_struct);
				result = instance;
			}
			return result;
		}

		/// <summary>
		/// Sequential layout with Unicode: declaration order here is the native field order. Each
		/// string field crosses as a pointer to UTF-16 text because of its LPWStr setting.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode), JavaFlags(32809), EditorBrowsable(EditorBrowsableState.Never)]
		public class _CREDENTIALHelper
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769), MarshalAs(UnmanagedType.I4)]
			public int Flags;

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769), MarshalAs(UnmanagedType.I4)]
			public int Type;

			[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never), MarshalAs(UnmanagedType.LPWStr)]
			public string TargetName;

			[MarshalAs(UnmanagedType.LPWStr), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
			public string Comment;

			/// <summary>
			/// The timestamp is embedded by value in the native layout rather than reached through
			/// a pointer.
			/// </summary>
			[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never), MarshalAs(UnmanagedType.Struct)]
			public FILETIME.FILETIMEHelper LastWritten;

			[JavaFlags(32769), MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never)]
			public int CredentialBlobSize;

			[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
			public int CredentialBlob;

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769), MarshalAs(UnmanagedType.I4)]
			public int Persist;

			[EditorBrowsable(EditorBrowsableState.Never), MarshalAs(UnmanagedType.I4), JavaFlags(32769)]
			public int AttributeCount;

			[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
			public int Attributes;

			[JavaFlags(32769), MarshalAs(UnmanagedType.LPWStr), EditorBrowsable(EditorBrowsableState.Never)]
			public string TargetAlias;

			[MarshalAs(UnmanagedType.LPWStr), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
			public string UserName;

			public _CREDENTIALHelper()
			{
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
		}
	}
}
