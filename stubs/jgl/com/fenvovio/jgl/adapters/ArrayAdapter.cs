// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.adapters
{
	/// <summary>A sequence that views a native array: reads and writes go to the array itself, which
	/// keeps its size, so adding or removing elements is refused.</summary>
	[System.Serializable]
	public abstract class ArrayAdapter : Sequence
	{
		public abstract int size();

		public abstract object at(int index);

		public abstract void put(int index, object @object);

		public abstract object clone();

		public new object MemberwiseClone() => clone();

		public virtual bool isEmpty() => size() == 0;

		public virtual int maxSize() => size();

		public virtual java.util.Enumeration elements() => new ArrayIterator(this, 0);

		public virtual ForwardIterator start() => new ArrayIterator(this, 0);

		public virtual ForwardIterator finish() => new ArrayIterator(this, size());

		public virtual object front() => at(0);

		public virtual object back() => at(size() - 1);

		public virtual int indexOf(object @object) => indexOf(0, size(), @object);

		public virtual int indexOf(int first, int last, object @object)
		{
			for (int i = first; i < last; i++)
			{
				if (Equals(at(i), @object))
				{
					return i;
				}
			}
			return -1;
		}

		public virtual bool contains(object @object) => indexOf(@object) != -1;

		public virtual int count(object @object) => count(0, size(), @object);

		public virtual int count(int first, int last, object @object)
		{
			int n = 0;
			for (int i = first; i < last; i++)
			{
				if (Equals(at(i), @object))
				{
					n++;
				}
			}
			return n;
		}

		public virtual int replace(object oldValue, object newValue) => replace(0, size(), oldValue, newValue);

		public virtual int replace(int first, int last, object oldValue, object newValue)
		{
			int n = 0;
			for (int i = first; i < last; i++)
			{
				if (Equals(at(i), oldValue))
				{
					put(i, newValue);
					n++;
				}
			}
			return n;
		}

		public virtual object add(object @object) => throw fixedSize();

		public virtual void clear() => throw fixedSize();

		public virtual void pushFront(object @object) => throw fixedSize();

		public virtual object popFront() => throw fixedSize();

		public virtual void pushBack(object @object) => throw fixedSize();

		public virtual object popBack() => throw fixedSize();

		public virtual int remove(object @object) => throw fixedSize();

		public virtual int remove(object @object, int count) => throw fixedSize();

		public virtual int remove(int first, int last, object @object) => throw fixedSize();

		public virtual object remove(java.util.Enumeration pos) => throw fixedSize();

		public virtual int remove(java.util.Enumeration first, java.util.Enumeration last) => throw fixedSize();

		public override string ToString()
		{
			string[] texts = new string[size()];
			for (int i = 0; i < texts.Length; i++)
			{
				texts[i] = "" + at(i);
			}
			return GetType().Name + "( " + string.Join(", ", texts) + " )";
		}

		/// <summary>Throws unless the index is within the array.</summary>
		protected void checkIndex(int index)
		{
			if (index < 0 || index >= size())
			{
				throw new java.lang.IndexOutOfBoundsException("Attempt to access index " + index + " when valid range is 0.." + (size() - 1));
			}
		}

		private static System.Exception fixedSize() => new java.lang.UnsupportedOperationException("The size of a native array cannot change");
	}
}
