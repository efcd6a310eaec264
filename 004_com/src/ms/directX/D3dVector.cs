/*
 * Mirrors a three-float vector between public fields that managed callers edit and a sequentially
 * laid out helper object that the marshaling layer reads or writes. getUrtStruct pushes x, y and z
 * into the helper, and copyToJavaStruct pulls helper values back into both the helper and the
 * public fields. getAddr pins the helper and hands out its address for native use, and the
 * finalizer releases that pin. toJavaStruct builds a vector from either a helper object or a
 * native pointer.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.@struct;
using java.lang;

namespace com.ms.directX
{
	[JavaStruct("com.ms.directX.D3dVector+D3dVectorHelper")]
	[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class D3dVector : IJavaStruct
	{
		public float x;

		public float y;

		public float z;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private D3dVectorHelper _helper_struct;

		/// <summary>
		/// Holds 1 only while a copy between the helper and x, y, z is under way; either copy
		/// method skips its work if it finds 1, and each sets it back to 0 when done.
		/// </summary>
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private int _status_field;

		[NonSerialized]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private IntPtr _addr_of_struct_fld;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private GCHandle _gc_handle_fld;

		/// <summary>
		/// Sequential layout fixes the native order as x, y, z, each a 4-byte float, so reordering
		/// these fields changes what native code reads; with Pack = 8 and only 4-byte members no
		/// padding is added, giving 12 bytes.
		/// </summary>
		[JavaFlags(32809)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
		public class D3dVectorHelper
		{
			[MarshalAs(UnmanagedType.R4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public float x;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.R4)]
			public float y;

			[MarshalAs(UnmanagedType.R4)]
			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public float z;
		}

		public D3dVector()
		{
			_helper_struct = new D3dVectorHelper();
			_status_field = 0;
			initStructHelper(_helper_struct);
		}

		/// <summary>
		/// Adopts the given helper as it is without copying its values into x, y, z; toJavaStruct
		/// follows this constructor with copyToJavaStruct to fill them.
		/// </summary>
		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public D3dVector(D3dVectorHelper _obj)
		{
			_helper_struct = _obj;
		}

		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			if (!(_new_data is D3dVectorHelper))
			{
				throw new IllegalArgumentException("_new_data doesn't match with com.ms.directX.D3dVector+D3dVectorHelper");
			}
			if (_status_field == 0)
			{
				_status_field = 1;
				D3dVectorHelper helper = (D3dVectorHelper)_new_data;
				_helper_struct.x = helper.x;
				_helper_struct.y = helper.y;
				_helper_struct.z = helper.z;
				x = _helper_struct.x;
				y = _helper_struct.y;
				z = _helper_struct.z;
				_status_field = 0;
			}
		}

		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IntPtr getAddr()
		{
			// The helper is pinned only once; later calls reuse the same address, and the handle
			// is freed when this vector is finalized.
			if (_addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
				_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
			}
			// Copies the helper's current fields, not x, y, z, into the pinned block, so call
			// getUrtStruct first if the public fields were changed.
			Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, fDeleteOld: false);
			return _addr_of_struct_fld;
		}

		~D3dVector()
		{
			if (_gc_handle_fld.IsAllocated)
			{
				_gc_handle_fld.Free();
			}
		}

		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object getUrtStruct()
		{
			if (_status_field == 0)
			{
				_status_field = 1;
				_helper_struct.x = x;
				_helper_struct.y = y;
				_helper_struct.z = z;
				_status_field = 0;
			}
			return _helper_struct;
		}

		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void initStructHelper(object _struct_helper)
		{
			_helper_struct = (D3dVectorHelper)_struct_helper;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32777)]
		public static object toJavaStruct(object _obj)
		{
			if (_obj == null)
			{
				return null;
			}
			D3dVector jObj = new D3dVector((D3dVectorHelper)(!(_obj is IntPtr) ? _obj : JavaStructMarshalHelper.ptrToStruct(Class.FromType(typeof(D3dVector)), (IntPtr)_obj)));
			jObj.copyToJavaStruct(jObj._helper_struct);
			return jObj;
		}
	}
}
