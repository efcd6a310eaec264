// Stand-in for the J# runtime (vjslib), written for this project: java.lang.reflect.Method over a
// System.Reflection.MethodInfo. Primitive values go in and come out boxed the Java way (java.lang.Integer, ...).
namespace java.lang.reflect
{
	public sealed class Method
	{
		private readonly global::System.Reflection.MethodInfo method;

		public Method(global::System.Reflection.MethodInfo method)
		{
			this.method = method;
		}

		public string getName()
		{
			return method.Name;
		}

		public java.lang.Class getReturnType()
		{
			return java.lang.Class.FromType(method.ReturnType);
		}

		public java.lang.Class[] getParameterTypes()
		{
			global::System.Reflection.ParameterInfo[] ps = method.GetParameters();
			java.lang.Class[] result = new java.lang.Class[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				result[i] = java.lang.Class.FromType(ps[i].ParameterType);
			}
			return result;
		}

		/// <summary>Calls the method; an exception it throws comes wrapped in an InvocationTargetException.</summary>
		public object invoke(object obj, object[] args)
		{
			global::System.Reflection.ParameterInfo[] ps = method.GetParameters();
			int count = args == null ? 0 : args.Length;
			if (count != ps.Length)
			{
				throw new java.lang.IllegalArgumentException("wrong number of arguments");
			}
			if (!method.IsStatic && obj == null)
			{
				throw new java.lang.NullPointerException();
			}
			object[] values = new object[count];
			for (int i = 0; i < count; i++)
			{
				values[i] = fromJava(args[i], ps[i].ParameterType);
			}
			try
			{
				return toJava(method.Invoke(obj, values));
			}
			catch (global::System.Reflection.TargetInvocationException e)
			{
				throw new InvocationTargetException(e.InnerException);
			}
			catch (global::System.MethodAccessException e)
			{
				throw new java.lang.IllegalAccessException(e.Message);
			}
		}

		/// <summary>A .NET primitive boxed as its Java wrapper; other values as they are.</summary>
		public static object toJava(object value)
		{
			if (value is int)
			{
				return new java.lang.Integer((int)value);
			}
			if (value is double)
			{
				return new java.lang.Double((double)value);
			}
			if (value is bool)
			{
				return java.lang.Boolean.valueOf((bool)value);
			}
			if (value is long)
			{
				return new java.lang.Long((long)value);
			}
			if (value is float)
			{
				return new java.lang.Float((float)value);
			}
			if (value is short)
			{
				return new java.lang.Short((short)value);
			}
			if (value is sbyte)
			{
				return new java.lang.Byte((sbyte)value);
			}
			if (value is char)
			{
				return new java.lang.Character((char)value);
			}
			return value;
		}

		/// <summary>A Java wrapper unboxed to the .NET primitive <paramref name="type"/>; other values as they are.</summary>
		public static object fromJava(object value, global::System.Type type)
		{
			if (!type.IsPrimitive)
			{
				return value;
			}
			if (value == null)
			{
				throw new java.lang.IllegalArgumentException("null for a primitive");
			}
			if (value is java.lang.Boolean)
			{
				value = ((java.lang.Boolean)value).booleanValue();
			}
			else if (value is java.lang.Character)
			{
				value = ((java.lang.Character)value).charValue();
			}
			else if (value is java.lang.Number)
			{
				java.lang.Number n = (java.lang.Number)value;
				value = type == typeof(double) || type == typeof(float) ? (object)n.doubleValue() : n.longValue();
			}
			try
			{
				return global::System.Convert.ChangeType(value, type);
			}
			catch (global::System.InvalidCastException)
			{
				throw new java.lang.IllegalArgumentException("argument type mismatch");
			}
		}

		public override bool Equals(object obj)
		{
			Method m = obj as Method;
			return m != null && m.method.Equals(method);
		}

		public override int GetHashCode()
		{
			return method.GetHashCode();
		}

		public override string ToString()
		{
			return method.ToString();
		}
	}
}
