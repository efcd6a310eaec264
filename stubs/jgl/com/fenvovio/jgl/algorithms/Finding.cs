// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Finds the elements of a container that satisfy a predicate.</summary>
	public sealed class Finding
	{
		private Finding()
		{
		}

		/// <summary>The first element that satisfies the predicate, or null.</summary>
		public static object detect(Container container, UnaryPredicate predicate)
		{
			InputIterator found = findIf(container, predicate);
			return found.atEnd() ? null : found.get();
		}

		/// <summary>An iterator at the first element that satisfies the predicate, or at the end.</summary>
		public static InputIterator findIf(Container container, UnaryPredicate predicate)
		{
			ForwardIterator position = container.start();
			while (!position.atEnd() && !predicate.execute(position.get()))
			{
				position.advance();
			}
			return position;
		}
	}
}
