/*
 * Mirrors a native record that holds one wide-character user name. The outer class keeps the name
 * as a managed string for callers. The nested helper class carries the same field with sequential
 * layout, so the interop marshaler can write it to or read it from unmanaged memory. getUrtStruct
 * pushes the outer UserName into the helper and getAddr writes the helper into native memory that
 * this object owns. toJavaStruct goes the other way: it builds an outer object from a helper or a
 * pointer and pulls the name out through copyToJavaStruct, while a status flag shared by the copy
 * methods keeps one conversion from starting inside another.
 */
using System;

using System.Runtime.InteropServices;
#pragma warning disable 109  //The keyword new is not required as the inherited field from a Java base class is hidden.
namespace com.renvonix.os
{
	
	
	[global::com.ms.vjsharp.cor.JavaStruct("com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO+_USERNAME_TARGET_CREDENTIAL_INFOHelper")]
	[global::com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
	public class _USERNAME_TARGET_CREDENTIAL_INFO : com.ms.vjsharp.@struct.IJavaStruct
	{
		
		/// <summary>
		/// Managed copy of the name. It and the helper's field are brought into step only by
		/// getUrtStruct and copyToJavaStruct, not by assigning this field.
		/// </summary>
		public global::System.String UserName;
		
		 /// <summary>
		 /// Starts with an empty helper and a cleared status flag, so the first conversion call is
		 /// not skipped.
		 /// </summary>
		 public _USERNAME_TARGET_CREDENTIAL_INFO()
		{
			_helper_struct = new global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper();
			_status_field = 0; 			this.initStructHelper(_helper_struct);
		}
		
		/// <summary>
		/// Wraps an existing helper without copying its name into UserName; toJavaStruct calls
		/// copyToJavaStruct right after this to fill that field.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::com.ms.vjsharp.cor.JavaFlags(0x8004)]
		public _USERNAME_TARGET_CREDENTIAL_INFO(global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper _obj) : 			base()
		{
			_helper_struct = _obj; 		}
		
		
		/// <summary>
		/// The call through ObjectImpl.clone comes before the shallow copy, as for Java objects. A
		/// clone shares the helper and address with its source.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
		new public virtual global::System.Object MemberwiseClone()
		{
			global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
			global::System.Object res = base.MemberwiseClone() as global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO;
			return res;
		}
		
		[global::com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override global::System.String ToString()
		{
			global::System.String res = global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return res;
		}
		
		/// <summary>
		/// Pulls the name from a helper into this object: the argument's UserName goes into this
		/// object's helper and is then converted into UserName. While the flag is set, the call
		/// returns with nothing copied. Any argument that is not a helper, null included, raises
		/// IllegalArgumentException.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(0x8001)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void copyToJavaStruct(global::System.Object _new_data)
		{
			if (_new_data is global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper)
			{
				if (_status_field != 0)
				{
					return ;
				}
				_status_field = 1;
				global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper new_value = (global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper) _new_data;
				
				
				_helper_struct.UserName = new_value.UserName;
				
				UserName = global::com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.UserName);
				_status_field = 0; 				return ;
			}
			else
			{
				throw new global::java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO+_USERNAME_TARGET_CREDENTIAL_INF" +
					"OHelper");
			}
		}
		
		[global::com.ms.vjsharp.cor.JavaFlags(0x8001)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual global::System.IntPtr getAddr()
		{
			// Native memory for the record is allocated only on the first call. Later calls reuse
			// the same address, so a caller may keep the pointer between calls.
			if (this._addr_of_struct_fld.Equals(global::System.IntPtr.Zero))
			{
				_addr_of_struct_fld = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper)));
			}
			
