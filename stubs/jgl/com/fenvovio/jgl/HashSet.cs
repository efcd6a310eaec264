// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Objects in hash buckets, matched by the comparator predicate; with duplicates allowed,
	/// equal objects may stand more than once. Kept as the keys of a HashMap.</summary>
	[System.Serializable]
	public class HashSet : Set
	{
		internal HashMap map;

		public HashSet() : this(new predicates.EqualTo(), false)
		{
		}

		public HashSet(bool allowDuplicates) : this(new predicates.EqualTo(), allowDuplicates)
		{
		}

		public HashSet(BinaryPredicate comparator) : this(comparator, false)
		{
		}

		public HashSet(BinaryPredicate comparator, bool allowDuplicates)
		{
			map = new HashMap(comparator, allowDuplicates);
		}

		public HashSet(BinaryPredicate comparator, bool allowDuplicates, int capacity, float loadRatio)
		{
			map = new HashMap(comparator, allowDuplicates, capacity, loadRatio);
		}

		public HashSet(HashSet set)
		{
			map = new HashMap(set.map);
		}

		public virtual BinaryPredicate getComparator() => map.comparator;

		public virtual bool allowsDuplicates() => map.allowDups;

		public virtual int size() => map.size();

		public virtual bool isEmpty() => map.isEmpty();

		public virtual int maxSize() => int.MaxValue;

		public virtual void clear() => map.clear();

		public virtual object clone() => new HashSet(this);

		public new object MemberwiseClone() => clone();

		/// <summary>Adds the object unless an equal one is there and duplicates are not allowed; then
		/// the set is left alone and the one already held is returned. Null otherwise.</summary>
		public virtual object add(object @object)
		{
			HashMapIterator found = map.find(@object);
			if (!found.atEnd() && !map.allowDups)
			{
				return found.key();
			}
			map.add(@object, @object);
			return null;
		}

		/// <summary>Puts the object in place of an equal one, or adds it; returns the one replaced, or null.</summary>
		public virtual object put(object @object)
		{
			HashMapIterator found = map.find(@object);
			if (found.atEnd())
			{
				map.add(@object, @object);
				return null;
			}
			object old = found.key();
			found.node.key = @object;
			found.node.value = @object;
			return old;
		}

		/// <summary>The element equal to the object, or null.</summary>
		public virtual object get(object @object)
		{
			HashMapIterator found = map.find(@object);
			return found.atEnd() ? null : found.key();
		}

		public virtual HashSetIterator find(object @object) => new HashSetIterator(this, map.find(@object));

		public virtual int count(object @object) => map.count(@object);

		/// <summary>Removes every element equal to the object and says how many went.</summary>
		public virtual int remove(object @object)
		{
			int n = map.count(@object);
			map.remove(@object);
			return n;
		}

		public virtual object remove(java.util.Enumeration pos) => map.remove(((HashSetIterator)pos).position);

		public virtual int remove(java.util.Enumeration first, java.util.Enumeration last) => map.remove(((HashSetIterator)first).position, ((HashSetIterator)last).position);

		public virtual java.util.Enumeration elements() => begin();

		public virtual ForwardIterator start() => begin();

		public virtual ForwardIterator finish() => end();

		public virtual HashSetIterator begin() => new HashSetIterator(this, new HashMapIterator(map, HashMapIterator.KEYS));

		public virtual HashSetIterator end() => new HashSetIterator(this, new HashMapIterator(map, null, HashMapIterator.KEYS));

		/// <summary>Becomes a copy of the other set.</summary>
		public virtual void copy(HashSet set)
		{
			if (set != this)
			{
				map = new HashMap(set.map);
			}
		}

		/// <summary>True when both sets hold the same elements.</summary>
		public virtual bool equals(HashSet set)
		{
			if (set == null || set.size() != size())
			{
				return false;
			}
			for (HashSetIterator i = begin(); !i.atEnd(); i.advance())
			{
				if (set.count(i.get()) != count(i.get()))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>A new set, with this one's rules, of the elements that the other set holds too.</summary>
		public virtual HashSet intersection(HashSet set) => select(set, true);

		/// <summary>A new set, with this one's rules, of the elements that the other set does not hold.</summary>
		public virtual HashSet difference(HashSet set) => select(set, false);

		public override string ToString()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder("HashSet( ");
			for (HashSetIterator i = begin(); !i.atEnd(); i.advance())
			{
				text.Append(i.atBegin() ? "" : ", ").Append(i.get());
			}
			return text.Append(" )").ToString();
		}

		private HashSet select(HashSet set, bool held)
		{
			HashSet result = new HashSet(map.comparator, map.allowDups);
			for (HashSetIterator i = begin(); !i.atEnd(); i.advance())
			{
				if ((set.count(i.get()) > 0) == held)
				{
					result.add(i.get());
				}
			}
			return result;
		}
	}
}
