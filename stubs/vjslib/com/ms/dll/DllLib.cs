// Stand-in for the J# runtime (com.ms.dll), written for this project: native memory and structures.
// A native pointer is an int in J#; here it is a key into a table of the blocks this class allocated,
// since a 64-bit address does not fit an int.
namespace com.ms.dll
{
	public class DllLib
	{
		private static readonly System.Collections.Generic.Dictionary<int, System.IntPtr> blocks = new System.Collections.Generic.Dictionary<int, System.IntPtr>();

		private static int lastBlock;

		/// <summary>The address that a pointer of this class stands for.</summary>
		public static System.IntPtr toIntPtr(int ptr)
		{
			lock (blocks)
			{
				System.IntPtr address;
				if (!blocks.TryGetValue(ptr, out address))
				{
					throw new java.lang.IllegalArgumentException("Unknown native pointer " + ptr);
				}
				return address;
			}
		}

		public static int allocHGlobal(int size)
		{
			System.IntPtr address = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
			lock (blocks)
			{
				blocks[++lastBlock] = address;
				return lastBlock;
			}
		}

		public static void freeHGlobal(int ptr)
		{
			if (ptr == 0)
			{
				return; // as Marshal.FreeHGlobal of a null pointer: nothing to free
			}
			System.IntPtr address = toIntPtr(ptr);
			lock (blocks)
			{
				blocks.Remove(ptr);
			}
			System.Runtime.InteropServices.Marshal.FreeHGlobal(address);
		}

		/// <summary>The error code of the last failing Win32 call.</summary>
		public static int getLastWin32Error()
		{
			return global::com.ms.win32.Kernel32.GetLastError();
		}

		/// <summary>The native size of a structure class.</summary>
		public static int sizeOf(java.lang.Class structClass)
		{
			return System.Runtime.InteropServices.Marshal.SizeOf(nativeType(java.lang.Class.ToType(structClass)));
		}

		/// <summary>The native address of a rooted callback (Root.alloc of a Callback): the function pointer of its
		/// delegate, which the root keeps alive.</summary>
		public static int addrOf(int root)
		{
			object o = Root.get(root);
			Callback callback = o as Callback;
			if (callback == null)
			{
				throw new java.lang.IllegalArgumentException("not a rooted callback");
			}
			System.Delegate d = callback.createCallbackHelper();
			Root.put(root, d);
			return (int)System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(d).ToInt64();
		}

		/// <summary>The native size of a structure object.</summary>
		public static int sizeOf(object structure)
		{
			return System.Runtime.InteropServices.Marshal.SizeOf(nativeType(structure.GetType()));
		}

		/// <summary>The type laid out in native memory: a @struct class's helper (its JavaStruct attribute), else the type itself.</summary>
		private static System.Type nativeType(System.Type type)
		{
			object[] attributes = type.GetCustomAttributes(typeof(global::com.ms.vjsharp.cor.JavaStructAttribute), false);
			return attributes.Length == 0 ? type : type.Assembly.GetType(((global::com.ms.vjsharp.cor.JavaStructAttribute)attributes[0]).HelperClassName, true);
		}

		/// <summary>A structure read from native memory; a @struct class is built from its helper.</summary>
		public static object ptrToStruct(java.lang.Class structClass, int ptr)
		{
			System.Type type = java.lang.Class.ToType(structClass);
			if (typeof(global::com.ms.vjsharp.@struct.IJavaStruct).IsAssignableFrom(type))
			{
				return type.GetMethod("toJavaStruct", new System.Type[] { typeof(object) }).Invoke(null, new object[] { toIntPtr(ptr) });
			}
			return System.Runtime.InteropServices.Marshal.PtrToStructure(toIntPtr(ptr), type);
		}

		/// <summary>Copies <paramref name="length"/> bytes of native memory into the array at <paramref name="offset"/>.</summary>
		public static void copy(int source, sbyte[] destination, int offset, int length)
		{
			byte[] bytes = new byte[length];
			System.Runtime.InteropServices.Marshal.Copy(toIntPtr(source), bytes, 0, length);
			System.Buffer.BlockCopy(bytes, 0, destination, offset, length);
		}

		/// <summary>Copies <paramref name="length"/> bytes of the array from <paramref name="offset"/> into native memory.</summary>
		public static void copy(sbyte[] source, int offset, int destination, int length)
		{
			byte[] bytes = new byte[length];
			System.Buffer.BlockCopy(source, offset, bytes, 0, length);
			System.Runtime.InteropServices.Marshal.Copy(bytes, 0, toIntPtr(destination), length);
		}

