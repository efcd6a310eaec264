// Stand-in for the J# runtime (vjslib), written for this project: java.lang.reflect.Field over a
// System.Reflection.FieldInfo. Primitive values come out boxed the Java way (java.lang.Integer, ...).
namespace java.lang.reflect
{
	public sealed class Field
	{
		private readonly global::System.Reflection.FieldInfo field;

		public Field(global::System.Reflection.FieldInfo field)
		{
			this.field = field;
		}

		public string getName()
		{
			return field.Name;
		}

		/// <summary>The Java modifier bits of the field (see Modifier).</summary>
		public int getModifiers()
		{
			int m = field.IsPublic ? Modifier.PUBLIC : field.IsPrivate ? Modifier.PRIVATE : field.IsFamily ? Modifier.PROTECTED : 0;
			if (field.IsStatic) m |= Modifier.STATIC;
			if (field.IsInitOnly || field.IsLiteral) m |= Modifier.FINAL;
			return m;
		}

		public java.lang.Class getType()
		{
			return java.lang.Class.FromType(field.FieldType);
		}

		private object read(object obj)
		{
			if (!field.IsStatic && obj == null)
			{
				throw new java.lang.NullPointerException();
			}
			return field.GetValue(obj);
		}

		private void write(object obj, object value)
		{
			if (!field.IsStatic && obj == null)
			{
				throw new java.lang.NullPointerException();
			}
			if (field.IsInitOnly || field.IsLiteral)
			{
				throw new java.lang.IllegalAccessException(field.Name);
			}
			field.SetValue(obj, value);
		}

		public object get(object obj)
		{
			return Method.toJava(read(obj));
		}

		public void set(object obj, object value)
		{
			write(obj, Method.fromJava(value, field.FieldType));
		}

		public int getInt(object obj)
		{
			return (int)Method.fromJava(Method.toJava(read(obj)), typeof(int));
		}

		public void setInt(object obj, int value)
		{
			write(obj, global::System.Convert.ChangeType(value, field.FieldType));
		}

		public double getDouble(object obj)
		{
			return (double)Method.fromJava(Method.toJava(read(obj)), typeof(double));
		}

		public void setDouble(object obj, double value)
		{
			write(obj, global::System.Convert.ChangeType(value, field.FieldType));
		}

		public bool getBoolean(object obj)
		{
			return (bool)read(obj);
		}

		public void setBoolean(object obj, bool value)
		{
			write(obj, value);
		}

		public override bool Equals(object obj)
		{
			Field f = obj as Field;
			return f != null && f.field.Equals(field);
		}

		public override int GetHashCode()
		{
			return field.GetHashCode();
		}

		public override string ToString()
		{
			return field.ToString();
		}
	}
}
