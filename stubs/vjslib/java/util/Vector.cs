// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Vector: a synchronized growable array.</summary>
	[global::System.Serializable]
	public class Vector : java.lang.Cloneable, java.io.Serializable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		protected global::System.Collections.Generic.List<object> elementData;

		public Vector() => elementData = new global::System.Collections.Generic.List<object>();

		public Vector(int initialCapacity)
		{
			if (initialCapacity < 0)
			{
				throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
			}
			elementData = new global::System.Collections.Generic.List<object>(initialCapacity);
		}

		public Vector(int initialCapacity, int capacityIncrement) : this(initialCapacity) { }

		private void check(int index, int size)
		{
			if (index < 0 || index >= size)
			{
				throw new java.lang.ArrayIndexOutOfBoundsException(index + " >= " + size);
			}
		}

		public virtual int size()
		{
			lock (this)
			{
				return elementData.Count;
			}
		}

		public virtual bool isEmpty() => size() == 0;

		public virtual int capacity()
		{
			lock (this)
			{
				return elementData.Capacity;
			}
		}

		public virtual void ensureCapacity(int minCapacity)
		{
			lock (this)
			{
				if (elementData.Capacity < minCapacity)
				{
					elementData.Capacity = minCapacity;
				}
			}
		}

		public virtual void trimToSize()
		{
			lock (this)
			{
				elementData.TrimExcess();
			}
		}

		public virtual void setSize(int newSize)
		{
			lock (this)
			{
				if (newSize < 0)
				{
					throw new java.lang.ArrayIndexOutOfBoundsException(java.lang.Integer.toString(newSize));
				}
				if (newSize < elementData.Count)
				{
					elementData.RemoveRange(newSize, elementData.Count - newSize);
				}
				while (elementData.Count < newSize)
				{
					elementData.Add(null);
				}
			}
		}

		public virtual Enumeration elements()
		{
			lock (this)
			{
				return new ListEnumeration(elementData.ToArray());
			}
		}

		public virtual Iterator iterator() => (Iterator)elements();

		public virtual bool contains(object elem) => indexOf(elem, 0) >= 0;

		public virtual int indexOf(object elem) => indexOf(elem, 0);

		public virtual int indexOf(object elem, int index)
		{
			lock (this)
			{
				for (int i = index; i < elementData.Count; i++)
				{
					if (elem == null ? elementData[i] == null : elem.Equals(elementData[i]))
					{
						return i;
					}
				}
				return -1;
			}
		}

		public virtual int lastIndexOf(object elem)
		{
			lock (this)
			{
				return lastIndexOf(elem, elementData.Count - 1);
			}
		}

		public virtual int lastIndexOf(object elem, int index)
		{
			lock (this)
			{
				for (int i = index; i >= 0; i--)
				{
					if (elem == null ? elementData[i] == null : elem.Equals(elementData[i]))
					{
						return i;
					}
				}
				return -1;
			}
		}

		public virtual object elementAt(int index)
		{
			lock (this)
			{
				check(index, elementData.Count);
				return elementData[index];
			}
		}

		public virtual object get(int index) => elementAt(index);

		public virtual object firstElement()
		{
			lock (this)
			{
				if (elementData.Count == 0)
				{
					throw new NoSuchElementException();
				}
				return elementData[0];
			}
		}

		public virtual object lastElement()
		{
			lock (this)
			{
				if (elementData.Count == 0)
				{
					throw new NoSuchElementException();
				}
				return elementData[elementData.Count - 1];
			}
		}

		public virtual void setElementAt(object obj, int index)
		{
			lock (this)
			{
				check(index, elementData.Count);
				elementData[index] = obj;
			}
		}

		public virtual object set(int index, object obj)
		{
			lock (this)
			{
				check(index, elementData.Count);
				object old = elementData[index];
				elementData[index] = obj;
				return old;
			}
		}

		public virtual void removeElementAt(int index)
		{
			lock (this)
			{
				check(index, elementData.Count);
				elementData.RemoveAt(index);
			}
		}

		public virtual object remove(int index)
		{
			lock (this)
			{
				check(index, elementData.Count);
				object old = elementData[index];
				elementData.RemoveAt(index);
				return old;
			}
		}

		public virtual void addElement(object obj)
		{
			lock (this)
			{
				elementData.Add(obj);
			}
		}

		public virtual bool add(object obj)
		{
			addElement(obj);
			return true;
		}

		public virtual bool removeElement(object obj)
		{
			lock (this)
			{
				int i = indexOf(obj);
				if (i >= 0)
				{
					elementData.RemoveAt(i);
					return true;
				}
				return false;
			}
		}

		public virtual void removeAllElements()
		{
			lock (this)
			{
				elementData.Clear();
			}
		}

		public virtual void clear() => removeAllElements();

		public virtual void copyInto(object[] anArray)
		{
			lock (this)
			{
				elementData.CopyTo(anArray, 0);
			}
		}

		public virtual object clone()
		{
			lock (this)
			{
				Vector v = (Vector)MemberwiseClone();
				v.elementData = new global::System.Collections.Generic.List<object>(elementData);
				return v;
			}
		}

		public override string ToString()
		{
			lock (this)
			{
				global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder("[");
				for (int i = 0; i < elementData.Count; i++)
				{
					if (i > 0)
					{
						sb.Append(", ");
					}
					sb.Append(elementData[i] == null ? "null" : elementData[i].ToString());
				}
				return sb.Append(']').ToString();
			}
		}
	}
}
