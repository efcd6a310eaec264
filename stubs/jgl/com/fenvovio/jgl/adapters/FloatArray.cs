// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.adapters
{
	/// <summary>A sequence that views a float[]; its elements come out as java.lang.Float objects.</summary>
	[System.Serializable]
	public class FloatArray : ArrayAdapter
	{
		private readonly float[] array;

		public FloatArray() : this(new float[0])
		{
		}

		public FloatArray(float[] array)
		{
			this.array = array;
		}

		/// <summary>The native array itself.</summary>
		public virtual float[] get() => array;

		public virtual float floatAt(int index)
		{
			checkIndex(index);
			return array[index];
		}

		public override int size() => array.Length;

		public override object at(int index)
		{
			checkIndex(index);
			return new java.lang.Float(array[index]);
		}

		public override void put(int index, object @object)
		{
			checkIndex(index);
			array[index] = ((java.lang.Number)@object).floatValue();
		}

		public override object clone() => new FloatArray((float[])array.Clone());
	}
}
