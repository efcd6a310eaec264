// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Objects kept sorted: the comparator tells whether one comes before another, and
	/// objects that neither precedes are the same. With duplicates allowed, such objects may stand
	/// more than once, in the order they were added.</summary>
	[System.Serializable]
	public class OrderedSet : Set
	{
		internal LinkedElements chain = new LinkedElements();

		private readonly BinaryPredicate comparator;

		private readonly bool allowDups;

		public OrderedSet() : this(new predicates.HashComparator(), false)
		{
		}

		public OrderedSet(bool allowDuplicates) : this(new predicates.HashComparator(), allowDuplicates)
		{
		}

		public OrderedSet(BinaryPredicate comparator) : this(comparator, false)
		{
		}

		public OrderedSet(BinaryPredicate comparator, bool allowDuplicates)
		{
			this.comparator = comparator;
			allowDups = allowDuplicates;
		}

		public OrderedSet(OrderedSet set) : this(set.comparator, set.allowDups)
		{
			foreach (object value in set.chain.values())
			{
				chain.insertBefore(chain.end, value);
			}
		}

		public virtual BinaryPredicate getComparator() => comparator;

		public virtual bool allowsDuplicates() => allowDups;

		public virtual int size() => chain.length;

		public virtual bool isEmpty() => chain.length == 0;

		public virtual int maxSize() => int.MaxValue;

		public virtual void clear() => chain.clear();

		public virtual object clone() => new OrderedSet(this);

		public new object MemberwiseClone() => clone();

		/// <summary>Adds the object unless an equal one is there and duplicates are not allowed; then
		/// the set is left alone and the one already held is returned. Null otherwise.</summary>
		public virtual object add(object @object)
		{
			ListNode found = findNode(@object);
			if (found != null && !allowDups)
			{
				return found.value;
			}
			chain.insertBefore(chain.upperBound(@object, comparator, same), @object);
			return null;
		}

		/// <summary>Puts the object in place of an equal one, or adds it; returns the one replaced, or null.</summary>
		public virtual object put(object @object)
		{
			ListNode found = findNode(@object);
			if (found == null)
			{
				chain.insertBefore(chain.upperBound(@object, comparator, same), @object);
				return null;
			}
			object old = found.value;
			found.value = @object;
			return old;
		}

		/// <summary>The element equal to the object, or null.</summary>
		public virtual object get(object @object) => findNode(@object)?.value;

		public virtual OrderedSetIterator find(object @object) => new OrderedSetIterator(this, findNode(@object) ?? chain.end);

		public virtual int count(object @object)
		{
			int n = 0;
			for (ListNode node = chain.lowerBound(@object, comparator, same); node != chain.end && !comparator.execute(@object, node.value); node = node.next)
			{
				n++;
			}
			return n;
		}

		/// <summary>Removes every element equal to the object and says how many went.</summary>
		public virtual int remove(object @object)
		{
			ListNode first = findNode(@object);
			return first == null ? 0 : chain.remove(first, chain.upperBound(@object, comparator, same));
		}

		public virtual object remove(java.util.Enumeration pos)
		{
			ListNode node = nodeOf(pos);
			return node == chain.end || node.removed ? null : chain.unlink(node);
		}

		public virtual int remove(java.util.Enumeration first, java.util.Enumeration last) => chain.remove(nodeOf(first), nodeOf(last));

		public virtual java.util.Enumeration elements() => begin();

		public virtual ForwardIterator start() => begin();

		public virtual ForwardIterator finish() => end();

		public virtual OrderedSetIterator begin() => new OrderedSetIterator(this, chain.first);

		public virtual OrderedSetIterator end() => new OrderedSetIterator(this, chain.end);

		/// <summary>A new set, with this one's order, of the elements that the other set holds too.</summary>
		public virtual OrderedSet intersection(OrderedSet set) => select(set, true);

		/// <summary>A new set, with this one's order, of the elements that the other set does not hold.</summary>
		public virtual OrderedSet difference(OrderedSet set) => select(set, false);

		public override string ToString() => "OrderedSet( " + string.Join(", ", chain.values()) + " )";

		private static object same(object value) => value;

		private OrderedSet select(OrderedSet set, bool held)
		{
			OrderedSet result = new OrderedSet(comparator, allowDups);
			foreach (object value in chain.values())
			{
				if ((set.count(value) > 0) == held)
				{
					result.chain.insertBefore(result.chain.end, value);
				}
			}
			return result;
		}

		private ListNode findNode(object @object)
		{
			ListNode node = chain.lowerBound(@object, comparator, same);
			return node != chain.end && !comparator.execute(@object, node.value) ? node : null;
		}

		private ListNode nodeOf(java.util.Enumeration pos)
		{
			OrderedSetIterator iterator = (OrderedSetIterator)pos;
			if (iterator.set != this)
			{
				throw new java.lang.IllegalArgumentException("Enumeration not for this OrderedSet");
			}
			return iterator.node;
		}
	}
}
