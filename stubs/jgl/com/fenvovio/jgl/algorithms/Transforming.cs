// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Maps the elements of a container through a function.</summary>
	public sealed class Transforming
	{
		private Transforming()
		{
		}

		/// <summary>A new, empty container of the source's kind holding what the function returns for each element.</summary>
		public static Container collect(Container container, UnaryFunction function)
		{
			Container result = (Container)container.MemberwiseClone();
			result.clear();
			for (ForwardIterator position = container.start(); !position.atEnd(); position.advance())
			{
				result.add(function.execute(position.get()));
			}
			return result;
		}
	}
}
