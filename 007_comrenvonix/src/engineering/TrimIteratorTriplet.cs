/*
 * Bundles a Pair with an index and a parameter value. All three are set once in a constructor, and
 * the class offers only getters for them.
 */
namespace  com.renvonix.engineering
{

	using Pair = com.fenvovio.jgl.Pair;

	public class TrimIteratorTriplet
	{
		private const int DEFAULT_INDEX = -1;

		private const double DEFAULT_PARAMETER = -1;

		private com.fenvovio.jgl.Pair pair;
		private double parameter;
		private int index;

		/// <summary>
		/// Stores -1 for both index and parameter, the same values as DEFAULT_INDEX and
		/// DEFAULT_PARAMETER, marking them as unset.
		/// </summary>
		public TrimIteratorTriplet(com.fenvovio.jgl.Pair pair): this (pair, -1, -1)
		{
		}

		public TrimIteratorTriplet(com.fenvovio.jgl.Pair pair, int index, double parameter)
		{
			this.index = index;
			this.parameter = parameter;
			this.pair = pair;
		}


		public virtual int getIndex()
		{
			return index;
		}


		public virtual com.fenvovio.jgl.Pair getPair()
		{
			return pair;
		}

		public virtual double getParameter()
		{
			return parameter;
		}

	}

}
