// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com
{
	/// <summary>com.ms.com.SafeArray: a one- or two-dimensional COM array of a Variant type (vt), lower bounds 0.</summary>
	public class SafeArray
	{
		private readonly short vt;

		private global::System.Array data;

		public SafeArray(int vt) : this(vt, 0) { }

		public SafeArray(int vt, int celems)
		{
			this.vt = (short)vt;
			data = global::System.Array.CreateInstance(elementType(vt), celems);
		}

		public SafeArray(int vt, int celems1, int celems2)
		{
			this.vt = (short)vt;
			data = global::System.Array.CreateInstance(elementType(vt), celems1, celems2);
		}

		/// <summary>Wraps an existing .NET array (as COM interop hands them in).</summary>
		public SafeArray(global::System.Array array)
		{
			data = array;
			global::System.Type e = array.GetType().GetElementType();
			vt = e == typeof(double) ? Variant.VariantDouble : e == typeof(int) ? Variant.VariantInt : e == typeof(short) ? Variant.VariantShort : e == typeof(float) ? Variant.VariantFloat
				: e == typeof(string) ? Variant.VariantString : e == typeof(bool) ? Variant.VariantBoolean : e == typeof(byte) || e == typeof(sbyte) ? Variant.VariantByte : Variant.VariantVariant;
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

		public int getNumDims() => data.Rank;

		public int getLBound() => 0;

		public int getLBound(int dim) => 0;

		public int getUBound() => data.GetLength(0) - 1;

		public int getUBound(int dim) => data.GetLength(dim - 1) - 1;

		public int getElemSize() => global::System.Runtime.InteropServices.Marshal.SizeOf(data.GetType().GetElementType() == typeof(string) || data.GetType().GetElementType() == typeof(object) ? typeof(global::System.IntPtr) : data.GetType().GetElementType());

		public void redim(int lbound, int celems)
		{
			global::System.Array n = global::System.Array.CreateInstance(data.GetType().GetElementType(), celems);
			global::System.Array.Copy(data, n, global::System.Math.Min(celems, data.Length));
			data = n;
		}

		public object get(int i) => data.GetValue(i);

		public object get(int i, int j) => data.GetValue(i, j);

		public void set(int i, object v) => data.SetValue(global::System.Convert.ChangeType(v, data.GetType().GetElementType()), i);

		public Variant getVariant(int i) => new Variant(data.GetValue(i));

		public void setVariant(int i, Variant v) => set(i, v.toObject());

		public double getDouble(int i) => global::System.Convert.ToDouble(data.GetValue(i));

		public double getDouble(int i, int j) => global::System.Convert.ToDouble(data.GetValue(i, j));

		public void setDouble(int i, double v) => data.SetValue(v, i);

		public void setDouble(int i, int j, double v) => data.SetValue(v, i, j);

		public int getInt(int i) => global::System.Convert.ToInt32(data.GetValue(i));

		public void setInt(int i, int v) => data.SetValue(global::System.Convert.ChangeType(v, data.GetType().GetElementType()), i);

		public short getShort(int i) => global::System.Convert.ToInt16(data.GetValue(i));

		public void setShort(int i, short v) => data.SetValue(v, i);

		public float getFloat(int i) => global::System.Convert.ToSingle(data.GetValue(i));

		public bool getBoolean(int i) => global::System.Convert.ToBoolean(data.GetValue(i));

		public void setBoolean(int i, bool v) => data.SetValue(v, i);

		public string getString(int i) => (string)data.GetValue(i);

		public void setString(int i, string v) => data.SetValue(v, i);

		public object getObject(int i) => data.GetValue(i);

		public void setObject(int i, object v) => data.SetValue(v, i);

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

		public Variant[] toVariantArray()
		{
			Variant[] r = new Variant[data.Length];
			int k = 0;
			foreach (object o in data)
			{
				r[k++] = new Variant(o);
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
