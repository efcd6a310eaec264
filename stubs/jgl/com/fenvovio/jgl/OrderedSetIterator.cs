// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A position in an OrderedSet, standing on one of its nodes.</summary>
	[System.Serializable]
	public class OrderedSetIterator : BidirectionalIterator
	{
		internal OrderedSet set;

		internal ListNode node;

		internal OrderedSetIterator(OrderedSet set, ListNode node)
		{
			this.set = set;
			this.node = node;
		}

		public OrderedSetIterator(OrderedSetIterator iterator) : this(iterator.set, iterator.node)
		{
		}

		public virtual object clone() => new OrderedSetIterator(this);

		public virtual bool hasMoreElements() => node != set.chain.end;

		public virtual object nextElement()
		{
			if (node == set.chain.end)
			{
				throw new java.util.NoSuchElementException("OrderedSetIterator");
			}
			object value = node.value;
			node = node.next;
			return value;
		}

		public virtual bool atBegin() => node == set.chain.first;

		public virtual bool atEnd() => node == set.chain.end;

		/// <summary>The element here; at the end, where no element stands, none (callers such as the 3D sketch's selection observer pass it on).</summary>
		public virtual object get() => node == set.chain.end ? null : node.value;

		public virtual object get(int offset)
		{
			OrderedSetIterator other = new OrderedSetIterator(this);
			other.advance(offset);
			return other.get();
		}

		public virtual void put(object @object) => throw new java.lang.UnsupportedOperationException("An OrderedSet element cannot be replaced through an iterator");

		public virtual void put(int offset, object @object)
		{
			OrderedSetIterator other = new OrderedSetIterator(this);
			other.advance(offset);
			other.put(@object);
		}

		public virtual void advance() => node = node.next;

		public virtual void advance(int n)
		{
			for (int i = 0; i < n; i++)
			{
				node = node.next;
			}
		}

		public virtual void retreat() => node = node.previous;

		public virtual int distance(ForwardIterator iterator)
		{
			ListNode target = ((OrderedSetIterator)iterator).node;
			int n = 0;
			for (ListNode at = node; at != target; at = at.next)
			{
				n++;
			}
			return n;
		}

		public virtual Container getContainer() => set;

		public override bool Equals(object @object) => @object is OrderedSetIterator other && other.set == set && other.node == node;

		public override int GetHashCode() => node.GetHashCode();
	}
}
