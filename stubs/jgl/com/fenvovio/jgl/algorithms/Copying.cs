// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Copies elements from one container into another.</summary>
	public sealed class Copying
	{
		private Copying()
		{
		}

		/// <summary>Adds every element of the source to the destination, in the source's order.</summary>
		public static void copy(Container source, Container destination)
		{
			for (ForwardIterator position = source.start(); !position.atEnd(); position.advance())
			{
				destination.add(position.get());
			}
		}

		/// <summary>Writes every element of the source through the iterator, moving it on after each;
		/// returns the iterator, now after the last element written.</summary>
		public static OutputIterator copy(Container source, OutputIterator destination)
		{
			for (ForwardIterator position = source.start(); !position.atEnd(); position.advance())
			{
				destination.put(position.get());
				destination.advance();
			}
			return destination;
		}
	}
}
