// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com
{
	/// <summary>com.ms.com.SafeArray: a one-dimensional COM array of a Variant type (vt), lower bound 0.</summary>
	public class SafeArray
	{
		private readonly short vt;

		private global::System.Array data;

		public SafeArray(int vt, int celems)
		{
			this.vt = (short)vt;
			data = global::System.Array.CreateInstance(elementType(vt), celems);
		}

		private static global::System.Type elementType(int vt)
		{
			switch (vt & 0xfff)
			{
				case Variant.VariantShort: return typeof(short);
				case Variant.VariantInt: return typeof(int);
				case Variant.VariantFloat: return typeof(float);
				case Variant.VariantDouble: case Variant.VariantDate: return typeof(double);
				case Variant.VariantCurrency: return typeof(long);
				case Variant.VariantString: return typeof(string);
				case Variant.VariantBoolean: return typeof(bool);
				case Variant.VariantByte: return typeof(sbyte);
				default: return typeof(object);
			}
		}

		/// <summary>The .NET array holding the elements.</summary>
		public global::System.Array ToArray() => data;

		public short getvt() => vt;

		public object get(int i) => data.GetValue(i);

		public object get(int i, int j) => data.GetValue(i, j);

		public void set(int i, object v) => data.SetValue(global::System.Convert.ChangeType(v, data.GetType().GetElementType()), i);

		public double getDouble(int i) => global::System.Convert.ToDouble(data.GetValue(i));

		public double getDouble(int i, int j) => global::System.Convert.ToDouble(data.GetValue(i, j));

		public void setDouble(int i, double v) => data.SetValue(v, i);

		public int getInt(int i) => global::System.Convert.ToInt32(data.GetValue(i));

		public void setInt(int i, int v) => data.SetValue(global::System.Convert.ChangeType(v, data.GetType().GetElementType()), i);

		public short getShort(int i) => global::System.Convert.ToInt16(data.GetValue(i));

		public float getFloat(int i) => global::System.Convert.ToSingle(data.GetValue(i));

		public bool getBoolean(int i) => global::System.Convert.ToBoolean(data.GetValue(i));

		public void setBoolean(int i, bool v) => data.SetValue(v, i);

		public string getString(int i) => (string)data.GetValue(i);

		public void setString(int i, string v) => data.SetValue(v, i);

		public object getObject(int i) => data.GetValue(i);

		public double[] toDoubleArray()
		{
			double[] r = new double[data.Length];
			int k = 0;
			foreach (object o in data)
			{
				r[k++] = global::System.Convert.ToDouble(o);
			}
			return r;
		}

		public int[] toIntArray()
		{
			int[] r = new int[data.Length];
			int k = 0;
			foreach (object o in data)
			{
				r[k++] = global::System.Convert.ToInt32(o);
			}
			return r;
		}

		public string[] toStringArray()
		{
			string[] r = new string[data.Length];
			int k = 0;
			foreach (object o in data)
			{
				r[k++] = (string)o;
			}
			return r;
		}

		public void fromDoubleArray(double[] values)
		{
			if (data.Rank != 1 || data.Length != values.Length || data.GetType().GetElementType() != typeof(double))
			{
				data = new double[values.Length];
			}
			global::System.Array.Copy(values, data, values.Length);
		}

		public void fromIntArray(int[] values)
		{
			if (data.Rank != 1 || data.Length != values.Length || data.GetType().GetElementType() != typeof(int))
			{
				data = new int[values.Length];
			}
			global::System.Array.Copy(values, data, values.Length);
		}

		public void fromStringArray(string[] values)
		{
			data = (string[])values.Clone();
		}

		public void destroy()
		{
		}
	}
}
