// Stand-in for the J# runtime (com.ms.com), written for this project.
namespace com.ms.com
{
	/// <summary>com.ms.com.Variant: a COM VARIANT holding one value and its type code.</summary>
	public class Variant
	{
		public const short VariantEmpty = 0, VariantNull = 1, VariantShort = 2, VariantInt = 3, VariantFloat = 4, VariantDouble = 5, VariantCurrency = 6,
			VariantDate = 7, VariantString = 8, VariantDispatch = 9, VariantBoolean = 11,
			VariantByte = 17, VariantArray = 0x2000;

		private object value;

		private short vt;

		public Variant() { }

		public Variant(object value) => putObject(value);

		public Variant(int value) : this((object)value) { }

		public Variant(double value) : this((object)value) { }

		public Variant(bool value) : this((object)value) { }

		public Variant(string value) : this((object)value) { }

		public short getvt() => vt;

		public object toObject() => value;

		public object getObject() => value;

		public void putObject(object v)
		{
			value = v is Variant ? ((Variant)v).value : v;
			vt = value == null ? VariantNull : value is int ? VariantInt : value is short ? VariantShort : value is double ? VariantDouble : value is float ? VariantFloat
				: value is bool ? VariantBoolean : value is string ? VariantString : value is sbyte || value is byte ? VariantByte : value is SafeArray ? VariantArray : VariantDispatch;
		}

		public int getInt() => global::System.Convert.ToInt32(value);

		public short getShort() => global::System.Convert.ToInt16(value);

		public double getDouble() => global::System.Convert.ToDouble(value);

		public float getFloat() => global::System.Convert.ToSingle(value);

		public bool getBoolean() => global::System.Convert.ToBoolean(value);

		public string getString() => (string)value;

		public override string ToString() => value == null ? "null" : value.ToString();

		public bool isNull() => vt == VariantNull || vt == VariantEmpty;
	}
}
