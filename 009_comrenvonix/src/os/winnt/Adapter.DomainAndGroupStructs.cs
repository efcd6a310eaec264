/*
 * Defines managed mirrors of three Windows network records as nested classes of Adapter, plus
 * private wrappers that pass NetUser calls on to same-named netapi32_ methods. Each mirror keeps
 * public fields for Java-side code and a private helper object shaped for marshaling. getUrtStruct
 * copies the public fields into the helper. copyToJavaStruct copies a helper's values back into
 * the public fields. getAddr writes the helper into an HGlobal block that it allocates once and
 * then reuses. toJavaStruct builds a mirror from a native pointer or an existing helper, and a
 * per-instance status flag stops the copy methods from running while one is already copying.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp;
using com.ms.vjsharp.@struct;
using System.Security.Permissions;

namespace com.renvonix.os.winnt
{
	public partial class Adapter : com.renvonix.os.win32.Adapter
	{
		/// <summary>
		/// Mirror of a domain-controller record. Values move between the public fields and
		/// _helper_struct only through getUrtStruct (public fields to helper) and copyToJavaStruct
		/// (helper to public fields). A change on one side is not seen on the other until the
		/// matching method runs.
		/// </summary>
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[com.ms.vjsharp.cor.JavaStruct("com.renvonix.os.winnt.Adapter+DOMAIN_CONTROLLER_INFO+DOMAIN_CONTROLLER_INFOHelper")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DOMAIN_CONTROLLER_INFO : IJavaStruct
		{
			/// <summary>
			/// Each string field passes through JavaStructMarshalHelper.marshalToSystemString on
			/// its way into the helper and through marshalToJavaString on its way back. The Int32
			/// and Int64 fields are copied as plain values.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.String DomainControllerName;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.String DomainControllerAddress;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.Int32 DomainControllerAddressType;
			
			/// <summary>
			/// DomainGuid1 and DomainGuid2 are two separate Int64 fields, copied one to one in both
			/// directions; nothing in this class combines or splits them.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.Int64 DomainGuid1;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.Int64 DomainGuid2;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.String DomainName;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.Int32 Flags;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.String DcSiteName;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public System.String ClientSiteName;
			
			/// <summary>
			/// Owner passed to the one-argument constructor. The two-argument constructor, and
			/// therefore toJavaStruct, leave it null.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.os.winnt.Adapter javaThis;
			
			/// <summary>
			/// Marshaling-side copy of this record. getUrtStruct returns this same object rather
			/// than a copy, and getAddr serializes it. A caller's edits to the returned helper
			/// therefore reach the next getAddr, unless a later getUrtStruct overwrites them from
			/// the public fields.
			/// </summary>
			[System.NonSerialized()]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO.DOMAIN_CONTROLLER_INFOHelper _helper_struct;
			
			/// <summary>
			/// Reentrancy flag: 0 when idle and 1 while getUrtStruct or copyToJavaStruct is
			/// copying. As an int field it starts at 0 even when a constructor does not set it.
			/// </summary>
			[System.NonSerialized()]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private int _status_field;
			
			/// <summary>
			/// Address of the native block handed out by getAddr; it is IntPtr.Zero until the first
			/// getAddr call.
			/// </summary>
			[System.NonSerialized()]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private System.IntPtr _addr_of_struct_fld;
			
			/// <summary>
			/// Builds an empty mirror whose public fields and new helper hold null strings and zero
			/// numbers.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public DOMAIN_CONTROLLER_INFO(com.renvonix.os.winnt.Adapter a)
			{
				this.javaThis = a;
				// Only a null owner reaches the ObjectImpl.getClass call; a non-null owner skips
				// it.
				if (a == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
				}
				// Each instance built by this constructor gets its own helper.
				_helper_struct = new com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO.DOMAIN_CONTROLLER_INFOHelper();
				// Convert.ToInt32(false) is 0, the idle state.
				_status_field = System.Convert.ToInt32(false);
				// Stores the same helper again through initStructHelper. Because that method is
				// virtual, an override in a subclass would run here, during construction.
				initStructHelper(_helper_struct);
			}
			/// <summary>
			/// Wraps an existing helper; toJavaStruct uses this constructor. The helper is taken as
			/// given without a null check, javaThis is not set, and the public fields keep their
			/// defaults until copyToJavaStruct fills them.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			public DOMAIN_CONTROLLER_INFO(com.renvonix.os.winnt.Adapter a, com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO.DOMAIN_CONTROLLER_INFOHelper _obj)
			{
				_helper_struct = _obj;
			}
			/// <summary>
			/// A new public virtual method, not an override of Object.MemberwiseClone.
			/// base.MemberwiseClone makes a shallow copy, so the clone shares _helper_struct and
			/// _addr_of_struct_fld with the original. getUrtStruct or getAddr on either object
			/// writes into the same helper and the same native block.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //end of method MemberwiseClone()
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			} //end of method ToString()
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			public virtual void initStructHelper(System.Object _struct_helper)
			{
				// A direct cast: a non-null argument of another type throws InvalidCastException,
				// and null is stored as null.
				_helper_struct = (com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO.DOMAIN_CONTROLLER_INFOHelper)_struct_helper;
			}
			/// <summary>
			/// Refreshes the helper from the public fields and returns the live helper object, not
			/// a snapshot.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual System.Object getUrtStruct()
			{
				System.Object result;
				// A set flag means a copy is already under way, so the helper is returned as it
				// stands, without copying again.
				if ((_status_field != System.Convert.ToInt32(false)))
				{
					result = _helper_struct;
				}
				else
				{
					// The flag is raised before any field is copied, so a call that re-enters this
					// object during the copy takes the early branch above.
					_status_field = System.Convert.ToInt32(true) ;
					// marshalToSystemString converts the string, and Convert.ChangeType to String
					// with the cast turns the object result back into a string.
					_helper_struct.ClientSiteName = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToSystemString(ClientSiteName), typeof(System.String)));
					_helper_struct.DcSiteName = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToSystemString(DcSiteName), typeof(System.String)));
					_helper_struct.DomainControllerAddress = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToSystemString(DomainControllerAddress), typeof(System.String)));
					// Numeric fields need no conversion and are assigned directly.
					_helper_struct.DomainControllerAddressType = DomainControllerAddressType;
					_helper_struct.DomainControllerName = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToSystemString(DomainControllerName), typeof(System.String)));
					_helper_struct.DomainGuid1 = DomainGuid1;
					_helper_struct.DomainGuid2 = DomainGuid2;
					_helper_struct.DomainName = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToSystemString(DomainName), typeof(System.String)));
					_helper_struct.Flags = Flags;
					result = _helper_struct;
					// No try/finally surrounds the copy, so this reset runs only when every
					// conversion above returns normally. Otherwise the flag stays at 1.
					_status_field = System.Convert.ToInt32(false) ;
				}
				return result;
			} //end of method getUrtStruct()
			/// <summary>
			/// Copies a helper's values into this mirror in two steps. The first step copies them
			/// into this object's own helper; the second copies them from that helper into the
			/// public fields, converting strings with marshalToJavaString. toJavaStruct passes the
			/// mirror's own helper, so in that case the first step copies each field onto itself.
			/// </summary>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual void copyToJavaStruct(System.Object _new_data)
			{
				// The is test is false for null as well as for other types, so both cases reach
				// the IllegalArgumentException below.
				if ((_new_data is com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO.DOMAIN_CONTROLLER_INFOHelper))
				{
					// A copy is already in progress on this object, so the incoming data is
					// dropped with no change and no error.
					if ((_status_field != System.Convert.ToInt32(false)))
					{
						
					}
					else
					{
						_status_field = System.Convert.ToInt32(true) ;
						com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO.DOMAIN_CONTROLLER_INFOHelper _struct_data = (com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO.DOMAIN_CONTROLLER_INFOHelper)_new_data;
						// Step one: Convert.ChangeType leaves values that already have the target
						// type as they are, which makes this a field-by-field copy of the source
						// helper. DnsForestName is not among the fields copied.
						_helper_struct.ClientSiteName = ((System.String) System.Convert.ChangeType(_struct_data.ClientSiteName, typeof(System.String)));
						_helper_struct.DcSiteName = ((System.String) System.Convert.ChangeType(_struct_data.DcSiteName, typeof(System.String)));
						_helper_struct.DomainControllerAddress = ((System.String) System.Convert.ChangeType(_struct_data.DomainControllerAddress, typeof(System.String)));
						_helper_struct.DomainControllerAddressType = ((System.Int32) System.Convert.ChangeType(_struct_data.DomainControllerAddressType, typeof(System.Int32)));
						_helper_struct.DomainControllerName = ((System.String) System.Convert.ChangeType(_struct_data.DomainControllerName, typeof(System.String)));
						_helper_struct.DomainGuid1 = ((System.Int64) System.Convert.ChangeType(_struct_data.DomainGuid1, typeof(System.Int64)));
						_helper_struct.DomainGuid2 = ((System.Int64) System.Convert.ChangeType(_struct_data.DomainGuid2, typeof(System.Int64)));
						_helper_struct.DomainName = ((System.String) System.Convert.ChangeType(_struct_data.DomainName, typeof(System.String)));
						_helper_struct.Flags = ((System.Int32) System.Convert.ChangeType(_struct_data.Flags, typeof(System.Int32)));
						// Step two fills the public fields from the helper just updated, so the
						// public fields end up following the helper.
						ClientSiteName = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToJavaString(_helper_struct.ClientSiteName), typeof(System.String)));
						DcSiteName = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToJavaString(_helper_struct.DcSiteName), typeof(System.String)));
						DomainControllerAddress = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToJavaString(_helper_struct.DomainControllerAddress), typeof(System.String)));
						DomainControllerAddressType = ((System.Int32) System.Convert.ChangeType(_helper_struct.DomainControllerAddressType, typeof(System.Int32)));
						DomainControllerName = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToJavaString(_helper_struct.DomainControllerName), typeof(System.String)));
						DomainGuid1 = ((System.Int64) System.Convert.ChangeType(_helper_struct.DomainGuid1, typeof(System.Int64)));
						DomainGuid2 = ((System.Int64) System.Convert.ChangeType(_helper_struct.DomainGuid2, typeof(System.Int64)));
						DomainName = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToJavaString(_helper_struct.DomainName), typeof(System.String)));
						Flags = ((System.Int32) System.Convert.ChangeType(_helper_struct.Flags, typeof(System.Int32)));
						_status_field = System.Convert.ToInt32(false) ;
					}
				}
				else
				{
					// Thrown for null and for any object that is not this record's helper type.
					throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+DOMAIN_CONTROLLER_INFO+DOM" +
					                                   "AIN_CONTROLLER_INFOHelper");
				}
			} //end of method copyToJavaStruct(Object)
			/// <summary>
			/// Native layout of the record: Sequential, Pack = 8, Unicode. Field order sets the
			/// native offsets, and each LPWStr field is a pointer. In a 64-bit process: pointers at
			/// 0 and 8, the Int32 at 16, padding to 24, the two Int64 at 24 and 32, pointers at 40
			/// and 48, Flags at 56, padding to 64, then pointers at 64 and 72. Marshal.SizeOf is
			/// therefore 80 bytes.
			/// </summary>
			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32808)]
			public class DOMAIN_CONTROLLER_INFOHelper
			{
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String DomainControllerName = null;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String DomainControllerAddress = null;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.Int32 DomainControllerAddressType = 0;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I8)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.Int64 DomainGuid1 = 0;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I8)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.Int64 DomainGuid2 = 0;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String DomainName = null;
				
				/// <summary>
				/// Exists only in the helper, because the outer class has no DnsForestName. It
				/// holds its slot between DomainName and Flags in the native layout, but neither
				/// copy method reads or writes it.
				/// </summary>
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String DnsForestName = null;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.Int32 Flags = 0;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String DcSiteName = null;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String ClientSiteName = null;
				/// <summary>
				/// The field initializers give a new helper null strings and zero numbers.
				/// </summary>
				public DOMAIN_CONTROLLER_INFOHelper()
				{
				}
				/// <summary>
				/// Shallow copy. The shared strings are immutable, so the clone's values cannot
				/// change through the original.
				/// </summary>
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				[com.ms.vjsharp.cor.JavaFlags(4227077)]
				public virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				} //end of method MemberwiseClone()
				[com.ms.vjsharp.cor.JavaFlags(4227073)]
				public override System.String ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				} //end of method ToString()
			} //end of class DOMAIN_CONTROLLER_INFOHelper
			/// <summary>
			/// Builds a mirror from native data or from a helper. null gives null. An IntPtr goes
			/// to JavaStructMarshalHelper.ptrToStruct with this class's type, and the result is
			/// cast to the helper type. Any other object is cast directly, so a non-helper object
			/// throws InvalidCastException.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32777)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public static System.Object toJavaStruct(System.Object _obj)
			{
				System.Object _new_obj;
				if ((_obj == null))
				{
					_new_obj = null;
				}
				else
				{
					com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO structure = new com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO(null, (com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO.DOMAIN_CONTROLLER_INFOHelper)((_obj is System.IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.os.winnt.Adapter.DOMAIN_CONTROLLER_INFO)), (System.IntPtr)_obj) : _obj));
					// Copying the mirror's own helper into itself is what fills the public fields;
					// without this call they would stay null and 0. The returned mirror's javaThis
					// is null.
					structure.copyToJavaStruct(structure._helper_struct);
					_new_obj = structure;
				}
				return _new_obj;
			} //end of method toJavaStruct(Object)
			/// <summary>
			/// Returns a native copy of the helper. It does not call getUrtStruct, so edits to the
			/// public fields reach this memory only after getUrtStruct has copied them into the
			/// helper.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual System.IntPtr getAddr()
			{
				System.IntPtr result;
				// Native memory is allocated only on the first call, and the same address is returned
				// from then on for the life of this object. It is never freed in this class.
				if (_addr_of_struct_fld == System.IntPtr.Zero)
				{
					// In a 32-bit process the same helper is 56 bytes with Pack = 8. The 4-byte
					// pointers put the Int32 at 8, and the first Int64 moves from 12 up to 16.
					// Flags then lands at 40 and the last pointer at 48, which ends the struct at
					// 52, rounded up to 56.
					_addr_of_struct_fld = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(_helper_struct));
				}
				result = _addr_of_struct_fld;
				// Every call rewrites that native memory from the helper's current fields. Passing
				// false means whatever earlier string pointers sit in that memory are not released
				// first, so callers see the latest helper values only after calling getAddr again.
				System.Runtime.InteropServices.Marshal.StructureToPtr((System.Object) _helper_struct, _addr_of_struct_fld, System.Convert.ToBoolean(false));
				return result;
			} //end of method getAddr()
		} //end of class DOMAIN_CONTROLLER_INFO
		
		
		/// <summary>
		/// Same pattern as DOMAIN_CONTROLLER_INFO, for a record with two strings, a name and a
		/// comment. The reentrancy flag, the shared helper and the reused native block all behave
		/// as described there.
		/// </summary>
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[com.ms.vjsharp.cor.JavaStruct("com.renvonix.os.winnt.Adapter+GROUP_INFO_1+GROUP_INFO_1Helper")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class GROUP_INFO_1 : IJavaStruct
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private com.renvonix.os.winnt.Adapter javaThis;
			
			[System.NonSerialized()]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.os.winnt.Adapter.GROUP_INFO_1.GROUP_INFO_1Helper _helper_struct;
			
			[System.NonSerialized()]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private int _status_field;
			
			[System.NonSerialized()]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private System.IntPtr _addr_of_struct_fld;
			
			/// <summary>
			/// The BStr attributes sit on the public fields. getAddr serializes GROUP_INFO_1Helper,
			/// whose matching fields are LPWStr, so these attributes do not shape the memory
			/// getAddr writes.
			/// </summary>
			[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			public System.String grpi1_name = null;
			[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
			public System.String grpi1_comment = null;
			/// <summary>
			/// Starts with both strings null in the public fields and in the new helper.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public GROUP_INFO_1(com.renvonix.os.winnt.Adapter a)
			{
				this.javaThis = a;
				if (a == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
				}
				_helper_struct = new com.renvonix.os.winnt.Adapter.GROUP_INFO_1.GROUP_INFO_1Helper();
				_status_field = System.Convert.ToInt32(false);
				initStructHelper(_helper_struct);
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			public GROUP_INFO_1(com.renvonix.os.winnt.Adapter a, com.renvonix.os.winnt.Adapter.GROUP_INFO_1.GROUP_INFO_1Helper _obj)
			{
				// Takes the helper as given for toJavaStruct. javaThis stays null and the status
				// flag keeps its default of 0.
				_helper_struct = _obj;
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			public virtual void initStructHelper(System.Object _struct_helper)
			{
				_helper_struct = (com.renvonix.os.winnt.Adapter.GROUP_INFO_1.GROUP_INFO_1Helper)_struct_helper;
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				// The clone is shallow and shares the helper and the native block with the
				// original.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			} //end of method MemberwiseClone()
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			} //end of method ToString()
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual System.Object getUrtStruct()
			{
				System.Object result;
				// With the flag set, the helper is returned unchanged.
				if ((_status_field != System.Convert.ToInt32(false)))
				{
					result = _helper_struct;
				}
				else
				{
					_status_field = System.Convert.ToInt32(true) ;
					// Comment is copied before name. The two assignments are independent, so their
					// order has no effect.
					_helper_struct.grpi1_comment = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToSystemString(grpi1_comment), typeof(System.String)));
					_helper_struct.grpi1_name = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToSystemString(grpi1_name), typeof(System.String)));
					result = _helper_struct;
					_status_field = System.Convert.ToInt32(false) ;
				}
				return result;
			} //end of method getUrtStruct()
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual void copyToJavaStruct(System.Object _new_data)
			{
				// null and any type other than GROUP_INFO_1Helper fall through to the exception.
				if ((_new_data is com.renvonix.os.winnt.Adapter.GROUP_INFO_1.GROUP_INFO_1Helper))
				{
					// Incoming data is ignored while a copy is in progress on this object.
					if ((_status_field != System.Convert.ToInt32(false)))
					{
						
					}
					else
					{
						_status_field = System.Convert.ToInt32(true) ;
						com.renvonix.os.winnt.Adapter.GROUP_INFO_1.GROUP_INFO_1Helper _struct_data = (com.renvonix.os.winnt.Adapter.GROUP_INFO_1.GROUP_INFO_1Helper)_new_data;
						// Step one copies the source helper's strings into this helper. Step two
						// then converts them with marshalToJavaString into the public fields.
						_helper_struct.grpi1_comment = ((System.String) System.Convert.ChangeType(_struct_data.grpi1_comment, typeof(System.String)));
						_helper_struct.grpi1_name = ((System.String) System.Convert.ChangeType(_struct_data.grpi1_name, typeof(System.String)));
						grpi1_comment = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToJavaString(_helper_struct.grpi1_comment), typeof(System.String)));
						grpi1_name = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToJavaString(_helper_struct.grpi1_name), typeof(System.String)));
						_status_field = System.Convert.ToInt32(false) ;
					}
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+GROUP_INFO_1+GROUP_INFO_1H" +
					                                   "elper");
				}
			} //end of method copyToJavaStruct(Object)
			/// <summary>
			/// Two LPWStr pointers in sequence, name first and comment second; that order is the
			/// native order. Marshal.SizeOf is 16 bytes in a 64-bit process and 8 bytes in a 32-bit
			/// one.
			/// </summary>
			[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32808)]
			public class GROUP_INFO_1Helper
			{
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String grpi1_name = null;
				
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
				[com.ms.vjsharp.cor.JavaFlags(32769)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				public System.String grpi1_comment = null;
				public GROUP_INFO_1Helper()
				{
				}
				[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				[com.ms.vjsharp.cor.JavaFlags(4227077)]
				public virtual System.Object MemberwiseClone()
				{
					com.ms.vjsharp.lang.ObjectImpl.clone(this);
					return base.MemberwiseClone();
				} //end of method MemberwiseClone()
				[com.ms.vjsharp.cor.JavaFlags(4227073)]
				public override System.String ToString()
				{
					return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				} //end of method ToString()
			} //end of class GROUP_INFO_1Helper
			/// <summary>
			/// null gives null. An IntPtr is read through ptrToStruct, and other objects are cast
			/// to GROUP_INFO_1Helper. copyToJavaStruct on the mirror's own helper then fills
			/// grpi1_name and grpi1_comment.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32777)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public static System.Object toJavaStruct(System.Object _obj)
			{
				System.Object _new_obj;
				if ((_obj == null))
				{
					_new_obj = null;
				}
				else
				{
					com.renvonix.os.winnt.Adapter.GROUP_INFO_1 structure = new com.renvonix.os.winnt.Adapter.GROUP_INFO_1(null, (com.renvonix.os.winnt.Adapter.GROUP_INFO_1.GROUP_INFO_1Helper)((_obj is System.IntPtr) ? JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.os.winnt.Adapter.GROUP_INFO_1)), (System.IntPtr)_obj) : _obj));
					structure.copyToJavaStruct(structure._helper_struct);
					_new_obj = structure;
				}
				return _new_obj;
			} //end of method toJavaStruct(Object)
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual System.IntPtr getAddr()
			{
				System.IntPtr result;
				if (_addr_of_struct_fld == System.IntPtr.Zero)
				{
					// Allocated once and then reused, as in DOMAIN_CONTROLLER_INFO.getAddr. The
					// memory is rewritten on every call.
					_addr_of_struct_fld = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(_helper_struct));
				}
				result = _addr_of_struct_fld;
				// Writes the helper as it stands. Edits to grpi1_name or grpi1_comment reach this
				// memory only after getUrtStruct has copied them into the helper.
				System.Runtime.InteropServices.Marshal.StructureToPtr((System.Object) _helper_struct, _addr_of_struct_fld, System.Convert.ToBoolean(false));
				return result;
			} //end of method getAddr()
		} //end of class GROUP_INFO_1
		
		
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
		[com.ms.vjsharp.cor.InnerAttribute()]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[com.ms.vjsharp.cor.JavaStruct("com.renvonix.os.winnt.Adapter+GROUP_USERS_INFO_0+GROUP_USERS_INFO_0Helper")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public partial class GROUP_USERS_INFO_0 : IJavaStruct
		{
			/// <summary>
			/// Owner reference for this single-string record. It is set by the one-argument
			/// constructor and left null by the constructor that takes a helper.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private com.renvonix.os.winnt.Adapter javaThis;
			
			/// <summary>
			/// Marshaling copy of the record. getUrtStruct returns it and getAddr serializes it, as
			/// in the two classes above.
			/// </summary>
			[System.NonSerialized()]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			private com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper _helper_struct;
			
			/// <summary>
			/// 0 when idle and 1 while a copy method is copying.
			/// </summary>
			[System.NonSerialized()]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private int _status_field;
			
			/// <summary>
			/// IntPtr.Zero until the first getAddr call allocates the block.
			/// </summary>
			[System.NonSerialized()]
			[com.ms.vjsharp.cor.JavaFlags(32898)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private System.IntPtr _addr_of_struct_fld;
			
			/// <summary>
			/// The record's only value. It carries no MarshalAs attribute; it goes through
			/// marshalToSystemString into the helper and through marshalToJavaString back.
			/// </summary>
			public System.String grui0_name = null;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public GROUP_USERS_INFO_0(com.renvonix.os.winnt.Adapter a)
			{
				this.javaThis = a;
				if (a == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(a);
				}
				_helper_struct = new com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper();
				_status_field = System.Convert.ToInt32(false);
				initStructHelper(_helper_struct);
			}
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32772)]
			public GROUP_USERS_INFO_0(com.renvonix.os.winnt.Adapter a, com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper _obj)
			{
				// Used by toJavaStruct; the helper is stored without a null check.
				_helper_struct = _obj;
			}
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				// Shallow copy: the clone shares the helper and the native block with the
				// original.
				return base.MemberwiseClone();
			} //end of method MemberwiseClone()
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			} //end of method ToString()
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual System.Object getUrtStruct()
			{
				System.Object result;
				// With the flag set, the helper is returned as it stands.
				if ((_status_field != System.Convert.ToInt32(false)))
				{
					result = _helper_struct;
				}
				else
				{
					// The flag is raised before the copy and cleared after it. A conversion that
					// throws leaves it at 1.
					_status_field = System.Convert.ToInt32(true) ;
					_helper_struct.grui0_name = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToSystemString(grui0_name), typeof(System.String)));
					result = _helper_struct;
					_status_field = System.Convert.ToInt32(false) ;
				}
				return result;
			} //end of method getUrtStruct()
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public virtual void copyToJavaStruct(System.Object _new_data)
			{
				// null and other types reach the IllegalArgumentException below.
				if ((_new_data is com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper))
				{
					// A copy is already in progress, so the data is dropped silently.
					if ((_status_field != System.Convert.ToInt32(false)))
					{
						
					}
					else
					{
						_status_field = System.Convert.ToInt32(true) ;
						com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper _struct_data = (com.renvonix.os.winnt.Adapter.GROUP_USERS_INFO_0.GROUP_USERS_INFO_0Helper)_new_data;
						// Copies the name into this helper first, then converts it into the public
						// field. When toJavaStruct passes this object's own helper, the first copy
						// assigns the value to itself.
						_helper_struct.grui0_name = ((System.String) System.Convert.ChangeType(_struct_data.grui0_name, typeof(System.String)));
						grui0_name = ((System.String) System.Convert.ChangeType(JavaStructMarshalHelper.marshalToJavaString(_helper_struct.grui0_name), typeof(System.String)));
						_status_field = System.Convert.ToInt32(false) ;
					}
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn\'t match with com.renvonix.os.winnt.Adapter+GROUP_USERS_INFO_0+GROUP_USERS" +
					                                   "_INFO_0Helper");
				}
			} //end of method copyToJavaStruct(Object)
			/// <summary>
			/// Like the other getAddr methods, it serializes the helper as it stands. grui0_name
			/// reaches the native block only after getUrtStruct has run.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public virtual System.IntPtr getAddr()
			{
				System.IntPtr result;
				// Allocated on first use and reused afterwards. Every call copies the helper into
				// that memory again.
				if (_addr_of_struct_fld == System.IntPtr.Zero)
				{
					_addr_of_struct_fld = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(_helper_struct));
				}
				result = _addr_of_struct_fld;
				System.Runtime.InteropServices.Marshal.StructureToPtr((System.Object) _helper_struct, _addr_of_struct_fld, System.Convert.ToBoolean(false));
				return result;
			} //end of method getAddr()
		} //end of class GROUP_USERS_INFO_0
		/// <summary>
		/// Passes every argument unchanged to netapi32_NetUserGetGroups and returns that call's int
		/// result. Arrays are reference types, so whatever the callee stores in the elements of
		/// pGroupInfo, entriesRead and totalEntries is visible to the caller afterwards.
		/// DebuggerHidden keeps the debugger from stepping into this wrapper.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("NetUserGetGroups<PInvokeHelper>netapi32")]
		[com.ms.vjsharp.cor.JavaFlags(266)]
		[System.Diagnostics.DebuggerHidden()]
		private static int NetUserGetGroups(System.String serverName, System.String userName, System.Int32 level, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Int32[] pGroupInfo, System.Int32 preferredMaximumLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Int32[] entriesRead, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Int32[] totalEntries)
		{
			return netapi32_NetUserGetGroups(serverName, userName, level, pGroupInfo, preferredMaximumLength, entriesRead, totalEntries);
		} //end of method NetUserGetGroups(String, String, Int32, Int32[], Int32, Int32[], Int32[])
		
		/// <summary>
		/// pUserInfo is passed by value as an Int32, so the callee cannot change it for the caller.
		/// Only the parmErr array can carry a value back.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("NetUserSetInfo<PInvokeHelper>netapi32")]
		[com.ms.vjsharp.cor.JavaFlags(266)]
		[System.Diagnostics.DebuggerHidden()]
		private static int NetUserSetInfo(System.String serverName, System.String userName, System.Int32 level, System.Int32 pUserInfo, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Int32[] parmErr)
		{
			return netapi32_NetUserSetInfo(serverName, userName, level, pUserInfo, parmErr);
		} //end of method NetUserSetInfo(String, String, Int32, Int32, Int32[])
		
		/// <summary>
		/// Same forwarding as NetUserGetGroups, with an extra flags argument passed through
		/// unchanged. pGroupInfo, entriesRead and totalEntries return their values through their
		/// array elements.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("NetUserGetLocalGroups<PInvokeHelper>netapi32")]
		[com.ms.vjsharp.cor.JavaFlags(266)]
		[System.Diagnostics.DebuggerHidden()]
		private static int NetUserGetLocalGroups(System.String serverName, System.String userName, System.Int32 level, System.Int32 flags, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Int32[] pGroupInfo, System.Int32 preferredMaximumLength, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Int32[] entriesRead, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Int32[] totalEntries)
		{
			return netapi32_NetUserGetLocalGroups(serverName, userName, level, flags, pGroupInfo, preferredMaximumLength, entriesRead, totalEntries);
		} //end of method NetUserGetLocalGroups(String, String, Int32, Int32, Int32[], Int32, Int32[], Int32[])
		
		/// <summary>
		/// Forwards to netapi32_NetUserGetInfo and returns its result. pUserInfo is the only array
		/// argument, so it is the only way a value comes back besides the int result.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("NetUserGetInfo<PInvokeHelper>netapi32")]
		[System.Diagnostics.DebuggerHidden()]
		[com.ms.vjsharp.cor.JavaFlags(266)]
		private static int NetUserGetInfo(System.String serverName, System.String userName, System.Int32 level, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.Int32[] pUserInfo)
		{
			return netapi32_NetUserGetInfo(serverName, userName, level, pUserInfo);
		} //end of method NetUserGetInfo(String, String, Int32, Int32[])
		
		/// <summary>
		/// The constructor has no body of its own, but the parameterless constructor of
		/// com.renvonix.os.win32.Adapter still runs first.
		/// </summary>
		public Adapter()
		{
		}
	} //end of class Adapter
} //end of namespace
