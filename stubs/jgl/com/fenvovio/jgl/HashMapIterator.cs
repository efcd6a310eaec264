// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A position in a HashMap. get() and nextElement() give the pair there, or only its key
	/// or value when the iterator came from keys() or elements().</summary>
	[System.Serializable]
	public class HashMapIterator : ForwardIterator
	{
		internal const int PAIRS = 0;

		internal const int KEYS = 1;

		internal const int VALUES = 2;

		internal HashMap map;

		internal HashMap.HashMapNode node;

		private int bucket;

		private readonly int mode;

		internal HashMapIterator(HashMap map, int mode)
		{
			this.map = map;
			this.mode = mode;
			bucket = -1;
			nextBucket();
		}

		internal HashMapIterator(HashMap map, HashMap.HashMapNode node, int mode)
		{
			this.map = map;
			this.node = node;
			this.mode = mode;
			bucket = node == null ? map.length : map.bucketOf(node.hash);
		}

		public HashMapIterator(HashMapIterator iterator)
		{
			map = iterator.map;
			node = iterator.node;
			bucket = iterator.bucket;
			mode = iterator.mode;
		}

		public virtual object clone() => new HashMapIterator(this);

		public virtual bool hasMoreElements() => node != null;

		public virtual object nextElement()
		{
			if (node == null)
			{
				throw new java.util.NoSuchElementException("HashMapIterator");
			}
			object current = get();
			advance();
			return current;
		}

		public virtual bool atBegin() => node != null && node == new HashMapIterator(map, mode).node;

		public virtual bool atEnd() => node == null;

		public virtual object get()
		{
			HashMap.HashMapNode at = current();
			return mode == KEYS ? at.key : mode == VALUES ? at.value : new Pair(at.key, at.value);
		}

		public virtual object get(int offset)
		{
			HashMapIterator other = new HashMapIterator(this);
			other.advance(offset);
			return other.get();
		}

		public virtual object key() => current().key;

		public virtual object value() => current().value;

		public virtual void value(object value) => current().value = value;

		/// <summary>Sets the value at this position; a Pair given to a pair iterator sets the value from its second.</summary>
		public virtual void put(object @object) => current().value = mode == PAIRS && @object is Pair pair ? pair.second : @object;

		public virtual void put(int offset, object @object)
		{
			HashMapIterator other = new HashMapIterator(this);
			other.advance(offset);
			other.put(@object);
		}

		/// <summary>Moves to the next pair: along the bucket's chain, then to the next bucket that holds one.</summary>
		public virtual void advance()
		{
			if (node == null)
			{
				return;
			}
			node = node.next;
			if (node == null)
			{
				nextBucket();
			}
		}

		public virtual void advance(int n)
		{
			for (int i = 0; i < n; i++)
			{
				advance();
			}
		}

		public virtual int distance(ForwardIterator iterator)
		{
			HashMapIterator i = new HashMapIterator(this);
			int n = 0;
			while (!i.Equals(iterator) && !i.atEnd())
			{
				i.advance();
				n++;
			}
			return n;
		}

		public virtual Container getContainer() => map;

		public override bool Equals(object @object) => @object is HashMapIterator other && other.map == map && other.node == node;

		public override int GetHashCode() => node == null ? 0 : node.GetHashCode();

		private HashMap.HashMapNode current() => node ?? throw new java.util.NoSuchElementException("HashMapIterator at the end");

		private void nextBucket()
		{
			while (++bucket < map.length)
			{
				if (map.buckets[bucket] != null)
				{
					node = map.buckets[bucket];
					return;
				}
			}
			node = null;
		}
	}
}
