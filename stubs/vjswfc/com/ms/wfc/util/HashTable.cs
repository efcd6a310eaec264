// Stand-in for WFC (com.ms.wfc.util), written for this project: a hash table of keys and values, in insertion order.
namespace com.ms.wfc.util
{
	public class HashTable
	{
		private readonly System.Collections.Specialized.OrderedDictionary table = new System.Collections.Specialized.OrderedDictionary();

		public HashTable()
		{
		}

		public virtual object getValue(object key) => key == null ? null : table[key];

		public virtual void setValue(object key, object value)
		{
			if (value == null)
			{
				table.Remove(key);
			}
			else
			{
				table[key] = value;
			}
		}

		public virtual object remove(object key)
		{
			object value = getValue(key);
			table.Remove(key);
			return value;
		}

		public virtual bool containsKey(object key) => key != null && table.Contains(key);

		public virtual int getSize() => table.Count;

		public virtual bool isEmpty() => table.Count == 0;

		public virtual void clear() => table.Clear();

		public virtual object[] getKeys()
		{
			object[] keys = new object[table.Count];
			table.Keys.CopyTo(keys, 0);
			return keys;
		}

		public virtual object[] getValues()
		{
			object[] values = new object[table.Count];
			table.Values.CopyTo(values, 0);
			return values;
		}

		public virtual IEnumerator getKeyEnumerator() => new ArrayEnumerator(getKeys());

		/// <summary>J#'s Object.clone(): a copy holding the same keys and values.</summary>
		public new virtual object MemberwiseClone()
		{
			HashTable copy = new HashTable();
			foreach (System.Collections.DictionaryEntry e in table)
			{
				copy.table[e.Key] = e.Value;
			}
			return copy;
		}
	}
}
