// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A linked list: cheap at its ends, its iterators stay valid while other elements come
	/// and go. DList is the same list with iterators that also move back.</summary>
	[System.Serializable]
	public class SList : Sequence
	{
		internal LinkedElements chain = new LinkedElements();

		public SList()
		{
		}

		/// <summary>A list of size copies of one object.</summary>
		public SList(int size, object @object)
		{
			for (int i = 0; i < size; i++)
			{
				chain.insertBefore(chain.end, @object);
			}
		}

		/// <summary>A list of size null elements.</summary>
		public SList(int size) : this(size, null)
		{
		}

		public SList(SList list)
		{
			for (ListNode node = list.chain.first; node != list.chain.end; node = node.next)
			{
				chain.insertBefore(chain.end, node.value);
			}
		}

		public virtual int size() => chain.length;

		public virtual bool isEmpty() => chain.length == 0;

		public virtual int maxSize() => int.MaxValue;

		public virtual object add(object @object)
		{
			chain.insertBefore(chain.end, @object);
			return null;
		}

		public virtual void clear() => chain.clear();

		public virtual object clone() => new SList(this);

		public new object MemberwiseClone() => clone();

		public virtual java.util.Enumeration elements() => begin();

		public virtual ForwardIterator start() => begin();

		public virtual ForwardIterator finish() => end();

		public virtual SListIterator begin() => iteratorAt(chain.first);

		public virtual SListIterator end() => iteratorAt(chain.end);

		public virtual object at(int index) => chain.nodeAt(index).value;

		public virtual void put(int index, object @object) => chain.nodeAt(index).value = @object;

		public virtual object front() => chain.front();

		public virtual object back() => chain.back();

		public virtual void pushFront(object @object) => chain.insertBefore(chain.first, @object);

		public virtual object popFront() => chain.length == 0 ? throw new java.util.NoSuchElementException("popFront of an empty list") : chain.unlink(chain.first);

		public virtual void pushBack(object @object) => chain.insertBefore(chain.end, @object);

		public virtual object popBack() => chain.length == 0 ? throw new java.util.NoSuchElementException("popBack of an empty list") : chain.unlink(chain.end.previous);

		public virtual int indexOf(object @object) => chain.indexOf(0, int.MaxValue, @object);

		public virtual int indexOf(int first, int last, object @object) => chain.indexOf(first, last, @object);

		public virtual bool contains(object @object) => indexOf(@object) != -1;

		public virtual int count(object @object) => chain.count(0, int.MaxValue, @object);

		public virtual int count(int first, int last, object @object) => chain.count(first, last, @object);

		public virtual int replace(object oldValue, object newValue) => chain.replace(0, int.MaxValue, oldValue, newValue);

		public virtual int replace(int first, int last, object oldValue, object newValue) => chain.replace(first, last, oldValue, newValue);

		/// <summary>Removes every element equal to the object and says how many went.</summary>
		public virtual int remove(object @object) => chain.remove(0, int.MaxValue, @object, int.MaxValue);

		/// <summary>Removes at most count elements equal to the object, the first ones, and says how many went.</summary>
		public virtual int remove(object @object, int count) => chain.remove(0, int.MaxValue, @object, count);

		public virtual int remove(int first, int last, object @object) => chain.remove(first, last, @object, int.MaxValue);

		/// <summary>Removes the element at the index and returns it.</summary>
		public virtual object remove(int index) => chain.unlink(chain.nodeAt(index));

		/// <summary>Removes the element at the iterator's position and returns it; the iterator is
		/// spent, but every other iterator stays valid.</summary>
		public virtual object remove(java.util.Enumeration pos) => chain.unlink(nodeOf(pos));

		public virtual int remove(java.util.Enumeration first, java.util.Enumeration last) => chain.remove(nodeOf(first), nodeOf(last));

		/// <summary>Inserts the object before the iterator's position and returns an iterator at it.</summary>
		public virtual SListIterator insert(SListIterator pos, object @object) => iteratorAt(chain.insertBefore(nodeOf(pos), @object));

		/// <summary>Inserts the object so that it stands at the index.</summary>
		public virtual void insert(int index, object @object) => chain.insertBefore(index == chain.length ? chain.end : chain.nodeAt(index), @object);

		public override string ToString() => GetType().Name + "( " + string.Join(", ", chain.values()) + " )";

		internal virtual SListIterator iteratorAt(ListNode node) => new SListIterator(this, node);

		private ListNode nodeOf(java.util.Enumeration pos)
		{
			SListIterator iterator = (SListIterator)pos;
			if (iterator.list != this)
			{
				throw new java.lang.IllegalArgumentException("Enumeration not for this SList");
			}
			return iterator.node;
		}
	}
}
