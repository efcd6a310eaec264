// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Applies a function to every element of a container.</summary>
	public sealed class Applying
	{
		private Applying()
		{
		}

		/// <summary>Calls the function on each element in turn and returns the function.</summary>
		public static UnaryFunction forEach(Container container, UnaryFunction function)
		{
			for (ForwardIterator position = container.start(); !position.atEnd(); position.advance())
			{
				function.execute(position.get());
			}
			return function;
		}

		/// <summary>Folds the elements into a value: each step calls function(value, element) and
		/// keeps what it returns; the last value is returned.</summary>
		public static object inject(Container container, object initial, BinaryFunction function)
		{
			object value = initial;
			for (ForwardIterator position = container.start(); !position.atEnd(); position.advance())
			{
				value = function.execute(value, position.get());
			}
			return value;
		}
	}
}
