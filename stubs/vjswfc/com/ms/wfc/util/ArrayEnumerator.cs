// Stand-in for WFC (com.ms.wfc.util), written for this project: walks the items of an array.
namespace com.ms.wfc.util
{
	public class ArrayEnumerator : IEnumerator
	{
		private readonly object[] items;

		private int index;

		public ArrayEnumerator(object[] items) => this.items = items;

		public virtual bool hasMoreItems() => index < items.Length;

		public virtual object nextItem()
		{
			if (index >= items.Length)
			{
				throw new global::java.util.NoSuchElementException();
			}
			return items[index++];
		}
	}
}