		/// <summary>Writes a structure (a @struct class through its native helper) into native memory at <paramref name="offset"/>.</summary>
		public static void copy(object structure, int offset, int destination, int length)
		{
			object native = structure is global::com.ms.vjsharp.@struct.IJavaStruct ? ((global::com.ms.vjsharp.@struct.IJavaStruct)structure).getUrtStruct() : structure;
			System.Runtime.InteropServices.Marshal.StructureToPtr(native, System.IntPtr.Add(toIntPtr(destination), offset), false);
		}

		public static int read4(int ptr)
		{
			return System.Runtime.InteropServices.Marshal.ReadInt32(toIntPtr(ptr));
		}

		public static int read4(int ptr, int offset)
		{
			return System.Runtime.InteropServices.Marshal.ReadInt32(toIntPtr(ptr), offset);
		}

		public static void write4(int ptr, int value)
		{
			System.Runtime.InteropServices.Marshal.WriteInt32(toIntPtr(ptr), value);
		}

		public static void write4(int ptr, int offset, int value)
		{
			System.Runtime.InteropServices.Marshal.WriteInt32(toIntPtr(ptr), offset, value);
		}

		/// <summary>The string as ANSI characters with a terminating zero in new native memory (freed with freeHGlobal).</summary>
		/// <summary>The NUL-ended string of UTF-16 characters that the pointer's block holds.</summary>
		public static string ptrToString(int ptr)
		{
			return System.Runtime.InteropServices.Marshal.PtrToStringUni(toIntPtr(ptr));
		}

		/// <summary>A copy of the string in a new block, as NUL-ended UTF-16 characters.</summary>
		public static int stringToHGlobalUni(string s)
		{
			System.IntPtr address = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(s);
			lock (blocks)
			{
				blocks[++lastBlock] = address;
				return lastBlock;
			}
		}

		public static long read8(int ptr, int offset)
		{
			return System.Runtime.InteropServices.Marshal.ReadInt64(toIntPtr(ptr), offset);
		}

		public static int stringToHGlobalAnsi(string s)
		{
			System.IntPtr address = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s);
			lock (blocks)
			{
				blocks[++lastBlock] = address;
				return lastBlock;
			}
		}

		/// <summary>A structure read from native memory; the flag of the three-argument form is not used here.</summary>
		public static object ptrToStruct(java.lang.Class structClass, int ptr, bool ignored)
		{
			return System.Runtime.InteropServices.Marshal.PtrToStructure(toIntPtr(ptr), java.lang.Class.ToType(structClass));
		}

		/// <summary>
		/// Copies a structure between the object and the memory it was read from; structures are read
		/// into new objects here, so nothing ties the two and nothing is copied.
		/// </summary>
		public static void propagateStructFields(object structure, bool fromNative)
		{
		}

		/// <summary>The NUL-ended string of ANSI characters that the pointer's block holds.</summary>
		public static string ptrToStringAnsi(int ptr)
		{
			return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(toIntPtr(ptr));
		}

		/// <summary>The offset of the field in the native layout of the structure (its helper class where it has one).</summary>
		public static int offsetOf(java.lang.Class structClass, string field)
		{
			System.Type type = java.lang.Class.ToType(structClass);
			object[] attributes = type.GetCustomAttributes(typeof(global::com.ms.vjsharp.cor.JavaStructAttribute), false);
			if (attributes.Length > 0)
			{
				type = type.Assembly.GetType(((global::com.ms.vjsharp.cor.JavaStructAttribute)attributes[0]).HelperClassName, true);
			}
			return System.Runtime.InteropServices.Marshal.OffsetOf(type, field).ToInt32();
		}

		public static void write2(int ptr, int offset, short value)
		{
			System.Runtime.InteropServices.Marshal.WriteInt16(toIntPtr(ptr), offset, value);
		}

		public static void write1(int ptr, int offset, sbyte value)
		{
			System.Runtime.InteropServices.Marshal.WriteByte(toIntPtr(ptr), offset, (byte)value);
		}

		public static short read2(int ptr, int offset)
		{
			return System.Runtime.InteropServices.Marshal.ReadInt16(toIntPtr(ptr), offset);
		}

		public static sbyte read1(int ptr, int offset)
		{
			return (sbyte)System.Runtime.InteropServices.Marshal.ReadByte(toIntPtr(ptr), offset);
		}
	}
}
