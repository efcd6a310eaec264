using com.fenvovio.jgl;

namespace com.renvonix.utils
{
	/// <summary>
	/// A map kept as a list of key/value pairs in the order they were added, searched from the
	/// front. Keys match by Equals, or by the predicate given, called as (stored key, sought key).
	/// Iterating with start() gives the Pairs.
	/// </summary>
	[System.Serializable]
	public class LinearMap
	{
		private readonly Array entries = new Array();
		private readonly BinaryPredicate keyMatcher;

		public LinearMap()
		{
		}

		public LinearMap(BinaryPredicate keyMatcher)
		{
			this.keyMatcher = keyMatcher;
		}

		/// <summary>
		/// Adds the pair only when the key is not there yet; returns the value already there, or null.
		/// </summary>
		public virtual object add(object key, object value)
		{
			Pair entry = find(key);
			if (entry != null)
			{
				return entry.second;
			}
			entries.pushBack(new Pair(key, value));
			return null;
		}

		/// <summary>Adds a Pair of key (first) and value (second), as add(key, value).</summary>
		public virtual object add(object pair)
		{
			Pair entry = (Pair) pair;
			return add(entry.first, entry.second);
		}

		public virtual void clear()
		{
			entries.clear();
		}

		public override bool Equals(object @object)
		{
			LinearMap that = @object as LinearMap;
			if (that == null || that.size() != size())
			{
				return false;
			}
			for (int i = 0; i < entries.size(); i++)
			{
				Pair entry = (Pair)entries.at(i);
				Pair other = that.find(entry.first);
				if (other == null || !object.Equals(entry.second, other.second))
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			return size();
		}

		public virtual object get(object key)
		{
			Pair entry = find(key);
			return entry == null ? null : entry.second;
		}

		public virtual Sequence getKeys()
		{
			Array keys = new Array();
			for (int i = 0; i < entries.size(); i++)
			{
				keys.pushBack(((Pair)entries.at(i)).first);
			}
			return keys;
		}

		public virtual Sequence getValues()
		{
			Array values = new Array();
			for (int i = 0; i < entries.size(); i++)
			{
				values.pushBack(((Pair)entries.at(i)).second);
			}
			return values;
		}

		public virtual bool isEmpty()
		{
			return entries.isEmpty();
		}

		/// <summary>
		/// The keys whose value equals the given value.
		/// </summary>
		public virtual Sequence keys(object value)
		{
			Array keys = new Array();
			for (int i = 0; i < entries.size(); i++)
			{
				Pair entry = (Pair)entries.at(i);
				if (object.Equals(entry.second, value))
				{
					keys.pushBack(entry.first);
				}
			}
			return keys;
		}

		/// <summary>
		/// Sets the key's value, adding the pair at the end when the key is new; returns the old value.
		/// </summary>
		public virtual object put(object key, object value)
		{
			Pair entry = find(key);
			if (entry == null)
			{
				entries.pushBack(new Pair(key, value));
				return null;
			}
			object old = entry.second;
			entry.second = value;
			return old;
		}

		/// <summary>
		/// Removes the key's pair; returns its value, or null.
		/// </summary>
		public virtual object remove(object key)
		{
			Pair entry = find(key);
			if (entry == null)
			{
				return null;
			}
			entries.remove(entries.indexOf(entry));
			return entry.second;
		}

		public virtual int size()
		{
			return entries.size();
		}

		public virtual ForwardIterator start()
		{
			return entries.start();
		}

		private Pair find(object key)
		{
			for (int i = 0; i < entries.size(); i++)
			{
				Pair entry = (Pair)entries.at(i);
				if (keyMatcher != null ? keyMatcher.execute(entry.first, key) : object.Equals(entry.first, key))
				{
					return entry;
				}
			}
			return null;
		}
	}
}
