// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.adapters
{
	/// <summary>A sequence that views a double[]; its elements come out as java.lang.Double objects.</summary>
	[System.Serializable]
	public class DoubleArray : ArrayAdapter
	{
		private readonly double[] array;

		public DoubleArray() : this(new double[0])
		{
		}

		public DoubleArray(double[] array)
		{
			this.array = array;
		}

		/// <summary>The native array itself.</summary>
		public virtual double[] get() => array;

		public override int size() => array.Length;

		public override object at(int index)
		{
			checkIndex(index);
			return new java.lang.Double(array[index]);
		}

		public override void put(int index, object @object)
		{
			checkIndex(index);
			array[index] = ((java.lang.Number)@object).doubleValue();
		}

		public override object clone() => new DoubleArray((double[])array.Clone());
	}
}