			// The helper is written as it stands and UserName is not read here, so a change to
			// UserName reaches native memory only after getUrtStruct has refreshed the helper.
			System.Runtime.InteropServices.Marshal.StructureToPtr((object) (_helper_struct), _addr_of_struct_fld, false);
			global::System.IntPtr res = _addr_of_struct_fld;
			return res;
		}
		
		/// <summary>
		/// Returns the helper with UserName converted into it. The same helper instance comes back
		/// on every call rather than a copy, so changes a caller makes to it appear in later
		/// getAddr writes.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(0x8001)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual global::System.Object getUrtStruct()
		{
			// When a conversion is already under way, the helper goes back as it is, without
			// refreshing the name.
			if (this._status_field != 0)
			{
				return _helper_struct;
			}
			
			_status_field = 1;
			_helper_struct.UserName = global::com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(UserName);
			global::System.Object res = _helper_struct;
			_status_field = 0; 
			return res;
		}
		
		/// <summary>
		/// Replaces the helper outright; the cast throws InvalidCastException for any other
		/// non-null type.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(0x8004)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void initStructHelper(global::System.Object _struct_helper)
		{
			this._helper_struct = (global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper) _struct_helper;
		}
		
		/// <summary>
		/// Builds an outer object from either a helper or an IntPtr to a native record; a null
		/// argument gives null.
		/// </summary>
		[global::com.ms.vjsharp.cor.JavaFlags(0x8009)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public static global::System.Object toJavaStruct(global::System.Object _obj)
		{
			if (_obj == null)
			{
				return null;
			}
			
			// An IntPtr is first read into a new helper; any other argument is cast to the helper
			// type, so a different type fails here with InvalidCastException.
			global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO _javaObj = new global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO((global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper) ( (_obj is System.IntPtr)? global::com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(global::java.lang.Class.FromType(typeof(global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO)), ((System.IntPtr)(_obj))) : (_obj)));
			// Passing the object's own helper makes the helper-to-helper assignment a self-copy;
			// the effect that matters is filling UserName from it.
			_javaObj.copyToJavaStruct(_javaObj._helper_struct);
			return _javaObj;
		}
		
		/// <summary>
		/// Interop-side record; its UserName is what getAddr writes out and what copyToJavaStruct
		/// reads from.
		/// </summary>
		[System.NonSerialized]
		[global::com.ms.vjsharp.cor.JavaFlags(0x8082)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private _USERNAME_TARGET_CREDENTIAL_INFOHelper _helper_struct;
		
		/// <summary>
		/// Reentrancy flag: 0 when idle, 1 while getUrtStruct or copyToJavaStruct is converting.
		/// Either method skips its conversion when it finds 1.
		/// </summary>
		[System.NonSerialized]
		[global::com.ms.vjsharp.cor.JavaFlags(0x8082)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		private int _status_field;
		
		/// <summary>
		/// Native block from AllocHGlobal, zero until the first getAddr; its size is the helper's
		/// marshaled size.
		/// </summary>
		[System.NonSerialized]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::com.ms.vjsharp.cor.JavaFlags(0x8082)]
		private System.IntPtr _addr_of_struct_fld;
		


        /// <summary>
        /// Sequential layout with a Unicode charset; the single field is marshaled as a pointer to
        /// a null-terminated UTF-16 string.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [global::com.ms.vjsharp.cor.JavaFlags(0x8029)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public class _USERNAME_TARGET_CREDENTIAL_INFOHelper
        {


            [global::com.ms.vjsharp.cor.JavaFlags(0x8001)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public global::System.String UserName;

            public _USERNAME_TARGET_CREDENTIAL_INFOHelper() { }

            [global::com.ms.vjsharp.cor.JavaFlags(0x408005)]
            [global::com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual global::System.Object MemberwiseClone()
            {
                global::com.ms.vjsharp.lang.ObjectImpl.clone(this);
                global::System.Object res = base.MemberwiseClone() as global::com.renvonix.os._USERNAME_TARGET_CREDENTIAL_INFO._USERNAME_TARGET_CREDENTIAL_INFOHelper;
                return res;
            }

            [global::com.ms.vjsharp.cor.JavaFlags(0x408001)]
            public override global::System.String ToString()
            {
                global::System.String res = global::com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                return res;
            }
        }
	}
}
