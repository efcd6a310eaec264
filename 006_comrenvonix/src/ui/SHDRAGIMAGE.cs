namespace com.renvonix.ui {
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.@struct;
    using com.ms.vjsharp.cor;
    
    
    /// <summary>
    ///    <para>Contains information used to draw the drag image.</para>
    /// </summary>
    /// <remarks>
    ///    <para>This is the .NET Framework structure type for <see cref="T:com.renvonix.ui.SHDRAGIMAGE"/>. Use the <see cref="!:com.renvonix.ui.SHDRAGIMAGE.SHDRAGIMAGEHelper"/> type when marshalling a UrT structure across managed unmanaged boundaries.</para>
    /// </remarks>
    [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
    [JavaStruct("com.renvonix.ui.SHDRAGIMAGE+SHDRAGIMAGEHelper")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
    public sealed class SHDRAGIMAGE : IJavaStruct {
        /// <summary>
        /// Size of the drag image in pixels. The getUrtStruct and copyToJavaStruct methods tolerate
        /// null here: a null value is skipped on the way out and created fresh on the way in.
        /// </summary>
        public com.ms.win32.SIZE sizeDragImage;
        
        /// <summary>
        /// Offset of the cursor within the drag image. Null follows the same rule as the size
        /// field.
        /// </summary>
        public com.ms.wfc.ole32.POINTL ptOffset;
        
        /// <summary>
        /// Bitmap handle kept as a 32-bit int to match the four bytes that SHDRAGIMAGEHelper
        /// reserves for it at offset 16.
        /// </summary>
        public int hbmpDragImage;
        
        /// <summary>
        /// Color key is carried through unchanged in both directions between this object and the
        /// helper.
        /// </summary>
        public int crColorKey;
        
        /// <summary>
        /// Unmanaged-layout mirror of the public fields. Every conversion routes through it, so it
        /// must never be replaced by a different helper without going through initStructHelper.
        /// </summary>
        [System.NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8082)]
        private SHDRAGIMAGEHelper _helper_struct;
        
        /// <summary>
        /// Reentrancy guard, set to 1 while a copy is in progress and 0 otherwise. A nested call
        /// that sees 1 skips its copy, so nested structures that refer back here do not recurse
        /// without end.
        /// </summary>
        [System.NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8082)]
        private int _status_field;
        
        /// <summary>
        /// Zero until getAddr first pins the helper. After that it holds the pinned address and is
        /// reused on every later call.
        /// </summary>
        [System.NonSerialized()]
        [JavaFlags(0x8082)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private System.IntPtr _addr_of_struct_fld;
        
        /// <summary>
        /// Pinning handle allocated lazily by getAddr. Nothing shown here ever frees it.
        /// </summary>
        [System.NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8082)]
        private System.Runtime.InteropServices.GCHandle _gc_handle_fld;
        
        /// <summary>
        /// Public construction always starts from an empty helper with the guard cleared.
        /// </summary>
        public SHDRAGIMAGE() : 
                base() {
            this._helper_struct = new SHDRAGIMAGEHelper();
            this._status_field = 0;
            // Goes through initStructHelper rather than assigning directly, so all helper
            // installation shares one path.
            this.initStructHelper(this._helper_struct);
        }
        
        /// <summary>
        /// Wrapping constructor used by toJavaStruct. It adopts an existing helper as is and leaves
        /// the guard at its default of 0.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8004)]
        public SHDRAGIMAGE(SHDRAGIMAGEHelper _obj) : 
                base() {
            this._helper_struct = _obj;
        }
        
        /// <summary>
        /// <para>Creates and returns a copy of this object.</para></summary>
        /// <returns>
        /// <para>A clone of this instance.</para>
        /// </returns>
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public new object MemberwiseClone() {
            // Called for the Java clone contract check before the runtime makes a shallow copy.
            // The copy shares the helper, the pin handle and the nested size and offset objects
            // with the original.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        /// <summary>
        /// <para>Returns a <see cref="T:System.String"/> that represents the current <see cref="!:System.Object"/>.</para></summary>
        /// <returns>
        /// <para> A <see cref="T:System.String"/> that represents the current <see cref="!:System.Object"/>.</para>
        /// </returns>
        [JavaFlags(0x408001)]
        public override string ToString() {
            // Java-style string form, the class name and hash, rather than the field values.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
        
        /// <summary>
        /// <para>copyToJavaStruct</para></summary>
        /// <remarks>
        ///    <para>This method supports the Microsoft Visual J# infrastructure and is not intended to be used directly from your code.</para>
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8001)]
        public void copyToJavaStruct(object _new_data) {
            // Only a SHDRAGIMAGEHelper is accepted. Any other type, including null, throws
            // IllegalArgumentException.
            if ((_new_data is SHDRAGIMAGEHelper)) {
                // A copy is already running higher up the stack, so it is left to finish.
                if ((this._status_field != 0)) {
                    return;
                }
                this._status_field = 1;
                SHDRAGIMAGEHelper data = ((SHDRAGIMAGEHelper)(_new_data));
                // The source is copied into our own helper first, so the source may be this same
                // helper, as it is when toJavaStruct calls this method.
                this._helper_struct.crColorKey = data.crColorKey;
                this._helper_struct.hbmpDragImage = data.hbmpDragImage;
                this._helper_struct.ptOffset = data.ptOffset;
                this._helper_struct.sizeDragImage = data.sizeDragImage;
                this.crColorKey = this._helper_struct.crColorKey;
                this.hbmpDragImage = this._helper_struct.hbmpDragImage;
                // An existing offset object is updated in place so that outside references to it
                // see the new values. A new one is built only when the field is null.
                com.ms.wfc.ole32.POINTL offsetObj = this.ptOffset;
                if ((offsetObj != null)) {
                    offsetObj.copyToJavaStruct(this._helper_struct.ptOffset);
                }
                else {
                    this.ptOffset = ((com.ms.wfc.ole32.POINTL)(com.ms.wfc.ole32.POINTL.toJavaStruct(this._helper_struct.ptOffset)));
                }
                com.ms.win32.SIZE sizeObj = this.sizeDragImage;
                if ((sizeObj != null)) {
                    sizeObj.copyToJavaStruct(this._helper_struct.sizeDragImage);
                }
                else {
                    this.sizeDragImage = ((com.ms.win32.SIZE)(com.ms.win32.SIZE.toJavaStruct(this._helper_struct.sizeDragImage)));
                }
                // The guard is cleared only on the normal path. An exception thrown by a nested
                // copy leaves it at 1, and later copies are then skipped.
                this._status_field = 0;
            }
            else {
                throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.SHDRAGIMAGE+SHDRAGIMAGEHelper");
            }
        }
        
        /// <summary>
        /// <para>getAddr</para></summary>
        /// <remarks>
        ///    <para> This method supports the Microsoft Visual J# infrastructure and is not intended to be used directly from your code.</para>
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8001)]
        public System.IntPtr getAddr() {
            // The helper is pinned only once, so its address stays stable across calls for as long
            // as the handle lives.
            if (this._addr_of_struct_fld.Equals(System.IntPtr.Zero)) {
                this._gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(this._helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
                this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();
            }
            // The current helper contents are written into the pinned block on every call. false
            // means nothing previously there is released first.
            System.Runtime.InteropServices.Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
            return this._addr_of_struct_fld;
        }
        
        /// <summary>
        /// <para>getUrtStruct</para></summary>
        /// <remarks>
        ///    <para>This method supports the Microsoft Visual J# infrastructure and is not intended to be used directly from your code.</para>
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8001)]
        public object getUrtStruct() {
            object _jret;
            // During reentry the helper is handed back without being refreshed.
            if ((this._status_field != 0)) {
                _jret = this._helper_struct;
            }
            else {
                this._status_field = 1;
                this._helper_struct.crColorKey = this.crColorKey;
                this._helper_struct.hbmpDragImage = this.hbmpDragImage;
                SHDRAGIMAGEHelper helper = this._helper_struct;
                com.ms.wfc.ole32.POINTL offsetObj = this.ptOffset;
                // A null offset leaves whatever value the helper held before, which may be stale
                // from an earlier object.
                if ((offsetObj == null)) {
                }
                else {
                    helper.ptOffset = ((OLE32Lib.POINTL)(offsetObj.getUrtStruct()));
                }
                // The second read of the helper is redundant, since both refer to the same object.
                helper = this._helper_struct;
                com.ms.win32.SIZE sizeObj = this.sizeDragImage;
                // A null size is handled the same way as a null offset: the helper's previous
                // value stays.
                if ((sizeObj == null)) {
                }
                else {
                    helper.sizeDragImage = ((com.ms.win32.SIZE.SIZEHelper)(sizeObj.getUrtStruct()));
                }
                _jret = this._helper_struct;
                this._status_field = 0;
            }
            return _jret;
        }
        
        /// <summary>
        /// <para>initStructHelper</para></summary>
        /// <remarks>
        ///    <para>This method supports the Microsoft Visual J# infrastructure and is not intended to be used directly from your code.</para>
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8004)]
        public void initStructHelper(object _struct_helper) {
            this._helper_struct = ((SHDRAGIMAGEHelper)(_struct_helper));
        }
        
        /// <summary>
        /// <para>toJavaStruct</para></summary>
        /// <remarks>
        ///    <para>This method supports the Microsoft Visual J# infrastructure and is not intended to be used directly from your code.</para>
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8009)]
        public static object toJavaStruct(object _obj) {
            object _jret = null;
            // Null input gives null output. An IntPtr input is unmarshalled first, and any other
            // input must already be a SHDRAGIMAGEHelper or the cast throws.
            if ((_obj == null)) {
                _jret = null;
            }
            else {
                SHDRAGIMAGE _tmpStruct = new SHDRAGIMAGE(((SHDRAGIMAGEHelper)((_obj is System.IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SHDRAGIMAGE)), ((System.IntPtr)(_obj))) : _obj)));
                // Passes the object's own helper so that only the public fields are filled from
                // it.
                _tmpStruct.copyToJavaStruct(_tmpStruct._helper_struct);
                _jret = _tmpStruct;
            }
            return _jret;
        }
        
        /// <summary>
        ///    <para>Contains the marshalled data members of the <see cref="T:com.renvonix.ui.SHDRAGIMAGE"/>structure as it exists in unmanaged memory.</para>
        /// </summary>
        /// <remarks>
        ///    <para>When defining platform invoke methods that require a structure as a parameter, pass the <see cref="!:com.renvonix.ui.SHDRAGIMAGE.SHDRAGIMAGEHelper"/> type instead of the <see cref="T:com.renvonix.ui.SHDRAGIMAGE"/> structure. </para>
        /// </remarks>
        [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Explicit)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(0x8039)]
        public sealed class SHDRAGIMAGEHelper {
            
            /// <summary>
            /// Explicit offsets give a 24-byte layout: size takes bytes 0 to 7, offset 8 to 15,
            /// bitmap 16 to 19 and color key 20 to 23. Each field must stay at its offset to match
            /// what native code expects.
            /// </summary>
            [System.Runtime.InteropServices.FieldOffsetAttribute(0)]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [JavaFlags(0x8001)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public com.ms.win32.SIZE.SIZEHelper sizeDragImage;
            
            [System.Runtime.InteropServices.FieldOffsetAttribute(8)]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8001)]
            public OLE32Lib.POINTL ptOffset;
            
            [System.Runtime.InteropServices.FieldOffsetAttribute(16)]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            [JavaFlags(0x8001)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            public int hbmpDragImage;
            
            [System.Runtime.InteropServices.FieldOffsetAttribute(20)]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(0x8001)]
            public int crColorKey;
            
            public SHDRAGIMAGEHelper() : 
                    base() {
            }
            
            /// <summary>
            /// <para>Creates and returns a copy of this object.</para></summary>
            /// <returns>
            /// <para>A clone of this instance.</para>
            /// </returns>
            [JavaFlags(0x408005)]
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            /// <summary>
            /// <para>Returns a <see cref="T:System.String"/> that represents the current <see cref="!:System.Object"/>.</para></summary>
            /// <returns>
            /// <para> A <see cref="T:System.String"/> that represents the current <see cref="!:System.Object"/>.</para>
            /// </returns>
            [JavaFlags(0x408001)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
