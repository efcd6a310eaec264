/*
 * Wraps several Windows token and local-group records as J# struct objects, each pairing public
 * Java-side fields with a private sequential-layout helper class that carries the same values for
 * platform invoke. Data comes in through toJavaStruct, which reads a helper from a native pointer
 * with JavaStructMarshalHelper.ptrToStruct or takes an existing helper, and then copyToJavaStruct
 * copies the helper's values into the public fields. Data goes out through getUrtStruct, which
 * copies the public fields back into the helper, and getAddr, which writes the helper into fixed
 * memory and returns that address. A per-instance status flag makes a copy already under way on
 * the same object return early or hand back the helper unchanged. TOKEN_USER nests a
 * SID_AND_ATTRIBUTES record and hands its inner fields to the nested wrapper's own methods.
 */
#pragma warning disable 109
namespace com.renvonix.os.winnt
{
	public partial class Adapter : com.renvonix.os.win32.Adapter
	{
		public partial class GROUP_USERS_INFO_0 : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Replaces the helper this wrapper reads from and writes to. The cast throws
			/// InvalidCastException for any other type, while null passes the cast and is stored.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual void  initStructHelper(object _struct_helper)
			{
				_helper_struct = (com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper) _struct_helper;
			}
			
			/// <summary>
			/// Builds a wrapper from a native pointer or an existing helper. Null yields null, and
			/// an IntPtr is read into a new helper by JavaStructMarshalHelper.ptrToStruct. Any
			/// other object is cast to GROUP_USERS_INFO_0Helper, which throws InvalidCastException
			/// for a foreign type. The wrapper gets no enclosing adapter, and copyToJavaStruct then
			/// fills its public fields from the helper it already holds.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32777)]
			public static  object  toJavaStruct(object _obj)
			{
				if (_obj == null)
					return null;
				com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0 big_struct = new com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0(null, (_obj is System.IntPtr) ? (com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0)), (System.IntPtr) _obj) : (com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper) _obj);
				big_struct.copyToJavaStruct(big_struct._helper_struct);
				return big_struct;
			}
			
			/// <summary>
			/// Native-layout twin of the wrapper: the sequential layout and Unicode charset make
			/// grui0_name marshal as a pointer to a null-terminated UTF-16 string.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32808)]
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
			public class GROUP_USERS_INFO_0Helper
			{
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				public System.String grui0_name;
				
				/// <summary>
				/// Hides Object.MemberwiseClone with a public virtual method. The result of
				/// ObjectImpl.clone is discarded, and the object returned is the shallow copy from
				/// the base method, so reference fields are shared with the original.
				/// </summary>
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				[com.ms.vjsharp.cor.JavaFlags(4227077)]
				public virtual  object  MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				/// <summary>
				/// Uses ObjectImpl.jloToString instead of the default .NET type-name string.
				/// </summary>
				[com.ms.vjsharp.cor.JavaFlags(4227073)]
				public  override System.String  ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				}
			}
		}
		
		/// <summary>
		/// Wrapper whose public pSid and attributes mirror two 32-bit integers in
		/// SID_AND_ATTRIBUTESHelper. Because that helper holds only ints, it is blittable, which is
		/// what lets getAddr pin it in place instead of allocating unmanaged memory.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[com.ms.vjsharp.cor.JavaStruct("com.renvonix.os.winnt.Adapter+SID_AND_ATTRIBUTES+SID_AND_ATTRIBUTESHelper")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
		public class SID_AND_ATTRIBUTES : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Public copy of the helper's pSid. Edits here reach the helper, and so native code,
			/// only after getUrtStruct copies them across.
			/// </summary>
			public int pSid;
			
			public int attributes;
			
			/// <summary>
			/// The object that is actually marshaled. It is created empty by the one-argument
			/// constructor or supplied by toJavaStruct.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper _helper_struct;
			
			/// <summary>
			/// 0 when idle and 1 while copyToJavaStruct or getUrtStruct is copying. A nonzero value
			/// makes copyToJavaStruct return at once and makes getUrtStruct return the helper
			/// without refreshing it.
			/// </summary>
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			private int _status_field;
			
			/// <summary>
			/// Cached native address of the helper. It stays IntPtr.Zero until the first getAddr
			/// call, and later calls reuse it.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private nint _addr_of_struct_fld;
			
			/// <summary>
			/// Pinning handle taken by getAddr so the helper cannot move while its address is in
			/// use.
			/// </summary>
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			private System.Runtime.InteropServices.GCHandle _gc_handle_fld;
			
			/// <summary>
			/// Enclosing adapter, set only by the one-argument constructor.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.os.winnt.Adapter outerAdapter;
			
			/// <summary>
			/// Normal construction path: creates a helper with both ints at 0 and clears the status
			/// flag before registering the helper through initStructHelper.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public SID_AND_ATTRIBUTES(com.renvonix.os.winnt.Adapter a)
			{
				outerAdapter = a;
				if (a == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
				_helper_struct = new com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			
			/// <summary>
			/// Wraps an existing helper without copying it. outerAdapter stays null and the status
			/// flag keeps its default of 0, so toJavaStruct can call copyToJavaStruct straight
			/// afterwards.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public SID_AND_ATTRIBUTES(com.renvonix.os.winnt.Adapter a, com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper _obj)
			{
				_helper_struct = _obj;
			}
			
			/// <summary>
			/// The clone shares _helper_struct, the cached address and the pin handle with the
			/// original, so changes made through either copy's helper affect both.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual  object  MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public  override System.String  ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			/// <summary>
			/// Loads a helper's values into this wrapper: the argument's fields go into this
			/// object's helper, then from that helper into the public fields. Example: a helper
			/// with pSid 100 and attributes 7 leaves both the private helper and the public fields
			/// at 100 and 7. A wrong argument type throws IllegalArgumentException before any state
			/// changes.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual  void  copyToJavaStruct(object _new_data)
			{
				if (!(_new_data is com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper))
					throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+SID_AND_ATTRIBUTES+SID_AND_ATTRIBUTESHelper");
				// Skips the copy when one is already running on this object.
				if (_status_field != 0)
					return ;
				_status_field = 1;
				com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper _helper_temp = (com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper) _new_data;
				// When called from toJavaStruct, the argument is this object's own helper, so
				// these two assignments copy values onto themselves and only the next two change
				// anything.
				_helper_struct.attributes = _helper_temp.attributes;
				_helper_struct.pSid = _helper_temp.pSid;
				attributes = _helper_struct.attributes;
				pSid = _helper_struct.pSid;
				_status_field = 0;
				return ;
			}
			
			/// <summary>
			/// Returns a native address holding the helper's current layout. On the first call the
			/// helper is pinned and its own address cached, and every call then runs StructureToPtr
			/// into that memory. The public fields are not read here, so values set on pSid or
			/// attributes show up at the address only after getUrtStruct has run.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual  System.IntPtr  getAddr()
			{
				if (_addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					_gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(_helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				// fDeleteOld is false, so whatever was previously written at the address is
				// overwritten without first being released.
				System.Runtime.InteropServices.Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
			
			/// <summary>
			/// Pushes the public fields into the helper and returns the helper itself, not a copy.
			/// While a copy is already running on this object, the helper is returned as it stands.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual  object  getUrtStruct()
			{
				object _urt_struct_tmp;
				if (_status_field != 0)
					_urt_struct_tmp = _helper_struct;
				else
				{
					_status_field = 1;
					_helper_struct.attributes = attributes;
					_helper_struct.pSid = pSid;
					_urt_struct_tmp = _helper_struct;
					_status_field = 0;
				}
				return _urt_struct_tmp;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual  void  initStructHelper(object _struct_helper)
			{
				_helper_struct = (com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper) _struct_helper;
			}
			
			/// <summary>
			/// Same conversion as GROUP_USERS_INFO_0.toJavaStruct. TOKEN_USER.copyToJavaStruct
			/// calls this to build a nested wrapper from a helper, and a null helper gives a null
			/// wrapper.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32777)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public static  object  toJavaStruct(object _obj)
			{
				if (_obj == null)
					return null;
				com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES big_struct = new com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES(null, (_obj is System.IntPtr) ? (com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES)), (System.IntPtr) _obj) : (com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper) _obj);
				big_struct.copyToJavaStruct(big_struct._helper_struct);
				return big_struct;
			}
			
			/// <summary>
			/// Two 4-byte integers in sequential order with pSid first, so the native record is 8
			/// bytes with no padding.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32808)]
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
			public class SID_AND_ATTRIBUTESHelper
			{
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
				public int pSid;
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
				public int attributes;
				
				[com.ms.vjsharp.cor.JavaFlags(4227077)]
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual  object  MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				[com.ms.vjsharp.cor.JavaFlags(4227073)]
				public  override System.String  ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				}
			}
		}
		
		/// <summary>
		/// Wrapper around a single nested SID_AND_ATTRIBUTES. Its helper embeds the nested helper
		/// in native layout, so conversions in both directions delegate the inner fields to the
		/// nested wrapper.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[com.ms.vjsharp.cor.JavaStruct("com.renvonix.os.winnt.Adapter+TOKEN_USER+TOKEN_USERHelper")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
		public class TOKEN_USER : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// May be null. copyToJavaStruct creates it on demand, and getUrtStruct leaves the
			/// helper's nested value untouched while it is null.
			/// </summary>
			public com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES sidAndAttributes;
			
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			private com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper _helper_struct;
			
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			private int _status_field;
			
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			private nint _addr_of_struct_fld;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.os.winnt.Adapter outerAdapter;
			
			/// <summary>
			/// Starts with sidAndAttributes null and a new helper whose nested sidAndAttributes
			/// reference is also null.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public TOKEN_USER(com.renvonix.os.winnt.Adapter a)
			{
				outerAdapter = a;
				if (a == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
				_helper_struct = new com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			
			/// <summary>
			/// Like the SID_AND_ATTRIBUTES counterpart, this wraps the helper without copying and
			/// leaves outerAdapter null.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			public TOKEN_USER(com.renvonix.os.winnt.Adapter a, com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper _obj)
			{
				_helper_struct = _obj;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object  MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public  override System.String  ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			/// <summary>
			/// Takes the nested helper reference from the argument, then either refreshes the
			/// existing nested wrapper from it or, when there is none, builds one with
			/// SID_AND_ATTRIBUTES.toJavaStruct. A wrapper built here shares that nested helper
			/// object. An existing wrapper instead receives copies of the values into its own,
			/// separate helper.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual  void  copyToJavaStruct(object _new_data)
			{
				if (!(_new_data is com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper))
					throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+TOKEN_USER+TOKEN_USERHelper");
				if (_status_field != 0)
					return ;
				_status_field = 1;
				com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper _helper_temp = (com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper) _new_data;
				_helper_struct.sidAndAttributes = _helper_temp.sidAndAttributes;
				if (sidAndAttributes != null)
					sidAndAttributes.copyToJavaStruct(_helper_struct.sidAndAttributes);
				else
					sidAndAttributes = (com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES) com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.toJavaStruct(_helper_struct.sidAndAttributes);
				_status_field = 0;
				return ;
			}
			
			/// <summary>
			/// This helper holds a reference to another class and so cannot be pinned the way
			/// SID_AND_ATTRIBUTES pins its helper. The first call therefore allocates
			/// Marshal.SizeOf bytes of unmanaged memory and caches the address, and each call
			/// marshals the helper, nested record included, into that block.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual  System.IntPtr  getAddr()
			{
				if (_addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					_addr_of_struct_fld = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(_helper_struct));
				}
				System.Runtime.InteropServices.Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
			
			/// <summary>
			/// Refreshes the nested part by replacing the reference held here with the nested
			/// wrapper's own helper. Example: setting sidAndAttributes.attributes to 2 and then
			/// calling this leaves the returned helper's sidAndAttributes.attributes at 2.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual  object  getUrtStruct()
			{
				object _urt_struct_tmp;
				if (_status_field != 0)
					_urt_struct_tmp = _helper_struct;
				else
				{
					_status_field = 1;
					if (sidAndAttributes != null)
						_helper_struct.sidAndAttributes = (com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper) sidAndAttributes.getUrtStruct();
					_urt_struct_tmp = _helper_struct;
					_status_field = 0;
				}
				return _urt_struct_tmp;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual  void  initStructHelper(object _struct_helper)
			{
				_helper_struct = (com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper) _struct_helper;
			}
			
			/// <summary>
			/// Same conversion pattern. For an IntPtr the whole record, nested SID_AND_ATTRIBUTES
			/// included, is read by ptrToStruct into one new helper.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32777)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public static  object  toJavaStruct(object _obj)
			{
				if (_obj == null)
					return null;
				com.renvonix.os.winnt.Adapter.TOKEN_USER big_struct = new com.renvonix.os.winnt.Adapter.TOKEN_USER(null, (_obj is System.IntPtr) ? (com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.os.winnt.Adapter.TOKEN_USER)), (System.IntPtr) _obj) : (com.renvonix.os.winnt.Adapter.TOKEN_USER.TOKEN_USERHelper) _obj);
				big_struct.copyToJavaStruct(big_struct._helper_struct);
				return big_struct;
			}
			
			/// <summary>
			/// The nested helper is marshaled inline as UnmanagedType.Struct, so the native record
			/// contains that 8-byte layout rather than a pointer to it.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32808)]
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8)]
			public class TOKEN_USERHelper
			{
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				public com.renvonix.os.winnt.Adapter.SID_AND_ATTRIBUTES.SID_AND_ATTRIBUTESHelper sidAndAttributes;
				
				[com.ms.vjsharp.cor.JavaFlags(4227077)]
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual  object  MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				[com.ms.vjsharp.cor.JavaFlags(4227073)]
				public  override System.String  ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				}
			}
		}
		
		/// <summary>
		/// Wrapper for a local group's name and comment. The helper holds them as Unicode string
		/// pointers, and each string passes through JavaStructMarshalHelper in both directions.
		/// </summary>
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[com.ms.vjsharp.cor.JavaStruct("com.renvonix.os.winnt.Adapter+LOCALGROUP_INFO_1+LOCALGROUP_INFO_1Helper")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class LOCALGROUP_INFO_1 : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Set these and call getUrtStruct before getAddr so that native code sees the new
			/// text.
			/// </summary>
			public System.String lgrpi1_name;
			
			public System.String lgrpi1_comment;
			
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			private com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper _helper_struct;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.NonSerialized]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			private int _status_field;
			
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.NonSerialized]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private nint _addr_of_struct_fld;
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.os.winnt.Adapter outerAdapter;
			
			/// <summary>
			/// Both strings start null in the public fields and in the helper.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public LOCALGROUP_INFO_1(com.renvonix.os.winnt.Adapter a)
			{
				outerAdapter = a;
				if (a == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
				_helper_struct = new com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			public LOCALGROUP_INFO_1(com.renvonix.os.winnt.Adapter a, com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper _obj)
			{
				_helper_struct = _obj;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual  object  MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public  override System.String  ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
			
			/// <summary>
			/// Copies comment and name from the argument into this object's helper, then converts
			/// each with marshalToJavaString into the public fields. A wrong argument type throws
			/// IllegalArgumentException and leaves the object unchanged.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual  void  copyToJavaStruct(object _new_data)
			{
				if (!(_new_data is com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper))
					throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+LOCALGROUP_INFO_1+LOCALGROUP_INFO_1Helper");
				if (_status_field != 0)
					return ;
				_status_field = 1;
				com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper _helper_temp = (com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper) _new_data;
				_helper_struct.lgrpi1_comment = _helper_temp.lgrpi1_comment;
				_helper_struct.lgrpi1_name = _helper_temp.lgrpi1_name;
				lgrpi1_comment = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lgrpi1_comment);
				lgrpi1_name = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.lgrpi1_name);
				_status_field = 0;
			}
			
			/// <summary>
			/// Allocates unmanaged memory on the first call, as TOKEN_USER does. With
			/// CharSet.Unicode and LPWStr, StructureToPtr writes pointers to newly allocated UTF-16
			/// copies of the two strings, not the characters themselves.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual  System.IntPtr  getAddr()
			{
				if (_addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					_addr_of_struct_fld = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(_helper_struct));
				}
				System.Runtime.InteropServices.Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
			
			/// <summary>
			/// Converts both public strings with marshalToSystemString into the helper and returns
			/// it. While a copy is running on this object, the helper is returned untouched.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual  object  getUrtStruct()
			{
				object _urt_struct_tmp;
				if (_status_field != 0)
					_urt_struct_tmp = _helper_struct;
				else
				{
					_status_field = 1;
					_helper_struct.lgrpi1_comment = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(lgrpi1_comment);
					_helper_struct.lgrpi1_name = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(lgrpi1_name);
					_urt_struct_tmp = _helper_struct;
					_status_field = 0;
				}
				return _urt_struct_tmp;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual  void  initStructHelper(object _struct_helper)
			{
				_helper_struct = (com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper) _struct_helper;
			}
			
			/// <summary>
			/// Same conversion pattern as the other toJavaStruct methods; the strings then pass
			/// through marshalToJavaString inside copyToJavaStruct.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32777)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public static  object  toJavaStruct(object _obj)
			{
				if (_obj == null)
					return null;
				com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1 big_struct = new com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1(null, (_obj is System.IntPtr) ? (com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1)), (System.IntPtr) _obj) : (com.renvonix.os.winnt.Adapter.LOCALGROUP_INFO_1.LOCALGROUP_INFO_1Helper) _obj);
				big_struct.copyToJavaStruct(big_struct._helper_struct);
				return big_struct;
			}
			
			/// <summary>
			/// The field order, name then comment, fixes the native layout as two string pointers
			/// in sequence.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32808)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=8, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
			public class LOCALGROUP_INFO_1Helper
			{
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String lgrpi1_name;
				
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				public System.String lgrpi1_comment;
				
				[com.ms.vjsharp.cor.JavaFlags(4227077)]
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual  object  MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}
				
				[com.ms.vjsharp.cor.JavaFlags(4227073)]
				public  override System.String  ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[com.ms.vjsharp.cor.JavaStruct("com.renvonix.os.winnt.Adapter+LOCALGROUP_MEMBERS_INFO_0+LOCALGROUP_MEMBERS_INFO_0Helper")]
		[com.ms.vjsharp.cor.InnerAttribute]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
		public partial class LOCALGROUP_MEMBERS_INFO_0 : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Public 32-bit field that the wrapper exposes for the member record.
			/// </summary>
			public int lgrmi0_sid;
			
			/// <summary>
			/// Helper paired with this wrapper, following the same public-field and helper scheme
			/// as the other records here.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.NonSerialized]
			private com.renvonix.os.winnt.Adapter.LOCALGROUP_MEMBERS_INFO_0.LOCALGROUP_MEMBERS_INFO_0Helper _helper_struct;
			
			/// <summary>
			/// Copy-in-progress flag with the same 0 and 1 meaning as in the other wrappers.
			/// </summary>
			[System.NonSerialized]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private int _status_field;
			
			/// <summary>
			/// Cached native address of the helper, IntPtr.Zero until one is assigned.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.NonSerialized]
			private nint _addr_of_struct_fld;
			
			/// <summary>
			/// Pin handle of the same kind SID_AND_ATTRIBUTES keeps while its helper is pinned.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[System.NonSerialized]
			private System.Runtime.InteropServices.GCHandle _gc_handle_fld;
			
			/// <summary>
			/// Enclosing adapter reference.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.os.winnt.Adapter outerAdapter;
		}
	}
}
