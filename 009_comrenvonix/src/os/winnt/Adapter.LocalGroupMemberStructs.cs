/*
 * Managed wrappers for native local-group member and user records: each wrapper keeps public
 * fields for callers plus a sequential-layout helper object that mirrors the native record.
 * getUrtStruct copies the public fields into the helper, converting strings with
 * marshalToSystemString. getAddr marshals whatever the helper currently holds into memory and
 * returns that address, so fields changed after the last getUrtStruct call are not what it writes.
 * In the other direction, toJavaStruct builds a wrapper from a helper or a native pointer, and
 * copyToJavaStruct fills the public fields from a helper. While either copy runs, _status_field is
 * 1, and a nonzero value makes both copies skip their work.
 */
namespace com.renvonix.os.winnt
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.@struct;

	public partial class Adapter : com.renvonix.os.win32.Adapter
	{

		public partial class LOCALGROUP_MEMBERS_INFO_0 : IJavaStruct
		{
			/// <summary>
			/// Creates an empty helper and installs it with initStructHelper, so _helper_struct is
			/// never null after this constructor. It starts with _status_field at 0, meaning no
			/// copy is in progress.
			/// </summary>
			[JavaFlags(0)]
			public LOCALGROUP_MEMBERS_INFO_0(Adapter adapter)
			{
				this.outerAdapter = adapter;
				if (adapter == null)
				{
					ObjectImpl.getClass(adapter);
				}
				_helper_struct = new LOCALGROUP_MEMBERS_INFO_0Helper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}

			/// <summary>
			/// Adopts the given helper as-is, without allocating one or calling initStructHelper;
			/// toJavaStruct uses this form with a null adapter.
			/// </summary>
			[JavaFlags(32772)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public LOCALGROUP_MEMBERS_INFO_0(Adapter adapter, LOCALGROUP_MEMBERS_INFO_0Helper _obj)
			{
				_helper_struct = _obj;
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				// base.MemberwiseClone is shallow, so the clone shares _helper_struct with the
				// original.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Copies a helper's field into this wrapper in two steps: first into the wrapper's own
			/// helper, then from there into the public field. When toJavaStruct passes the
			/// wrapper's own helper, the first step copies the value onto itself.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(Object _new_data)
			{
				if (_new_data is LOCALGROUP_MEMBERS_INFO_0Helper)
				{
					// A nonzero status means a copy is already running on this object, so the call
					// returns without changing anything.
					if (_status_field != 0)
					{
						return;
					}
					this._status_field = 1;
					LOCALGROUP_MEMBERS_INFO_0Helper helper = (LOCALGROUP_MEMBERS_INFO_0Helper)_new_data;
					this._helper_struct.lgrmi0_sid = helper.lgrmi0_sid;
					lgrmi0_sid = this._helper_struct.lgrmi0_sid;
					this._status_field = 0;
				}
				else
				{
					// Any argument that is not this helper type lands here, null included, because
					// "is" is false for null.
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.Adapter+LOCALGROUP_MEMBERS_INFO_0+LOCALGROUP_MEMBERS_INFO_0Helper");
				}
			}

			/// <summary>
			/// Unlike the other wrappers, the address comes from pinning the helper object itself
			/// with a GCHandle rather than from AllocHGlobal. The handle is allocated only while
			/// the cached address is still zero.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if(_addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				// Runs on every call, so the memory reflects the helper's current values, not the
				// public field unless getUrtStruct copied it in first.
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);

				return _addr_of_struct_fld;
			}

			/// <summary>
			/// Pushes the public field into the helper and returns the helper. If a copy is in
			/// progress, it returns the helper untouched.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual Object getUrtStruct()
			{
				object b;
				if (_status_field != 0)
				{
					b = (_helper_struct);
				}
				else
				{
					this._status_field = 1;
					_helper_struct.lgrmi0_sid = lgrmi0_sid;
					b = this._helper_struct;
					this._status_field = 0;
				}
				return b;
			}

			/// <summary>
			/// The cast throws InvalidCastException for any other type; a null argument stores
			/// null.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32772)]
			public virtual void initStructHelper(Object _struct_helper)
			{
				this._helper_struct = (LOCALGROUP_MEMBERS_INFO_0Helper)_struct_helper;
			}

			/// <summary>
			/// Null yields null. An IntPtr is read from memory into a helper by ptrToStruct; any
			/// other object must already be the helper type or the cast throws. The new wrapper
			/// then pulls the helper's values into its public fields.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32777)]
			public static Object toJavaStruct(Object _obj)
			{
				if (_obj == null)
				{
					return null;
				}
				LOCALGROUP_MEMBERS_INFO_0 LOCALGROUP_MEMBERS_INFO_0 = new LOCALGROUP_MEMBERS_INFO_0(null, (LOCALGROUP_MEMBERS_INFO_0Helper)(!(_obj is IntPtr) ? _obj : JavaStructMarshalHelper.
                        ptrToStruct(java.lang.Class.FromType(typeof(global::com.renvonix.os.winnt.Adapter
                        .LOCALGROUP_MEMBERS_INFO_0)), (IntPtr)_obj)));
				LOCALGROUP_MEMBERS_INFO_0.copyToJavaStruct(LOCALGROUP_MEMBERS_INFO_0._helper_struct);
				return LOCALGROUP_MEMBERS_INFO_0;
			}

			/// <summary>
			/// Sequential layout with Pack 8 fixes the memory image; this helper holds a single
			/// 4-byte int, so its marshalled size is 4.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32808)]
			public class LOCALGROUP_MEMBERS_INFO_0Helper
			{
				[MarshalAs(UnmanagedType.I4)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				[JavaFlags(32769)]
				public int lgrmi0_sid;
				
				public LOCALGROUP_MEMBERS_INFO_0Helper()
				{
				}

				[JavaFlags(4227077)]
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(4227073)]
				public override String ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}

		}

		/// <summary>
		/// LinkDemand for FullTrust makes any code linking to this type need full trust. The
		/// JavaStruct attribute names the helper type that carries the marshalled layout.
		/// </summary>
		[JavaFlags(32)]
		[JavaStruct("com.renvonix.os.winnt.Adapter+LOCALGROUP_MEMBERS_INFO_1+LOCALGROUP_MEMBERS_INFO_1Helper")]
		[InnerAttribute]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class LOCALGROUP_MEMBERS_INFO_1 : IJavaStruct
		{
			/// <summary>
			/// Set only by the one-argument constructor.
			/// </summary>
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private Adapter outerAdapter;
			/// <summary>
			/// The three public fields are the caller-facing copies; only the helper's field order
			/// decides the layout.
			/// </summary>
			public int lgrmi1_sid;
			public int lgrmi1_sidusage;
			public String lgrmi1_name;
			/// <summary>
			/// Marked NonSerialized like the other bookkeeping fields, so serialization carries
			/// only the public fields.
			/// </summary>
			[JavaFlags(32898)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[NonSerialized]
			private LOCALGROUP_MEMBERS_INFO_1Helper _helper_struct;

			/// <summary>
			/// 0 when idle, 1 while copyToJavaStruct or getUrtStruct is running.
			/// </summary>
			[JavaFlags(32898)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[NonSerialized]
			private int _status_field;

			/// <summary>
			/// Zero until the first getAddr call, then the cached address of the allocated block.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32898)]
			[NonSerialized]
			private IntPtr _addr_of_struct_fld;

			/// <summary>
			/// Ensures a non-null helper and an idle status before any copy method runs.
			/// </summary>
			[JavaFlags(0)]
			public LOCALGROUP_MEMBERS_INFO_1(Adapter adapter)
			{
				this.outerAdapter = adapter;
				if (adapter == null)
				{
					ObjectImpl.getClass(adapter);
				}
				_helper_struct = new LOCALGROUP_MEMBERS_INFO_1Helper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}

			/// <summary>
			/// Keeps the supplied helper; status and address keep their defaults of 0 and
			/// IntPtr.Zero.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32772)]
			public LOCALGROUP_MEMBERS_INFO_1(Adapter adapter, LOCALGROUP_MEMBERS_INFO_1Helper _obj)
			{
				this._helper_struct = _obj;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual Object MemberwiseClone()
			{
				// The clone is shallow, so it shares the helper and the cached address
				// with the original.
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Helper-to-fields direction. For example, a helper holding sid 5, sidusage 1 and name
			/// "x" leaves lgrmi1_sid 5, lgrmi1_sidusage 1 and lgrmi1_name set from
			/// marshalToJavaString("x").
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(Object _new_data)
			{
				if (_new_data is LOCALGROUP_MEMBERS_INFO_1Helper)
				{
					if (_status_field != 0)
					{
						return;
					}
					this._status_field = 1;
					LOCALGROUP_MEMBERS_INFO_1Helper helper = (LOCALGROUP_MEMBERS_INFO_1Helper)_new_data;
					// The helper's string is copied by reference; only the public field goes
					// through marshalToJavaString.
					this._helper_struct.lgrmi1_name = (helper.lgrmi1_name);
					this._helper_struct.lgrmi1_sid = helper.lgrmi1_sid;
					this._helper_struct.lgrmi1_sidusage = helper.lgrmi1_sidusage;
					lgrmi1_name = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.lgrmi1_name);
					lgrmi1_sid = this._helper_struct.lgrmi1_sid;
					lgrmi1_sidusage = this._helper_struct.lgrmi1_sidusage;
					this._status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.Adapter+LOCALGROUP_MEMBERS_INFO_1+LOCALGROUP_MEMBERS_INFO_1Helper");
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if(_addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					// Native memory is allocated only on the first call, while the cached address is still
					// zero. Later calls reuse that address. The string field marshals as a pointer
					// to UTF-16 text, so StructureToPtr writes a pointer value rather than the
					// characters.
					_addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LOCALGROUP_MEMBERS_INFO_1Helper)));
				}
				// Each call writes the helper's current values into the cached block; public
				// fields reach it only after getUrtStruct.
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);

				return _addr_of_struct_fld;
			}

			/// <summary>
			/// Fields-to-helper direction, the mirror of copyToJavaStruct, with the string
			/// converted by marshalToSystemString.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual Object getUrtStruct()
			{
				object b;
				if (_status_field != 0)
				{
					b = (_helper_struct);
				}
				else
				{
					this._status_field = 1;
					// The same helper object is returned each time, so a caller holding an earlier
					// result sees these updated values.
					_helper_struct.lgrmi1_name = JavaStructMarshalHelper.marshalToSystemString(lgrmi1_name);
					_helper_struct.lgrmi1_sid = lgrmi1_sid;
					_helper_struct.lgrmi1_sidusage = lgrmi1_sidusage;
					b = this._helper_struct;
					this._status_field = 0;
				}
				return b;
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32772)]
			public virtual void initStructHelper(Object _struct_helper)
			{
				this._helper_struct = (LOCALGROUP_MEMBERS_INFO_1Helper)_struct_helper;
			}

			/// <summary>
			/// Null gives null; an IntPtr is read with ptrToStruct, and any other object is cast to
			/// the helper. The result is a wrapper whose public fields match that helper.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32777)]
			public static Object toJavaStruct(Object _obj)
			{
				if (_obj == null)
				{
					return null;
				}
				// The wrapper is built with a null adapter, so outerAdapter stays unset.
				LOCALGROUP_MEMBERS_INFO_1 LOCALGROUP_MEMBERS_INFO_1 = new LOCALGROUP_MEMBERS_INFO_1(null, (LOCALGROUP_MEMBERS_INFO_1Helper)(!(_obj is IntPtr) ? _obj : JavaStructMarshalHelper.
                        ptrToStruct(java.lang.Class.FromType(typeof(global::com.renvonix.os.winnt.Adapter
                        .LOCALGROUP_MEMBERS_INFO_1)), (IntPtr)_obj)));
				// Status is 0 on a freshly built wrapper, so this copy always runs.
				LOCALGROUP_MEMBERS_INFO_1.copyToJavaStruct(LOCALGROUP_MEMBERS_INFO_1._helper_struct);
				return LOCALGROUP_MEMBERS_INFO_1;
			}

			/// <summary>
			/// Field order sid, sidusage, name gives offsets 0, 4 and 8; with Pack 8,
			/// Marshal.SizeOf is 16 where pointers are 8 bytes and 12 where they are 4.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32808)]
			public class LOCALGROUP_MEMBERS_INFO_1Helper
			{
				[MarshalAs(UnmanagedType.I4)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				[JavaFlags(32769)]
				public int lgrmi1_sid;
				[JavaFlags(32769)]
				[MarshalAs(UnmanagedType.I4)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				public int lgrmi1_sidusage;
				/// <summary>
				/// Marshals as a pointer to a UTF-16 string, not as inline characters.
				/// </summary>
				[MarshalAs(UnmanagedType.LPWStr)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				[JavaFlags(32769)]
				public String lgrmi1_name;
				
				public LOCALGROUP_MEMBERS_INFO_1Helper()
				{
				}

				[JavaFlags(4227077)]
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(4227073)]
				public override String ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}

		}

		/// <summary>
		/// Same shape as the previous wrapper, with a combined domain-and-name string in the third
		/// field.
		/// </summary>
		[JavaStruct("com.renvonix.os.winnt.Adapter+LOCALGROUP_MEMBERS_INFO_2+LOCALGROUP_MEMBERS_INFO_2Helper")]
		[InnerAttribute]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaFlags(32)]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class LOCALGROUP_MEMBERS_INFO_2 : IJavaStruct
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Adapter outerAdapter;
			/// <summary>
			/// Public copies read and written by callers; only copyToJavaStruct and getUrtStruct
			/// move them to and from the helper.
			/// </summary>
			public int lgrmi2_sid;
			public int lgrmi2_sidusage;
			public String lgrmi2_domainandname;
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32898)]
			private LOCALGROUP_MEMBERS_INFO_2Helper _helper_struct;

			[JavaFlags(32898)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[NonSerialized]
			private int _status_field;

			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32898)]
			private IntPtr _addr_of_struct_fld;

			/// <summary>
			/// Allocates the helper so getUrtStruct and getAddr always have a target.
			/// </summary>
			[JavaFlags(0)]
			public LOCALGROUP_MEMBERS_INFO_2(Adapter adapter)
			{
				this.outerAdapter = adapter;
				if (adapter == null)
				{
					ObjectImpl.getClass(adapter);
				}
				_helper_struct = new LOCALGROUP_MEMBERS_INFO_2Helper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}

			/// <summary>
			/// Used by toJavaStruct to wrap a helper that ptrToStruct produced or the caller
			/// supplied.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32772)]
			public LOCALGROUP_MEMBERS_INFO_2(Adapter adapter, LOCALGROUP_MEMBERS_INFO_2Helper _obj)
			{
				_helper_struct = _obj;
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}

			/// <summary>
			/// Helper-to-fields copy, guarded by _status_field; a non-helper argument, null
			/// included, throws IllegalArgumentException.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(Object _new_data)
			{
				if (_new_data is LOCALGROUP_MEMBERS_INFO_2Helper)
				{
					if (_status_field != 0)
					{
						return;
					}
					this._status_field = 1;
					LOCALGROUP_MEMBERS_INFO_2Helper helper = (LOCALGROUP_MEMBERS_INFO_2Helper)_new_data;
					this._helper_struct.lgrmi2_domainandname = helper.lgrmi2_domainandname;
					this._helper_struct.lgrmi2_sid = helper.lgrmi2_sid;
					this._helper_struct.lgrmi2_sidusage = helper.lgrmi2_sidusage;
					// Only the public string is converted; the helper keeps the reference it was
					// given.
					lgrmi2_domainandname = JavaStructMarshalHelper.marshalToJavaString(this._helper_struct.lgrmi2_domainandname);
					lgrmi2_sid = this._helper_struct.lgrmi2_sid;
					lgrmi2_sidusage = this._helper_struct.lgrmi2_sidusage;
					this._status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.os.winnt.Adapter+LOCALGROUP_MEMBERS_INFO_2+LOCALGROUP_MEMBERS_INFO_2Helper");
				}
			}

			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual IntPtr getAddr()
			{
				if(_addr_of_struct_fld.Equals(System.IntPtr.Zero))
				{
					// Native memory is allocated only on the first call, while the cached address is still
					// zero. Later calls reuse that address. The domain-and-name string marshals as
					// a pointer to UTF-16 text.
					_addr_of_struct_fld = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LOCALGROUP_MEMBERS_INFO_2Helper)));
				}
				// Rewrites the block on every call, so repeated calls return the same address with
				// fresh contents.
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);

				return _addr_of_struct_fld;
			}

			/// <summary>
			/// When a copy is in progress, the helper is returned without refreshing it from the
			/// public fields.
			/// </summary>
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual Object getUrtStruct()
			{
				object b;
				if (_status_field != 0)
				{
					b = (_helper_struct);
				}
				else
				{
					this._status_field = 1;
					// The string goes through marshalToSystemString before it lands in the
					// marshalled field.
					_helper_struct.lgrmi2_domainandname = JavaStructMarshalHelper.marshalToSystemString(lgrmi2_domainandname);
					_helper_struct.lgrmi2_sid = lgrmi2_sid;
					_helper_struct.lgrmi2_sidusage = lgrmi2_sidusage;
					b = this._helper_struct;
					this._status_field = 0;
				}
				return b;
			}

			[JavaFlags(32772)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void initStructHelper(Object _struct_helper)
			{
				this._helper_struct = (LOCALGROUP_MEMBERS_INFO_2Helper)_struct_helper;
			}

			/// <summary>
			/// A null input returns null; otherwise the resulting wrapper's public fields equal the
			/// helper's values.
			/// </summary>
			[JavaFlags(32777)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public static Object toJavaStruct(Object _obj)
			{
				if (_obj == null)
				{
					return null;
				}
				// An IntPtr input is first read into a new helper by ptrToStruct; other objects
				// are cast directly.
				LOCALGROUP_MEMBERS_INFO_2 LOCALGROUP_MEMBERS_INFO_2 = new LOCALGROUP_MEMBERS_INFO_2(null, (LOCALGROUP_MEMBERS_INFO_2Helper)(!(_obj is IntPtr) ? _obj : JavaStructMarshalHelper.
                        ptrToStruct(java.lang.Class.FromType(typeof(global::com.renvonix.os.winnt.Adapter
                        .LOCALGROUP_MEMBERS_INFO_2)), (IntPtr)_obj)));
				LOCALGROUP_MEMBERS_INFO_2.copyToJavaStruct(LOCALGROUP_MEMBERS_INFO_2._helper_struct);
				return LOCALGROUP_MEMBERS_INFO_2;
			}

			/// <summary>
			/// Layout matches the previous helper: two ints then a string pointer, at offsets 0, 4
			/// and 8.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
			[JavaFlags(32808)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public class LOCALGROUP_MEMBERS_INFO_2Helper
			{
				[JavaFlags(32769)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				[MarshalAs(UnmanagedType.I4)]
				public int lgrmi2_sid;
				[EditorBrowsable(EditorBrowsableState.Never)]
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int lgrmi2_sidusage;
				/// <summary>
				/// Marshalled as LPWStr, so only a pointer sits in the structure.
				/// </summary>
				[MarshalAs(UnmanagedType.LPWStr)]
				[EditorBrowsable(EditorBrowsableState.Never)]
				[JavaFlags(32769)]
				public String lgrmi2_domainandname;
				
				public LOCALGROUP_MEMBERS_INFO_2Helper()
				{
				}

				[JavaFlags(4227077)]
				[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
				public virtual object MemberwiseClone()
				{
					ObjectImpl.clone(this);
					return base.MemberwiseClone();
				}

				[JavaFlags(4227073)]
				public override String ToString()
				{
					return ObjectImpl.jloToString(this);
				}
			}

		}

		[JavaStruct("com.renvonix.os.winnt.Adapter+LOCALGROUP_USERS_INFO_0+LOCALGROUP_USERS_INFO_0Helper")]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaFlags(32)]
		[InnerAttribute]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public partial class LOCALGROUP_USERS_INFO_0 : IJavaStruct
		{
			/// <summary>
			/// Set only by the one-argument constructor.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private Adapter outerAdapter;
			/// <summary>
			/// The single public field, a caller-facing string.
			/// </summary>
			public String lgrui0_name;
			[JavaFlags(32898)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[NonSerialized]
			private LOCALGROUP_USERS_INFO_0Helper _helper_struct;

			[JavaFlags(32898)]
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private int _status_field;

			[JavaFlags(32898)]
			[NonSerialized]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private IntPtr _addr_of_struct_fld;

			/// <summary>
			/// Holds a GCHandle; NonSerialized like the other bookkeeping fields.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32898)]
			[NonSerialized]
			private GCHandle _gc_handle_fld;

			/// <summary>
			/// Same setup as the other wrappers: a new helper, idle status, helper installed
			/// through initStructHelper.
			/// </summary>
			[JavaFlags(0)]
			public LOCALGROUP_USERS_INFO_0(Adapter adapter)
			{
				this.outerAdapter = adapter;
				if (adapter == null)
				{
					ObjectImpl.getClass(adapter);
				}
				_helper_struct = new LOCALGROUP_USERS_INFO_0Helper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}

			/// <summary>
			/// Adopts an existing helper without creating one.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32772)]
			public LOCALGROUP_USERS_INFO_0(Adapter adapter, LOCALGROUP_USERS_INFO_0Helper _obj)
			{
				_helper_struct = _obj;
			}

			/// <summary>
			/// The copy is shallow, so it shares _helper_struct and the cached address fields with
			/// the original.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override String ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

	}
}
