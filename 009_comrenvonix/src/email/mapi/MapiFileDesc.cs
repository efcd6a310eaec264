/*
 * Carries one Simple MAPI file attachment descriptor between managed code and native memory. The
 * public fields are what callers set and read. A nested sequential-layout helper holds the same
 * six fields in native order, with both strings marshalled as ANSI pointers. getUrtStruct copies
 * the public fields into the helper, and getAddr marshals the helper into an unmanaged block.
 * toJavaStruct and copyToJavaStruct run the other way, from a native address or helper object back
 * into the public fields. A status field marks a copy in progress so that the two directions do
 * not overlap.
 */
namespace com.renvonix.email.mapi
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.@struct;
    using com.ms.vjsharp.lang;
    using java.lang;
    using System;
    using System.ComponentModel;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// Any caller linking to this type must be granted full trust.
    /// </summary>
    [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.email.mapi.MapiFileDesc+MapiFileDescHelper"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
    public class MapiFileDesc : IJavaStruct
    {
        public int ulReserved;
        public int flFlags;
        public int nPosition;
        public string lpszPathName;
        public string lpszFileName;
        public int lpFileType;
        /// <summary>
        /// The native-layout copy that actually gets marshalled. Public fields changed after the
        /// last getUrtStruct call do not reach native memory.
        /// </summary>
        [JavaFlags(0x8082), NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
        private MapiFileDescHelper _helper_struct;
        /// <summary>
        /// 0 when idle, and 1 while a copy between the public fields and the helper is running.
        /// </summary>
        [JavaFlags(0x8082), NonSerialized, EditorBrowsable(EditorBrowsableState.Never)]
        private int _status_field;
        /// <summary>
        /// IntPtr.Zero until the first getAddr call, which allocates a block sized to the helper.
        /// Later calls reuse that block.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), NonSerialized, JavaFlags(0x8082)]
        private IntPtr _addr_of_struct_fld;

        /// <summary>
        /// A new object starts with an empty helper and status 0. It therefore marshals zeros and
        /// null strings until getUrtStruct copies the public fields in.
        /// </summary>
        public MapiFileDesc()
        {
            this._helper_struct = new MapiFileDescHelper();
            this._status_field = 0;
            this.initStructHelper(this._helper_struct);
        }

        [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
        public MapiFileDesc(MapiFileDescHelper _obj)
        {
            this._helper_struct = _obj;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

        [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void copyToJavaStruct(object _new_data)
        {
            if (_new_data is MapiFileDescHelper)
            {
                if (this._status_field == 0)
                {
                    this._status_field = 1;
                    MapiFileDescHelper helper = (MapiFileDescHelper) _new_data;
                    this._helper_struct.flFlags = helper.flFlags;
                    this._helper_struct.lpFileType = helper.lpFileType;
                    this._helper_struct.lpszFileName = helper.lpszFileName;
                    this._helper_struct.lpszPathName = helper.lpszPathName;
                    this._helper_struct.nPosition = helper.nPosition;
                    this._helper_struct.ulReserved = helper.ulReserved;
                    this.flFlags = this._helper_struct.flFlags;
                    this.lpFileType = this._helper_struct.lpFileType;
                    this.lpszFileName = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.lpszFileName);
                    this.lpszPathName = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.lpszPathName);
                    this.nPosition = this._helper_struct.nPosition;
                    this.ulReserved = this._helper_struct.ulReserved;
                    this._status_field = 0;
                }
            }
            else
            {
                throw new IllegalArgumentException("_new_data doesn't match with com.renvonix.email.mapi.MapiFileDesc+MapiFileDescHelper");
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
        public virtual IntPtr getAddr()
        {
            if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
            {
                // The native block is never freed here, so the address stays valid for as long
                // as this object exists.
                this._addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MapiFileDescHelper)));
            }
            // Overwrites the block on every call, so the address stays the same but its contents
            // follow the helper. The helper is not refreshed from the public fields here, so
            // callers run getUrtStruct first to marshal current values.
            Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
            return this._addr_of_struct_fld;
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
        public virtual object getUrtStruct()
        {
            object helper;
            if (this._status_field != 0)
            {
                helper = this._helper_struct;
            }
            else
            {
                this._status_field = 1;
                this._helper_struct.flFlags = this.flFlags;
                this._helper_struct.lpFileType = this.lpFileType;
                this._helper_struct.lpszFileName = JavaStructMarshalHelper.marshalToSystemString(this.lpszFileName);
                this._helper_struct.lpszPathName = JavaStructMarshalHelper.marshalToSystemString(this.lpszPathName);
                this._helper_struct.nPosition = this.nPosition;
                this._helper_struct.ulReserved = this.ulReserved;
                helper = this._helper_struct;
                this._status_field = 0;
            }
            return helper;
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
        public virtual void initStructHelper(object _struct_helper)
        {
            this._helper_struct = (MapiFileDescHelper) _struct_helper;
        }

        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8009)]
        public static object toJavaStruct(object _obj)
        {
            object javaStruct;
            if (_obj == null)
            {
                javaStruct = null;
            }
            else
            {
                MapiFileDesc desc = new MapiFileDesc((MapiFileDescHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(Class.FromType(typeof(MapiFileDesc)), (IntPtr) _obj) : _obj));
                desc.copyToJavaStruct(desc._helper_struct);
                javaStruct = desc;
            }
            return javaStruct;
        }

        [JavaFlags(0x8029), EditorBrowsable(EditorBrowsableState.Never), StructLayout(LayoutKind.Sequential, Pack=8)]
        public class MapiFileDescHelper
        {
            [MarshalAs(UnmanagedType.I4), JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public int ulReserved;
            [EditorBrowsable(EditorBrowsableState.Never), MarshalAs(UnmanagedType.I4), JavaFlags(0x8001)]
            public int flFlags;
            [EditorBrowsable(EditorBrowsableState.Never), MarshalAs(UnmanagedType.I4), JavaFlags(0x8001)]
            public int nPosition;
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never), MarshalAs(UnmanagedType.LPStr)]
            public string lpszPathName;
            [MarshalAs(UnmanagedType.LPStr), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public string lpszFileName;
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never), MarshalAs(UnmanagedType.I4)]
            public int lpFileType;

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
