// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
using System.Collections.Generic;

namespace com.fenvovio.jgl
{
	/// <summary>A sequence kept in one growable block, reached by index.</summary>
	[System.Serializable]
	public class Array : Sequence, System.ICloneable
	{
		internal List<object> items;

		public Array()
		{
			items = new List<object>();
		}

		/// <summary>An array of size null elements.</summary>
		public Array(int size) : this(size, null)
		{
		}

		/// <summary>An array of size copies of one object.</summary>
		public Array(int size, object @object)
		{
			if (size < 0)
			{
				throw new java.lang.IllegalArgumentException("Attempt to create an Array with a negative size");
			}
			items = new List<object>(size);
			for (int i = 0; i < size; i++)
			{
				items.Add(@object);
			}
		}

		public Array(object[] array)
		{
			items = new List<object>(array);
		}

		public Array(Array array)
		{
			items = new List<object>(array.items);
		}

		public virtual int size()
		{
			return items.Count;
		}

		public virtual bool isEmpty()
		{
			return items.Count == 0;
		}

		public virtual int maxSize()
		{
			return int.MaxValue;
		}

		public virtual object add(object @object)
		{
			items.Add(@object);
			return null;
		}

		public virtual void clear()
		{
			items.Clear();
		}

		public virtual object clone()
		{
			return new Array(this);
		}

		public new object MemberwiseClone()
		{
			return clone();
		}

		/// <summary>System.ICloneable's name for clone(), as J# gives a cloneable class.</summary>
		object System.ICloneable.Clone()
		{
			return clone();
		}

		public virtual java.util.Enumeration elements()
		{
			return new ArrayIterator(this, 0);
		}

		public virtual ForwardIterator start()
		{
			return new ArrayIterator(this, 0);
		}

		public virtual ForwardIterator finish()
		{
			return new ArrayIterator(this, items.Count);
		}

		public virtual ArrayIterator begin()
		{
			return new ArrayIterator(this, 0);
		}

		public virtual ArrayIterator end()
		{
			return new ArrayIterator(this, items.Count);
		}

		public virtual object at(int index)
		{
			checkIndex(index);
			return items[index];
		}

		public virtual void put(int index, object @object)
		{
			checkIndex(index);
			items[index] = @object;
		}

		public virtual object front()
		{
			return at(0);
		}

		public virtual object back()
		{
			return at(items.Count - 1);
		}

		public virtual void pushFront(object @object)
		{
			items.Insert(0, @object);
		}

		public virtual object popFront()
		{
			object first = at(0);
			items.RemoveAt(0);
			return first;
		}

		public virtual void pushBack(object @object)
		{
			items.Add(@object);
		}

		public virtual object popBack()
		{
			object last = at(items.Count - 1);
			items.RemoveAt(items.Count - 1);
			return last;
		}

		public virtual int indexOf(object @object)
		{
			return indexOf(0, items.Count, @object);
		}

		/// <summary>The index of the first element equal to the object in [first, last), or -1.</summary>
		public virtual int indexOf(int first, int last, object @object)
		{
			for (int i = first; i < last; i++)
			{
				if (Equals(items[i], @object))
				{
					return i;
				}
			}
			return -1;
		}

		public virtual bool contains(object @object)
		{
			return indexOf(@object) != -1;
		}

		public virtual int count(object @object)
		{
			return count(0, items.Count, @object);
		}

		/// <summary>How many elements in [first, last) equal the object.</summary>
		public virtual int count(int first, int last, object @object)
		{
			int n = 0;
			for (int i = first; i < last; i++)
			{
				if (Equals(items[i], @object))
				{
					n++;
				}
			}
			return n;
		}

		public virtual int replace(object oldValue, object newValue)
		{
			return replace(0, items.Count, oldValue, newValue);
		}

		/// <summary>Replaces the elements in [first, last) that equal oldValue and says how many.</summary>
		public virtual int replace(int first, int last, object oldValue, object newValue)
		{
			int n = 0;
			for (int i = first; i < last; i++)
			{
				if (Equals(items[i], oldValue))
				{
					items[i] = newValue;
					n++;
				}
			}
			return n;
		}

