/*
 * HHN_NOTIFY is held in two forms: HHN_NOTIFYHelper has the marshalable layout (an NMHDR header,
 * then a 4-byte URL pointer), and the outer class has the same values as public fields.
 * toJavaStruct builds an instance from a pointer or a helper and fills the fields with
 * copyToJavaStruct. getUrtStruct pushes the fields back into the helper, and getAddr pins that
 * helper and writes it to its own address. _status_field blocks re-entry while a copy runs.
 */
using System;
using com.ms.vjsharp;

namespace com.renvonix.tutorial.ui
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using com.ms.vjsharp.cor;
	using com.ms.win32;

    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
    [JavaStruct("com.renvonix.tutorial.ui.HHN_NOTIFY+HHN_NOTIFYHelper")]
    [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
    public class HHN_NOTIFY : com.ms.vjsharp.@struct.IJavaStruct
    {
        /// <summary>
        /// Sequential layout fixes the native field order, so hdr must stay before pszURL to match
        /// the notification in memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=8)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32809)]
        public class HHN_NOTIFYHelper
        {
            [MarshalAs(UnmanagedType.Struct)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32769)]
            public NMHDR.NMHDRHelper hdr;
            [MarshalAs(UnmanagedType.I4)]
            [JavaFlags(32769)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public int pszURL;
            public HHN_NOTIFYHelper()
            {
            }
        }
        
        public NMHDR hdr;
        public int pszURL;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [NonSerialized()]
        [JavaFlags(32898)]
        private HHN_NOTIFYHelper _helper_struct;
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32898)]
        [NonSerialized()]
        private int _status_field;
        [JavaFlags(32898)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [NonSerialized()]
        private System.IntPtr _addr_of_struct_fld;
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [NonSerialized()]
        [JavaFlags(32898)]
        private System.Runtime.InteropServices.GCHandle _gc_handle_fld;
        
        public HHN_NOTIFY()
        {
            this._helper_struct = new HHN_NOTIFYHelper();
            this._status_field = 0;
            this.initStructHelper(this._helper_struct);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32772)]
        public HHN_NOTIFY(HHN_NOTIFYHelper _obj)
        {
            this._helper_struct = _obj;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32769)]
        public virtual void copyToJavaStruct(object _new_data)
        {
            if (_new_data is HHN_NOTIFYHelper)
            {
                {
                    if (this._status_field != 0)
                    {
                        return ;
                    }
                    this._status_field = 1;
                    HHN_NOTIFYHelper _new_data_thelper = (HHN_NOTIFYHelper)_new_data;
                    // The incoming values go into this object's own helper first, and the public
                    // fields are then filled from it.
                    this._helper_struct.hdr = _new_data_thelper.hdr;
                    this._helper_struct.pszURL = _new_data_thelper.pszURL;
                    NMHDR _value = this.hdr;
                    // An existing hdr object is updated in place, so references to it stay valid;
                    // only a null hdr is replaced by a new NMHDR.
                    if (null != _value)
                    {
                        _value.copyToJavaStruct(this._helper_struct.hdr);
                    }
                    else
                    {
                        this.hdr = (NMHDR) NMHDR.toJavaStruct(this._helper_struct.hdr);
                    }
                    this.pszURL = (int) this._helper_struct.pszURL;
                    this._status_field = 0;
                }
            }
            else
            {
                throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.tutorial.ui.HHN_NOTIFY+HHN_NOTIFYHelper");
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32769)]
        public virtual System.IntPtr getAddr()
        {
            if (this._addr_of_struct_fld == System.IntPtr.Zero)
            {
                // Pinned on the first call only, so the address stays fixed and is reused on later
                // calls.
                this._gc_handle_fld = GCHandle.Alloc(this._helper_struct, GCHandleType.Pinned);
                this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();
            }
            // Writes the helper as it stands; edits to the public fields reach this memory only
            // after getUrtStruct has copied them into the helper.
            Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
            return this._addr_of_struct_fld;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32769)]
        public virtual object getUrtStruct()
        {
            if (this._status_field != 0)
            {
                return this._helper_struct;
            }
            this._status_field = 1;
            NMHDR _value = this.hdr;
            if (null != _value)
            {
                this._helper_struct.hdr = (NMHDR.NMHDRHelper) _value.getUrtStruct();
            }
            this._helper_struct.pszURL = (int) this.pszURL;
            this._status_field = 0;
            return this._helper_struct;
        }
        
        [JavaFlags(32772)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void initStructHelper(object _struct_helper)
        {
            this._helper_struct = (HHN_NOTIFYHelper)_struct_helper;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static object toJavaStruct(object _obj)
        {
            if (null == _obj)
            {
                return null;
            }
            // An IntPtr is turned into a helper by JavaStructMarshalHelper.ptrToStruct; any other
            // object must already be a helper, or the cast throws.
            HHN_NOTIFY _val = new HHN_NOTIFY((HHN_NOTIFYHelper)(_obj is System.IntPtr ? com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(HHN_NOTIFY)), (System.IntPtr)_obj) : _obj));
            // Passing the object's own helper fills the public fields from it.
            _val.copyToJavaStruct(_val._helper_struct);
            return _val;
        }
    }
}
