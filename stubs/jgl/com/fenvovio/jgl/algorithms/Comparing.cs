// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Compares two containers element by element.</summary>
	public sealed class Comparing
	{
		private Comparing()
		{
		}

		/// <summary>Walks both containers side by side until the predicate fails for a pair of
		/// elements or the first container ends; returns a Pair of iterators at those positions.</summary>
		public static Pair mismatch(Container first, Container second, BinaryPredicate predicate)
		{
			ForwardIterator one = first.start();
			ForwardIterator two = second.start();
			while (!one.atEnd() && !two.atEnd() && predicate.execute(one.get(), two.get()))
			{
				one.advance();
				two.advance();
			}
			return new Pair(one, two);
		}
	}
}
