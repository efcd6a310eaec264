/*
 * Connects a canvas to a six-axis input device through the siappdll library and turns device
 * events into callbacks. Each nested structure class pairs public fields with a sequential-layout
 * helper that P/Invoke fills: the public wrappers push fields into the helper with getUrtStruct,
 * make the native call, then pull results back with copyToJavaStruct. handleMessage acts only
 * after initializeController succeeds, and two static fields share library availability and the
 * open-controller count across instances. handleMessage decodes each device message into a
 * SpaceBallEvent and routes it by type to the button, move or reset delegate chain; close ends the
 * library once the count returns to zero.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.@struct;
using System.Diagnostics;
using System.Security.Permissions;


namespace com.renvonix.ui.directX
{
    [JavaInterfaces("1;com/renvonix/ui/directX/IControllerExtension;")]
    public sealed class SpaceBallController : com.renvonix.ui.directX.IControllerExtension
    {
        public const int SI_MAXBUF = 128;
        public const int MAX_PATH = 260;
        public const int SI_KEY_MAXBUF = 5120;
        /// <summary>
        /// SI_NO_HANDLE is both the value spwDeviceHandle holds before a device is opened and the
        /// value that SiOpen's result is compared with to detect a failed open; handleMessage also
        /// tests against it before doing any work.
        /// </summary>
        public const int SI_NO_HANDLE = 0;
        public const int SI_ALL_HANDLES = 0;
        public const int SI_ANY_HANDLE = 0;
        /// <summary>
        /// initializeController passes SI_ANY_DEVICE, SI_NO_MASK and SI_EVENT as SiOpen's device,
        /// type-mask and mode arguments, so these three values decide which device is opened and
        /// how it reports.
        /// </summary>
        public const int SI_ANY_DEVICE = -1;
        public const int SI_NO_MASK = 0;
        public const int SI_EVENT = 1;
        public const int SI_POLL = 2;
        /// <summary>
        /// setDialogVisible builds its mode from these two values: a true argument gives -1, the
        /// value of SI_UI_ALL_CONTROLS, and a false argument leaves 0, the value of
        /// SI_UI_NO_CONTROLS.
        /// </summary>
        public const int SI_UI_NO_CONTROLS = 0;
        public const int SI_UI_ALL_CONTROLS = -1;
        /// <summary>
        /// getButtonID returns -1, the same value as SI_NO_BUTTON, when the pressed mask has none
        /// of the special bits and is not positive, for example when it is 0.
        /// </summary>
        public const int SI_NO_BUTTON = -1;
        /// <summary>
        /// Each ordinary button mask is a single bit with SI_BUTTON_n equal to 1 &lt;&lt; n, so
        /// SI_BUTTON_1 is 2, SI_BUTTON_10 is 1024 and SI_BUTTON_27 is 2^27; bit 0 is left for
        /// SI_RESET_BIT.
        /// </summary>
        public const int SI_BUTTON_1 = 2;
        public const int SI_BUTTON_2 = 4;
        public const int SI_BUTTON_3 = 8;
        public const int SI_BUTTON_4 = 16;
        public const int SI_BUTTON_5 = 32;
        public const int SI_BUTTON_6 = 64;
        public const int SI_BUTTON_7 = 128;
        public const int SI_BUTTON_8 = 256;
        public const int SI_BUTTON_9 = 512;
        public const int SI_BUTTON_10 = 1024;
        public const int SI_BUTTON_11 = 2048;
        public const int SI_BUTTON_12 = 4096;
        public const int SI_BUTTON_13 = 8192;
        public const int SI_BUTTON_14 = 16384;
        public const int SI_BUTTON_15 = 32768;
        public const int SI_BUTTON_16 = 65536;
        public const int SI_BUTTON_17 = 131072;
        public const int SI_BUTTON_18 = 262144;
        public const int SI_BUTTON_19 = 524288;
        public const int SI_BUTTON_20 = 1048576;
        public const int SI_BUTTON_21 = 2097152;
        public const int SI_BUTTON_22 = 4194304;
        public const int SI_BUTTON_23 = 8388608;
        public const int SI_BUTTON_24 = 16777216;
        public const int SI_BUTTON_25 = 33554432;
        public const int SI_BUTTON_26 = 67108864;
        public const int SI_BUTTON_27 = 134217728;
        /// <summary>
        /// Each special button number equals the position of its bit in the pressed mask: reset is
        /// bit 0 (SI_RESET_BIT 1), dialog is bit 30 (SI_DIALOG_BIT 2^30) and pick is bit 31, the
        /// sign bit, which is why SI_PICK_BIT is written as int.MinValue's value.
        /// </summary>
        public const int SI_RESET_BUTTON = 0;
        public const int SI_PICK_BUTTON = 31;
        public const int SI_DIALOG_BUTTON = 30;
        public const int SI_RESET_BIT = 1;
        public const int SI_PICK_BIT = -2147483648;
        public const int SI_DIALOG_BIT = 1073741824;
        /// <summary>
        /// Scale applied to raw integer motion values in SpaceBallEvent: a translation component of
        /// 250 becomes 0.25, and a rotation vector of length 500 becomes 0.5 radians in
        /// getRotationAngle.
        /// </summary>
        public const double EVENT_SCALE = 0.001;

        // constructor
        public SpaceBallController() {
            // Starting at SI_NO_HANDLE makes handleMessage ignore every message and return false
            // until initializeController stores a handle returned by SiOpen.
            this.spwDeviceHandle= SI_NO_HANDLE;
        }

        /// <summary>
        /// Carries the open parameters that SiOpenWinInit fills and SiOpen reads. Callers use the
        /// public fields, native code only ever sees the helper, and the two are kept in step by
        /// getUrtStruct before a call and copyToJavaStruct after it. Every structure class below
        /// repeats this field-plus-helper arrangement with the same four private fields.
        /// </summary>
        [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaFlags(0x29), 
        JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiOpenData+SiOpenDataHelper"), 
        PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
        public class SiOpenData : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// These five public fields mirror SiOpenDataHelper field for field; a field added here
            /// without a matching helper field (or the reverse) is never passed to or read back
            /// from native code.
            /// </summary>
            public int hWnd;
            public int transCtl;
            public int processID;
            public System.String exeFile;
            public int libFlag;
            /// <summary>
            /// The object actually handed to P/Invoke. The default constructor creates a new one;
            /// the helper-taking constructor adopts the caller's instance, so the caller and this
            /// object then share it.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(0x8082)]
            private SiOpenDataHelper _helper_struct;

            /// <summary>
            /// Reentrancy flag: 1 while a copy in either direction is running, 0 otherwise. A
            /// copyToJavaStruct that arrives while it is 1 returns at once, and getUrtStruct
            /// returns the helper without refreshing it. If a copy throws midway the flag stays 1
            /// and later copies on this object are skipped.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(0x8082)]
            private int _status_field;

            /// <summary>
            /// Cached address of the pinned helper; IntPtr.Zero means getAddr has not pinned it
            /// yet, and any other value makes getAddr reuse the same address.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(0x8082)]
            private IntPtr _addr_of_struct_fld;

            /// <summary>
            /// Pin handle allocated by the first getAddr call; while it is allocated the garbage
            /// collector cannot move the helper, so the cached address stays valid.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// Creates a fresh helper, then passes it through initStructHelper, which stores the
            /// same reference again; because initStructHelper is virtual, an override in a derived
            /// class would run here during construction.
            /// </summary>
            public SiOpenData()
            {
                this._helper_struct = new SiOpenDataHelper();
                _status_field = 0;
                this.initStructHelper(_helper_struct);
            }

            /// <summary>
            /// Used by toJavaStruct to wrap a helper that already holds native data; the public
            /// fields keep their defaults until copyToJavaStruct is called.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public SiOpenData(SiOpenDataHelper _obj) {
                this._helper_struct = _obj;
            }
            #endregion constructors

            #region java methods

            /// <summary>
            /// Hides Object.MemberwiseClone with a public virtual method. ObjectImpl.clone runs
            /// first, so if it throws no copy is made; the returned copy is shallow and shares
            /// _helper_struct, the cached address and the pin handle with the original.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            /// <summary>
            /// Formats through the library's jloToString instead of Object.ToString, matching every
            /// other nested type in this file.
            /// </summary>
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Pulls data from a helper into this object: the argument's fields go into this
            /// object's own helper, then from there into the public fields, with exeFile converted
            /// by marshalToJavaString. Any argument that is not a SiOpenDataHelper, including null
            /// (the is test fails for null), throws IllegalArgumentException.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual void copyToJavaStruct(object _new_data) {
                if (!(_new_data is SiOpenDataHelper))
                {
                    throw (new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiOpenData+SiOpenDataHelper"));
                }
                else
                {
                    // A copy already in progress on this object means this call is nested inside
                    // it, so it returns without touching any field.
                    if (this._status_field != 0)
                    {
                        return;
                    }
                    this._status_field = 1;
                    SiOpenDataHelper osHelper = (SiOpenDataHelper) _new_data;
                    // When the argument is this object's own helper, as toJavaStruct passes it,
                    // these five assignments copy each field onto itself and only the public-field
                    // block below changes anything.
                    this._helper_struct.exeFile = osHelper.exeFile;
                    this._helper_struct.hWnd = osHelper.hWnd;
                    this._helper_struct.libFlag = osHelper.libFlag;
                    this._helper_struct.processID = osHelper.processID;
                    this._helper_struct.transCtl = osHelper.transCtl;
                    // exeFile is the only field that needs conversion; the four ints are copied as
                    // they are.
                    this.exeFile = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.exeFile);
                    this.hWnd = this._helper_struct.hWnd;
                    this.libFlag = this._helper_struct.libFlag;
                    this.processID = this._helper_struct.processID;
                    this.transCtl = this._helper_struct.transCtl;
                    // Clearing the flag last means a throw in marshalToJavaString leaves it set to
                    // 1.
                    this._status_field=0;
                };
            }
            /// <summary>
            /// Returns an unmanaged address for the helper. The first call pins the helper with a
            /// GCHandle and caches its address; every call then writes the helper's marshaled
            /// layout to that address with Marshal.StructureToPtr, passing false so nothing already
            /// stored there is freed first.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual IntPtr getAddr() {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Pushes the public fields into the helper and returns it for a native call,
            /// converting exeFile with marshalToSystemString. The same helper instance comes back
            /// every time, so a caller that keeps the reference sees later updates.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual object getUrtStruct() {
                SiOpenDataHelper osHelper;
                // While a copy is running the helper is returned as it stands instead of being
                // refilled.
                if(this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        		    _status_field = 1;
                    this._helper_struct.exeFile = (System.String)JavaStructMarshalHelper.marshalToSystemString(this.exeFile);
                    this._helper_struct.hWnd = (System.Int32)this.hWnd;
                    this._helper_struct.libFlag = (System.Int32)this.libFlag;
                    this._helper_struct.processID = (System.Int32)this.processID;
                    this._helper_struct.transCtl = (System.Int32)this.transCtl;
                    osHelper=this._helper_struct;
                    _status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference without copying any data; an argument of another type
            /// throws InvalidCastException, and null is stored as null.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public virtual void initStructHelper(object _struct_helper) {
                _helper_struct = (SiOpenDataHelper)_struct_helper;
            }
            
            /// <summary>
            /// Builds a SiOpenData from native data. Null gives null; an IntPtr is read into a new
            /// helper through ptrToStruct with the class of SiOpenData; any other value must
            /// already be a SiOpenDataHelper or the cast throws. copyToJavaStruct then fills the
            /// public fields from that helper.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8009)]
            public static object toJavaStruct(object _obj) {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SiOpenData osObj = new SiOpenData(_obj is IntPtr ? (SiOpenDataHelper) JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SiOpenData)), (IntPtr)_obj) : (SiOpenDataHelper)_obj);
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// Native image of the open data. Sequential layout with Pack=8 fixes the field order,
            /// so these five fields must stay in this order. It is a class, so it is passed by
            /// reference, and the [In, Out] on the P/Invoke declarations is what makes the runtime
            /// copy native changes back into it.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack=8), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8029)]
  			public class SiOpenDataHelper
  			{
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 hWnd;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 transCtl;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 processID;
				/// <summary>
				/// Marshaled as a pointer to a null-terminated ANSI string; the MarshalAs setting
				/// takes precedence over the CharSet named on the DllImport declarations.
				/// </summary>
				[MarshalAs(UnmanagedType.LPStr), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public System.String exeFile;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 libFlag;

          		#region java methods
  				
  				/// <summary>
  				/// Same clone pattern as the enclosing class; a clone is a separate helper that
  				/// native calls made on the original do not update.
  				/// </summary>
  				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				/// <summary>
  				/// Formats through jloToString, as the enclosing class does.
  				/// </summary>
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }
        /// <summary>
        /// Holds a window message in the form the driver reads. handleMessage creates one per
        /// message, SiGetEventWinInit fills it from the message, and SiGetEvent then reads it to
        /// decode the device event into a SiSpwEventFlat.
        /// </summary>
        [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiGetEventData+SiGetEventDataHelper"), JavaFlags(0x29)]
        public class SiGetEventData : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// Public mirror of the helper's three ints; getUrtStruct and copyToJavaStruct move
            /// them in both directions, with no conversion.
            /// </summary>
            public int msg;
            public int wParam;
            public int lParam;
            /// <summary>
            /// The only part passed to native code; the other three private fields have the same
            /// roles as in SiOpenData.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiGetEventData.SiGetEventDataHelper _helper_struct;
            /// <summary>
            /// Reentrancy flag with the same 0 and 1 meaning as in SiOpenData.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;
            /// <summary>
            /// Cached pinned address; IntPtr.Zero until getAddr runs for the first time.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;
            /// <summary>
            /// Pin handle set by the first getAddr call and reused afterwards.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
			private GCHandle _gc_handle_fld;
            #region constructors

            /// <summary>
            /// Each instance gets its own helper, so two SiGetEventData objects never share native
            /// data unless one was built from the other's helper.
            /// </summary>
            public SiGetEventData()
            {
                this._helper_struct = new SpaceBallController.SiGetEventData.SiGetEventDataHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts an existing helper without copying; toJavaStruct follows this with
            /// copyToJavaStruct to fill msg, wParam and lParam.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public SiGetEventData(SpaceBallController.SiGetEventData.SiGetEventDataHelper _obj)
            {
                this._helper_struct = _obj;
            }
            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy after ObjectImpl.clone; the copy shares the helper with the original.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            /// <summary>
            /// Formats through jloToString like the other nested types.
            /// </summary>
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Copies lParam, msg and wParam from the argument into this helper and then into the
            /// public fields. SiGetEventWinInit calls it after the native call, so values the
            /// driver wrote into the helper become visible to callers.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiGetEventData.SiGetEventDataHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiGetEventData+SiGetEventDataHelper");
                }
                else
                {
                    // A nested copy on this object returns without changes.
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiGetEventData.SiGetEventDataHelper osHelper = (SpaceBallController.SiGetEventData.SiGetEventDataHelper)_new_data;
                    this._helper_struct.lParam = osHelper.lParam;
                    this._helper_struct.msg = osHelper.msg;
                    this._helper_struct.wParam = osHelper.wParam;
                    this.lParam = this._helper_struct.lParam;
                    this.msg = this._helper_struct.msg;
                    this.wParam = this._helper_struct.wParam;
                    this._status_field = 0;
                };
            }
            /// <summary>
            /// Same pin-once, write-every-call scheme as SiOpenData.getAddr; the address stays
            /// fixed for the object's lifetime because the handle is allocated only once.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Refreshes the helper from the public fields and returns it; SiGetEvent passes the
            /// result to SiGetEventNative as the message argument.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiGetEventData.SiGetEventDataHelper osHelper;
                // While a copy is running the helper is returned without being refilled.
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.lParam = this.lParam;
                    this._helper_struct.msg = this.msg;
                    this._helper_struct.wParam = this.wParam;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Swaps in another helper without copying; the cast rejects any other type.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public virtual void initStructHelper(object _struct_helper) {
                this._helper_struct = (SpaceBallController.SiGetEventData.SiGetEventDataHelper)_struct_helper;
            }
            
            /// <summary>
            /// The cast to the helper type is applied once to the conditional's result, but the
            /// outcome matches the other classes: null in gives null, an IntPtr is read through
            /// ptrToStruct, and any other value must be a helper.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8009)]
            public static object toJavaStruct(object _obj) {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiGetEventData osObj = new SpaceBallController.SiGetEventData((SpaceBallController.SiGetEventData.SiGetEventDataHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiGetEventData)), (IntPtr)_obj):(SpaceBallController.SiGetEventData.SiGetEventDataHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// Three 32-bit ints in sequence; their order msg, wParam, lParam is the layout native
            /// code reads and writes.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack=8), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8029)]
  			public class SiGetEventDataHelper
  			{
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 msg;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 wParam;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 lParam;
			
          		#region java methods
  				
  				/// <summary>
  				/// Shallow copy of the helper; native calls on the original do not reach the clone.
  				/// </summary>
  				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        //<summary>
        // this data structure is used to pass information about the every spacewarethatevent to the event handlers.
        //</summary>
        [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiSpwEvent+SiSpwEventHelper"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaFlags(0x29)]
        public class SiSpwEvent : com.ms.vjsharp.@struct.IJavaStruct
        {
            //<summary>
            // The event type: SI_BUTTON_EVENT, SI_MOTION_EVENT, SI_COMBO_EVENT, or SI_ZERO_EVENT
            //</summary>
            public int  type;
            //<summary>
            // The button or motion data associated with the event
            //</summary>
            public SpaceBallController.SiSpwData  u;

            /// <summary>
            /// Helper whose u field holds a nested SiSpwDataHelper; copying in either direction
            /// also walks into the nested SiSpwData object.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiSpwEvent.SiSpwEventHelper _helper_struct;

            /// <summary>
            /// The reentrancy flag guards only this object; copying u calls into SiSpwData, whose
            /// own flag guards it separately.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;

            /// <summary>
            /// Cached pinned address, IntPtr.Zero until the first getAddr call.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            /// <summary>
            /// Pin handle allocated once by getAddr.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;


            #region constructors

            /// <summary>
            /// Leaves u null; copyToJavaStruct creates it on first use from the helper's nested
            /// data.
            /// </summary>
            public SiSpwEvent()
            {
                this._helper_struct = new SpaceBallController.SiSpwEvent.SiSpwEventHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts a helper without copying; u stays null until copyToJavaStruct runs.
            /// </summary>
            [JavaFlags(0x8004)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public SiSpwEvent(SpaceBallController.SiSpwEvent.SiSpwEventHelper _obj)
            {
                this._helper_struct = _obj;
            }

            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy: the clone shares both the helper and the u object with the original.
            /// </summary>
            [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Copies type directly, then the nested data: an existing u is refreshed in place from
            /// the helper's u, otherwise a new SiSpwData is made by toJavaStruct. If the helper's u
            /// is null, toJavaStruct returns null and u stays null.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiSpwEvent.SiSpwEventHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiSpwEvent+SiSpwEventHelper");
                }
                else
                {
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiSpwEvent.SiSpwEventHelper osHelper = (SpaceBallController.SiSpwEvent.SiSpwEventHelper)_new_data;
                    this._helper_struct.type = osHelper.type;
                    // Only the reference is assigned, so this object's helper and the argument now
                    // point at the same SiSpwDataHelper.
                    this._helper_struct.u = osHelper.u;
                    this.type = this._helper_struct.type;
                    // Refreshing an existing u keeps any reference a caller already holds to it
                    // valid.
                    if (u != null)
                    {
                        u.copyToJavaStruct(this._helper_struct.u);
                    }
                    else
                    {
                        this.u = (SpaceBallController.SiSpwData)SpaceBallController.SiSpwData.toJavaStruct(this._helper_struct.u);
                    };
                    this._status_field=0;
                };
            }

            /// <summary>
            /// Pins the helper on first use and writes its marshaled layout, including the nested
            /// record, to the cached address on every call.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Writes type and, when u is set, the helper returned by u.getUrtStruct into this
            /// helper. With u null the helper's u keeps whatever nested helper it held before.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiSpwEvent.SiSpwEventHelper osHelper;
                if (this._status_field != 0)
			    {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.type = this.type;
                    // u.getUrtStruct returns u's own helper instance, so after this line both
                    // objects refer to one nested helper.
                    if (u != null)
                    {
                        this._helper_struct.u = (SpaceBallController.SiSpwData.SiSpwDataHelper)u.getUrtStruct();
                    };
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference; the cast rejects any other type.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiSpwEvent.SiSpwEventHelper)_struct_helper;
            }
            
            /// <summary>
            /// The new object's u is null, so the copyToJavaStruct call here builds u through
            /// SiSpwData.toJavaStruct; null input gives null and an IntPtr is read through
            /// ptrToStruct.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8009)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiSpwEvent osObj = new SpaceBallController.SiSpwEvent((SpaceBallController.SiSpwEvent.SiSpwEventHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiSpwEvent)), (IntPtr)_obj):(SpaceBallController.SiSpwEvent.SiSpwEventHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// type followed by the nested SiSpwDataHelper, declared with UnmanagedType.Struct; the
            /// sequential order of these two fields is the native layout.
            /// </summary>
            [JavaFlags(0x8029), StructLayout(LayoutKind.Sequential, Pack=8), EditorBrowsable(EditorBrowsableState.Never)]
  			public class SiSpwEventHelper
  			{
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 type;
				[MarshalAs(UnmanagedType.Struct), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public SpaceBallController.SiSpwData.SiSpwDataHelper u;
				
          		#region java methods
  				
  				[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        /// <summary>
        /// Flat event record that SiGetEvent fills: the event type, four button words and six
        /// motion values plus the period, all as 32-bit ints on one level. SpaceBallEvent reads its
        /// fields directly, so no nested objects need walking.
        /// </summary>
        [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaFlags(0x29), PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiSpwEventFlat+SiSpwEventFlatHelper")]
        public class SiSpwEventFlat : com.ms.vjsharp.@struct.IJavaStruct
        {
            //<summary>
            // The event type: SI_BUTTON_EVENT, SI_MOTION_EVENT, SI_COMBO_EVENT, or SI_ZERO_EVENT
            //</summary>
            public int  type;
            /// <summary>
            /// Button state words in the same order as SiButtonData; among them getButtonID reads
            /// only pressed.
            /// </summary>
            public int  last;
            public int  current;
            public int  pressed;
            public int  released;
            //<summary>
            // X component of translation
            //</summary>
            public int  si_tx;
            //<summary>
            // Y component of translation
            //</summary>
            public int  si_ty;
            //<summary>
            // Z component of translation
            //</summary>
            public int  si_tz;
            //<summary>
            // A vector representing the axis of rotation (not unit length)
            //</summary>
            public int  si_rx;
            //<summary>
            // A vector representing the axis of rotation (not unit length)
            //</summary>
            public int  si_ry;
            //<summary>
            // A vector representing the axis of rotation (not unit length)
            //</summary>
            public int  si_rz;
            //<summary>
            // The data collection period for the event
            //</summary>
            public int  period;

            /// <summary>
            /// Helper with twelve plain ints; it is the event argument handed to SiGetEventNative.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper _helper_struct;

            /// <summary>
            /// Reentrancy flag with the same meaning as in the other structure classes.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;

            /// <summary>
            /// Cached pinned address; IntPtr.Zero until getAddr runs.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            /// <summary>
            /// Pin handle set by the first getAddr call.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// All twelve public fields start at zero, so an event that SiGetEvent never fills
            /// reports type 0, which matches no case in handleMessage's switch.
            /// </summary>
            public SiSpwEventFlat()
            {
                this._helper_struct = new SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts an existing helper; the fields remain zero until copyToJavaStruct runs.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public SiSpwEventFlat(SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper _obj)
            {
                this._helper_struct = _obj;
            }

            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares the helper with the original.
            /// </summary>
            [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Copies all twelve ints from the argument into this helper, then into the public
            /// fields. The SiGetEvent wrapper calls this after SiGetEventNative, so the public
            /// fields hold the decoded event before handleMessage reads spwEvent.type.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiSpwEventFlat+SiSpwEventFlatHelper");
                }
                else
                {
                    // Nested copy on the same object returns without changes.
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper osHelper = (SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper)_new_data;
                    // The assignments follow name order, not layout order; that has no effect,
                    // since each line touches a single field.
                    this._helper_struct.current = osHelper.current;
                    this._helper_struct.last = osHelper.last;
                    this._helper_struct.period = osHelper.period;
                    this._helper_struct.pressed = osHelper.pressed;
                    this._helper_struct.released = osHelper.released;
                    this._helper_struct.si_rx = osHelper.si_rx;
                    this._helper_struct.si_ry = osHelper.si_ry;
                    this._helper_struct.si_rz = osHelper.si_rz;
                    this._helper_struct.si_tx = osHelper.si_tx;
                    this._helper_struct.si_ty = osHelper.si_ty;
                    this._helper_struct.si_tz = osHelper.si_tz;
                    this._helper_struct.type = osHelper.type;
                    this.current = this._helper_struct.current;
                    this.last = this._helper_struct.last;
                    this.period = this._helper_struct.period;
                    this.pressed = this._helper_struct.pressed;
                    this.released = this._helper_struct.released;
                    this.si_rx = this._helper_struct.si_rx;
                    this.si_ry = this._helper_struct.si_ry;
                    this.si_rz = this._helper_struct.si_rz;
                    this.si_tx = this._helper_struct.si_tx;
                    this.si_ty = this._helper_struct.si_ty;
                    this.si_tz = this._helper_struct.si_tz;
                    this.type = this._helper_struct.type;
                    this._status_field = 0;
                };
            }
            /// <summary>
            /// Pins the helper once and writes the twelve ints to the cached address on each call.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Pushes all twelve fields into the helper; for a freshly built object, as in
            /// handleMessage, they are all zero when the native call starts.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.current = this.current;
                    this._helper_struct.last = this.last;
                    this._helper_struct.period = this.period;
                    this._helper_struct.pressed = this.pressed;
                    this._helper_struct.released = this.released;
                    this._helper_struct.si_rx = this.si_rx;
                    this._helper_struct.si_ry = this.si_ry;
                    this._helper_struct.si_rz = this.si_rz;
                    this._helper_struct.si_tx = this.si_tx;
                    this._helper_struct.si_ty = this.si_ty;
                    this._helper_struct.si_tz = this.si_tz;
                    this._helper_struct.type = this.type;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Swaps in another helper without copying data.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null; an IntPtr is read through ptrToStruct; any other value must be a
            /// SiSpwEventFlatHelper.
            /// </summary>
            [JavaFlags(0x8009), EditorBrowsable(EditorBrowsableState.Never)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiSpwEventFlat osObj = new SpaceBallController.SiSpwEventFlat((SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiSpwEventFlat)), (IntPtr)_obj):(SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// Twelve sequential 32-bit ints; the order type, button words, translation, rotation,
            /// period is the layout native code writes, so reordering these fields would swap
            /// values.
            /// </summary>
            [JavaFlags(0x8029), EditorBrowsable(EditorBrowsableState.Never), StructLayout(LayoutKind.Sequential, Pack=8)]
  			public class SiSpwEventFlatHelper
  			{
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 type;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 last;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 current;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 pressed;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 released;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 si_tx;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 si_ty;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 si_tz;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 si_rx;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 si_ry;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 si_rz;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 period;
				
          		#region java methods
  				
  				/// <summary>
  				/// Shallow copy of the flat helper.
  				/// </summary>
  				[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        //<summary>
        // this class is used to pass information about a specific spaceWareEvent
        //</summary>
        [InnerAttribute()]
        [JavaFlags(0x21)]
        public class SpaceBallEvent : com.ms.wfc.core.Event
        {
            /// <summary>
            /// The decoded event that every accessor below reads. It is the same object
            /// handleMessage passed to SiGetEvent, not a copy.
            /// </summary>
            public com.renvonix.ui.directX.SpaceBallController.SiSpwEventFlat siSpwEvent;
            /// <summary>
            /// Stored as given by the constructor; handleMessage passes 0.
            /// </summary>
            public int pEvent;
            /// <summary>
            /// Back-reference to the controller that raised the event; setDialogVisible reads its
            /// device handle through it.
            /// </summary>
            [JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
            private SpaceBallController controller;
            //<summary>
            // component constructor.
            //</summary>
            public SpaceBallEvent(SpaceBallController b, com.renvonix.ui.directX.SpaceBallController.SiSpwEventFlat siSpwEvent, int PEvent)
            {
                this.controller = b;
                if (b == null)
                {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(b);
                }
                // The event is kept by reference, so a later copyToJavaStruct on that object
                // changes what this event reports.
                this.siSpwEvent = siSpwEvent;
                this.pEvent = PEvent;
            }

            /// <summary>
            /// Maps the pressed bitmask to a button number by priority: reset bit, then pick bit,
            /// then dialog bit, then the raw mask if positive, else -1. Example: pressed = 5 (bits
            /// 0 and 2) gives 0 because the reset bit wins; pressed = 4 gives 4, the mask value
            /// itself; pressed = 0 gives -1.
            /// </summary>
            public virtual System.Int32 getButtonID()
            {
                int num=(-1);
                int retVal;
                if (((this.siSpwEvent.pressed & SpaceBallController.SI_RESET_BIT) == SpaceBallController.SI_RESET_BIT))
                {
                    retVal = SI_RESET_BUTTON;
                }
                else
                {
                    // SI_PICK_BIT is the sign bit, so the pick case has to be tested before the
                    // pressed > 0 branch, which would return -1 for every mask that has it.
                    // Example: int.MinValue | 8 gives 31.
                    if (((this.siSpwEvent.pressed & SI_PICK_BIT) == SI_PICK_BIT))
                    {
                        retVal = SI_PICK_BUTTON;
                    }
                    else
                    {
                        // Bit 30 is reached only when bits 0 and 31 are both clear; for example
                        // 2^30 | 2 gives 30.
                        if (((this.siSpwEvent.pressed & SI_DIALOG_BIT) == SI_DIALOG_BIT))
                        {
                            retVal = SI_DIALOG_BUTTON;
                        }
                        else
                        {
                            // A mask with several ordinary bits, such as 6 for SI_BUTTON_1 and
                            // SI_BUTTON_2 together, is returned whole as 6.
                            retVal=(this.siSpwEvent.pressed > 0?this.siSpwEvent.pressed:num);
                        };
                    };
                };
                return retVal;
            }
            //<summary>
            // viewer function to the amount of rotation for this event,
            // in Radians.
            //</summary>
            public virtual com.renvonix.geometry.AngleUV getRotationAngle()
            {
                // The angle is the length of the rotation vector times EVENT_SCALE: rx=300,
                // ry=400, rz=0 gives sqrt(250000)=500 and 0.5 radians. The squares are summed in
                // int arithmetic before the double conversion, so each component must stay below
                // 46341 in magnitude and the sum below int.MaxValue for the result to hold.
                double angle=EVENT_SCALE * java.lang.Math.sqrt(((this.siSpwEvent.si_rx * this.siSpwEvent.si_rx) + ((this.siSpwEvent.si_ry * this.siSpwEvent.si_ry) + (this.siSpwEvent.si_rz * this.siSpwEvent.si_rz))));
                com.renvonix.geometry.AngleUV retVal;
                // Components are integers, so any non-zero vector has length at least 1 and an
                // angle of at least 0.001; ZERO comes back only when all three components are
                // zero.
                if (angle < 1E-06d)
                {
                    retVal = com.renvonix.geometry.AngleUV.ZERO;
                }
                else
                {
                    retVal = com.renvonix.geometry.AngleUV.fromRadians((double) angle);
                }
                ;
                return retVal;
            }
            //<summary>
            // viewer function to the axis of rotation for this event, a 
            // unit vector. 
            //</summary>
            public virtual com.renvonix.geometry.VectorXYZ getRotationDirection()
            {
                // Same integer length as getRotationAngle but unscaled; it is used only to
                // normalize the axis.
                double length=java.lang.Math.sqrt(((this.siSpwEvent.si_rx * this.siSpwEvent.si_rx) + ((this.siSpwEvent.si_ry * this.siSpwEvent.si_ry) + (this.siSpwEvent.si_rz * this.siSpwEvent.si_rz))));
                // With no rotation there is no axis to normalize, so the Z unit normal is returned
                // in its place.
                if (length < 1E-06d)
                {
                    return com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_Z;
                };
                double inverse=1.0d / length;
                double axisX=((double) this.siSpwEvent.si_rx) * inverse;
                double axisY=((double) this.siSpwEvent.si_ry) * inverse;
                // Z is negated, as it is for translation in getDeltaTransform: rotation (0,0,5)
                // gives length 5 and axis (0,0,-1), while (3,4,0) gives (0.6,0.8,0).
                double axisZ=(-this.siSpwEvent.si_rz * inverse);
                return new com.renvonix.geometry.VectorXYZ (axisX, axisY, axisZ);
            }
            //<summary>
            // viewer function to the change in position and 
            // orientation represented by this event.
            //</summary>
            public virtual com.renvonix.geometry.TransformXYZ getDeltaTransform()
            {
                // Builds a rotation-plus-translation transform from one event. Translation is each
                // raw value times EVENT_SCALE with z negated in both branches: tx=100, ty=-50,
                // tz=200 gives (0.1, -0.05, -0.2).
                double angle=java.lang.Math.sqrt(((this.siSpwEvent.si_rx * this.siSpwEvent.si_rx) + ((this.siSpwEvent.si_ry * this.siSpwEvent.si_ry) + (this.siSpwEvent.si_rz * this.siSpwEvent.si_rz))));
                // No rotation: the first nine arguments form the identity matrix and only the
                // translation varies.
                if (java.lang.Math.abs(angle) < 1E-06d)
                {
                    return new com.renvonix.geometry.TransformXYZ(((double) 1.0d), ((double) 0.0d), ((double) 0.0d), ((double) 0.0d), ((double) 1.0d), ((double) 0.0d), ((double) 0.0d), ((double) 0.0d), ((double) 1.0d), ((double) this.siSpwEvent.si_tx) * EVENT_SCALE, ((double) this.siSpwEvent.si_ty) * EVENT_SCALE, ((double) -this.siSpwEvent.si_tz) * EVENT_SCALE);
                };
                // Unit axis, computed as in getRotationDirection, including the negated z.
                double inverse=1.0d / angle;
                double axisX=((double) this.siSpwEvent.si_rx) * inverse;
                double axisY=((double) this.siSpwEvent.si_ry) * inverse;
                double axisZ=(-this.siSpwEvent.si_rz * inverse);
                // The angle is scaled by -0.001, the negative of EVENT_SCALE, so this matrix turns
                // the opposite way from the positive angle getRotationAngle reports for the same
                // event.
                angle = angle * -0.001;
                double sinAngle=java.lang.Math.sin((double) angle);
                double cosAngle=java.lang.Math.cos((double) angle);
                // versine is 1 - cos, the factor on the axis outer product in the Rodrigues
                // formula R = cos·I + (1-cos)·a·aᵀ + sin·[a]×; xv, yv, zv and xs, ys, zs are the
                // axis components times versine and sine.
                double versine=1.0-cosAngle;
                double xv=axisX*versine;
                double yv=axisY*versine;
                double zv=axisZ*versine;
                double xs=axisX*sinAngle;
                double ys=axisY*sinAngle;
                double zs=axisZ*sinAngle;
                // Read row by row, the first nine arguments are that matrix. Example: ry=500 gives
                // axis (0,1,0) and angle -0.5, cos≈0.8776 and sin≈-0.4794, so the rows are
                // (0.8776, 0, -0.4794), (0, 1, 0) and (0.4794, 0, 0.8776); the last three
                // arguments are the scaled translation.
                return new com.renvonix.geometry.TransformXYZ(((((axisX*xv))+cosAngle)), ((((axisY*xv))-zs)), ((((axisZ*xv))+ys)), ((((axisX*yv))+zs)), ((((axisY*yv))+cosAngle)), ((((axisZ*yv))-xs)), ((((axisX*zv))-ys)), ((((axisY*zv))+xs)), ((((axisZ*zv))+cosAngle)), ((((double) this.siSpwEvent.si_tx) * EVENT_SCALE)), ((((double) this.siSpwEvent.si_ty) * EVENT_SCALE)), ((((double) -this.siSpwEvent.si_tz) * EVENT_SCALE)));
            }
            //<summary>
            // support to allow you to toggle the space ball dialog.
            //</summary>
            public virtual void setDialogVisible(bool show)
            {
                // A true show makes mode -1 (SI_UI_ALL_CONTROLS) and false leaves it 0
                // (SI_UI_NO_CONTROLS); the call uses the controller's device handle and drops
                // SiSetUiMode's return value.
                int mode=0;
                mode = mode | (show?-1:0);
                SiSetUiMode(this.controller.spwDeviceHandle, mode);
            }
            //<summary>
            // support to allow you to set the position to the center.
            //</summary>
            public virtual void zeroController()
            {
                // SiRezero takes no handle, so it is not tied to this event's controller, and its
                // result is ignored.
                SiRezero();
            }
            #region java methods
            /// <summary>
            /// Overrides the base event class's MemberwiseClone; the shallow copy shares siSpwEvent
            /// and controller with the original.
            /// </summary>
            [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public override object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            /// <summary>
            /// Formats through jloToString like the structure classes.
            /// </summary>
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
        }

        /// <summary>
        /// Button state as its own structure, nested in SiSpwData; the four words last, current,
        /// pressed and released follow the native order.
        /// </summary>
        [JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiButtonData+SiButtonDataHelper"), PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaFlags(0x29)]
        public class SiButtonData : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// Public mirror of the helper's four ints, copied in both directions without
            /// conversion.
            /// </summary>
            public int  last;
            public int  current;
            public int  pressed;
            public int  released;
            /// <summary>
            /// Helper passed to native code, usually as the bData part of a SiSpwDataHelper.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiButtonData.SiButtonDataHelper _helper_struct;

            /// <summary>
            /// Reentrancy flag, 1 only while a copy runs.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;

            /// <summary>
            /// Cached pinned address, IntPtr.Zero until getAddr runs.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            /// <summary>
            /// Pin handle allocated once by getAddr.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// Creates its own helper; SiSpwData does not call this constructor, it builds bData
            /// through toJavaStruct.
            /// </summary>
            public SiButtonData()
            {
                this._helper_struct = new SpaceBallController.SiButtonData.SiButtonDataHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts the given helper, so this object and whoever holds the helper, such as a
            /// SiSpwDataHelper, share one instance.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public SiButtonData(SpaceBallController.SiButtonData.SiButtonDataHelper _obj)
            {
                this._helper_struct = _obj;
            }

            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares the helper.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// SiSpwData.copyToJavaStruct calls this when bData already exists, so a nested button
            /// object is refreshed in place instead of being replaced.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiButtonData.SiButtonDataHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiButtonData+SiButtonDataHelper");
                }
                else
                {
                    // Nested copy on the same object returns unchanged.
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiButtonData.SiButtonDataHelper osHelper = (SpaceBallController.SiButtonData.SiButtonDataHelper)_new_data;
                    this._helper_struct.current = osHelper.current;
                    this._helper_struct.last = osHelper.last;
                    this._helper_struct.pressed = osHelper.pressed;
                    this._helper_struct.released = osHelper.released;
                    this.current = this._helper_struct.current;
                    this.last = this._helper_struct.last;
                    this.pressed = this._helper_struct.pressed;
                    this.released = this._helper_struct.released;
                    this._status_field = 0;
                };
            }
            /// <summary>
            /// Pins the helper on first use and writes its four ints to the cached address each
            /// call.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// SiSpwData.getUrtStruct stores the result as its nested helper; because the same
            /// instance comes back each time, both objects end up sharing one helper.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiButtonData.SiButtonDataHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.current = this.current;
                    this._helper_struct.last = this.last;
                    this._helper_struct.pressed = this.pressed;
                    this._helper_struct.released = this.released;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference without copying data.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiButtonData.SiButtonDataHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null, which leaves SiSpwData.bData null when its helper has no button
            /// record.
            /// </summary>
            [JavaFlags(0x8009), EditorBrowsable(EditorBrowsableState.Never)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiButtonData osObj = new SpaceBallController.SiButtonData(_obj is IntPtr ? (SiButtonDataHelper)JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SiButtonData)), (IntPtr)_obj) : (SiButtonDataHelper)_obj);
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// Four sequential 32-bit ints in the order last, current, pressed, released.
            /// </summary>
            [JavaFlags(0x8029), StructLayout(LayoutKind.Sequential, Pack=8), EditorBrowsable(EditorBrowsableState.Never)]
  			public class SiButtonDataHelper
  			{
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 last;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 current;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 pressed;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 released;
				
          		#region java methods
  				
  				[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        //<summary>
        // this data structure is used to pass information about the spaceball device to the event handlers.
        //</summary>
        [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiSpwData+SiSpwDataHelper"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaFlags(0x29)]
        public class SiSpwData : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// Nested button object; both constructors leave it null, and copyToJavaStruct creates
            /// it on first use.
            /// </summary>
            public SpaceBallController.SiButtonData bData;
            /// <summary>
            /// Motion values; the default constructor allocates six. The array reference, not its
            /// contents, moves between this field and the helper, so both share one array.
            /// </summary>
            public int[] mData;
            //<summary>
            // data collection period
            //</summary>
            public int period;
            /// <summary>
            /// Helper holding the nested button helper, the motion array and the period.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiSpwData.SiSpwDataHelper _helper_struct;
            /// <summary>
            /// Reentrancy flag; it guards this object separately from bData's own flag.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;
            /// <summary>
            /// Cached pinned address, IntPtr.Zero until the first getAddr.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            /// <summary>
            /// Pin handle allocated by the first getAddr call.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// num is fixed at 6, so the NegativeArraySizeException branch is not taken and this
            /// constructor starts mData as a six-element array of zeros.
            /// </summary>
            public SiSpwData()
            {
                int num=6;
                if (num < 0)
                {
                    throw new java.lang.NegativeArraySizeException();
                };
                this.mData = new int [num];
                this._helper_struct = new SpaceBallController.SiSpwData.SiSpwDataHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts a helper; mData stays null until copyToJavaStruct assigns the helper's array.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public SiSpwData(SpaceBallController.SiSpwData.SiSpwDataHelper _obj)
            {
                this._helper_struct = _obj;
            }

            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares bData, mData and the helper with the original.
            /// </summary>
            [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Copies the nested helper and array references, then refreshes or creates bData the
            /// way SiSpwEvent handles u; a null helper bData leaves bData null after toJavaStruct
            /// returns null.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiSpwData.SiSpwDataHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiSpwData+SiSpwDataHelper");
                }
                else
                {
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiSpwData.SiSpwDataHelper osHelper = (SpaceBallController.SiSpwData.SiSpwDataHelper)_new_data;
                    this._helper_struct.bData = osHelper.bData;
                    this._helper_struct.mData = osHelper.mData;
                    this._helper_struct.period = osHelper.period;
                    // An existing bData is updated in place so references to it stay valid.
                    if (bData != null)
                    {
                        bData.copyToJavaStruct(this._helper_struct.bData);
                    }
                    else
                    {
                        this.bData = (SpaceBallController.SiButtonData)SpaceBallController.SiButtonData.toJavaStruct(this._helper_struct.bData);
                    };
                    // mData becomes the helper's own array, so a write through either reference is
                    // seen by both.
                    this.mData = this._helper_struct.mData;
                    this.period = this._helper_struct.period;
                    this._status_field=0;
                };
            }
            /// <summary>
            /// Pins the helper on first use and writes its marshaled layout to the cached address
            /// each call.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Fills the helper from bData, mData and period and returns it; if bData is null the
            /// helper's bData keeps its previous reference.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiSpwData.SiSpwDataHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    if (bData != null)
                    {
                        // bData.getUrtStruct returns bData's own helper, so the two objects now
                        // share it.
                        this._helper_struct.bData = (SpaceBallController.SiButtonData.SiButtonDataHelper)bData.getUrtStruct();
                    };
                    this._helper_struct.mData = this.mData;
                    this._helper_struct.period = this.period;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference without copying.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiSpwData.SiSpwDataHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null; an IntPtr is read through ptrToStruct; any other value must be a
            /// SiSpwDataHelper.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8009)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiSpwData osObj = new SpaceBallController.SiSpwData(_obj is IntPtr ? (SiSpwDataHelper)JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SiSpwData)), (IntPtr)_obj) : (SiSpwDataHelper)_obj);
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// Sequential order bData, mData, period; the button record is declared inline with
            /// UnmanagedType.Struct and the motion array with LPArray.
            /// </summary>
            [JavaFlags(0x8029), EditorBrowsable(EditorBrowsableState.Never), StructLayout(LayoutKind.Sequential, Pack=8)]
  			public class SiSpwDataHelper
  			{
				[MarshalAs(UnmanagedType.Struct), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public SpaceBallController.SiButtonData.SiButtonDataHelper bData;
				[MarshalAs(UnmanagedType.LPArray), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public int[] mData;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 period;

          		#region java methods
  				
  				[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        //<summary>
        // this data structure used to hold out of band response packages.
        //</summary>
        [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiSpwOOB+SiSpwOOBHelper"), JavaFlags(0x29)]
        public class SiSpwOOB : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// code and message mirror the helper; after any copy, message refers to the same array
            /// as the helper's field.
            /// </summary>
            public char code;
            public char[] message;
            /// <summary>
            /// Helper passed to native code; the private fields below follow the same pattern as
            /// the other structure classes.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiSpwOOB.SiSpwOOBHelper _helper_struct;
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// Leaves code as the zero char and message null.
            /// </summary>
            public SiSpwOOB()
            {
                this._helper_struct = new SpaceBallController.SiSpwOOB.SiSpwOOBHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts a helper; the fields fill in when copyToJavaStruct runs.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public SiSpwOOB(SpaceBallController.SiSpwOOB.SiSpwOOBHelper _obj)
            {
                this._helper_struct = _obj;
            }

            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares message and the helper.
            /// </summary>
            [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Copies code and the message reference from the argument into the helper, then into
            /// the public fields; an argument of another type throws IllegalArgumentException.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiSpwOOB.SiSpwOOBHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiSpwOOB+SiSpwOOBHelper");
                }
                else
                {
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiSpwOOB.SiSpwOOBHelper osHelper = (SpaceBallController.SiSpwOOB.SiSpwOOBHelper)_new_data;
                    this._helper_struct.code = osHelper.code;
                    this._helper_struct.message = osHelper.message;
                    this.code = this._helper_struct.code;
                    this.message = this._helper_struct.message;
                    this._status_field = 0;
                };
            }
            /// <summary>
            /// Pins the helper once and writes its layout to the cached address on each call.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Pushes code and the message reference into the helper and returns it.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiSpwOOB.SiSpwOOBHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.code = this.code;
                    this._helper_struct.message = this.message;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference without copying.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiSpwOOB.SiSpwOOBHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null; otherwise the helper comes from a pointer or from the argument
            /// itself.
            /// </summary>
            [JavaFlags(0x8009), EditorBrowsable(EditorBrowsableState.Never)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiSpwOOB osObj = new SpaceBallController.SiSpwOOB((SpaceBallController.SiSpwOOB.SiSpwOOBHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiSpwOOB)), (IntPtr)_obj):(SpaceBallController.SiSpwOOB.SiSpwOOBHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// code has no MarshalAs, so it follows the default marshaling for a char field;
            /// message is declared LPArray.
            /// </summary>
            [JavaFlags(0x8029), EditorBrowsable(EditorBrowsableState.Never), StructLayout(LayoutKind.Sequential, Pack=8)]
  			public class SiSpwOOBHelper
  			{
				[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public char code;
				[MarshalAs(UnmanagedType.LPArray), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public char[] message;

          		#region java methods
  				
  				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        //<summary>
        // Data structure used to pass current device orientation
        //</summary>
        [JavaFlags(0x29), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiOrientation+SiOrientationHelper"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
        public class SiOrientation : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// Per-instance ints despite their constant-style names; the default constructor sets
            /// them to 0 and 1, and copyToJavaStruct overwrites both with helper values.
            /// </summary>
            public int  SI_LEFT;
            public int  SI_RIGHT;

            /// <summary>
            /// Helper passed to native code, holding the same two ints.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiOrientation.SiOrientationHelper _helper_struct;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// Only this constructor writes 0 and 1; objects made by toJavaStruct take both values
            /// from the helper, while this constructor's helper starts with both at 0 until
            /// getUrtStruct copies them.
            /// </summary>
            public SiOrientation()
            {
                this.SI_LEFT = 0;
                this.SI_RIGHT = 1;
                this._helper_struct = new SpaceBallController.SiOrientation.SiOrientationHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts a helper; SI_LEFT and SI_RIGHT stay 0 until copyToJavaStruct.
            /// </summary>
            [JavaFlags(0x8004)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public SiOrientation(SpaceBallController.SiOrientation.SiOrientationHelper _obj)
            {
                this._helper_struct = _obj;
            }

            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares the helper.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            #endregion java methods

            #region members of IJavaStruct
            /// <summary>
            /// Copies SI_LEFT and SI_RIGHT from the argument into the helper, then into the public
            /// fields.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiOrientation.SiOrientationHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiOrientation+SiOrientationHelper");
                }
                else
                {
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiOrientation.SiOrientationHelper osHelper = (SpaceBallController.SiOrientation.SiOrientationHelper)_new_data;
                    this._helper_struct.SI_LEFT = osHelper.SI_LEFT;
                    this._helper_struct.SI_RIGHT = osHelper.SI_RIGHT;
                    this.SI_LEFT = this._helper_struct.SI_LEFT;
                    this.SI_RIGHT = this._helper_struct.SI_RIGHT;
                    this._status_field=0;
                };
            }
            /// <summary>
            /// Pins the helper on first use and rewrites the cached address on each call.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Pushes both ints into the helper and returns it.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiOrientation.SiOrientationHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.SI_LEFT = this.SI_LEFT;
                    this._helper_struct.SI_RIGHT = this.SI_RIGHT;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;

            }
            
            /// <summary>
            /// Replaces the helper reference without copying.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiOrientation.SiOrientationHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null; otherwise a helper from a pointer or the argument is wrapped and
            /// copied into the fields.
            /// </summary>
            [JavaFlags(0x8009), EditorBrowsable(EditorBrowsableState.Never)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiOrientation osObj = new SpaceBallController.SiOrientation((SpaceBallController.SiOrientation.SiOrientationHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiOrientation)), (IntPtr)_obj):(SpaceBallController.SiOrientation.SiOrientationHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// Two sequential 32-bit ints, SI_LEFT then SI_RIGHT.
            /// </summary>
            [JavaFlags(0x8029), StructLayout(LayoutKind.Sequential, Pack=8), EditorBrowsable(EditorBrowsableState.Never)]
  			public class SiOrientationHelper
  			{
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 SI_LEFT;
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 SI_RIGHT;

          		#region java methods
  				
  				[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        //<summary>
        // This structure is used to pass the current keyboard data
        //</summary>
        [JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiKeyboardData+SiKeyboardDataHelper"), JavaFlags(0x29)]
        public class SiKeyboardData : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// The @ escapes the C# keyword so the field can be named string; after any copy the
            /// char array is shared with the helper by reference.
            /// </summary>
            public char[] @string;
            /// <summary>
            /// Helper passed to native code, holding the same array reference.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiKeyboardData.SiKeyboardDataHelper _helper_struct;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// Leaves the array null; nothing allocates it here.
            /// </summary>
            public SiKeyboardData()
            {
                this._helper_struct = new SpaceBallController.SiKeyboardData.SiKeyboardDataHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public SiKeyboardData(SpaceBallController.SiKeyboardData.SiKeyboardDataHelper _obj)
            {
                this._helper_struct = _obj;
            }
            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares the array and the helper.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiKeyboardData.SiKeyboardDataHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiKeyboardData+SiKeyboardDataHelper");
                }
                else
                {
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiKeyboardData.SiKeyboardDataHelper osHelper = (SpaceBallController.SiKeyboardData.SiKeyboardDataHelper)_new_data;
                    this._helper_struct.@string = osHelper.@string;
                    this.@string = this._helper_struct.@string;
                    this._status_field = 0;
                };
            }
            /// <summary>
            /// Pins the helper once and writes its layout to the cached address each call.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiKeyboardData.SiKeyboardDataHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.@string = this.@string;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference without copying.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiKeyboardData.SiKeyboardDataHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null; otherwise the helper is read from a pointer or taken from the
            /// argument.
            /// </summary>
            [JavaFlags(0x8009), EditorBrowsable(EditorBrowsableState.Never)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiKeyboardData osObj = new SpaceBallController.SiKeyboardData((SpaceBallController.SiKeyboardData.SiKeyboardDataHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiKeyboardData)), (IntPtr)_obj):(SpaceBallController.SiKeyboardData.SiKeyboardDataHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            /// <summary>
            /// One char array, declared LPArray.
            /// </summary>
            [JavaFlags(0x8029), StructLayout(LayoutKind.Sequential, Pack=8), EditorBrowsable(EditorBrowsableState.Never)]
  			public class SiKeyboardDataHelper
  			{
				[MarshalAs(UnmanagedType.LPArray), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public char[] @string;

          		#region java methods
  				
  				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        //<summary>
        // This structure is used to pass current LPFK key data
        //</summary>
        [JavaFlags(0x29), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiLpfkData+SiLpfkDataHelper")]
        public class SiLpfkData : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// Single int mirrored to and from the helper.
            /// </summary>
            public int  lpfk;
            /// <summary>
            /// Helper passed to native code.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiLpfkData.SiLpfkDataHelper _helper_struct;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            [NonSerialized(), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;


            #region constructors

            /// <summary>
            /// Creates its own helper with lpfk at 0.
            /// </summary>
            public SiLpfkData()
            {
                this._helper_struct = new SpaceBallController.SiLpfkData.SiLpfkDataHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts a helper; lpfk fills in when copyToJavaStruct runs.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public SiLpfkData(SpaceBallController.SiLpfkData.SiLpfkDataHelper _obj)
            {
                this._helper_struct = _obj;
            }
            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares the helper.
            /// </summary>
            [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Copies lpfk from the argument into the helper and then into the public field.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiLpfkData.SiLpfkDataHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiLpfkData+SiLpfkDataHelper");
                }
                else
                {
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiLpfkData.SiLpfkDataHelper osHelper = (SpaceBallController.SiLpfkData.SiLpfkDataHelper)_new_data;
                    this._helper_struct.lpfk = osHelper.lpfk;
                    this.lpfk = this._helper_struct.lpfk;
                    this._status_field = 0;
                };
            }
            /// <summary>
            /// Pins the helper once and writes its single int to the cached address each call.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Pushes lpfk into the helper and returns it.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiLpfkData.SiLpfkDataHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.lpfk = this.lpfk;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference without copying.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiLpfkData.SiLpfkDataHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null; an IntPtr is read through ptrToStruct; any other value must be a
            /// SiLpfkDataHelper.
            /// </summary>
            [JavaFlags(0x8009), EditorBrowsable(EditorBrowsableState.Never)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiLpfkData osObj = new SpaceBallController.SiLpfkData((SpaceBallController.SiLpfkData.SiLpfkDataHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiLpfkData)), (IntPtr)_obj):(SpaceBallController.SiLpfkData.SiLpfkDataHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// One 32-bit int.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), StructLayout(LayoutKind.Sequential, Pack=8), JavaFlags(0x8029)]
  			public class SiLpfkDataHelper
  			{
				[MarshalAs(UnmanagedType.I4), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public Int32 lpfk;
			
          		#region java methods

				[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        //<summary>
        // This struct global buffer declaration for input event filter mask
        //</summary>
        [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiTypeMask+SiTypeMaskHelper"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), JavaFlags(0x29)]
        public class SiTypeMask : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// Shared by reference with the helper after any copy; the default constructor leaves
            /// it null.
            /// </summary>
            [JavaFlags(0)]
            public char[] mask;
            /// <summary>
            /// Helper passed to native code, holding the same array reference.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiTypeMask.SiTypeMaskHelper _helper_struct;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// Creates its own helper with a null mask.
            /// </summary>
            public SiTypeMask()
            {
                this._helper_struct = new SpaceBallController.SiTypeMask.SiTypeMaskHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts a helper; mask fills in when copyToJavaStruct runs.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public SiTypeMask(SpaceBallController.SiTypeMask.SiTypeMaskHelper _obj)
            {
                this._helper_struct = _obj;
            }

            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares the mask array and the helper.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Copies the mask reference from the argument into the helper and then into the public
            /// field; the characters are not copied.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiTypeMask.SiTypeMaskHelper))
                {
                    throw (new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiTypeMask+SiTypeMaskHelper"));
                }
                else
                {
                    if (this._status_field != 0)
                    {
                        return;
                    }
		            this._status_field=1;
                    SpaceBallController.SiTypeMask.SiTypeMaskHelper osHelper = (SpaceBallController.SiTypeMask.SiTypeMaskHelper)_new_data;
                    this._helper_struct.mask = osHelper.mask;
                    this.mask = this._helper_struct.mask;
                    this._status_field = 0;
                };
            }
            
            /// <summary>
            /// Pins the helper once and writes its layout to the cached address each call.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Stores the mask reference in the helper and returns it.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiTypeMask.SiTypeMaskHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.mask = this.mask;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference without copying.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiTypeMask.SiTypeMaskHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null; otherwise a helper from a pointer or the argument is wrapped.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8009)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiTypeMask osObj = new SpaceBallController.SiTypeMask((SpaceBallController.SiTypeMask.SiTypeMaskHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiTypeMask)), (IntPtr)_obj):(SpaceBallController.SiTypeMask.SiTypeMaskHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// One char array, declared LPArray.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Pack=8), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8029)]
  			public class SiTypeMaskHelper
  			{
				[MarshalAs(UnmanagedType.LPArray), EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public char[] mask;
			
          		#region java methods
  				
  				[JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }

        /// <summary>
        /// Structure with a single char field, mirrored to and from its helper like the others.
        /// </summary>
        [JavaStruct("com.renvonix.ui.directX.SpaceBallController+SiSensitivity+SiSensitivityHelper"), JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;"), PermissionSet(SecurityAction.LinkDemand, Name="FullTrust"), JavaFlags(0x29)]
        public class SiSensitivity : com.ms.vjsharp.@struct.IJavaStruct
        {
            /// <summary>
            /// The only field, so the helper marshals a single char.
            /// </summary>
            [JavaFlags(0)]
            public char  dummy;
            /// <summary>
            /// Helper passed to native code.
            /// </summary>
            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private SpaceBallController.SiSensitivity.SiSensitivityHelper _helper_struct;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private int _status_field;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private System.IntPtr _addr_of_struct_fld;

            [NonSerialized()]
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8082)]
            private GCHandle _gc_handle_fld;

            #region constructors

            /// <summary>
            /// Creates its own helper with dummy at the zero char.
            /// </summary>
            public SiSensitivity()
            {
                this._helper_struct = new SpaceBallController.SiSensitivity.SiSensitivityHelper();
                this._status_field = 0;
                this.initStructHelper(this._helper_struct);
            }

            /// <summary>
            /// Adopts a helper; dummy fills in when copyToJavaStruct runs.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8004)]
            public SiSensitivity(SpaceBallController.SiSensitivity.SiSensitivityHelper _obj)
            {
                this._helper_struct = _obj;
            }

            #endregion constructors

            #region java methods
            /// <summary>
            /// Shallow copy; the clone shares the helper.
            /// </summary>
            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
            #region members of IJavaStruct
            /// <summary>
            /// Copies dummy from the argument into the helper and then into the public field.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public virtual void copyToJavaStruct(object _new_data)
            {
                if (!(_new_data is SpaceBallController.SiSensitivity.SiSensitivityHelper))
                {
                    throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.ui.directX.SpaceBallController+SiSensitivity+SiSensitivityHelper");
                }
                else
                {
                    if (this._status_field != 0)
                    {
                        return;
                    }
        	        this._status_field=1;
                    SpaceBallController.SiSensitivity.SiSensitivityHelper osHelper = (SpaceBallController.SiSensitivity.SiSensitivityHelper)_new_data;
                    this._helper_struct.dummy = osHelper.dummy;
                    this.dummy = this._helper_struct.dummy;
                    this._status_field = 0;
                };
            }
            /// <summary>
            /// Pins the helper once and writes its layout to the cached address each call.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual IntPtr getAddr()
            {
                if (this._addr_of_struct_fld.Equals(IntPtr.Zero))
                {
                    _gc_handle_fld = GCHandle.Alloc(_helper_struct,  GCHandleType.Pinned);
                    _addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
                }
                Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
                return this._addr_of_struct_fld;
            }
            
            /// <summary>
            /// Pushes dummy into the helper and returns it.
            /// </summary>
            [JavaFlags(0x8001), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual object getUrtStruct()
            {
                SpaceBallController.SiSensitivity.SiSensitivityHelper osHelper;
                if (this._status_field != 0)
                {
                    osHelper = this._helper_struct;
                }
                else
                {
        	        this._status_field=1;
                    this._helper_struct.dummy = this.dummy;
                    osHelper = this._helper_struct;
                    this._status_field = 0;
                };
                return osHelper;
            }
            
            /// <summary>
            /// Replaces the helper reference without copying.
            /// </summary>
            [JavaFlags(0x8004), EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void initStructHelper(object _struct_helper)
            {
                this._helper_struct = (SpaceBallController.SiSensitivity.SiSensitivityHelper)_struct_helper;
            }
            
            /// <summary>
            /// Null gives null; an IntPtr is read through ptrToStruct; any other value must be a
            /// SiSensitivityHelper.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8009)]
            public static object toJavaStruct(object _obj)
            {
                object retVal;
                if (_obj == null)
                {
                    retVal = null;
                }
                else
                {
                    SpaceBallController.SiSensitivity osObj = new SpaceBallController.SiSensitivity((SpaceBallController.SiSensitivity.SiSensitivityHelper) (_obj is IntPtr ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(SpaceBallController.SiSensitivity)), (IntPtr)_obj):(SpaceBallController.SiSensitivity.SiSensitivityHelper)_obj));
                    osObj.copyToJavaStruct(osObj._helper_struct);
                    retVal = osObj;
                };
                return retVal;
            }
            #endregion members of IJavaStruct
            
            /// <summary>
            /// One char with no MarshalAs, so default char marshaling applies.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8029), StructLayout(LayoutKind.Sequential, Pack=8)]
  			public class SiSensitivityHelper
  			{
				[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
  				public char dummy;
			
          		#region java methods
  				
  				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(0x408005)]
  				public virtual object MemberwiseClone()
  				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
  					return base.MemberwiseClone();
  				}
  				
  				[JavaFlags(0x408001)]
  				public override System.String ToString()
  				{
					System.String retVal = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
  					return retVal;
  				}
  				#endregion
  			};
        }
        //<summary>
        // space Control +- input event definitions
        //</summary>
        [JavaFlags(0x29)]
        public class SiEventType
        {
            /// <summary>
            /// handleMessage dispatches only SI_BUTTON_EVENT, SI_MOTION_EVENT and SI_ZERO_EVENT; an
            /// event of any other type listed here is decoded but produces no callback.
            /// </summary>
            public const int SI_BUTTON_EVENT=1;
            public const int SI_MOTION_EVENT=2;
            public const int SI_COMBO_EVENT=3;
            public const int SI_ZERO_EVENT=4;
            public const int SI_EXCEPTION_EVENT=5;
            public const int SI_OUT_OF_BAND=6;
            public const int SI_ORIENTATION_EVENT=7;
            public const int SI_KEYBOARD_EVENT=8;
            public const int SI_LPFK_EVENT=9;
            #region java methods
            /// <summary>
            /// Shallow copy after ObjectImpl.clone; the class holds only constants, so the copy
            /// carries no state.
            /// </summary>
            [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
        }

        //<summary>
        // This is a C# wrapper class for the siReturnValue data structure.
        // It is used when a PInvoke call requires the Result type of the API functions.
        // siReturnValue is an enum type which specifies the errors and other information that API functions can return.
        // This is an int type.
        //</summary>
        [JavaFlags(0x29)]
        public class SpwReturnValue
        {
            /// <summary>
            /// SPW_NO_ERROR is the SiInitialize result initializeController needs to mark the
            /// device available, and SI_IS_EVENT is the only SiGetEvent result that leads
            /// handleMessage to dispatch; the other codes are not checked anywhere in this class.
            /// </summary>
            public const int SPW_NO_ERROR=0;
            public const int SPW_ERROR=1;
            public const int SI_BAD_HANDLE=2;
            public const int SI_BAD_ID=3;
            public const int SI_BAD_VALUE=4;
            public const int SI_IS_EVENT=5;
            public const int SI_SKIP_EVENT=6;
            public const int SI_NOT_EVENT=7;
            public const int SI_NO_DRIVER=8;
            public const int SI_NO_RESPONSE=9;
            public const int SI_UNSUPPORTED=10;
            public const int SI_UNINITIALIZED=11;
            public const int SI_WRONG_DRIVER=12;
            public const int SI_INTERNAL_ERROR=13;
            public const int SI_BAD_PROTOCOL=14;
            public const int SI_OUT_OF_MEMORY=15;
            public const int SPW_DLL_LOAD_ERROR=16;
            public const int SI_NOT_OPEN=17;
            public const int SI_ITEM_NOT_FOUND = 18;
            #region java methods
            /// <summary>
            /// Shallow copy; the class holds only constants.
            /// </summary>
            [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [JavaFlags(0x408001)]
            public override string ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            #endregion java methods
        }
        /// <summary>
        /// Multicast delegate wrapper for button events; handlers are combined in by
        /// addOnSpaceBallButton, taken out by removeOnSpaceBallButton and invoked by handleMessage
        /// for SI_BUTTON_EVENT.
        /// </summary>
        [InnerAttribute()]
        [JavaFlags(0x31)]
        public sealed class SpaceBallButtonHandler : com.ms.lang.MulticastDelegate
        {
            /// <summary>
            /// The target object and method name go to the base class; createDelegateHelper below
            /// is the method that turns such a pair into a ButtonCallback.
            /// </summary>
            public SpaceBallButtonHandler(object @object, string method): base(@object, method, "()V")
            {
            }
            /// <summary>
            /// Calls the underlying ButtonCallback with the sender canvas and the event;
            /// __sysDelegate must hold a ButtonCallback or the cast throws InvalidCastException.
            /// </summary>
            public void invoke(object sender, SpaceBallEvent @event)
            {
                ((SpaceBallButtonHandler.ButtonCallback)(object)this.__sysDelegate).Invoke(sender, @event);
            }
            
            [JavaFlags(0x408001)]
            public override String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            /// <summary>
            /// Binds the named instance method on the target object with Delegate.CreateDelegate,
            /// which throws ArgumentException if no method with ButtonCallback's signature matches;
            /// a null name is rejected first with NullPointerException.
            /// </summary>
            [JavaFlags(0x8001)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override System.Delegate createDelegateHelper(object @object, string method)
            {
                Type helperType = typeof(ButtonCallback);
                object target = @object;
                string methodName = method;
                if (method == null)
                {
                    throw new java.lang.NullPointerException();
                }
                return System.Delegate.CreateDelegate(helperType, target, methodName);
            }
            
            /// <summary>
            /// Copies the first two arguments into a new array of the same length and invokes
            /// dynamically; fewer than two arguments throw IndexOutOfRangeException, and a length
            /// other than two gives DynamicInvoke a parameter-count mismatch.
            /// </summary>
            [JavaFlags(0x8001)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override Object dynamicInvokeHelper(Object[] args)
            {
                Object[] array = new Object[args.Length];
                SpaceBallController.SpaceBallButtonHandler.ButtonCallback callback = (SpaceBallController.SpaceBallButtonHandler.ButtonCallback)(object) this.__sysDelegate;
                array[0] = args[0];
                array[1] = args[1];
                return callback.DynamicInvoke(array);
            }
            
            /// <summary>
            /// Signature every button handler method must match: the sender object first, then the
            /// SpaceBallEvent.
            /// </summary>
            [InnerAttribute()]
            [JavaFlags(0x8032)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal delegate void ButtonCallback (object sender, SpaceBallEvent @event);
        }
        /// <summary>
        /// Multicast delegate wrapper for motion events; handleMessage invokes it for
        /// SI_MOTION_EVENT, the case reached by ordinary device movement.
        /// </summary>
        [InnerAttribute(), JavaFlags(0x31)]
        public sealed class SpaceBallMoveHandler : com.ms.lang.MulticastDelegate
        {
            /// <summary>
            /// Object and method name go to the base class; createDelegateHelper turns them into a
            /// MoveCallback.
            /// </summary>
            public SpaceBallMoveHandler(object @object, string method): base(@object, method, "()V")
            {
            }
            /// <summary>
            /// Forwards the sender and event to the underlying MoveCallback; any other delegate
            /// type stored there fails the cast.
            /// </summary>
            public void invoke(object sender, SpaceBallEvent @event)
            {
                ((SpaceBallMoveHandler.MoveCallback)(object)this.__sysDelegate).Invoke(sender, @event);
            }
            
            [JavaFlags(0x408001)]
            public override String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            /// <summary>
            /// Binds the named method to the target through Delegate.CreateDelegate with the
            /// MoveCallback type; a null name throws NullPointerException before binding is tried.
            /// </summary>
            [JavaFlags(0x8001)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override System.Delegate createDelegateHelper(object @object, string method)
            {
                Type helperType = typeof(MoveCallback);
                object target = @object;
                string methodName = method;
                if (method == null)
                {
                    throw new java.lang.NullPointerException();
                }
                return System.Delegate.CreateDelegate(helperType, target, methodName);
            }
            
            /// <summary>
            /// Passes exactly the first two arguments through DynamicInvoke; an array shorter than
            /// two throws IndexOutOfRangeException.
            /// </summary>
            [JavaFlags(0x8001)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override Object dynamicInvokeHelper(Object[] args)
            {
                Object[] array = new Object[args.Length];
                SpaceBallController.SpaceBallMoveHandler.MoveCallback callback = (SpaceBallController.SpaceBallMoveHandler.MoveCallback)(object) this.__sysDelegate;
                array[0] = args[0];
                array[1] = args[1];
                return callback.DynamicInvoke(array);
            }
            
            /// <summary>
            /// Signature every move handler method must match: sender, then event.
            /// </summary>
            [InnerAttribute()]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(0x8032)]
            internal delegate void MoveCallback (object sender, SpaceBallEvent @event);
        }
        /// <summary>
        /// Multicast delegate wrapper for zero events; handleMessage invokes it for SI_ZERO_EVENT.
        /// </summary>
        [InnerAttribute(), JavaFlags(0x31)]
        public sealed class SpaceBallResetHandler : com.ms.lang.MulticastDelegate
        {
            /// <summary>
            /// Object and method name go to the base class; createDelegateHelper turns them into a
            /// ResetCallback.
            /// </summary>
            public SpaceBallResetHandler(object @object, string method): base(@object, method, "()V")
            {
            }
            /// <summary>
            /// Forwards the sender and event to the underlying ResetCallback.
            /// </summary>
            public void invoke(object sender, SpaceBallEvent @event)
            {
                ((SpaceBallResetHandler.ResetCallback)(object)this.__sysDelegate).Invoke(sender, @event);
            }
            
            [JavaFlags(0x408001)]
            public override String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            /// <summary>
            /// Binds the named method to the target with the ResetCallback type; a name with no
            /// matching method makes CreateDelegate throw ArgumentException.
            /// </summary>
            [JavaFlags(0x8001)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override System.Delegate createDelegateHelper(object @object, string method)
            {
                Type helperType = typeof(ResetCallback);
                object target = @object;
                string methodName = method;
                if (method == null)
                {
                    throw new java.lang.NullPointerException();
                }
                return System.Delegate.CreateDelegate(helperType, target, methodName);
            }
            
            /// <summary>
            /// Same two-argument forwarding as the other handlers; slots past the second stay null
            /// in the copied array.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8001)]
            public override Object dynamicInvokeHelper(Object[] args)
            {
                Object[] array = new Object[args.Length];
                SpaceBallController.SpaceBallResetHandler.ResetCallback callback = (SpaceBallController.SpaceBallResetHandler.ResetCallback)(object) this.__sysDelegate;
                array[0] = args[0];
                array[1] = args[1];
                return callback.DynamicInvoke(array);
            }
            
            /// <summary>
            /// Signature every reset handler method must match: sender, then event.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never), InnerAttribute(), JavaFlags(0x8032)]
            internal delegate void ResetCallback (object sender, SpaceBallEvent @event);
        }
        #region attributes
        /// <summary>
        /// Shared by all instances: set from SiInitialize's result while no controller is open,
        /// cleared if initialization throws, and read by close and isControllerAvailable.
        /// </summary>
        private static bool isSpaceBallAvailable;
        /// <summary>
        /// Number of controllers with an open device: initializeController increments it only after
        /// SiOpen returns a handle, close decrements it, and SiTerminate runs when it falls to
        /// zero.
        /// </summary>
        private static int instanceCount;
        /// <summary>
        /// Per-instance delegate chains, null until a handler is added; handleMessage checks each
        /// for null before invoking it.
        /// </summary>
        private SpaceBallController.SpaceBallButtonHandler spaceBallButtonHandler;
        private SpaceBallController.SpaceBallMoveHandler spaceBallMoveHandler;
        private SpaceBallController.SpaceBallResetHandler spaceBallResetHandler;
        /// <summary>
        /// Device handle from SiOpen, or SI_NO_HANDLE before a successful open; handleMessage and
        /// SpaceBallEvent.setDialogVisible both use it.
        /// </summary>
        private int spwDeviceHandle;

        #endregion attributes

        /// <summary>
        /// Entry points of the siappdll library. If the library or an entry point cannot be found
        /// the call throws DllNotFoundException or EntryPointNotFoundException, which
        /// initializeController catches and logs.
        /// </summary>
        [JavaFlags(0x109)]
        [DllImport("siappdll", EntryPoint="SiInitialize", CharSet=CharSet.Auto)]
        public static extern int SiInitialize();

        /// <summary>
        /// Called by close with the handle the caller supplies; its return value is not used.
        /// </summary>
        [JavaFlags(0x109)]
        [DllImport("siappdll", EntryPoint="SiClose", CharSet=CharSet.Auto)]
        public static extern long SiClose(int hdl);

        /// <summary>
        /// Takes no handle; SpaceBallEvent.zeroController calls it.
        /// </summary>
        [DllImport("siappdll", EntryPoint="SiRezero", CharSet=CharSet.Auto), JavaFlags(0x109)]
        public static extern int SiRezero();
        /// <summary>
        /// SpaceBallEvent.setDialogVisible calls this with the controller's handle and a mode of -1
        /// or 0.
        /// </summary>
        [DllImport("siappdll", EntryPoint="SiSetUiMode", CharSet=CharSet.Auto), JavaFlags(0x109)]
        public static extern int SiSetUiMode(int hdl, int mode);
        /// <summary>
        /// close calls this once the last open controller has been closed.
        /// </summary>
        [DllImport("siappdll", EntryPoint="SiTerminate", CharSet=CharSet.Auto), JavaFlags(0x109)]
        public static extern void SiTerminate();
        [JavaFlags(0x109), DllImport("siappdll", EntryPoint="SiButtonPressed", CharSet=CharSet.Auto)]
        public static extern int SiButtonPressed(int pEventData);
        [JavaFlags(0x109), DllImport("siappdll", EntryPoint="SiButtonReleased", CharSet=CharSet.Auto)]
        public static extern int SiButtonReleased(int pEventData);
        /// <summary>
        /// Raw form of SiGetEvent; [Out, In] makes the marshaler copy both helper objects back
        /// after the call, which the public wrapper relies on before calling copyToJavaStruct.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x810A), DllImport("siappdll", EntryPoint="SiGetEvent", CharSet=CharSet.Auto)]
        private static extern int SiGetEventNative(int hdl, int flags, [Out, In] SpaceBallController.SiGetEventData.SiGetEventDataHelper data, [Out, In] SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper @event);
        /// <summary>
        /// Raw form of SiGetEventWinInit; the [Out, In] copy-back is what lets the wrapper read
        /// what native code wrote into the message helper.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x810A), DllImport("siappdll", EntryPoint="SiGetEventWinInit", CharSet=CharSet.Auto)]
        private static extern void SiGetEventWinInitNative([Out, In] SpaceBallController.SiGetEventData.SiGetEventDataHelper data, int msg, int wParam, int lParam);

        /// <summary>
        /// pAppName is a plain string, so its character width follows CharSet.Auto, unlike the
        /// exeFile field of the open data, which LPStr fixes to ANSI.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x810A), DllImport("siappdll", EntryPoint="SiOpen", CharSet=CharSet.Auto)]
        private static extern int SiOpenNative(System.String pAppName, int devID, int pTMask, int mode, [In, Out] SpaceBallController.SiOpenData.SiOpenDataHelper openData);
        /// <summary>
        /// Raw form of SiOpenWinInit; the window handle goes in as an int and the open data comes
        /// back through [In, Out].
        /// </summary>
        [DllImport("siappdll", EntryPoint="SiOpenWinInit", CharSet=CharSet.Auto), JavaFlags(0x810A), EditorBrowsable(EditorBrowsableState.Never)]
        private static extern int SiOpenWinInitNative([In, Out] SpaceBallController.SiOpenData.SiOpenDataHelper openData, int Spw_hWndMain);

        /// <summary>
        /// Converts openData to its helper, lets native code fill it for the given window handle,
        /// then copies the result back into openData's public fields. A null openData is passed as
        /// a null helper and nothing is copied back.
        /// </summary>
        [PInvokeHelperName("SiOpenWinInit<PInvokeHelper>siappdll"), DebuggerHidden, JavaFlags(0x109)]
        public static int SiOpenWinInit(SpaceBallController.SiOpenData openData, int Spw_hWndMain)
        {
            SpaceBallController.SiOpenData.SiOpenDataHelper openHelper =
                (SpaceBallController.SiOpenData.SiOpenDataHelper)(openData == null ? null : openData.getUrtStruct());
            int retVal = SiOpenWinInitNative(openHelper, Spw_hWndMain);
            if (openData != null)
            {
                openData.copyToJavaStruct(openHelper);
            }
            return retVal;
        }

        /// <summary>
        /// Same convert, call and copy-back sequence as SiOpenWinInit; the int result is the device
        /// handle that initializeController compares with SI_NO_HANDLE.
        /// </summary>
        [DebuggerHidden, JavaFlags(0x109), PInvokeHelperName("SiOpen<PInvokeHelper>siappdll")]
        public static int SiOpen(System.String pAppName, int devID, int pTMask, int mode, SpaceBallController.SiOpenData openData)
        {
            SpaceBallController.SiOpenData.SiOpenDataHelper openHelper =
                (SpaceBallController.SiOpenData.SiOpenDataHelper)(openData == null ? null : openData.getUrtStruct());
            int retVal = SiOpenNative(pAppName, devID, pTMask, mode, openHelper);
            if (openData != null)
            {
                openData.copyToJavaStruct(openHelper);
            }
            return retVal;
        }

        /// <summary>
        /// Packs a window message into data through its helper and copies the result back, leaving
        /// data ready to pass to SiGetEvent; a null data is passed through as a null helper.
        /// </summary>
        [JavaFlags(0x109), PInvokeHelperName("SiGetEventWinInit<PInvokeHelper>siappdll"), DebuggerHidden]
        public static void SiGetEventWinInit(SpaceBallController.SiGetEventData data, int msg, int wParam, int lParam)
        {
            SpaceBallController.SiGetEventData.SiGetEventDataHelper _ihelper =
                (SpaceBallController.SiGetEventData.SiGetEventDataHelper)(data == null ? null : data.getUrtStruct());
            SiGetEventWinInitNative(_ihelper, msg, wParam, lParam);
            if (data != null)
            {
                data.copyToJavaStruct(_ihelper);
            }

        }

        /// <summary>
        /// Converts both objects to helpers, lets the driver decode the message into the event
        /// helper, then copies both back. The event's public fields reflect the decoded event only
        /// after the copy-back at the end, and a null argument is passed as a null helper and
        /// skipped on the way back.
        /// </summary>
        [JavaFlags(0x109), DebuggerHidden, PInvokeHelperName("SiGetEvent<PInvokeHelper>siappdll")]
        public static int SiGetEvent(int hdl, int flags, SpaceBallController.SiGetEventData data, SpaceBallController.SiSpwEventFlat @event)
        {
            SpaceBallController.SiGetEventData.SiGetEventDataHelper dataHelper =
                (SpaceBallController.SiGetEventData.SiGetEventDataHelper)(data == null ? null : data.getUrtStruct());
            SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper eventHelper =
                (SpaceBallController.SiSpwEventFlat.SiSpwEventFlatHelper)(@event == null ? null : @event.getUrtStruct());
            int retVal = SiGetEventNative(hdl, flags, dataHelper, eventHelper);
            if (data != null)
            {
                data.copyToJavaStruct(dataHelper);
            }
            if (@event != null)
            {
                @event.copyToJavaStruct(eventHelper);
            }
            return retVal;
        }

        #region IControllerExtension Members

        /// <summary>
        /// Closes one device handle and ends the library when no open controller remains. Each call
        /// decrements the shared count, so it belongs once per handle that initializeController
        /// opened; while the library is unavailable it does nothing. spwDeviceHandle is not reset
        /// here. Exceptions are logged and not rethrown.
        /// </summary>
        public void close(int handle)
        {
            try {
                if (SpaceBallController.isSpaceBallAvailable)
                {
                    SiClose(handle);
                    // Example: with two open controllers the count is 2; the first close leaves 1
                    // and keeps the library running, and the second reaches 0 and calls
                    // SiTerminate.
                    if (--SpaceBallController.instanceCount == 0)
                    {
                        SiTerminate();
                    };
                };
            }catch (Exception backingException) {
                java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(backingException);
                com.renvonix.utils.ApplicationContext.logException(e);
            };
        }

        /// <summary>
        /// The first controller starts the driver library, which sets the shared availability;
        /// each controller then opens the device for its window handle. A missing driver leaves
        /// the controller unavailable.
        /// </summary>
        public bool initializeController(int handle, String windowName)
        {
            try {
                // Availability is recomputed only while no controller is open, so a failed
                // SiInitialize is tried again on the next call while the count is still 0, and
                // later controllers reuse the first result.
                if (SpaceBallController.instanceCount == 0)
                {
                    SpaceBallController.isSpaceBallAvailable = SiInitialize() == SpwReturnValue.SPW_NO_ERROR;
                }
                if (!SpaceBallController.isSpaceBallAvailable)
                {
                    return false;
                }
                // A fresh open-data object is built per call and not kept after the device is
                // opened.
                SiOpenData openData = new SiOpenData();
                // Runs before SiOpen so that the open data, filled for this window handle, is what
                // SiOpen receives.
                SiOpenWinInit(openData, handle);
                // windowName is passed as the application name; SI_ANY_DEVICE, SI_NO_MASK and
                // SI_EVENT ask for any device, no type mask and event mode.
                this.spwDeviceHandle = SiOpen(windowName, SI_ANY_DEVICE, SI_NO_MASK, SI_EVENT, openData);
                // A zero handle means the open failed; the shared count is left unchanged and
                // spwDeviceHandle stays at SI_NO_HANDLE, so handleMessage keeps ignoring messages.
                if (this.spwDeviceHandle == SI_NO_HANDLE)
                {
                    return false;
                }
                // Counting only after a successful open keeps close's SiTerminate from running
                // while another controller still holds a device.
                SpaceBallController.instanceCount++;
                return true;
            }catch (Exception backingException) {
                // Any exception, such as a missing library, marks the device unavailable for every
                // controller, not just this one.
                SpaceBallController.isSpaceBallAvailable = false;
                java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(backingException);
                com.renvonix.utils.ApplicationContext.logException(e);
                return false;
            };
        }
        /// <summary>
        /// Reports the shared flag, so it can be true for a controller whose own SiOpen failed
        /// while the library itself started.
        /// </summary>
        public bool isControllerAvailable()
        {
            return SpaceBallController.isSpaceBallAvailable;
        }


        /// <summary>
        /// Combines value into the button chain with com.ms.lang.Delegate.combine; the stored chain
        /// is what handleMessage invokes for button events.
        /// </summary>
        public void addOnSpaceBallButton(SpaceBallButtonHandler value)
        {
            this.spaceBallButtonHandler = (SpaceBallButtonHandler)(object)com.ms.lang.Delegate.combine(spaceBallButtonHandler, value);
        }
        /// <summary>
        /// Combines value into the move chain that handleMessage invokes for motion events.
        /// </summary>
        public void addOnSpaceBallMove(SpaceBallMoveHandler value)
        {
            this.spaceBallMoveHandler = (SpaceBallMoveHandler)(object)com.ms.lang.Delegate.combine(spaceBallMoveHandler, value);
        }
        /// <summary>
        /// Combines value into the reset chain that handleMessage invokes for zero events.
        /// </summary>
        public void addOnSpaceBallReset(SpaceBallResetHandler value)
        {
            this.spaceBallResetHandler = (SpaceBallResetHandler)(object)com.ms.lang.Delegate.combine(spaceBallResetHandler, value);
        }

        /// <summary>
        /// Filters window messages for device events and dispatches them. A message is considered
        /// only once a device is open and when message.msg is at least 1024, the value of
        /// SI_BUTTON_10 used as the threshold. Each such message gets a fresh SiGetEventData and
        /// SiSpwEventFlat, filled through SiGetEventWinInit and SiGetEvent, and only an SI_IS_EVENT
        /// result leads to a callback.
        /// </summary>
        public bool handleMessage(GeometryCanvas sender, com.ms.wfc.app.Message message)
        {
            bool retVal = false;
            // Example: with a device open, msg 1023 is skipped and false is returned, while msg
            // 1024 or higher goes on to decoding.
            if ((this.spwDeviceHandle != SI_NO_HANDLE ) && (message.msg >= SI_BUTTON_10))
            {
                try {
                    SiGetEventData eventData = new SiGetEventData();
                    SiSpwEventFlat spwEvent = new SiSpwEventFlat();
                    // The message is packed into eventData first, because SiGetEvent reads the
                    // message from that object rather than from the message itself.
                    SiGetEventWinInit(eventData, message.msg, message.wParam, message.lParam);
                    // Flags are 0; spwEvent's public fields are read only after the wrapper has
                    // copied the native results back into them.
                    if (SiGetEvent(this.spwDeviceHandle, 0, eventData, spwEvent) == SpwReturnValue.SI_IS_EVENT)
                    {
                        // The event wraps spwEvent by reference with pEvent 0, and the same event
                        // object goes to whichever chain is invoked.
                        SpaceBallEvent _event = new SpaceBallEvent(this, spwEvent, 0);
                        // Only button, motion and zero events reach a handler; combo and every
                        // other type fall through the switch without a call.
                        switch (spwEvent.type) {
                            case SiEventType.SI_BUTTON_EVENT:

                                if (this.spaceBallButtonHandler != null) {
                                    this.spaceBallButtonHandler.invoke(sender, _event);
                                };
                                break;
                            case SiEventType.SI_MOTION_EVENT:
                                if (this.spaceBallMoveHandler != null) {
                                    this.spaceBallMoveHandler.invoke(sender, _event);
                                };
                                break;
                            case SiEventType.SI_ZERO_EVENT:

                                if (this.spaceBallResetHandler != null) {
                                    this.spaceBallResetHandler.invoke(sender, _event);
                                };
                                break;
                        };
                    };
                }
                catch (Exception backingException) {
                    // Exceptions from decoding or from a handler are logged and not rethrown, so
                    // one failing handler does not stop message processing.
                    java.lang.Throwable e = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(backingException);
                    com.renvonix.utils.ApplicationContext.logException(e);
                }
                finally {
                    // Set in finally, so it becomes true even when SiGetEvent reports no event or
                    // an exception was logged: every message that passes the gate counts as
                    // handled, and false comes back only for messages filtered out above.
                    retVal = true;
                };
            };
            return retVal;
        }

        /// <summary>
        /// Removes value from the button chain with com.ms.lang.Delegate.remove and stores the
        /// resulting chain.
        /// </summary>
        public void removeOnSpaceBallButton(SpaceBallButtonHandler value)
        {
            this.spaceBallButtonHandler = (SpaceBallButtonHandler)(object)com.ms.lang.Delegate.remove(spaceBallButtonHandler, value);
        }

        /// <summary>
        /// Removes value from the move chain and stores the result.
        /// </summary>
        public void removeOnSpaceBallMove(SpaceBallMoveHandler value)
        {
            this.spaceBallMoveHandler = (SpaceBallMoveHandler)(object)com.ms.lang.Delegate.remove(spaceBallMoveHandler, value);
        }

        /// <summary>
        /// Removes value from the reset chain and stores the result.
        /// </summary>
        public void removeOnSpaceBallReset(SpaceBallResetHandler value)
        {
            this.spaceBallResetHandler = (SpaceBallResetHandler)(object)com.ms.lang.Delegate.remove(spaceBallResetHandler, value);
        }

        #endregion
        
        /// <summary>
        /// A shallow copy shares spwDeviceHandle and the delegate chains with the original; closing
        /// the handle through either affects both, and each close decrements the shared count.
        /// </summary>
        [JavaFlags(0x408005), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Formats through jloToString like the nested types.
        /// </summary>
        [JavaFlags(0x408001)]
        public override String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

    }
}
