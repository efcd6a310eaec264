/*
 * Defines managed wrappers for native record layouts, so records can be passed to native code or
 * read back from it. Each wrapper except USER_INFO_11 has public fields for managed callers and a
 * private helper object with sequential layout, which is the form that gets marshaled.
 * toJavaStruct builds a wrapper from a helper or a native pointer and fills the public fields
 * through copyToJavaStruct. getUrtStruct pushes the public fields back into the helper, and
 * getAddr writes that helper into native memory. A status field on each wrapper makes a copy
 * request do nothing while another copy is under way on the same object.
 */
namespace com.renvonix.os.winnt {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.@struct;
    using java.io;
    using java.lang;
    using java.lang.reflect;
    using java.net;
    using java.util;

    public partial class Adapter : com.renvonix.os.win32.Adapter {
        
        /// <summary>
        /// Callers that link against this type must hold full trust, because it hands out raw
        /// addresses of native memory to native code.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
        [InnerAttribute]
        [JavaStruct("com.renvonix.os.winnt.Adapter+SERVER_INFO_100+SERVER_INFO_100Helper")]
        public class SERVER_INFO_100 : IJavaStruct {
                /// <summary>
                /// This is the managed copy of the data. copyToJavaStruct fills it from the helper
                /// and getUrtStruct reads it back into the helper. A change here reaches native
                /// memory only after getUrtStruct and then getAddr are called.
                /// </summary>
                public int sv100_platform_id;
                /// <summary>
                /// Holds the name as converted by marshalToJavaString. The helper keeps its own
                /// string, which is converted back through marshalToSystemString.
                /// </summary>
                public string sv100_name;
                /// <summary>
                /// This is the marshaled form of the record. getUrtStruct returns this same object,
                /// not a copy, so whatever a caller changes on the returned helper is what the next
                /// getAddr writes.
                /// </summary>
                [NonSerialized()]
                [JavaFlags(32898)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private SERVER_INFO_100Helper _helper_struct;
                /// <summary>
                /// Holds 0 when idle and 1 while a copy between the public fields and the helper is
                /// running. While it is 1, copyToJavaStruct does nothing and getUrtStruct returns
                /// the helper without refreshing it.
                /// </summary>
                [NonSerialized()]
                [JavaFlags(32898)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private int _status_field;
                /// <summary>
                /// Stays zero until the first getAddr call, then holds the native block's address,
                /// which every later getAddr reuses.
                /// </summary>
                [NonSerialized()]
                [JavaFlags(32898)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private IntPtr _addr_of_struct_fld;
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual void copyToJavaStruct(object _new_data) {
                    // The is test is also false for null, so a null argument takes the else branch
                    // and throws IllegalArgumentException.
                    if (_new_data is SERVER_INFO_100Helper) {
                        if (_status_field == 0) {
                            this._status_field = 1;
                            SERVER_INFO_100Helper _new_helper = ((SERVER_INFO_100Helper)_new_data);
                            // The incoming helper's values first go into this wrapper's own
                            // helper, and the public fields are then taken from that helper. When
                            // toJavaStruct passes the wrapper's own helper, these assignments copy
                            // each field onto itself.
                            _helper_struct.sv100_name = _new_helper.sv100_name;
                            _helper_struct.sv100_platform_id = _new_helper.sv100_platform_id;
                            this.sv100_name = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.sv100_name);
                            this.sv100_platform_id = _helper_struct.sv100_platform_id;
                            this._status_field = 0;
                        }
                    }
                    else {
                        throw new IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+SERVER_INFO_100+SERVER_INFO_100Helper");
                    }
                }
                /// <summary>
                /// Writes only the helper, never the public fields. If the public fields changed
                /// since the helper was last filled, call getUrtStruct first.
                /// </summary>
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual IntPtr getAddr() {
                    // Native memory is allocated only once, on first use. After that the same address is
                    // reused, so it stays valid across calls and native code can keep using it.
                    if (_addr_of_struct_fld.Equals(IntPtr.Zero)) {
                        // The size follows the helper's sequential layout with Pack=8. An int
                        // followed by a string pointer gives 4 + 4 padding + 8 = 16 bytes in a
                        // 64-bit process, and 4 + 4 = 8 bytes in a 32-bit one.
                        this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(_helper_struct));
                    }
                    // The managed helper is written into that memory on every call, so
                    // native code always sees the latest helper values. Passing false means
                    // existing native strings at that address are not freed first.
                    Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
                    return _addr_of_struct_fld;
                }
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual object getUrtStruct() {
                    object retValue;
                    // Refreshes the helper from the public fields, converting the name through
                    // marshalToSystemString, and returns the helper itself.
                    if (_status_field == 0) {
                        this._status_field = 1;
                        _helper_struct.sv100_name = JavaStructMarshalHelper.marshalToSystemString(this.sv100_name);
                        _helper_struct.sv100_platform_id = this.sv100_platform_id;
                        retValue = this._helper_struct;
                        this._status_field = 0;
                    } else {
                        retValue = _helper_struct;
                    }
                    return retValue;
                }
                [JavaFlags(32772)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual void initStructHelper(object _struct_helper) {
                    // The cast throws InvalidCastException for any other type. A null argument
                    // leaves the wrapper with no helper, so a later getUrtStruct or getAddr call
                    // throws.
                    this._helper_struct = ((SERVER_INFO_100Helper)(_struct_helper));
                }
                [JavaFlags(32777)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public static object toJavaStruct(object _obj) {
                    object retValue;
                    // Null maps to null. An IntPtr is read as a native record into a new helper
                    // through ptrToStruct. Any other object must already be a
                    // SERVER_INFO_100Helper, or the cast throws InvalidCastException.
                    if (_obj == null) {
                        retValue = null;
                    } else {
                        // The two-argument constructor stores only the helper, so _status_field
                        // keeps its default of 0 and the copy below runs. Example: a helper with
                        // sv100_platform_id 7 yields a wrapper whose public sv100_platform_id is 7
                        // and whose name is the converted string.
                        SERVER_INFO_100 _temp = new SERVER_INFO_100(null, ((SERVER_INFO_100Helper)((!(_obj is IntPtr)?_obj:JavaStructMarshalHelper.ptrToStruct(Class.FromType(typeof(SERVER_INFO_100)), (IntPtr)_obj)))));
                        _temp.copyToJavaStruct(_temp._helper_struct);
                        retValue = _temp;
                    }
                    return retValue;
                }
                
                /// <summary>
                /// Under LayoutKind.Sequential, field order is the native layout order. Reordering
                /// or adding fields moves the offsets that native code reads and changes the size
                /// that getAddr allocates.
                /// </summary>
                [JavaFlags(32808)]
                [StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public class SERVER_INFO_100Helper {
                    /// <summary>
                    /// Marshaled as a 4-byte signed integer at offset 0.
                    /// </summary>
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.I4)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public int sv100_platform_id;
                    
                    /// <summary>
                    /// Marshaled as a pointer to a null-terminated UTF-16 string, at offset 8 in a
                    /// 64-bit process and at offset 4 in a 32-bit one.
                    /// </summary>
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.LPWStr)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public string sv100_name;
                    
                    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                    [JavaFlags(4227077)]
                    public virtual object MemberwiseClone() {
                        ObjectImpl.clone(this);
                        return base.MemberwiseClone();
                    }
                    
                    [JavaFlags(4227073)]
                    public  override string ToString() {
                        return ObjectImpl.jloToString(this);
                    }
                }
                
            /// <summary>
            /// Set only by the one-argument constructor; the two-argument constructor leaves it
            /// null.
            /// </summary>
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private Adapter outerAdapter;
            [JavaFlags(0)]
            public SERVER_INFO_100(Adapter adapter) {
                this.outerAdapter = adapter;
                if (adapter == null) {
                    ObjectImpl.getClass(adapter);
                }
                // Starts with an empty helper, holding a null name and a zero id, until
                // getUrtStruct pushes the public fields into it.
                this._helper_struct = new SERVER_INFO_100Helper();
                this._status_field = 0;
                // _helper_struct already refers to this helper, so initStructHelper stores the
                // same object again.
                this.initStructHelper(this._helper_struct);
            }
            
            /// <summary>
            /// Used by toJavaStruct. It sets nothing but the helper: outerAdapter stays null,
            /// _status_field stays 0 and initStructHelper is not called. The public fields keep
            /// their defaults until copyToJavaStruct runs.
            /// </summary>
            [JavaFlags(32772)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public SERVER_INFO_100(Adapter adapter, SERVER_INFO_100Helper _obj) {
                _helper_struct = _obj;
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }

             
        public partial class LOCALGROUP_USERS_INFO_0 : IJavaStruct {
                /// <summary>
                /// Follows the same pattern with a single string. The name goes from the incoming
                /// helper into this wrapper's helper, then, once converted, into the public
                /// lgrui0_name. A mismatched or null argument throws IllegalArgumentException, and
                /// a status of 1 skips the copy.
                /// </summary>
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual void copyToJavaStruct(object _new_data) {
                    if (_new_data is LOCALGROUP_USERS_INFO_0Helper) {
                        if (_status_field == 0) {
                            this._status_field = 1;
                            LOCALGROUP_USERS_INFO_0Helper _new_helper = ((LOCALGROUP_USERS_INFO_0Helper)_new_data);
                            _helper_struct.lgrui0_name = _new_helper.lgrui0_name;
                            this.lgrui0_name = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lgrui0_name);
                            this._status_field = 0;
                        }
                    }
                    else {
                        throw new IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+LOCALGROUP_USERS_INFO_0+LOCALGROUP_USERS_INFO_0Helper");
                    }
                }
                /// <summary>
                /// Like the other wrappers, this reads only the helper, so a changed public name
                /// reaches native memory only after getUrtStruct.
                /// </summary>
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual IntPtr getAddr() {
                    // Allocates native memory on first use and keeps that address. Every later call
                    // rewrites the same memory.
                    if (_addr_of_struct_fld.Equals(IntPtr.Zero)) {
                        // The helper holds one string pointer, so this allocates 8 bytes in a
                        // 64-bit process and 4 bytes in a 32-bit one.
                        this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(_helper_struct));
                    }
                    Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
                    return _addr_of_struct_fld;
                }
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual object getUrtStruct() {
                    object retValue;
                    // Converts lgrui0_name into the helper and hands back the helper object
                    // itself, not a copy.
                    if (_status_field == 0) {
                        this._status_field = 1;
                        _helper_struct.lgrui0_name = JavaStructMarshalHelper.marshalToSystemString(this.lgrui0_name);
                        retValue = this._helper_struct;
                        this._status_field = 0;
                    } else {
                        retValue = _helper_struct;
                    }
                    return retValue;
                }
                [JavaFlags(32772)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual void initStructHelper(object _struct_helper) {
                    // The cast throws InvalidCastException for any type other than
                    // LOCALGROUP_USERS_INFO_0Helper.
                    this._helper_struct = ((LOCALGROUP_USERS_INFO_0Helper)(_struct_helper));
                }
                [JavaFlags(32777)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public static object toJavaStruct(object _obj) {
                    object retValue;
                    if (_obj == null) {
                        retValue = null;
                    } else {
                        // An IntPtr is read through ptrToStruct, keyed on this wrapper's type. Any
                        // other object must already be a LOCALGROUP_USERS_INFO_0Helper. The
                        // wrapper's helper is then copied onto itself so that copyToJavaStruct
                        // fills lgrui0_name.
                        LOCALGROUP_USERS_INFO_0 _temp = new LOCALGROUP_USERS_INFO_0(null, ((LOCALGROUP_USERS_INFO_0Helper)((!(_obj is IntPtr)?_obj:JavaStructMarshalHelper.ptrToStruct(Class.FromType(typeof(LOCALGROUP_USERS_INFO_0)), (IntPtr)_obj)))));
                        _temp.copyToJavaStruct(_temp._helper_struct);
                        retValue = _temp;
                    }
                    return retValue;
                }
                
                /// <summary>
                /// Has a single field, so the string pointer sits at offset 0.
                /// </summary>
                [JavaFlags(32808)]
                [StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public class LOCALGROUP_USERS_INFO_0Helper {
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.LPWStr)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public string lgrui0_name;
                    
                    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                    [JavaFlags(4227077)]
                    public virtual object MemberwiseClone() {
                        ObjectImpl.clone(this);
                        return base.MemberwiseClone();
                    }
                    
                    [JavaFlags(4227073)]
                    public  override string ToString() {
                        return ObjectImpl.jloToString(this);
                    }
                }
                
        }

             
        /// <summary>
        /// Follows the same wrapper pattern as SERVER_INFO_100, with three strings and three
        /// integers. The public fields mirror the helper's fields one for one.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
        [JavaStruct("com.renvonix.os.winnt.Adapter+NET_DISPLAY_USER+NET_DISPLAY_USERHelper")]
        [JavaFlags(32)]
        [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
        [InnerAttribute]
        public class NET_DISPLAY_USER : IJavaStruct {
                /// <summary>
                /// Strings pass through marshalToJavaString on the way in and marshalToSystemString
                /// on the way out. Integers are copied unchanged in both directions.
                /// </summary>
                public string usri1_name;
                public string usri1_comment;
                public int usri1_flags;
                public string usri1_full_name;
                public int usri1_user_id;
                public int usri1_next_index;
                [NonSerialized()]
                [JavaFlags(32898)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private NET_DISPLAY_USERHelper _helper_struct;
                [NonSerialized()]
                [JavaFlags(32898)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private int _status_field;
                [NonSerialized()]
                [JavaFlags(32898)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                private IntPtr _addr_of_struct_fld;
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual void copyToJavaStruct(object _new_data) {
                    // A null argument fails the is test as well, so it also throws
                    // IllegalArgumentException.
                    if (_new_data is NET_DISPLAY_USERHelper) {
                        if (_status_field == 0) {
                            this._status_field = 1;
                            NET_DISPLAY_USERHelper _new_helper = ((NET_DISPLAY_USERHelper)_new_data);
                            // All six values first go into this wrapper's helper, and the public
                            // fields are then set from that helper, so after the call both sides
                            // hold the same values.
                            _helper_struct.usri1_name = _new_helper.usri1_name;
                            _helper_struct.usri1_comment = _new_helper.usri1_comment;
                            _helper_struct.usri1_flags = _new_helper.usri1_flags;
                            _helper_struct.usri1_full_name = _new_helper.usri1_full_name;
                            _helper_struct.usri1_user_id = _new_helper.usri1_user_id;
                            _helper_struct.usri1_next_index = _new_helper.usri1_next_index;
                            this.usri1_name = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri1_name);
                            this.usri1_comment = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri1_comment);
                            this.usri1_flags = _helper_struct.usri1_flags;
                            this.usri1_full_name = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.usri1_full_name);
                            this.usri1_user_id = _helper_struct.usri1_user_id;
                            this.usri1_next_index = _helper_struct.usri1_next_index;
                            // Reset to 0 only after all six fields are set, so a later call copies
                            // again.
                            this._status_field = 0;
                        }
                    }
                    else {
                        throw new IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+NET_DISPLAY_USER+NET_DISPLAY_USERHelper");
                    }
                }
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual IntPtr getAddr() {
                    // Allocated once. The returned address stays stable while this wrapper lives.
                    if (_addr_of_struct_fld.Equals(IntPtr.Zero)) {
                        // In a 64-bit process with Pack=8 the layout is: name 0–8, comment 8–16,
                        // flags 16–20, padding to 24, full name 24–32, user id 32–36, next index
                        // 36–40, for 40 bytes. In a 32-bit process the six 4-byte fields give 24
                        // bytes.
                        this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(_helper_struct));
                    }
                    Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
                    return _addr_of_struct_fld;
                }
                [JavaFlags(32769)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual object getUrtStruct() {
                    object retValue;
                    // Pushes all six public fields into the helper, converting the three strings,
                    // and returns the helper object itself.
                    if (_status_field == 0) {
                        this._status_field = 1;
                        _helper_struct.usri1_name = JavaStructMarshalHelper.marshalToSystemString(this.usri1_name);
                        _helper_struct.usri1_comment = JavaStructMarshalHelper.marshalToSystemString(this.usri1_comment);
                        _helper_struct.usri1_flags = this.usri1_flags;
                        _helper_struct.usri1_full_name = JavaStructMarshalHelper.marshalToSystemString(this.usri1_full_name);
                        _helper_struct.usri1_user_id = this.usri1_user_id;
                        _helper_struct.usri1_next_index = this.usri1_next_index;
                        retValue = this._helper_struct;
                        this._status_field = 0;
                    } else {
                        retValue = _helper_struct;
                    }
                    return retValue;
                }
                [JavaFlags(32772)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public virtual void initStructHelper(object _struct_helper) {
                    this._helper_struct = ((NET_DISPLAY_USERHelper)(_struct_helper));
                }
                [JavaFlags(32777)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public static object toJavaStruct(object _obj) {
                    object retValue;
                    if (_obj == null) {
                        retValue = null;
                    } else {
                        // Uses the same branches as the other wrappers. Null gives null, an IntPtr
                        // is read through ptrToStruct, and any other object must be a
                        // NET_DISPLAY_USERHelper. The follow-up copy then fills all six public
                        // fields from it.
                        NET_DISPLAY_USER _temp = new NET_DISPLAY_USER(null, ((NET_DISPLAY_USERHelper)((!(_obj is IntPtr)?_obj:JavaStructMarshalHelper.ptrToStruct(Class.FromType(typeof(NET_DISPLAY_USER)), (IntPtr)_obj)))));
                        _temp.copyToJavaStruct(_temp._helper_struct);
                        retValue = _temp;
                    }
                    return retValue;
                }
                
                /// <summary>
                /// Declaration order here is the native layout: three string pointers and three
                /// 4-byte integers, interleaved as listed.
                /// </summary>
                [JavaFlags(32808)]
                [StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Unicode)]
                [EditorBrowsable(EditorBrowsableState.Never)]
                public class NET_DISPLAY_USERHelper {
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.LPWStr)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public string usri1_name;
                    
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.LPWStr)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public string usri1_comment;
                    
                    /// <summary>
                    /// Falls at offset 16 in a 64-bit process, and the next string pointer is
                    /// padded to offset 24.
                    /// </summary>
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.I4)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public int usri1_flags;
                    
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.LPWStr)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public string usri1_full_name;
                    
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.I4)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public int usri1_user_id;
                    
                    [JavaFlags(32769)]
                    [MarshalAs(UnmanagedType.I4)]
                    [EditorBrowsable(EditorBrowsableState.Never)]
                    public int usri1_next_index;
                    
                    [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                    [JavaFlags(4227077)]
                    public virtual object MemberwiseClone() {
                        ObjectImpl.clone(this);
                        return base.MemberwiseClone();
                    }
                    
                    [JavaFlags(4227073)]
                    public  override string ToString() {
                        return ObjectImpl.jloToString(this);
                    }
                }
                
            /// <summary>
            /// Set only by the one-argument constructor; toJavaStruct's wrappers leave it null.
            /// </summary>
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private Adapter outerAdapter;
            [JavaFlags(0)]
            public NET_DISPLAY_USER(Adapter adapter) {
                this.outerAdapter = adapter;
                if (adapter == null) {
                    ObjectImpl.getClass(adapter);
                }
                // The new helper holds null strings and zero integers until getUrtStruct fills it.
                this._helper_struct = new NET_DISPLAY_USERHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }
            
            /// <summary>
            /// Stores only the helper, so _status_field stays at 0, outerAdapter stays null and the
            /// public fields keep their defaults until copyToJavaStruct runs.
            /// </summary>
            [JavaFlags(32772)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public NET_DISPLAY_USER(Adapter adapter, NET_DISPLAY_USERHelper _obj) {
                _helper_struct = _obj;
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        }
             

        /// <summary>
        /// Unlike the wrappers above, this class has no helper, status field or native address. Its
        /// own fields are the marshaled layout, in declaration order, with default packing.
        /// </summary>
        [JavaFlags(33)]
        [InnerAttribute()]
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public class USER_INFO_11 {     
            /// <summary>
            /// Strings here marshal as plain wide-character pointers, so native code sees
            /// null-terminated UTF-16 strings.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string usri1_name;
            
            [MarshalAs(UnmanagedType.LPWStr)]
            public string usri1_password;
            
            /// <summary>
            /// Plain int fields marshal as 4-byte integers without a MarshalAs attribute. In a
            /// 64-bit process this one sits at offset 16, right after two pointers.
            /// </summary>
            public int usri1_password_age;
            public int usri1_priv;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string usri1_home_dir;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string comment;
            
            /// <summary>
            /// In a 64-bit process this integer sits at offset 40, and the following string pointer
            /// is padded to offset 48.
            /// </summary>
            public int usri1_flags;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string usri1_script_path;
            
            [JavaFlags(32770)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            private Adapter outerAdapter;
            /// <summary>
            /// Sets only outerAdapter, leaving every string null and every integer 0.
            /// </summary>
            public USER_INFO_11(Adapter adapter) {
                this.outerAdapter = adapter;
                if (adapter == null) {
                    ObjectImpl.getClass(adapter);
                }
            }
            
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(4227073)]
            public override string ToString() {
                return ObjectImpl.jloToString(this);
            }
        
        }
    }
}
