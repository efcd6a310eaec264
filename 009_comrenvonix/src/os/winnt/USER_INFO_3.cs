/*
 * Holds one user account record in two forms and moves data between them. One form is the public
 * fields that code reads and writes. The other is a nested helper class whose sequential, Unicode
 * layout is what gets marshalled to and from native memory. getUrtStruct pushes the public fields
 * into the helper, copyToJavaStruct pulls a helper's values into this object's helper and then
 * into the public fields, and getAddr writes the helper into a native block and returns its
 * address. toJavaStruct builds an instance from either a native address or a helper object, and
 * getAddr writes whatever the helper holds at that moment, so getUrtStruct must run first for
 * edits to the public fields to reach native memory.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace com.renvonix.os.winnt
{
/// <summary>
/// The JavaStruct attribute names the nested helper by its '+' nested-type name, the same type that
/// copyToJavaStruct tests for and that initStructHelper casts to, so renaming or moving the helper
/// has to change all three together.
/// </summary>
[System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
[com.ms.vjsharp.cor.JavaInterfacesAttribute("2;com/renvonix/os/winnt/USER_INFO;com/ms/vjsharp/struct/IJavaStruct;")]
[com.ms.vjsharp.cor.JavaStructAttribute("com.renvonix.os.winnt.USER_INFO_3+USER_INFO_3Helper")]
public class USER_INFO_3 : com.renvonix.os.winnt.USER_INFO, com.ms.vjsharp.@struct.IJavaStruct    {
	/// <summary>
	/// The public fields mirror the helper field for field under the same names; their declaration
	/// order here has no effect on layout, which comes only from the helper's order.
	/// </summary>
	public System.String usri3_name;
	public System.String usri3_password;
	public int usri3_password_age;
	public int usri3_priv;
	public System.String usri3_home_dir;
	public System.String usri3_comment;
	public int usri3_flags;
	public System.String usri3_script_path;
	public int usri3_auth_flags;
	public System.String usri3_full_name;
	public System.String usri3_usr_comment;
	public System.String usri3_parms;
	public System.String usri3_workstations;
	public int usri3_last_logon;
	public int usri3_last_logoff;
	public int usri3_acct_expires;
	public int usri3_max_storage;
	public int usri3_units_per_week;
	public int usri3_logon_hours;
	public int usri3_bad_pw_count;
	public int usri3_num_logons;
	public System.String usri3_logon_server;
	public int usri3_country_code;
	public int usri3_code_page;
	public int usri3_user_id;
	public int usri3_primary_group_id;
	public System.String usri3_profile;
	public System.String usri3_home_dir_drive;
	/// <summary>
	/// Copied as a plain bool in both directions; only the helper's marshalling attribute decides
	/// its native width.
	/// </summary>
	public System.Boolean usri3_password_expired;
	/// <summary>
	/// Creating its own helper and routing it through initStructHelper leaves every public field
	/// and helper field at its default (null strings, zero numbers, false), with the status field
	/// clear so the first copy is allowed.
	/// </summary>
	public USER_INFO_3()    {
			this._helper_struct = new USER_INFO_3.USER_INFO_3Helper();
			this._status_field = 0;
			this.initStructHelper(this._helper_struct);
		}

	[com.ms.vjsharp.cor.JavaFlagsAttribute(32772)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public USER_INFO_3(com.renvonix.os.winnt.USER_INFO_3.USER_INFO_3Helper _obj)    {
			this._helper_struct = _obj;
		}

	[com.ms.vjsharp.cor.JavaFlagsAttribute(4227077)]
	[com.ms.vjsharp.cor.JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
	public virtual System.Object MemberwiseClone()    {
		// The result of this call is not used; it runs for its check, which is declared to throw
		// CloneNotSupportedException. The copy itself is shallow, so the clone shares the helper and
		// the stored address.
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}

	[com.ms.vjsharp.cor.JavaFlagsAttribute(4227073)]
	public override System.String ToString()    {
		// Produces the text through the J# object helper instead of the default type name, so it
		// does not list any field values.
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}

	[com.ms.vjsharp.cor.JavaFlagsAttribute(32769)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void  copyToJavaStruct(System.Object _new_data)    {
			// Only the nested helper type is accepted; a null argument also fails this test and
			// ends in the exception below.
			if (_new_data is USER_INFO_3.USER_INFO_3Helper)
			{
				// A copy already in progress on this object makes a nested call return at once,
				// leaving the public fields as they are.
				if (this._status_field != 0)
				{
					return ;
				}
				// The flag stays at 1 for the whole two-stage copy below and is cleared only at
				// the end.
				this._status_field = 1;
				USER_INFO_3.USER_INFO_3Helper _urt_struct = (USER_INFO_3.USER_INFO_3Helper)_new_data;
				// First stage: every value is copied into this object's own helper, so the helper
				// ends up matching the argument; when toJavaStruct passes the object's own helper,
				// this stage changes nothing.
				this._helper_struct.usri3_acct_expires = _urt_struct.usri3_acct_expires;
				this._helper_struct.usri3_auth_flags = _urt_struct.usri3_auth_flags;
				this._helper_struct.usri3_bad_pw_count = _urt_struct.usri3_bad_pw_count;
				this._helper_struct.usri3_code_page = _urt_struct.usri3_code_page;
				this._helper_struct.usri3_comment = _urt_struct.usri3_comment;
				this._helper_struct.usri3_country_code = _urt_struct.usri3_country_code;
				this._helper_struct.usri3_flags = _urt_struct.usri3_flags;
				this._helper_struct.usri3_full_name = _urt_struct.usri3_full_name;
				this._helper_struct.usri3_home_dir = _urt_struct.usri3_home_dir;
				this._helper_struct.usri3_home_dir_drive = _urt_struct.usri3_home_dir_drive;
				this._helper_struct.usri3_last_logoff = _urt_struct.usri3_last_logoff;
				this._helper_struct.usri3_last_logon = _urt_struct.usri3_last_logon;
				this._helper_struct.usri3_logon_hours = _urt_struct.usri3_logon_hours;
				this._helper_struct.usri3_logon_server = _urt_struct.usri3_logon_server;
				this._helper_struct.usri3_max_storage = _urt_struct.usri3_max_storage;
				this._helper_struct.usri3_name = _urt_struct.usri3_name;
				this._helper_struct.usri3_num_logons = _urt_struct.usri3_num_logons;
				this._helper_struct.usri3_parms = _urt_struct.usri3_parms;
				this._helper_struct.usri3_password = _urt_struct.usri3_password;
				this._helper_struct.usri3_password_age = _urt_struct.usri3_password_age;
				this._helper_struct.usri3_password_expired = _urt_struct.usri3_password_expired;
				this._helper_struct.usri3_primary_group_id = _urt_struct.usri3_primary_group_id;
				this._helper_struct.usri3_priv = _urt_struct.usri3_priv;
				this._helper_struct.usri3_profile = _urt_struct.usri3_profile;
				this._helper_struct.usri3_script_path = _urt_struct.usri3_script_path;
				this._helper_struct.usri3_units_per_week = _urt_struct.usri3_units_per_week;
				this._helper_struct.usri3_user_id = _urt_struct.usri3_user_id;
				this._helper_struct.usri3_usr_comment = _urt_struct.usri3_usr_comment;
				this._helper_struct.usri3_workstations = _urt_struct.usri3_workstations;
				// Second stage: the public fields are filled from the helper just updated, with
				// numbers and the bool assigned directly.
				this.usri3_acct_expires = this._helper_struct.usri3_acct_expires;
				this.usri3_auth_flags = this._helper_struct.usri3_auth_flags;
				this.usri3_bad_pw_count = this._helper_struct.usri3_bad_pw_count;
				this.usri3_code_page = this._helper_struct.usri3_code_page;
				// String fields pass through the J# marshal helper to become the strings held by
				// the public fields; the same call is used for every string field in this stage.
				this.usri3_comment = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_comment);
				this.usri3_country_code = this._helper_struct.usri3_country_code;
				this.usri3_flags = this._helper_struct.usri3_flags;
				this.usri3_full_name = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_full_name);
				this.usri3_home_dir = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_home_dir);
				this.usri3_home_dir_drive = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_home_dir_drive);
				this.usri3_last_logoff = this._helper_struct.usri3_last_logoff;
				this.usri3_last_logon = this._helper_struct.usri3_last_logon;
				this.usri3_logon_hours = this._helper_struct.usri3_logon_hours;
				this.usri3_logon_server = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_logon_server);
				this.usri3_max_storage = this._helper_struct.usri3_max_storage;
				this.usri3_name = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_name);
				this.usri3_num_logons = this._helper_struct.usri3_num_logons;
				this.usri3_parms = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_parms);
				this.usri3_password = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_password);
				this.usri3_password_age = this._helper_struct.usri3_password_age;
				this.usri3_password_expired = this._helper_struct.usri3_password_expired;
				this.usri3_primary_group_id = this._helper_struct.usri3_primary_group_id;
				this.usri3_priv = this._helper_struct.usri3_priv;
				this.usri3_profile = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_profile);
				this.usri3_script_path = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_script_path);
				this.usri3_units_per_week = this._helper_struct.usri3_units_per_week;
				this.usri3_user_id = this._helper_struct.usri3_user_id;
				this.usri3_usr_comment = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_usr_comment);
				this.usri3_workstations = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.usri3_workstations);
				// Clearing the flag makes both copy methods run in full again on the next call.
				this._status_field = 0;
			}
			else
			{
				// A J# IllegalArgumentException is raised instead of an invalid cast, and nothing
				// on the object has been changed by then.
				throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.USER_INFO_3+USER_INFO_3Helper");
			}
		}

	/// <summary>
	/// Does not copy the public fields first; it marshals the helper as it stands, so callers run
	/// getUrtStruct before this when public edits must be seen natively.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlagsAttribute(32769)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual System.IntPtr getAddr()    {
			// The address is taken only once: the first call allocates native memory for the helper and
			// keeps the address, and every later call reuses it.
			if (this._addr_of_struct_fld.Equals(System.IntPtr.Zero))
			{
				// The block is sized from the helper's marshalled layout, which with Pack = 8
				// includes padding; on a 64-bit process, for example, usri3_flags ends at offset
				// 44 and the next string pointer starts at 48.
				this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(this._helper_struct));
			}
			// Passing false means whatever the block held before is not freed first; the helper is
			// written over it on every call, including the first, when the block is newly
			// allocated.
			Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
			return this._addr_of_struct_fld;
		}

	[com.ms.vjsharp.cor.JavaFlagsAttribute(32769)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual System.Object getUrtStruct()    {
			// Returns this object's own helper, not a copy, so a caller that changes the returned
			// object changes the helper that getAddr later marshals.
			USER_INFO_3.USER_INFO_3Helper jlo_getUrtStruct;
			// While a copy is already running on this object, the helper is handed back as it is,
			// without refreshing it from the public fields.
			if (this._status_field != 0)
			{
				jlo_getUrtStruct = this._helper_struct;
			}
			else
			{
				// Marks the copy as running, so a nested copyToJavaStruct returns early and a
				// nested getUrtStruct skips the refresh.
				this._status_field = 1;
				this._helper_struct.usri3_acct_expires = this.usri3_acct_expires;
				this._helper_struct.usri3_auth_flags = this.usri3_auth_flags;
				this._helper_struct.usri3_bad_pw_count = this.usri3_bad_pw_count;
				this._helper_struct.usri3_code_page = this.usri3_code_page;
				// String fields pass through the J# marshal helper in the opposite direction to
				// copyToJavaStruct; numbers and the bool are copied as they are.
				this._helper_struct.usri3_comment = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_comment);
				this._helper_struct.usri3_country_code = this.usri3_country_code;
				this._helper_struct.usri3_flags = this.usri3_flags;
				this._helper_struct.usri3_full_name = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_full_name);
				this._helper_struct.usri3_home_dir = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_home_dir);
				this._helper_struct.usri3_home_dir_drive = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_home_dir_drive);
				this._helper_struct.usri3_last_logoff = this.usri3_last_logoff;
				this._helper_struct.usri3_last_logon = this.usri3_last_logon;
				this._helper_struct.usri3_logon_hours = this.usri3_logon_hours;
				this._helper_struct.usri3_logon_server = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_logon_server);
				this._helper_struct.usri3_max_storage = this.usri3_max_storage;
				this._helper_struct.usri3_name = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_name);
				this._helper_struct.usri3_num_logons = this.usri3_num_logons;
				this._helper_struct.usri3_parms = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_parms);
				this._helper_struct.usri3_password = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_password);
				this._helper_struct.usri3_password_age = this.usri3_password_age;
				this._helper_struct.usri3_password_expired = this.usri3_password_expired;
				this._helper_struct.usri3_primary_group_id = this.usri3_primary_group_id;
				this._helper_struct.usri3_priv = this.usri3_priv;
				this._helper_struct.usri3_profile = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_profile);
				this._helper_struct.usri3_script_path = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_script_path);
				this._helper_struct.usri3_units_per_week = this.usri3_units_per_week;
				this._helper_struct.usri3_user_id = this.usri3_user_id;
				this._helper_struct.usri3_usr_comment = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_usr_comment);
				this._helper_struct.usri3_workstations = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(this.usri3_workstations);
				jlo_getUrtStruct = this._helper_struct;
				// Reset only after the helper is fully written, so the next call refreshes it
				// again from the public fields.
				this._status_field = 0;
			}
			return jlo_getUrtStruct;
		}

	[com.ms.vjsharp.cor.JavaFlagsAttribute(32772)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual void  initStructHelper(System.Object _struct_helper)    {
			// Replaces the helper with no copying; an object of another type fails the cast, and
			// null is stored as it is.
			this._helper_struct = (USER_INFO_3.USER_INFO_3Helper)_struct_helper;
		}

	[com.ms.vjsharp.cor.JavaFlagsAttribute(32777)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static System.Object toJavaStruct(System.Object _obj)    {
			USER_INFO_3 jlo_toJavaStruct;
			// A null input gives a null result with no allocation and no copying.
			if (_obj == null)
			{
				jlo_toJavaStruct = null;
			}
			else
			{
				// An IntPtr is first read into a helper through the J# marshal helper; anything
				// else is cast to the helper directly and used by the new wrapper without being
				// copied.
				USER_INFO_3 _jls_obj = new USER_INFO_3((USER_INFO_3.USER_INFO_3Helper)((_obj is System.IntPtr)?com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(USER_INFO_3)), (System.IntPtr)_obj):_obj));
				// Copying the wrapper's own helper onto itself leaves the helper unchanged and
				// does the real work of filling the public fields from it.
				_jls_obj.copyToJavaStruct(_jls_obj._helper_struct);
				jlo_toJavaStruct = _jls_obj;
			}
			return jlo_toJavaStruct;
		}


    /// <summary>
    /// Sequential layout makes the field order below the native field order, with 8-byte packing
    /// and Unicode strings; on 64-bit, usri3_name is at offset 0, usri3_password at 8,
    /// usri3_password_age at 16 and usri3_priv at 20, so moving a field shifts every offset after
    /// it.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [com.ms.vjsharp.cor.JavaFlags(32809)]
    public class USER_INFO_3Helper    {
        /// <summary>
        /// Marshalled as a pointer to a null-terminated UTF-16 string, so it takes pointer size in
        /// the layout: 4 bytes in a 32-bit process and 8 in a 64-bit one.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_name;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_password;

        /// <summary>
        /// Marshalled as a 4-byte signed integer, the same width in 32-bit and 64-bit processes.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_password_age;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_priv;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_home_dir;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_comment;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_flags;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_script_path;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_auth_flags;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_full_name;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_usr_comment;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_parms;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_workstations;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_last_logon;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_last_logoff;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_acct_expires;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_max_storage;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_units_per_week;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_logon_hours;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_bad_pw_count;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_num_logons;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_logon_server;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_country_code;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_code_page;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_user_id;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public int usri3_primary_group_id;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_profile;

        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.String usri3_home_dir_drive;

        /// <summary>
        /// UnmanagedType.Bool marshals as a 4-byte integer, zero for false and non-zero for true,
        /// not as a single byte.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [com.ms.vjsharp.cor.JavaFlags(32769)]
        public System.Boolean usri3_password_expired;

        /// <summary>
        /// Leaves every field at its default, which copyToJavaStruct then reads as null strings,
        /// zeros and false.
        /// </summary>
        public USER_INFO_3Helper()
        {
        }

        [com.ms.vjsharp.cor.JavaFlagsAttribute(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptionsAttribute("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()        {
            // The check runs for its declared CloneNotSupportedException and its result is not
            // used; the copy that follows is shallow, so the clone refers to the same string
            // objects.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlagsAttribute(4227073)]
        public override System.String ToString()        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }

	/// <summary>
	/// The constant is 3, the same number that appears in the type name and in every usri3_ field
	/// prefix.
	/// </summary>
	public const int INFO_LEVEL = 3;

	/// <summary>
	/// The helper, the status flag and the native address are all excluded from serialization, so
	/// only the public fields are carried.
	/// </summary>
	[System.NonSerialized]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[com.ms.vjsharp.cor.JavaFlagsAttribute(32898)]
	private USER_INFO_3.USER_INFO_3Helper _helper_struct;

	/// <summary>
	/// 0 means no copy is running and 1 means a copy is in progress; both copy methods set it to 1
	/// at the start and back to 0 when they finish.
	/// </summary>
	[System.NonSerialized]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[com.ms.vjsharp.cor.JavaFlagsAttribute(32898)]
	private int _status_field;

	/// <summary>
	/// Zero until getAddr first allocates the native memory; non-zero afterwards.
	/// </summary>
	[System.NonSerialized]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[com.ms.vjsharp.cor.JavaFlagsAttribute(32898)]
	private System.IntPtr _addr_of_struct_fld;
}
}
