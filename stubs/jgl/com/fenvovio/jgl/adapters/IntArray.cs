// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.adapters
{
	/// <summary>A sequence that views a int[]; its elements come out as java.lang.Integer objects.</summary>
	[System.Serializable]
	public class IntArray : ArrayAdapter
	{
		private readonly int[] array;

		public IntArray() : this(new int[0])
		{
		}

		public IntArray(int[] array)
		{
			this.array = array;
		}

		/// <summary>The native array itself.</summary>
		public virtual int[] get() => array;

		public virtual int intAt(int index)
		{
			checkIndex(index);
			return array[index];
		}

		public override int size() => array.Length;

		public override object at(int index)
		{
			checkIndex(index);
			return new java.lang.Integer(array[index]);
		}

		public override void put(int index, object @object)
		{
			checkIndex(index);
			array[index] = ((java.lang.Number)@object).intValue();
		}

		public override object clone() => new IntArray((int[])array.Clone());
	}
}
