// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Key/value pairs in hash buckets; keys are matched by the comparator predicate. With
	/// duplicates allowed, one key may hold several pairs. HashMapSerializationSurrogate writes and
	/// fills the public fields.</summary>
	[System.Serializable]
	public class HashMap : Map
	{
		/// <summary>One pair in a bucket's chain. A removed node keeps its next link, so an iterator
		/// standing on it can still move on.</summary>
		[System.Serializable]
		public class HashMapNode
		{
			public object key;

			public object value;

			public int hash;

			public HashMapNode next;

			internal bool removed;
		}

		private const int DEFAULT_SIZE = 17;

		private const float DEFAULT_RATIO = 0.75f;

		public BinaryPredicate comparator;

		public bool allowDups;

		public bool expandActive;

		/// <summary>The number of buckets.</summary>
		public int length;

		/// <summary>The size past which the buckets are doubled.</summary>
		public int limit;

		public float ratio;

		public HashMapNode[] buckets;

		private int pairs;

		public HashMap() : this(new predicates.EqualTo(), false, DEFAULT_SIZE, DEFAULT_RATIO)
		{
		}

		public HashMap(bool allowDuplicates) : this(new predicates.EqualTo(), allowDuplicates, DEFAULT_SIZE, DEFAULT_RATIO)
		{
		}

		public HashMap(BinaryPredicate comparator) : this(comparator, false, DEFAULT_SIZE, DEFAULT_RATIO)
		{
		}

		public HashMap(BinaryPredicate comparator, bool allowDuplicates) : this(comparator, allowDuplicates, DEFAULT_SIZE, DEFAULT_RATIO)
		{
		}

		public HashMap(BinaryPredicate comparator, int capacity, float loadRatio) : this(comparator, false, capacity, loadRatio)
		{
		}

		public HashMap(BinaryPredicate comparator, bool allowDuplicates, int capacity, float loadRatio)
		{
			if (capacity <= 0)
			{
				throw new java.lang.IllegalArgumentException("Attempt to create a HashMap with a non-positive capacity");
			}
			this.comparator = comparator;
			allowDups = allowDuplicates;
			expandActive = true;
			length = capacity;
			ratio = loadRatio;
			limit = (int)(length * ratio);
			buckets = new HashMapNode[length];
		}

		public HashMap(HashMap map) : this(map.comparator, map.allowDups, map.length, map.ratio)
		{
			expandActive = map.expandActive;
			for (HashMapIterator i = map.begin(); !i.atEnd(); i.advance())
			{
				insert(i.key(), i.value());
			}
		}

		public virtual BinaryPredicate getComparator() => comparator;

		public override bool allowsDuplicates() => allowDups;

		public virtual bool expansionAllowed() => expandActive;

		public virtual float getLoadRatio() => ratio;

		public override int size() => pairs;

		public override bool isEmpty() => pairs == 0;

		public override int maxSize() => int.MaxValue;

		public override object clone() => new HashMap(this);

		public override void clear()
		{
			foreach (HashMapNode first in buckets)
			{
				for (HashMapNode node = first; node != null; node = node.next)
				{
					node.removed = true;
				}
			}
			buckets = new HashMapNode[length];
			pairs = 0;
		}

		/// <summary>Adds a Pair as key and value; see add(key, value).</summary>
		public override object add(object @object)
		{
			Pair pair = @object as Pair;
			if (pair == null)
			{
				throw new java.lang.IllegalArgumentException("HashMap.add takes a Pair");
			}
			return add(pair.first, pair.second);
		}

		/// <summary>Adds the pair unless the key is there and duplicates are not allowed; then the
		/// map is left alone and the value already held is returned. Null otherwise.</summary>
		public override object add(object key, object value)
		{
			if (!allowDups)
			{
				HashMapNode found = findNode(key);
				if (found != null)
				{
					return found.value;
				}
			}
			insert(key, value);
			return null;
		}

		/// <summary>Sets the key's value, adding the pair if the key is not there; returns the value
		/// it replaced, or null.</summary>
		public override object put(object key, object value)
		{
			HashMapNode found = findNode(key);
			if (found != null)
			{
				object old = found.value;
				found.value = value;
				return old;
			}
			insert(key, value);
			return null;
		}

		public override object get(object key) => findNode(key)?.value;

		/// <summary>The pairs with the key: they stand together, from begin up to end.</summary>
		public virtual Range equalRange(object key)
		{
			HashMapNode found = findNode(key);
			if (found == null)
			{
				return new Range(end(), end());
			}
			HashMapIterator last = new HashMapIterator(this, found, HashMapIterator.PAIRS);
			while (!last.atEnd() && last.node.hash == found.hash && comparator.execute(last.node.key, key))
			{
				last.advance();
			}
			return new Range(new HashMapIterator(this, found, HashMapIterator.PAIRS), last);
		}

		/// <summary>Becomes a copy of the other map: its settings and its pairs.</summary>
		public virtual void copy(HashMap map)
		{
			if (map == this)
			{
				return;
			}
			clear();
			comparator = map.comparator;
			allowDups = map.allowDups;
			expandActive = map.expandActive;
			ratio = map.ratio;
			for (HashMapIterator i = map.begin(); !i.atEnd(); i.advance())
			{
				insert(i.key(), i.value());
			}
		}

		/// <summary>True when both maps hold the same pairs.</summary>
		public virtual bool equals(HashMap map)
		{
			if (map == null || map.size() != size())
			{
				return false;
			}
			for (HashMapIterator i = begin(); !i.atEnd(); i.advance())
			{
				java.util.Enumeration mine = values(i.key());
				java.util.Enumeration theirs = map.values(i.key());
				while (mine.hasMoreElements())
				{
					if (!theirs.hasMoreElements() || !Equals(mine.nextElement(), theirs.nextElement()))
					{
						return false;
					}
				}
				if (theirs.hasMoreElements())
				{
					return false;
				}
			}
			return true;
		}

		public virtual HashMapIterator find(object key)
		{
			HashMapNode found = findNode(key);
			return found == null ? end() : new HashMapIterator(this, found, HashMapIterator.PAIRS);
		}

		public override int count(object key)
		{
			int n = 0;
			int hash = hashOf(key);
			for (HashMapNode node = buckets[bucketOf(hash)]; node != null; node = node.next)
			{
				if (node.hash == hash && comparator.execute(node.key, key))
				{
					n++;
				}
			}
			return n;
		}

		/// <summary>Removes every pair with the key; returns the value of the first one removed, or null.</summary>
		public override object remove(object key) => remove(key, int.MaxValue);

		/// <summary>Removes at most count pairs with the key, the first ones; returns the value of the
		/// first one removed, or null.</summary>
		public virtual object remove(object key, int count)
		{
			object removed = null;
			int n = 0;
			int hash = hashOf(key);
			int bucket = bucketOf(hash);
			for (HashMapNode node = buckets[bucket]; node != null && n < count; node = node.next)
			{
				if (node.hash == hash && comparator.execute(node.key, key))
				{
					if (n++ == 0)
					{
						removed = node.value;
					}
					unlink(bucket, node);
				}
			}
			return removed;
		}

		/// <summary>Removes the pair at the iterator's position and returns its value.</summary>
		public override object remove(java.util.Enumeration pos)
		{
			HashMapNode node = nodeOf(pos);
			if (node == null)
			{
				return null;
			}
			unlink(bucketOf(node.hash), node);
			return node.value;
		}

		public override int remove(java.util.Enumeration first, java.util.Enumeration last)
		{
			HashMapIterator i = new HashMapIterator((HashMapIterator)first);
			HashMapIterator stop = (HashMapIterator)last;
			int n = 0;
			while (!i.Equals(stop) && !i.atEnd())
			{
				HashMapNode node = i.node;
				i.advance();
				unlink(bucketOf(node.hash), node);
				n++;
			}
			return n;
		}

		public override java.util.Enumeration elements() => new HashMapIterator(this, HashMapIterator.VALUES);

		public override java.util.Enumeration keys() => new HashMapIterator(this, HashMapIterator.KEYS);

		/// <summary>The keys of every pair holding the value.</summary>
		public override java.util.Enumeration keys(object value)
		{
			Array found = new Array();
			for (HashMapIterator i = begin(); !i.atEnd(); i.advance())
			{
				if (Equals(i.value(), value))
				{
					found.add(i.key());
				}
			}
			return found.elements();
		}

		/// <summary>The values of every pair with the key.</summary>
		public override java.util.Enumeration values(object key)
		{
			Array found = new Array();
			int hash = hashOf(key);
			for (HashMapNode node = buckets[bucketOf(hash)]; node != null; node = node.next)
			{
				if (node.hash == hash && comparator.execute(node.key, key))
				{
					found.add(node.value);
				}
			}
			return found.elements();
		}

		public override ForwardIterator start() => begin();

		public override ForwardIterator finish() => end();

		public virtual HashMapIterator begin() => new HashMapIterator(this, HashMapIterator.PAIRS);

		public virtual HashMapIterator end() => new HashMapIterator(this, null, HashMapIterator.PAIRS);

		public override string ToString()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder("HashMap( ");
			for (HashMapIterator i = begin(); !i.atEnd(); i.advance())
			{
				text.Append(i.atBegin() ? "" : ", ").Append(i.get());
			}
			return text.Append(" )").ToString();
		}

		internal int bucketOf(int hash) => (hash & 0x7FFFFFFF) % length;

		private static int hashOf(object key) => key == null ? 0 : key.GetHashCode();

		private HashMapNode findNode(object key)
		{
			int hash = hashOf(key);
			for (HashMapNode node = buckets[bucketOf(hash)]; node != null; node = node.next)
			{
				if (node.hash == hash && comparator.execute(node.key, key))
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>Appends a pair to its bucket's chain, doubling the buckets first when the map is full.</summary>
		private void insert(object key, object value)
		{
			if (expandActive && pairs >= limit)
			{
				expand();
			}
			HashMapNode added = new HashMapNode { key = key, value = value, hash = hashOf(key) };
			append(added);
			pairs++;
		}

		/// <summary>Links a node into its bucket: after the last pair of an equal key, so that the pairs
		/// of one key stand together, or else at the chain's end.</summary>
		private void append(HashMapNode added)
		{
			int bucket = bucketOf(added.hash);
			HashMapNode lastEqual = null;
			for (HashMapNode node = buckets[bucket]; node != null; node = node.next)
			{
				if (node.hash == added.hash && comparator.execute(node.key, added.key))
				{
					lastEqual = node;
				}
			}
			if (lastEqual != null)
			{
				added.next = lastEqual.next;
				lastEqual.next = added;
				return;
			}
			if (buckets[bucket] == null)
			{
				buckets[bucket] = added;
				return;
			}
			HashMapNode last = buckets[bucket];
			while (last.next != null)
			{
				last = last.next;
			}
			last.next = added;
		}

		private void expand()
		{
			HashMapNode[] old = buckets;
			length = length * 2 + 1;
			limit = (int)(length * ratio);
			buckets = new HashMapNode[length];
			foreach (HashMapNode first in old)
			{
				HashMapNode node = first;
				while (node != null)
				{
					HashMapNode next = node.next;
					node.next = null;
					append(node);
					node = next;
				}
			}
		}

		private void unlink(int bucket, HashMapNode node)
		{
			if (buckets[bucket] == node)
			{
				buckets[bucket] = node.next;
			}
			else
			{
				HashMapNode before = buckets[bucket];
				while (before != null && before.next != node)
				{
					before = before.next;
				}
				if (before == null)
				{
					return;
				}
				before.next = node.next;
			}
			node.removed = true;
			pairs--;
		}

		private HashMapNode nodeOf(java.util.Enumeration pos)
		{
			HashMapIterator iterator = (HashMapIterator)pos;
			if (iterator.map != this)
			{
				throw new java.lang.IllegalArgumentException("Enumeration not for this HashMap");
			}
			return iterator.node == null || iterator.node.removed ? null : iterator.node;
		}
	}
}