		/// <summary>Removes every element equal to the object and says how many went.</summary>
		public virtual int remove(object @object)
		{
			return remove(@object, int.MaxValue);
		}

		/// <summary>Removes at most count elements equal to the object, the first ones, and says how many went.</summary>
		public virtual int remove(object @object, int count)
		{
			int n = 0;
			for (int i = 0; i < items.Count && n < count;)
			{
				if (Equals(items[i], @object))
				{
					items.RemoveAt(i);
					n++;
				}
				else
				{
					i++;
				}
			}
			return n;
		}

		/// <summary>Removes the elements in [first, last) that equal the object and says how many went.</summary>
		public virtual int remove(int first, int last, object @object)
		{
			int n = 0;
			for (int i = last - 1; i >= first; i--)
			{
				if (Equals(items[i], @object))
				{
					items.RemoveAt(i);
					n++;
				}
			}
			return n;
		}

		/// <summary>Removes the element at the index and returns it.</summary>
		public virtual object remove(int index)
		{
			object removed = at(index);
			items.RemoveAt(index);
			return removed;
		}

		public virtual object remove(java.util.Enumeration pos)
		{
			return remove(indexOf(pos));
		}

		public virtual int remove(java.util.Enumeration first, java.util.Enumeration last)
		{
			return remove(indexOf(first), indexOf(last) - 1);
		}

		/// <summary>Removes the elements from first to last, both included, and says how many went.</summary>
		public virtual int remove(int first, int last)
		{
			if (last < first)
			{
				return 0;
			}
			checkIndex(first);
			checkIndex(last);
			items.RemoveRange(first, last - first + 1);
			return last - first + 1;
		}

		/// <summary>Becomes a copy of the other array.</summary>
		public virtual void copy(Array array)
		{
			if (array != this)
			{
				items = new List<object>(array.items);
			}
		}

		/// <summary>True when both arrays hold equal elements in the same order.</summary>
		public virtual bool equals(Array array)
		{
			if (array == null || array.items.Count != items.Count)
			{
				return false;
			}
			for (int i = 0; i < items.Count; i++)
			{
				if (!Equals(items[i], array.items[i]))
				{
					return false;
				}
			}
			return true;
		}

		public virtual void trimToSize()
		{
			items.TrimExcess();
		}

		/// <summary>Grows the array with null elements, or cuts it, to the size.</summary>
		public virtual void setSize(int newSize)
		{
			if (newSize < items.Count)
			{
				items.RemoveRange(newSize, items.Count - newSize);
			}
			while (items.Count < newSize)
			{
				items.Add(null);
			}
		}

		public virtual void insert(int index, object @object)
		{
			if (index < 0 || index > items.Count)
			{
				throw new java.lang.IndexOutOfBoundsException("Attempt to insert at index " + index + " when valid range is 0.." + items.Count);
			}
			items.Insert(index, @object);
		}

		public virtual ArrayIterator insert(ArrayIterator pos, object @object)
		{
			insert(pos.index(), @object);
			return new ArrayIterator(this, pos.index());
		}

		/// <summary>Copies the elements into a plain array.</summary>
		public virtual void copyTo(object[] array)
		{
			items.CopyTo(0, array, 0, System.Math.Min(array.Length, items.Count));
		}

		public override string ToString()
		{
			return "Array( " + string.Join(", ", items) + " )";
		}

		private int indexOf(java.util.Enumeration pos)
		{
			ArrayIterator iterator = (ArrayIterator)pos;
			if (iterator.array != this)
			{
				throw new java.lang.IllegalArgumentException("Enumeration not for this Array");
			}
			return iterator.index();
		}

		private void checkIndex(int index)
		{
			if (index < 0 || index >= items.Count)
			{
				throw new java.lang.IndexOutOfBoundsException("Attempt to access index " + index + " when valid range is 0.." + (items.Count - 1));
			}
		}
	}
}
