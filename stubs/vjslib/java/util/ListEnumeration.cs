// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>An Enumeration over a snapshot of values (what Vector.elements and Hashtable.keys/elements hand out).</summary>
	internal sealed class ListEnumeration : Enumeration, Iterator
	{
		private readonly object[] items;

		private int index;

		internal ListEnumeration(object[] items) => this.items = items;

		public bool hasMoreElements() => index < items.Length;

		public object nextElement()
		{
			if (index >= items.Length)
			{
				throw new NoSuchElementException();
			}
			return items[index++];
		}

		public object next() => nextElement();

		public void remove() => throw new java.lang.UnsupportedOperationException();
	}
}
