// Stand-in for the J# runtime (vjslib), written for this project: java.lang.reflect.Constructor over a
// System.Reflection.ConstructorInfo.
namespace java.lang.reflect
{
	public sealed class Constructor
	{
		private readonly global::System.Reflection.ConstructorInfo constructor;

		public Constructor(global::System.Reflection.ConstructorInfo constructor)
		{
			this.constructor = constructor;
		}

		/// <summary>A new object made by the constructor; an exception it throws comes wrapped in an InvocationTargetException.</summary>
		public object newInstance(object[] args)
		{
			global::System.Reflection.ParameterInfo[] ps = constructor.GetParameters();
			int count = args == null ? 0 : args.Length;
			if (count != ps.Length)
			{
				throw new java.lang.IllegalArgumentException("wrong number of arguments");
			}
			object[] values = new object[count];
			for (int i = 0; i < count; i++)
			{
				values[i] = Method.fromJava(args[i], ps[i].ParameterType);
			}
			try
			{
				return constructor.Invoke(values);
			}
			catch (global::System.Reflection.TargetInvocationException e)
			{
				throw new InvocationTargetException(e.InnerException);
			}
		}
	}
}
