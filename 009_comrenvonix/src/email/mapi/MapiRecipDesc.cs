/*
 * Mirrors one native recipient record between public fields and a nested helper whose layout
 * defines the native bytes. toJavaStruct wraps a helper or a native pointer and fills the public
 * fields through copyToJavaStruct. getUrtStruct pushes the public values back into the helper, and
 * getAddr writes that helper into one native block kept per object. _status_field is 1 only during
 * a copy, and a call that arrives then leaves the helper as it is.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.@struct;
using com.ms.vjsharp.lang;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

namespace com.renvonix.email.mapi
{
    [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaStruct("com.renvonix.email.mapi.MapiRecipDesc+MapiRecipDescHelper")]
    [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
    public class MapiRecipDesc : IJavaStruct {
        /// <summary>
        /// Creates its own empty helper; initStructHelper just stores the same reference.
        /// </summary>
        public MapiRecipDesc() {
            _helper_struct = new MapiRecipDesc.MapiRecipDescHelper();
            _status_field = 0;
            initStructHelper(_helper_struct);
        }
        [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            // The returned object is a shallow copy, so the original and the clone share one
            // helper and one native address.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
        /// <summary>
        /// A null input gives null; an IntPtr is read into a new helper first, and any other object
        /// must already be a helper or the cast throws.
        /// </summary>
        [JavaFlags(32777), EditorBrowsable(EditorBrowsableState.Never)]
        public static Object toJavaStruct(Object _obj) {
            if (_obj == null){
                return null;
            }
            else {
                MapiRecipDesc maprirecipdesc = new MapiRecipDesc((MapiRecipDesc.MapiRecipDescHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(MapiRecipDesc)), (IntPtr)_obj) : _obj));
                // Copies the helper onto itself, which leaves it as is, and converts lpszAddress
                // and lpszName into the public strings.
                maprirecipdesc.copyToJavaStruct(maprirecipdesc._helper_struct);
                return maprirecipdesc;
            }
        }
        [JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void copyToJavaStruct(Object _new_data) {
            if (_new_data is MapiRecipDesc.MapiRecipDescHelper){
                // A copy already running on this object makes the call a no-op.
                if (_status_field != 0){
                }
                else {
                    _status_field = 1;
                    MapiRecipDesc.MapiRecipDescHelper maprirecipdeschelper = (MapiRecipDesc.MapiRecipDescHelper) _new_data;
                    _helper_struct.lpEntryID = maprirecipdeschelper.lpEntryID;
                    _helper_struct.lpszAddress = maprirecipdeschelper.lpszAddress;
                    _helper_struct.lpszName = maprirecipdeschelper.lpszName;
                    _helper_struct.ulEIDSize = maprirecipdeschelper.ulEIDSize;
                    _helper_struct.ulRecipClass = maprirecipdeschelper.ulRecipClass;
                    _helper_struct.ulReserved = maprirecipdeschelper.ulReserved;
                    // lpEntryID and ulEIDSize are copied as plain integers; the bytes an entry ID
                    // address may point to are not copied.
                    lpEntryID = _helper_struct.lpEntryID;
                    lpszAddress = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lpszAddress);
                    lpszName = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lpszName);
                    ulEIDSize = _helper_struct.ulEIDSize;
                    ulRecipClass = _helper_struct.ulRecipClass;
                    ulReserved = _helper_struct.ulReserved;
                    _status_field = 0;
                }
            }
            else {
                throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.email.mapi.MapiRecipDesc+MapiRecipDescHelper");
            }
        }
        [JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IntPtr getAddr() {
            // Native memory for the helper is allocated on first use and kept. The same address is returned
            // each time, refreshed from the helper.
            if (_addr_of_struct_fld.Equals(IntPtr.Zero))
            {
                _addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MapiRecipDesc.MapiRecipDescHelper)));
            }
            Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
            return _addr_of_struct_fld;
        }
        [JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Object getUrtStruct() {
            // During a copy, the helper comes back unchanged.
            if (_status_field != 0)
            {
                return _helper_struct;
            }
            _status_field = 1;
            // Only the two strings are converted; the four integers pass through as they are.
            _helper_struct.lpEntryID = lpEntryID;
            _helper_struct.lpszAddress = JavaStructMarshalHelper.marshalToSystemString(lpszAddress);
            _helper_struct.lpszName = JavaStructMarshalHelper.marshalToSystemString(lpszName);
            _helper_struct.ulEIDSize = ulEIDSize;
            _helper_struct.ulRecipClass = ulRecipClass;
            _helper_struct.ulReserved = ulReserved;
            MapiRecipDesc.MapiRecipDescHelper maprirecipdeschelper = _helper_struct;
            _status_field = 0;
            return maprirecipdeschelper;
        }
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32772)]
        public virtual void initStructHelper(Object _struct_helper) {
            _helper_struct = (MapiRecipDesc.MapiRecipDescHelper) _struct_helper;
        }
        /// <summary>
        /// ulRecipClass holds the recipient kind, which the session's resolver sets to 1, 2 or 3
        /// for the to, copy and blind-copy lists.
        /// </summary>
        public int ulReserved;
        public int ulRecipClass;
        public String lpszName;
        public String lpszAddress;
        public int ulEIDSize;
        public int lpEntryID;
        [NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
        private MapiRecipDesc.MapiRecipDescHelper _helper_struct;
        [NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
        private int _status_field;
        /// <summary>
        /// Set by the first getAddr call and left allocated; shallow clones carry the same address.
        /// </summary>
        [NonSerialized, JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never)]
        private IntPtr _addr_of_struct_fld;
        /// <summary>
        /// Wraps the given helper by reference without copying, leaving the public fields at their
        /// defaults until copyToJavaStruct runs.
        /// </summary>
        [JavaFlags(32772), EditorBrowsable(EditorBrowsableState.Never)]
        public MapiRecipDesc(MapiRecipDesc.MapiRecipDescHelper _obj) {
            _helper_struct = _obj;
        }

        /// <summary>
        /// With sequential layout and 8-byte packing, the field order below is the native order,
        /// and Marshal.SizeOf on this class sizes the block that getAddr allocates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=8)]
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32809)]
        public class MapiRecipDescHelper {
            public MapiRecipDescHelper() {
            }
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual Object MemberwiseClone() {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override String ToString() {
                return ObjectImpl.jloToString(this);
            }
            [MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
            public int ulReserved;
            [MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
            public int ulRecipClass;
            /// <summary>
            /// Both strings marshal as pointers to native ANSI text.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
            public String lpszName;
            [MarshalAs(UnmanagedType.LPStr), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
            public String lpszAddress;
            [MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
            public int ulEIDSize;
            /// <summary>
            /// lpEntryID holds an address as a 4-byte integer.
            /// </summary>
            [MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32769)]
            public int lpEntryID;
        }
    }
}
