/*
 * Keeps a rectangle's four public int edges and a sequential helper object in step for marshaling.
 * getUrtStruct copies left, top, right and bottom into the helper, and copyToJavaStruct copies a
 * given helper into both the helper and the public fields. getAddr pins the helper so native code
 * can use its address until the finalizer frees the pin. toJavaStruct turns either a helper or a
 * native pointer into a Rect with its public fields filled.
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
	[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[JavaStruct("com.ms.directX.Rect+RectHelper")]
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class Rect : IJavaStruct
	{
		public int left;

		public int top;

		public int right;

		public int bottom;

		[EditorBrowsable(EditorBrowsableState.Never)]
		[NonSerialized]
		[JavaFlags(32898)]
		private RectHelper _helper_struct;

		/// <summary>
		/// Guard flag: set to 1 for the length of a copy and back to 0 after it, so a copy that
		/// finds 1 does nothing.
		/// </summary>
		[JavaFlags(32898)]
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private int _status_field;

		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32898)]
		private IntPtr _addr_of_struct_fld;

		[JavaFlags(32898)]
		[NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private GCHandle _gc_handle_fld;

		/// <summary>
		/// Native layout follows declaration order, left, top, right, bottom: four 4-byte ints with
		/// no padding, 16 bytes in all.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32809)]
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
		public class RectHelper
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			[MarshalAs(UnmanagedType.I4)]
			public int left;

			[MarshalAs(UnmanagedType.I4)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public int top;

			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			[JavaFlags(32769)]
			public int right;

			[JavaFlags(32769)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			[MarshalAs(UnmanagedType.I4)]
			public int bottom;
		}

		/// <summary>
		/// initStructHelper is virtual, so a subclass override runs here with the freshly created
		/// helper.
		/// </summary>
		public Rect()
		{
			_helper_struct = new RectHelper();
			_status_field = 0;
			initStructHelper(_helper_struct);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public Rect(RectHelper _obj)
		{
			_helper_struct = _obj;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void copyToJavaStruct(object _new_data)
		{
			// Anything but a RectHelper is rejected; a valid one only has its values copied, so
			// this Rect keeps its own helper object and any address already pinned by getAddr
			// stays the same.
			if (!(_new_data is RectHelper))
			{
				throw new IllegalArgumentException("_new_data doesn't match with com.ms.directX.Rect+RectHelper");
			}
			if (_status_field == 0)
			{
				_status_field = 1;
				RectHelper helper = (RectHelper)_new_data;
				_helper_struct.bottom = helper.bottom;
				_helper_struct.left = helper.left;
				_helper_struct.right = helper.right;
				_helper_struct.top = helper.top;
				bottom = _helper_struct.bottom;
				left = _helper_struct.left;
				right = _helper_struct.right;
				top = _helper_struct.top;
				_status_field = 0;
			}
		}

		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IntPtr getAddr()
		{
			// Pins the helper on the first call and keeps it pinned until this rect is finalized;
			// later calls write into the same address.
			if (_addr_of_struct_fld.Equals(IntPtr.Zero))
			{
				_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
				_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
			}
			Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, fDeleteOld: false);
			return _addr_of_struct_fld;
		}

		/// <summary>
		/// Releasing the pin lets the helper move or be collected, so a pointer obtained from
		/// getAddr must not be used after this Rect is gone.
		/// </summary>
		~Rect()
		{
			if (_gc_handle_fld.IsAllocated)
			{
				_gc_handle_fld.Free();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual object getUrtStruct()
		{
			if (_status_field == 0)
			{
				_status_field = 1;
				_helper_struct.bottom = bottom;
				_helper_struct.left = left;
				_helper_struct.right = right;
				_helper_struct.top = top;
				_status_field = 0;
			}
			return _helper_struct;
		}

		[JavaFlags(32772)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void initStructHelper(object _struct_helper)
		{
			_helper_struct = (RectHelper)_struct_helper;
		}

		[JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static object toJavaStruct(object _obj)
		{
			if (_obj == null)
			{
				return null;
			}
			// An IntPtr argument is read from native memory into a new helper through ptrToStruct;
			// any other argument is cast to RectHelper. The following call copies that helper onto
			// itself and into the public fields, so the returned Rect starts with matching values.
			Rect jObj = new Rect((RectHelper)(!(_obj is IntPtr) ? _obj : JavaStructMarshalHelper.ptrToStruct(Class.FromType(typeof(Rect)), (IntPtr)_obj)));
			jObj.copyToJavaStruct(jObj._helper_struct);
			return jObj;
		}
	}
}
