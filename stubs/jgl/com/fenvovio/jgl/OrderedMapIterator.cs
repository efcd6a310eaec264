// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A position in an OrderedMap. get() and nextElement() give the pair there, or only its
	/// key or value when the iterator came from keys() or elements().</summary>
	[System.Serializable]
	public class OrderedMapIterator : BidirectionalIterator
	{
		internal const int PAIRS = 0;

		internal const int KEYS = 1;

		internal const int VALUES = 2;

		internal OrderedMap map;

		internal ListNode node;

		private readonly int mode;

		internal OrderedMapIterator(OrderedMap map, ListNode node, int mode)
		{
			this.map = map;
			this.node = node;
			this.mode = mode;
		}

		public OrderedMapIterator(OrderedMapIterator iterator) : this(iterator.map, iterator.node, iterator.mode)
		{
		}

		public virtual object clone() => new OrderedMapIterator(this);

		public virtual bool hasMoreElements() => node != map.chain.end;

		public virtual object nextElement()
		{
			object current = get();
			node = node.next;
			return current;
		}

		public virtual bool atBegin() => node == map.chain.first;

		public virtual bool atEnd() => node == map.chain.end;

		public virtual object get()
		{
			Pair pair = current();
			return mode == KEYS ? pair.first : mode == VALUES ? pair.second : pair;
		}

		public virtual object get(int offset)
		{
			OrderedMapIterator other = new OrderedMapIterator(this);
			other.advance(offset);
			return other.get();
		}

		public virtual object key() => current().first;

		public virtual object value() => current().second;

		public virtual void value(object value) => current().second = value;

		/// <summary>Sets the value at this position; a Pair given to a pair iterator sets the value from its second.</summary>
		public virtual void put(object @object) => current().second = mode == PAIRS && @object is Pair pair ? pair.second : @object;

		public virtual void put(int offset, object @object)
		{
			OrderedMapIterator other = new OrderedMapIterator(this);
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
			ListNode target = ((OrderedMapIterator)iterator).node;
			int n = 0;
			for (ListNode at = node; at != target && at != map.chain.end; at = at.next)
			{
				n++;
			}
			return n;
		}

		public virtual Container getContainer() => map;

		public override bool Equals(object @object) => @object is OrderedMapIterator other && other.map == map && other.node == node;

		public override int GetHashCode() => node.GetHashCode();

		private Pair current() => node == map.chain.end ? throw new java.util.NoSuchElementException("OrderedMapIterator at the end") : (Pair)node.value;
	}
}
