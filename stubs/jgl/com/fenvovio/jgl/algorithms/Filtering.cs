// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Picks out the elements of a container.</summary>
	public sealed class Filtering
	{
		private Filtering()
		{
		}

		/// <summary>A new container of the source's kind holding the elements that satisfy the predicate.</summary>
		public static Container select(Container container, UnaryPredicate predicate)
		{
			Container result = (Container)container.MemberwiseClone();
			result.clear();
			for (ForwardIterator position = container.start(); !position.atEnd(); position.advance())
			{
				if (predicate.execute(position.get()))
				{
					result.add(position.get());
				}
			}
			return result;
		}
	}
}
