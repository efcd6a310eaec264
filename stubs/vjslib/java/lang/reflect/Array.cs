// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang.reflect
{
	/// <summary>java.lang.reflect.Array: creates and reads arrays of a class given at run time.</summary>
	public sealed class Array
	{
		private Array()
		{
		}

		public static object newInstance(java.lang.Class componentType, int length)
		{
			if (length < 0)
			{
				throw new java.lang.NegativeArraySizeException();
			}
			return global::System.Array.CreateInstance(java.lang.Class.ToType(componentType), length);
		}

		public static object newInstance(java.lang.Class componentType, int[] dimensions) => global::System.Array.CreateInstance(java.lang.Class.ToType(componentType), dimensions);

		public static int getLength(object array)
		{
			global::System.Array a = array as global::System.Array;
			if (a == null)
			{
				throw new java.lang.IllegalArgumentException("Argument is not an array");
			}
			return a.Length;
		}

		public static object get(object array, int index) => Method.toJava(((global::System.Array)array).GetValue(index));

		public static void set(object array, int index, object value)
		{
			global::System.Array a = (global::System.Array)array;
			a.SetValue(Method.fromJava(value, a.GetType().GetElementType()), index);
		}
	}
}
