// Stand-in for WFC (com.ms.wfc.util), written for this project: a growable list of items.
namespace com.ms.wfc.util
{
	public class List
	{
		private System.Collections.ArrayList items = new System.Collections.ArrayList();

		public List()
		{
		}

		public List(int capacity)
		{
		}

		public virtual void addItem(object item) => items.Add(item);

		public virtual void insertItem(int index, object item) => items.Insert(index, item);

		public virtual object getItem(int index) => items[index];

		public virtual void setItem(int index, object item) => items[index] = item;

		public virtual object removeItem(int index)
		{
			object item = items[index];
			items.RemoveAt(index);
			return item;
		}

		public virtual int indexOf(object item) => items.IndexOf(item);

		public virtual bool contains(object item) => items.Contains(item);

		public virtual int getSize() => items.Count;

		public virtual void clear() => items.Clear();

		public virtual IEnumerator getItemEnumerator() => new ArrayEnumerator(items.ToArray());

		/// <summary>J#'s Object.clone(): a copy holding the same items.</summary>
		public new virtual object MemberwiseClone()
		{
			List copy = (List)base.MemberwiseClone();
			copy.items = (System.Collections.ArrayList)items.Clone();
			return copy;
		}

		/// <summary>Removes the first occurrence of the item, if any.</summary>
		public virtual void removeItem(object item) => items.Remove(item);
	}
}
