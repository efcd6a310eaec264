/*
 * Growable byte buffer whose backing arrays come from, and go back to, a shared static pool.
 * ByteArrayManager keeps handed-back arrays in a list sorted by length, each behind a weak
 * reference so the garbage collector can still reclaim it; allocateByteArray takes the shortest
 * live array long enough or creates a new one. ManagedByteArray keeps a logical length within a
 * capacity that grows by doubling, returns the old array to the pool whenever it grows, shrinks to
 * zero or is released, and asserts it has not been released before other use.
 */
using System;
using System.Runtime.CompilerServices;
namespace com.renvonix.utils
{
	public sealed class ManagedByteArray
	{
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class ByteArrayManager
		{
			[com.ms.vjsharp.cor.JavaFlags(32778), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private static java.lang.Class managerClass = java.lang.Class.FromType(typeof(ByteArrayManager));
			private static readonly com.fenvovio.jgl.SList freeList = new com.fenvovio.jgl.SList();
			/// <summary>
			/// totalAllocated and currentAllocated rise for each newly created array; onChange
			/// lowers currentAllocated and currentAllocatedSize and raises totalCollected for each
			/// reclaimed holder it drops.
			/// </summary>
			private static int totalAllocated;
			private static int totalCollected;
			private static int currentAllocated;
			private static int currentAllocatedSize;
			private static int logCounter;
			[MethodImpl(MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaFlags(40)]
			public static sbyte[] allocateByteArray(int minLength)
			{
				// Locks on managerClass as well as the method lock; both must guard the shared static state.
				object classLock = managerClass;
				System.Threading.Monitor.Enter(classLock);
				try
				{
					// Zero-length requests share one empty array, which cacheByteArray refuses, so
					// it never enters the pool.
					if (minLength == 0)
					{
						return ManagedByteArray.EMPTY_BYTE_ARRAY;
					}
					sbyte[] byteArray = null;
					// The list is sorted ascending, so the first live match is the shortest pooled
					// array that fits. A reused array may be longer than asked and still holds the
					// bytes it had before.
					for (com.fenvovio.jgl.SListIterator it = freeList.begin(); !it.atEnd(); it.advance())
					{
						com.renvonix.utils.ManagedByteArray.ByteArrayHolder holder = (com.renvonix.utils.ManagedByteArray.ByteArrayHolder) it.get();
						if (holder.length >= minLength)
						{
							byteArray = holder.getByteArray();
							// A holder whose array was reclaimed yields null and is passed over
							// here; onChange removes it later.
							if (byteArray != null)
							{
								freeList.remove(it);
								break;
							}
						}
					}
					if (byteArray == null)
					{
						int size = minLength;
						if (size < 0)
						{
							throw new java.lang.NegativeArraySizeException();
						}
						byteArray = new sbyte[size];
						ManagedByteArray.ByteArrayManager.totalAllocated++;
						ManagedByteArray.ByteArrayManager.currentAllocated++;
						ManagedByteArray.ByteArrayManager.currentAllocatedSize += byteArray.Length;
					}
					ManagedByteArray.ByteArrayManager.onChange();
					return byteArray;
				}
				finally
				{
					System.Threading.Monitor.Exit(classLock);
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaFlags(40)]
			public static void cacheByteArray(sbyte[] byteArray)
			{
				object classLock = managerClass;
				System.Threading.Monitor.Enter(classLock);
				try
				{
					if (byteArray.Length == 0)
					{
						return;
					}
					bool inserted = false;
					for (com.fenvovio.jgl.SListIterator it = freeList.begin(); !it.atEnd(); it.advance())
					{
						com.renvonix.utils.ManagedByteArray.ByteArrayHolder holder = (com.renvonix.utils.ManagedByteArray.ByteArrayHolder) it.get();
						// Inserts before the first holder with a greater length, keeping the list
						// sorted; equal lengths go after existing ones, and an array longer than
						// all is appended at the end.
						if (byteArray.Length < holder.length)
						{
							freeList.insert(it, new com.renvonix.utils.ManagedByteArray.ByteArrayHolder(byteArray));
							inserted = true;
							break;
						}
					}
					if (!inserted)
					{
						freeList.add(new com.renvonix.utils.ManagedByteArray.ByteArrayHolder(byteArray));
					}
					ManagedByteArray.ByteArrayManager.onChange();
				}
				finally
				{
					System.Threading.Monitor.Exit(classLock);
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			private static void onChange()
			{
				object classLock = managerClass;
				System.Threading.Monitor.Enter(classLock);
				try
				{
					// Every 50th allocate or cache call sweeps out holders whose arrays were
					// reclaimed and subtracts them from the counters.
					if ((ManagedByteArray.ByteArrayManager.logCounter += 1) % 50 == 0)
					{
						for (com.fenvovio.jgl.SListIterator it = ManagedByteArray.ByteArrayManager.freeList.begin(); !it.atEnd(); it.advance())
						{
							com.renvonix.utils.ManagedByteArray.ByteArrayHolder holder = (com.renvonix.utils.ManagedByteArray.ByteArrayHolder) it.get();
							if (holder.getByteArray() == null)
							{
								ManagedByteArray.ByteArrayManager.freeList.remove(it);
								ManagedByteArray.ByteArrayManager.currentAllocated -= 1;
								ManagedByteArray.ByteArrayManager.totalCollected++;
								ManagedByteArray.ByteArrayManager.currentAllocatedSize -= holder.length;
							}
						}
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(classLock);
				}
			}
			private ByteArrayManager()
			{
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class ByteArrayHolder
		{
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly int length;
			private readonly com.ms.vm.WeakReference reference;
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public ByteArrayHolder(sbyte[] byteArray)
			{
				this.reference = new com.ms.vm.WeakReference(byteArray);
				this.length = byteArray.Length;
			}
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public virtual sbyte[] getByteArray()
			{
				return (sbyte[]) this.reference.getReferent();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Shared by every new or emptied instance; setLength(0) switches back to it.
		/// </summary>
		private static readonly sbyte[] EMPTY_BYTE_ARRAY = new sbyte[0];
		private const int BLOCK_SIZE = 1024;
		private const string ERROR_RELEASED = "Method cannot be called after releasing";
		/// <summary>
		/// null marks a released instance, and every other public method asserts it is not.
		/// Otherwise length is at most capacity, which is at most byteArray.Length, and only the
		/// first length bytes hold data.
		/// </summary>
		private sbyte[] byteArray;
		private int capacity;
		private int length;
		public ManagedByteArray()
		{
			this.byteArray = ManagedByteArray.EMPTY_BYTE_ARRAY;
		}
		public ManagedByteArray(int length)
		{
			this.byteArray = ManagedByteArray.EMPTY_BYTE_ARRAY;
			this.setLength(length);
		}
		/// <summary>
		/// The source is copied in, not kept.
		/// </summary>
		public ManagedByteArray(sbyte[] sourceByteArray)
		{
			this.byteArray = ManagedByteArray.EMPTY_BYTE_ARRAY;
			this.setLength(sourceByteArray.Length);
			java.lang.System.arraycopy(sourceByteArray, 0, this.byteArray, 0, sourceByteArray.Length);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte[] getByteArray()
		{
			int notReleased;
			if (this.byteArray == null)
			{
				notReleased = 0;
			}
			else
			{
				notReleased = 1;
			}
			com.renvonix.utils.ErrorHandling.assert(notReleased != 0, "Method cannot be called after releasing");
			return this.byteArray;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public int getLength()
		{
			int notReleased;
			if (this.byteArray == null)
			{
				notReleased = 0;
			}
			else
			{
				notReleased = 1;
			}
			com.renvonix.utils.ErrorHandling.assert(notReleased != 0, "Method cannot be called after releasing");
			return this.length;
		}
		[MethodImpl(MethodImplOptions.Synchronized), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public void readFully(java.io.InputStream fromStream, int length)
		{
			int notReleased;
			if (this.byteArray == null)
			{
				notReleased = 0;
			}
			else
			{
				notReleased = 1;
			}
			com.renvonix.utils.ErrorHandling.assert(notReleased != 0, "Method cannot be called after releasing");
			// Grows first and reads straight into the new region, looping because a read may
			// return fewer bytes. At end of stream the length returns to its earlier value,
			// discarding the partial bytes, and IOException is thrown.
			int lengthBefore = this.length;
			int lengthAfter = lengthBefore + length;
			this.setLength(lengthAfter);
			for (int position = lengthBefore; position != lengthAfter; )
			{
				int readCount = fromStream.read(this.byteArray, position, lengthAfter - position);
				if (readCount == -1)
				{
					this.setLength(lengthBefore);
					throw new java.io.IOException("EOF");
				}
				position += readCount;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void release()
		{
			if (this.byteArray != null)
			{
				com.renvonix.utils.ManagedByteArray.ByteArrayManager.cacheByteArray(this.byteArray);
				this.byteArray = null;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setLength(int requiredLength)
		{
			int notReleased;
			if (this.byteArray == null)
			{
				notReleased = 0;
			}
			else
			{
				notReleased = 1;
			}
			com.renvonix.utils.ErrorHandling.assert(notReleased != 0, "Method cannot be called after releasing");
			// Zero hands the array back and clears capacity as well, so the next growth starts
			// again from 1024.
			if (requiredLength == 0)
			{
				com.renvonix.utils.ManagedByteArray.ByteArrayManager.cacheByteArray(this.byteArray);
				this.byteArray = ManagedByteArray.EMPTY_BYTE_ARRAY;
				this.capacity = (this.length = 0);
			}
			else
			{
				// A smaller nonzero length keeps the array and capacity and only lowers length.
				if (requiredLength > this.capacity)
				{
					// Growth starts from the larger of the current array length and 1024 and
					// doubles until the request fits: empty with 3000 requested goes 1024, 2048,
					// 4096.
					int newCapacity = java.lang.Math.max(this.byteArray.Length, 1024);
					while (requiredLength > newCapacity)
					{
						newCapacity *= 2;
					}
					sbyte[] newByteArray = com.renvonix.utils.ManagedByteArray.ByteArrayManager.allocateByteArray(newCapacity);
					// Only the first length bytes are carried over before the old array goes to
					// the pool; anything past them may be leftover data from a pooled array.
					java.lang.System.arraycopy(this.byteArray, 0, newByteArray, 0, this.length);
					com.renvonix.utils.ManagedByteArray.ByteArrayManager.cacheByteArray(this.byteArray);
					this.byteArray = newByteArray;
					this.capacity = newCapacity;
				}
			}
			this.length = requiredLength;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public sbyte[] toByteArray()
		{
			int notReleased;
			if (this.byteArray == null)
			{
				notReleased = 0;
			}
			else
			{
				notReleased = 1;
			}
			com.renvonix.utils.ErrorHandling.assert(notReleased != 0, "Method cannot be called after releasing");
			// Copies exactly length bytes into a fresh array, unlike getByteArray.
			int size = this.length;
			if (size < 0)
			{
				throw new java.lang.NegativeArraySizeException();
			}
			sbyte[] copy = new sbyte[size];
			java.lang.System.arraycopy(this.byteArray, 0, copy, 0, this.length);
			return copy;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
