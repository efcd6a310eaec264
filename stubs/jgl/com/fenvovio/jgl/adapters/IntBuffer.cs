// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
using System.Collections.Generic;

namespace com.fenvovio.jgl.adapters
{
	/// <summary>A growable sequence of ints; its elements come out as java.lang.Integer objects.</summary>
	[System.Serializable]
	public class IntBuffer : ArrayAdapter
	{
		private readonly List<int> items;

		public IntBuffer()
		{
			items = new List<int>();
		}

		public IntBuffer(int[] array)
		{
			items = new List<int>(array);
		}

		/// <summary>The ints held, as a new native array.</summary>
		public virtual int[] get() => items.ToArray();

		public override int size() => items.Count;

		public override int maxSize() => int.MaxValue;

		public override object at(int index)
		{
			checkIndex(index);
			return new java.lang.Integer(items[index]);
		}

		public override void put(int index, object @object)
		{
			checkIndex(index);
			items[index] = ((java.lang.Number)@object).intValue();
		}

		public override object clone() => new IntBuffer(items.ToArray());

		public override object add(object @object)
		{
			items.Add(((java.lang.Number)@object).intValue());
			return null;
		}

		public virtual void add(int value) => items.Add(value);

		public override void pushBack(object @object) => add(@object);

		public override void clear() => items.Clear();
	}
}
