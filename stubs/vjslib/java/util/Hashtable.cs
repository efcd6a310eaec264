// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Hashtable: a synchronized map keyed by Equals/GetHashCode; no null keys or values.</summary>
	[global::System.Serializable]
	public class Hashtable : Dictionary, java.lang.Cloneable, java.io.Serializable
	{
		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		private global::System.Collections.Generic.Dictionary<object, object> map;

		public Hashtable() => map = new global::System.Collections.Generic.Dictionary<object, object>();

		public Hashtable(int initialCapacity) : this(initialCapacity, 0.75f) { }

		public Hashtable(int initialCapacity, float loadFactor)
		{
			if (initialCapacity < 0)
			{
				throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
			}
			map = new global::System.Collections.Generic.Dictionary<object, object>(initialCapacity);
		}

		public override int size()
		{
			lock (this)
			{
				return map.Count;
			}
		}

		public override bool isEmpty() => size() == 0;

		public override Enumeration keys()
		{
			lock (this)
			{
				object[] a = new object[map.Count];
				map.Keys.CopyTo(a, 0);
				return new ListEnumeration(a);
			}
		}

		public override Enumeration elements()
		{
			lock (this)
			{
				object[] a = new object[map.Count];
				map.Values.CopyTo(a, 0);
				return new ListEnumeration(a);
			}
		}

		public virtual bool contains(object value)
		{
			if (value == null)
			{
				throw new java.lang.NullPointerException();
			}
			lock (this)
			{
				foreach (object v in map.Values)
				{
					if (value.Equals(v))
					{
						return true;
					}
				}
				return false;
			}
		}

		public virtual bool containsKey(object key)
		{
			if (key == null)
			{
				throw new java.lang.NullPointerException();
			}
			lock (this)
			{
				return map.ContainsKey(key);
			}
		}

		public override object get(object key)
		{
			if (key == null)
			{
				throw new java.lang.NullPointerException();
			}
			lock (this)
			{
				object v;
				return map.TryGetValue(key, out v) ? v : null;
			}
		}

		public override object put(object key, object value)
		{
			if (key == null || value == null)
			{
				throw new java.lang.NullPointerException();
			}
			lock (this)
			{
				object old;
				map.TryGetValue(key, out old);
				map[key] = value;
				return old;
			}
		}

		public override object remove(object key)
		{
			if (key == null)
			{
				throw new java.lang.NullPointerException();
			}
			lock (this)
			{
				object old;
				if (map.TryGetValue(key, out old))
				{
					map.Remove(key);
				}
				return old;
			}
		}

		public virtual void clear()
		{
			lock (this)
			{
				map.Clear();
			}
		}

		public virtual object clone()
		{
			lock (this)
			{
				Hashtable h = (Hashtable)MemberwiseClone();
				h.map = new global::System.Collections.Generic.Dictionary<object, object>(map);
				return h;
			}
		}

		public override string ToString()
		{
			lock (this)
			{
				global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder("{");
				bool first = true;
				foreach (global::System.Collections.Generic.KeyValuePair<object, object> e in map)
				{
					if (!first)
					{
						sb.Append(", ");
					}
					first = false;
					sb.Append(e.Key).Append('=').Append(e.Value);
				}
				return sb.Append('}').ToString();
			}
		}
	}
}
