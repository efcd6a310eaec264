// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>An index into an Array, or into a native array's adapter, moving in either direction.</summary>
	[System.Serializable]
	public class ArrayIterator : RandomAccessIterator
	{
		internal Sequence array;

		private int position;

		public ArrayIterator(Array array, int index) : this((Sequence)array, index)
		{
		}

		internal ArrayIterator(Sequence array, int index)
		{
			this.array = array;
			position = index;
		}

		public ArrayIterator(ArrayIterator iterator) : this(iterator.array, iterator.position)
		{
		}

		public virtual object clone()
		{
			return new ArrayIterator(this);
		}

		public virtual bool hasMoreElements()
		{
			return position < array.size();
		}

		public virtual object nextElement()
		{
			if (position >= array.size())
			{
				throw new java.util.NoSuchElementException("ArrayIterator");
			}
			return array.at(position++);
		}

		public virtual bool atBegin()
		{
			return position == 0;
		}

		public virtual bool atEnd()
		{
			return position == array.size();
		}

		public virtual object get()
		{
			return array.at(position);
		}

		public virtual object get(int offset)
		{
			return array.at(position + offset);
		}

		/// <summary>Writes at this position; at or past the end it appends, so copying to finish() adds.</summary>
		public virtual void put(object @object)
		{
			if (position >= array.size())
			{
				array.add(@object);
			}
			else
			{
				array.put(position, @object);
			}
		}

		public virtual void put(int offset, object @object)
		{
			array.put(position + offset, @object);
		}

		public virtual void advance()
		{
			position++;
		}

		public virtual void advance(int n)
		{
			position += n;
		}

		public virtual void retreat()
		{
			position--;
		}

		public virtual int index()
		{
			return position;
		}

		public virtual int distance(ForwardIterator iterator)
		{
			return ((ArrayIterator)iterator).position - position;
		}

		public virtual Container getContainer()
		{
			return array;
		}

		public override bool Equals(object @object)
		{
			return @object is ArrayIterator other && other.array == array && other.position == position;
		}

		public override int GetHashCode()
		{
			return position;
		}
	}
}
