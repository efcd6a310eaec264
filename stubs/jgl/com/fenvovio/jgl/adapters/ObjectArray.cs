// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl.adapters
{
	/// <summary>A sequence that views a object[]; its elements are the array's own.</summary>
	[System.Serializable]
	public class ObjectArray : ArrayAdapter
	{
		private readonly object[] array;

		public ObjectArray() : this(new object[0])
		{
		}

		public ObjectArray(object[] array)
		{
			this.array = array;
		}

		/// <summary>The native array itself.</summary>
		public virtual object[] get() => array;

		public override int size() => array.Length;

		public override object at(int index)
		{
			checkIndex(index);
			return array[index];
		}

		public override void put(int index, object @object)
		{
			checkIndex(index);
			array[index] = @object;
		}

		public override object clone() => new ObjectArray((object[])array.Clone());
	}
}
