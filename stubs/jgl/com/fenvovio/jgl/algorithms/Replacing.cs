// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.algorithms
{
	/// <summary>Replaces elements in place.</summary>
	public sealed class Replacing
	{
		private Replacing()
		{
		}

		/// <summary>Puts newValue in place of every element equal to oldValue; says how many.</summary>
		public static int replace(Container container, object oldValue, object newValue)
		{
			int n = 0;
			for (ForwardIterator position = container.start(); !position.atEnd(); position.advance())
			{
				if (Equals(position.get(), oldValue))
				{
					position.put(newValue);
					n++;
				}
			}
			return n;
		}
	}
}
