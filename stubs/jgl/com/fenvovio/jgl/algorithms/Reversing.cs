// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Reverses the order of elements.</summary>
	public sealed class Reversing
	{
		private Reversing()
		{
		}

		/// <summary>Reverses the container's elements in place.</summary>
		public static void reverse(Container container)
		{
			Array items = new Array();
			Copying.copy(container, items);
			int i = items.size();
			for (ForwardIterator position = container.start(); !position.atEnd(); position.advance())
			{
				position.put(items.at(--i));
			}
		}

		/// <summary>Adds the source's elements to the destination, last first.</summary>
		public static void reverseCopy(Container source, Container destination)
		{
			Array items = new Array();
			Copying.copy(source, items);
			for (int i = items.size() - 1; i >= 0; i--)
			{
				destination.add(items.at(i));
			}
		}
	}
}
