// Stand-in for WFC (com.ms.wfc.data), written for this project: a column of an ADO recordset, read and
// written at the recordset's current record. Types are ADO's DataType values (11 = boolean, 202 = text).
namespace com.ms.wfc.data
{
	public class Field
	{
		private readonly Recordset recordset;

		private readonly int index;

		private readonly string name;

		private readonly int type;

		public Field(Recordset recordset, int index, string name, int type)
		{
			this.recordset = recordset;
			this.index = index;
			this.name = name;
			this.type = type;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual int getType()
		{
			return type;
		}

		public virtual object getValue()
		{
			return recordset.getValue(index);
		}

		public virtual void setValue(object value)
		{
			recordset.setValue(index, value);
		}

		public virtual string getString()
		{
			object value = getValue();
			return value == null ? null : value.ToString();
		}

		public virtual void setString(string value)
		{
			setValue(value);
		}

		public virtual bool getBoolean()
		{
			object value = getValue();
			return value is bool && (bool)value;
		}

		public virtual void setBoolean(bool value)
		{
			setValue(value);
		}

		public virtual sbyte getByte() => System.Convert.ToSByte(getValue());

		public virtual short getShort() => System.Convert.ToInt16(getValue());

		public virtual int getInt() => System.Convert.ToInt32(getValue());

		public virtual long getLong() => System.Convert.ToInt64(getValue());

		public virtual float getFloat() => System.Convert.ToSingle(getValue());

		public virtual double getDouble() => System.Convert.ToDouble(getValue());

		public virtual void setInt(int value) => setValue(value);

		public virtual void setLong(long value) => setValue(value);

		public virtual void setDouble(double value) => setValue(value);

		/// <summary>The value the Java way: a number or boolean in its java.lang wrapper.</summary>
		public virtual object getObject()
		{
			return java.lang.reflect.Method.toJava(getValue());
		}

		public virtual bool isNull()
		{
			return getValue() == null;
		}

		public virtual void setNull()
		{
			setValue(null);
		}
	}
}
