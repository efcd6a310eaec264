/*
 * Holds a native mail message record in two forms: public fields that managed callers read and
 * write, and a nested helper class whose layout and marshalling attributes define the native
 * memory image. toJavaStruct and copyToJavaStruct move values from a helper into the public
 * fields, and getUrtStruct moves them back into the helper. getAddr then writes the helper into a
 * native block that it allocates once. The methods share _helper_struct, and _status_field is 1
 * while either copy direction runs, so a call made during a copy leaves the helper untouched.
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
    [JavaStruct("com.renvonix.email.mapi.MapiMessage+MapiMessageHelper")]
    [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
    [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
    public class MapiMessage : IJavaStruct {
        /// <summary>
        /// Starts with a fresh, empty helper; initStructHelper only stores the same reference
        /// again, so each instance made here owns its own helper.
        /// </summary>
        public MapiMessage() {
            _helper_struct = new MapiMessage.MapiMessageHelper();
            _status_field = 0;
            initStructHelper(_helper_struct);
        }
        [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone() {
            // The result of ObjectImpl.clone is dropped, and the copy returned comes from
            // base.MemberwiseClone, which is shallow, so the clone shares this object's helper and
            // native block address.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
        /// <summary>
        /// Accepts either a helper instance or an IntPtr to native memory, which is first read into
        /// a helper through ptrToStruct; null gives null, and any other type fails the cast to the
        /// helper class.
        /// </summary>
        [JavaFlags(32777), EditorBrowsable(EditorBrowsableState.Never)]
        public static Object toJavaStruct(Object _obj) {
            if (_obj == null){
                return null;
            }
            else {
                MapiMessage mapimessage = new MapiMessage((MapiMessage.MapiMessageHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(MapiMessage)), (IntPtr)_obj) : _obj));
                // The object's own helper is passed in, so the helper-to-helper assignments change
                // nothing and only the public fields are filled, with the five strings converted
                // by marshalToJavaString.
                mapimessage.copyToJavaStruct(mapimessage._helper_struct);
                return mapimessage;
            }
        }
        /// <summary>
        /// Copies a helper's values into this object's helper and then into its public fields; any
        /// argument that is not a helper, null included, raises IllegalArgumentException.
        /// </summary>
        [JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void copyToJavaStruct(Object _new_data) {
            if (_new_data is MapiMessage.MapiMessageHelper){
                // Status 1 means a copy is already running on this object, so the call returns
                // with nothing changed.
                if (_status_field != 0){
                }
                else {
                    _status_field = 1;
                    MapiMessage.MapiMessageHelper mapimessagehelper = (MapiMessage.MapiMessageHelper) _new_data;
                    _helper_struct.flFlags = mapimessagehelper.flFlags;
                    _helper_struct.lpFiles = mapimessagehelper.lpFiles;
                    _helper_struct.lpOriginator = mapimessagehelper.lpOriginator;
                    _helper_struct.lpRecips = mapimessagehelper.lpRecips;
                    _helper_struct.lpszConversationID = mapimessagehelper.lpszConversationID;
                    _helper_struct.lpszDateReceived = mapimessagehelper.lpszDateReceived;
                    _helper_struct.lpszMessageType = mapimessagehelper.lpszMessageType;
                    _helper_struct.lpszNoteText = mapimessagehelper.lpszNoteText;
                    _helper_struct.lpszSubject = mapimessagehelper.lpszSubject;
                    _helper_struct.nFileCount = mapimessagehelper.nFileCount;
                    _helper_struct.nRecipCount = mapimessagehelper.nRecipCount;
                    _helper_struct.ulReserved = mapimessagehelper.ulReserved;
                    flFlags = _helper_struct.flFlags;
                    lpFiles = _helper_struct.lpFiles;
                    lpOriginator = _helper_struct.lpOriginator;
                    lpRecips = _helper_struct.lpRecips;
                    lpszConversationID = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lpszConversationID);
                    lpszDateReceived = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lpszDateReceived);
                    lpszMessageType = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lpszMessageType);
                    lpszNoteText = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lpszNoteText);
                    lpszSubject = JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lpszSubject);
                    nFileCount = _helper_struct.nFileCount;
                    nRecipCount = _helper_struct.nRecipCount;
                    ulReserved = _helper_struct.ulReserved;
                    // Cleared only when every field has been copied; an exception from a string
                    // conversion above leaves it at 1.
                    _status_field = 0;
                }
            }
            else {
                throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.email.mapi.MapiMessage+MapiMessageHelper");
            }
        }
        [JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual IntPtr getAddr() {
            // A native block is allocated once, on first use, and its address is reused afterwards.
            // The block is never freed here, so it stays allocated for as long as this object
            // exists.
            if (_addr_of_struct_fld.Equals(IntPtr.Zero))
            {
                _addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MapiMessage.MapiMessageHelper)));
            }
            // The current helper values are written over the native block on every call, so the
            // returned address always reflects the latest getUrtStruct or copy.
            Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
            return _addr_of_struct_fld;
        }
        [JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual Object getUrtStruct() {
            // While a copy is running, the helper is returned as it is, without reading the public
            // fields.
            if (_status_field != 0)
            {
                return _helper_struct;
            }
            _status_field = 1;
            _helper_struct.flFlags = flFlags;
            _helper_struct.lpFiles = lpFiles;
            _helper_struct.lpOriginator = lpOriginator;
            _helper_struct.lpRecips = lpRecips;
            // Only the strings go through marshalToSystemString; the int fields, including
            // lpFiles, lpOriginator and lpRecips, are copied unchanged.
            _helper_struct.lpszConversationID = JavaStructMarshalHelper.marshalToSystemString(lpszConversationID);
            _helper_struct.lpszDateReceived = JavaStructMarshalHelper.marshalToSystemString(lpszDateReceived);
            _helper_struct.lpszMessageType = JavaStructMarshalHelper.marshalToSystemString(lpszMessageType);
            _helper_struct.lpszNoteText = JavaStructMarshalHelper.marshalToSystemString(lpszNoteText);
            _helper_struct.lpszSubject = JavaStructMarshalHelper.marshalToSystemString(lpszSubject);
            _helper_struct.nFileCount = nFileCount;
            _helper_struct.nRecipCount = nRecipCount;
            _helper_struct.ulReserved = ulReserved;
            MapiMessage.MapiMessageHelper mapimessagehelper = _helper_struct;
            _status_field = 0;
            return mapimessagehelper;
        }
        [JavaFlags(32772), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void initStructHelper(Object _struct_helper) {
            // Replaces the helper reference without copying any values; the cast throws for any
            // object that is not the helper class.
            _helper_struct = (MapiMessage.MapiMessageHelper) _struct_helper;
        }
        /// <summary>
        /// getAddr writes only the helper, so after these fields change, getUrtStruct must run
        /// before getAddr for the new values to reach native memory; nRecipCount and nFileCount
        /// give the element counts of the blocks at lpRecips and lpFiles.
        /// </summary>
        public int ulReserved;
        public String lpszSubject;
        public String lpszNoteText;
        public String lpszMessageType;
        public String lpszDateReceived;
        public String lpszConversationID;
        public int flFlags;
        public int lpOriginator;
        public int nRecipCount;
        public int lpRecips;
        public int nFileCount;
        public int lpFiles;
        /// <summary>
        /// This and the next two fields are NonSerialized, so binary serialization carries only the
        /// public values.
        /// </summary>
        [JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never), NonSerialized()]
        private MapiMessage.MapiMessageHelper _helper_struct;
        /// <summary>
        /// 0 when idle, 1 while copyToJavaStruct or getUrtStruct is copying fields.
        /// </summary>
        [JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never), NonSerialized()]
        private int _status_field;
        /// <summary>
        /// IntPtr.Zero until the first getAddr call; a shallow clone copies this address, so both
        /// objects then write to the same block.
        /// </summary>
        [JavaFlags(32898), EditorBrowsable(EditorBrowsableState.Never), NonSerialized()]
        private IntPtr _addr_of_struct_fld;
        /// <summary>
        /// Keeps the given helper by reference, with _status_field at its default 0; toJavaStruct
        /// uses this and fills the public fields afterwards.
        /// </summary>
        [JavaFlags(32772), EditorBrowsable(EditorBrowsableState.Never)]
        public MapiMessage(MapiMessage.MapiMessageHelper _obj) {
            _helper_struct = _obj;
        }

        /// <summary>
        /// Sequential layout makes declaration order the native field order, so reordering, adding
        /// or retyping fields changes what getAddr writes and what ptrToStruct reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=8)]
        [JavaFlags(32809), EditorBrowsable(EditorBrowsableState.Never)]
        public class MapiMessageHelper {
            public MapiMessageHelper() {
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
            [MarshalAs(UnmanagedType.I4), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public int ulReserved;
            /// <summary>
            /// LPStr makes each string field a pointer to a native ANSI string when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public String lpszSubject;
            [MarshalAs(UnmanagedType.LPStr), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public String lpszNoteText;
            [MarshalAs(UnmanagedType.LPStr), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public String lpszMessageType;
            [MarshalAs(UnmanagedType.LPStr), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public String lpszDateReceived;
            [MarshalAs(UnmanagedType.LPStr), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public String lpszConversationID;
            [MarshalAs(UnmanagedType.I4), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public int flFlags;
            [MarshalAs(UnmanagedType.I4), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public int lpOriginator;
            [MarshalAs(UnmanagedType.I4), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public int nRecipCount;
            /// <summary>
            /// lpRecips, like lpFiles and lpOriginator, is a 4-byte integer, so these fields hold
            /// native addresses as 32-bit values.
            /// </summary>
            [MarshalAs(UnmanagedType.I4), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public int lpRecips;
            [MarshalAs(UnmanagedType.I4), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public int nFileCount;
            [MarshalAs(UnmanagedType.I4), JavaFlags(32769), EditorBrowsable(EditorBrowsableState.Never)]
            public int lpFiles;
        }
    }
}
