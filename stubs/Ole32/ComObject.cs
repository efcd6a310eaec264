// Part of the ole32 structured storage stand-in: hands a managed storage, stream or enumerator to callers as a COM
// object of its own (a System.__ComObject), so that they cast it to their ComImport interface by QueryInterface and
// Marshal.ReleaseComObject it. Its interface pointer is a block of two words, an IUnknown of its own in front of the
// runtime's COM callable wrapper, so the last Release closes the object as ole32's last Release does.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Ole32
{
	internal static class ComObject
	{
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		private delegate int QueryInterfaceFunction(IntPtr self, ref Guid iid, IntPtr ppv);

		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		private delegate uint ReferenceFunction(IntPtr self);

		private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
		private static readonly QueryInterfaceFunction queryInterface = QueryInterface;
		private static readonly ReferenceFunction addRef = AddRef;
		private static readonly ReferenceFunction release = Release;
		private static readonly Dictionary<IntPtr, Entry> live = new Dictionary<IntPtr, Entry>();

		private class Entry
		{
			public object target;
			public Guid iid;
			public IntPtr vtable;
			public int count;
		}

		/// <summary>An interface pointer (one reference, the caller's) to target as its COM interface type.</summary>
		public static IntPtr Wrap(object target, Type type)
		{
			// The runtime's own reference is given back at once: the object is kept alive by the live table until the
			// last Release of the block, and the runtime frees its wrapper only once the object is collected.
			IntPtr ccw = onOwnThread(delegate { IntPtr pointer = Marshal.GetComInterfaceForObject(target, type); Marshal.Release(pointer); return pointer; });
			int slots = 3 + type.GetMethods().Length;
			IntPtr ccwVtable = Marshal.ReadIntPtr(ccw);
			IntPtr vtable = Marshal.AllocHGlobal(slots * IntPtr.Size);
			for (int i = 3; i < slots; i++)
			{
				Marshal.WriteIntPtr(vtable, i * IntPtr.Size, Marshal.ReadIntPtr(ccwVtable, i * IntPtr.Size));
			}
			Marshal.WriteIntPtr(vtable, 0, Marshal.GetFunctionPointerForDelegate(queryInterface));
			Marshal.WriteIntPtr(vtable, IntPtr.Size, Marshal.GetFunctionPointerForDelegate(addRef));
			Marshal.WriteIntPtr(vtable, 2 * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(release));
			IntPtr block = Marshal.AllocHGlobal(2 * IntPtr.Size);
			Marshal.WriteIntPtr(block, vtable);
			Marshal.WriteIntPtr(block, IntPtr.Size, Marshal.ReadIntPtr(ccw, IntPtr.Size));
			Entry entry = new Entry();
			entry.target = target;
			entry.iid = type.GUID;
			entry.vtable = vtable;
			entry.count = 1;
			lock (live)
			{
				live[block] = entry;
			}
			return block;
		}

		/// <summary>The COM object (runtime callable wrapper) standing for target.</summary>
		public static object NewObject(object target, Type type)
		{
			IntPtr block = Wrap(target, type);
			object comObject = onOwnThread(delegate { return Marshal.GetObjectForIUnknown(block); });
			Marshal.Release(block);
			return comObject;
		}

		/// <summary>
		/// Mono leaves a handle to the object on the stack of the thread that asks for its COM interface or COM object
		/// (unloading the object's AppDomain then aborts the process): those two calls run on a thread that ends.
		/// </summary>
		private static T onOwnThread<T>(Func<T> work)
		{
			T result = default(T);
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				try
				{
					result = work();
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			thread.Start();
			thread.Join();
			if (error != null)
			{
				throw error;
			}
			return result;
		}

		/// <summary>The managed object behind an interface pointer that Wrap made, or null.</summary>
		public static object Target(IntPtr pointer)
		{
			Entry entry;
			lock (live)
			{
				return live.TryGetValue(pointer, out entry) ? entry.target : null;
			}
		}

		private static int QueryInterface(IntPtr self, ref Guid iid, IntPtr ppv)
		{
			Entry entry;
			lock (live)
			{
				live.TryGetValue(self, out entry);
			}
			if (entry == null || (iid != IID_IUnknown && iid != entry.iid))
			{
				Marshal.WriteIntPtr(ppv, IntPtr.Zero);
				return unchecked((int) 0x80004002); // E_NOINTERFACE
			}
			AddRef(self);
			Marshal.WriteIntPtr(ppv, self);
			return 0;
		}

		private static uint AddRef(IntPtr self)
		{
			lock (live)
			{
				return (uint) ++live[self].count;
			}
		}

		private static uint Release(IntPtr self)
		{
			Entry entry;
			lock (live)
			{
				entry = live[self];
				if (--entry.count > 0)
				{
					return (uint) entry.count;
				}
				live.Remove(self);
			}
			Marshal.FreeHGlobal(entry.vtable);
			Marshal.FreeHGlobal(self);
			IDisposable disposable = entry.target as IDisposable;
			try
			{
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			catch (Exception)
			{
				// Release answers only a count, as ole32's does; no exception may cross back into the caller's COM call.
			}
			return 0;
		}
	}
}
