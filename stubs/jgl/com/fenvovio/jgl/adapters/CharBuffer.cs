// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
using System.Collections.Generic;

namespace com.fenvovio.jgl.adapters
{
	/// <summary>A growable sequence of chars; its elements come out as java.lang.Character objects.</summary>
	[System.Serializable]
	public class CharBuffer : ArrayAdapter
	{
		private readonly List<char> items;

		public CharBuffer()
		{
			items = new List<char>();
		}

		public CharBuffer(char[] array)
		{
			items = new List<char>(array);
		}

		public virtual char[] get() => items.ToArray();

		public override int size() => items.Count;

		public override int maxSize() => int.MaxValue;

		public override object at(int index)
		{
			checkIndex(index);
			return new java.lang.Character(items[index]);
		}

		public override void put(int index, object @object)
		{
			checkIndex(index);
			items[index] = ((java.lang.Character)@object).charValue();
		}

		public override object clone() => new CharBuffer(items.ToArray());

		public override object add(object @object)
		{
			items.Add(((java.lang.Character)@object).charValue());
			return null;
		}

		public override void pushBack(object @object) => add(@object);

		public override void clear() => items.Clear();

		public virtual int count(char value)
		{
			int n = 0;
			foreach (char c in items)
			{
				if (c == value)
				{
					n++;
				}
			}
			return n;
		}

		public virtual bool contains(char value) => items.Contains(value);
	}
}
