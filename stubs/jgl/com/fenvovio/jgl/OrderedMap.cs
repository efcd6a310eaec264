// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Key/value pairs kept sorted by their keys: the comparator tells whether one key comes
	/// before another, and keys that neither precedes are the same key. With duplicates allowed, one
	/// key may hold several pairs, in the order they were added.</summary>
	[System.Serializable]
	public class OrderedMap : Map
	{
		internal LinkedElements chain = new LinkedElements();

		private readonly BinaryPredicate comparator;

		private readonly bool allowDups;

		public OrderedMap() : this(new predicates.HashComparator(), false)
		{
		}

		public OrderedMap(bool allowDuplicates) : this(new predicates.HashComparator(), allowDuplicates)
		{
		}

		public OrderedMap(BinaryPredicate comparator) : this(comparator, false)
		{
		}

		public OrderedMap(BinaryPredicate comparator, bool allowDuplicates)
		{
			this.comparator = comparator;
			allowDups = allowDuplicates;
		}

		public OrderedMap(OrderedMap map) : this(map.comparator, map.allowDups)
		{
			foreach (object pair in map.chain.values())
			{
				chain.insertBefore(chain.end, new Pair((Pair)pair));
			}
		}

		public virtual BinaryPredicate getComparator() => comparator;

		public override bool allowsDuplicates() => allowDups;

		public override int size() => chain.length;

		public override bool isEmpty() => chain.length == 0;

		public override int maxSize() => int.MaxValue;

		public override object clone() => new OrderedMap(this);

		public override void clear() => chain.clear();

		/// <summary>Adds a Pair as key and value; see add(key, value).</summary>
		public override object add(object @object)
		{
			Pair pair = @object as Pair;
			if (pair == null)
			{
				throw new java.lang.IllegalArgumentException("OrderedMap.add takes a Pair");
			}
			return add(pair.first, pair.second);
		}

		/// <summary>Adds the pair unless the key is there and duplicates are not allowed; then the
		/// map is left alone and the value already held is returned. Null otherwise.</summary>
		public override object add(object key, object value)
		{
			ListNode found = findNode(key);
			if (found != null && !allowDups)
			{
				return ((Pair)found.value).second;
			}
			chain.insertBefore(chain.upperBound(key, comparator, keyOf), new Pair(key, value));
			return null;
		}

		/// <summary>Sets the key's value, adding the pair if the key is not there; returns the value
		/// it replaced, or null.</summary>
		public override object put(object key, object value)
		{
			ListNode found = findNode(key);
			if (found == null)
			{
				chain.insertBefore(chain.upperBound(key, comparator, keyOf), new Pair(key, value));
				return null;
			}
			Pair pair = (Pair)found.value;
			object old = pair.second;
			pair.second = value;
			return old;
		}

		public override object get(object key) => findNode(key) is ListNode found ? ((Pair)found.value).second : null;

		public virtual OrderedMapIterator find(object key) => new OrderedMapIterator(this, findNode(key) ?? chain.end, OrderedMapIterator.PAIRS);

		public override int count(object key)
		{
			int n = 0;
			for (ListNode node = chain.lowerBound(key, comparator, keyOf); node != chain.end && !comparator.execute(key, keyOf(node.value)); node = node.next)
			{
				n++;
			}
			return n;
		}

		/// <summary>Removes every pair with the key; returns the value of the first one removed, or null.</summary>
		public override object remove(object key)
		{
			ListNode first = findNode(key);
			if (first == null)
			{
				return null;
			}
			object removed = ((Pair)first.value).second;
			chain.remove(first, chain.upperBound(key, comparator, keyOf));
			return removed;
		}

		/// <summary>Removes the pair at the iterator's position and returns its value.</summary>
		public override object remove(java.util.Enumeration pos)
		{
			ListNode node = nodeOf(pos);
			return node == chain.end || node.removed ? null : ((Pair)chain.unlink(node)).second;
		}

		public override int remove(java.util.Enumeration first, java.util.Enumeration last) => chain.remove(nodeOf(first), nodeOf(last));

		public override java.util.Enumeration elements() => new OrderedMapIterator(this, chain.first, OrderedMapIterator.VALUES);

		public override java.util.Enumeration keys() => new OrderedMapIterator(this, chain.first, OrderedMapIterator.KEYS);

		/// <summary>The keys of every pair holding the value, in order.</summary>
		public override java.util.Enumeration keys(object value)
		{
			Array found = new Array();
			foreach (Pair pair in chain.values())
			{
				if (Equals(pair.second, value))
				{
					found.add(pair.first);
				}
			}
			return found.elements();
		}

		/// <summary>The values of every pair with the key, in the order they were added.</summary>
		public override java.util.Enumeration values(object key)
		{
			Array found = new Array();
			for (ListNode node = chain.lowerBound(key, comparator, keyOf); node != chain.end && !comparator.execute(key, keyOf(node.value)); node = node.next)
			{
				found.add(((Pair)node.value).second);
			}
			return found.elements();
		}

		public override ForwardIterator start() => begin();

		public override ForwardIterator finish() => end();

		public virtual OrderedMapIterator begin() => new OrderedMapIterator(this, chain.first, OrderedMapIterator.PAIRS);

		public virtual OrderedMapIterator end() => new OrderedMapIterator(this, chain.end, OrderedMapIterator.PAIRS);

		public override string ToString() => "OrderedMap( " + string.Join(", ", chain.values()) + " )";

		private static object keyOf(object pair) => ((Pair)pair).first;

		private ListNode findNode(object key)
		{
			ListNode node = chain.lowerBound(key, comparator, keyOf);
			return node != chain.end && !comparator.execute(key, keyOf(node.value)) ? node : null;
		}

		private ListNode nodeOf(java.util.Enumeration pos)
		{
			OrderedMapIterator iterator = (OrderedMapIterator)pos;
			if (iterator.map != this)
			{
				throw new java.lang.IllegalArgumentException("Enumeration not for this OrderedMap");
			}
			return iterator.node;
		}
	}
}
