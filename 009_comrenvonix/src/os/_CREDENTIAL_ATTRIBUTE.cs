/*
 * Carries one native credential attribute, a keyword, flags, and a value with its size, between
 * public fields and a sequential-layout helper used for marshalling. getUrtStruct copies the
 * public fields into the helper, converting the keyword through JavaStructMarshalHelper. getAddr
 * writes that helper into a native block that it allocates once. toJavaStruct builds a wrapper
 * from a helper or native pointer and fills its fields through copyToJavaStruct, and a status flag
 * turns a nested copy on the same instance into a no-op.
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
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaStruct("com.renvonix.os._CREDENTIAL_ATTRIBUTE+_CREDENTIAL_ATTRIBUTEHelper")]
	public class _CREDENTIAL_ATTRIBUTE : IJavaStruct
	{
		[NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private _CREDENTIAL_ATTRIBUTEHelper _helper_struct;

		/// <summary>
		/// Set to 1 for the length of each copy and reset to 0 at its end.
		/// </summary>
		[JavaFlags(32898), NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
		private int _status_field;

		[NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
		private IntPtr _addr_of_struct_fld;

		public string Keyword;

		public int Flags;

		public int ValueSize;

		/// <summary>
		/// A plain 32-bit number. The wrapper copies it but never reads memory through it, and
		/// ValueSize is not checked against anything.
		/// </summary>
		public int Value;

		public _CREDENTIAL_ATTRIBUTE()
		{
			this._helper_struct = new _CREDENTIAL_ATTRIBUTEHelper();
			this._status_field = 0;
			this.initStructHelper(this._helper_struct);
		}

		/// <summary>
		/// Shares the given helper rather than copying it, so call copyToJavaStruct before relying
		/// on the public fields.
		/// </summary>
		[JavaFlags(32772), EditorBrowsable(EditorBrowsableState.Never)]
		public _CREDENTIAL_ATTRIBUTE(_CREDENTIAL_ATTRIBUTEHelper _obj)
		{
			this._helper_struct = _obj;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			// The result shares _helper_struct and any native block with the original, since
			// MemberwiseClone copies field references.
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
			if (!(_new_data is _CREDENTIAL_ATTRIBUTEHelper))
			{
				throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os._CREDENTIAL_ATTRIBUTE+_CREDENTIAL_ATTRIBUTEHelper");
			}
			if (this._status_field != 0)
			{
				return;
			}
			this._status_field = 1;
			_CREDENTIAL_ATTRIBUTEHelper helper = (_CREDENTIAL_ATTRIBUTEHelper)_new_data;
			// Values go helper to helper, then helper to public fields. When toJavaStruct passes
			// the wrapper's own helper, these first four assignments change nothing.
			this._helper_struct.Flags = helper.Flags;
			this._helper_struct.Keyword = helper.Keyword;
			this._helper_struct.Value = helper.Value;
			this._helper_struct.ValueSize = helper.ValueSize;
			this.Flags = this._helper_struct.Flags;
			// Keyword is the only field converted; the three ints are copied unchanged.
			this.Keyword = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.Keyword);
			this.Value = this._helper_struct.Value;
			this.ValueSize = this._helper_struct.ValueSize;
			this._status_field = 0;
		}

		[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IntPtr getAddr()
		{
			// The address is fixed after the first call because the native memory stays allocated. Each call
			// rewrites the helper's current contents there.
			if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(this._helper_struct));
			}
			// Passing false skips releasing the keyword string an earlier call left in the block
			// before the new one is written.
			Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
			return this._addr_of_struct_fld;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			// Returns the helper without refreshing it when a copy on this instance is already
			// running.
			if (this._status_field != 0)
			{
				return this._helper_struct;
			}
			this._status_field = 1;
			this._helper_struct.Flags = this.Flags;
			this._helper_struct.Keyword = JavaStructMarshalHelper.marshalToSystemString(this.Keyword);
			this._helper_struct.Value = this.Value;
			this._helper_struct.ValueSize = this.ValueSize;
			object result = this._helper_struct;
			this._status_field = 0;
			return result;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32772)]
		public virtual void initStructHelper(object _struct_helper)
		{
			this._helper_struct = (_CREDENTIAL_ATTRIBUTEHelper)_struct_helper;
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
				// A non-pointer argument is cast directly, so an object of another type throws
				// InvalidCastException. A pointer is read through
				// JavaStructMarshalHelper.ptrToStruct.
				_CREDENTIAL_ATTRIBUTE instance = new _CREDENTIAL_ATTRIBUTE((_CREDENTIAL_ATTRIBUTEHelper)((!(_obj is IntPtr)) ? _obj : JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(_CREDENTIAL_ATTRIBUTE)), (IntPtr)_obj)));
				instance.copyToJavaStruct(instance._helper_struct);
				result = instance;
			}
			return result;
		}

		/// <summary>
		/// Field order sets the native layout: the keyword pointer, then Flags, ValueSize and
		/// Value. Reordering these fields changes what native code reads.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 8), JavaFlags(32809), EditorBrowsable(EditorBrowsableState.Never)]
		public class _CREDENTIAL_ATTRIBUTEHelper
		{
			/// <summary>
			/// Crosses to native code as an ANSI string pointer, not UTF-16 like the string fields
			/// of _CREDENTIAL.
			/// </summary>
			[MarshalAs(UnmanagedType.LPStr), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
			public string Keyword;

			[JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never), MarshalAs(UnmanagedType.I4)]
			public int Flags;

			[MarshalAs(UnmanagedType.I4), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
			public int ValueSize;

			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769), MarshalAs(UnmanagedType.I4)]
			public int Value;

			public _CREDENTIAL_ATTRIBUTEHelper()
			{
			}

			[JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
