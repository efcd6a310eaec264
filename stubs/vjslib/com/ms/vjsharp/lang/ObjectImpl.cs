// Stand-in for the J# runtime (vjslib), written for this project: the java.lang.Object methods that J#
// calls on any object.
namespace com.ms.vjsharp.lang
{
	public sealed class ObjectImpl
	{
		private static readonly System.Reflection.MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

		private ObjectImpl()
		{
		}

		/// <summary>Object.clone(): a shallow copy of the object.</summary>
		public static object clone(object obj)
		{
			if (obj == null)
			{
				throw new java.lang.NullPointerException();
			}
			return memberwiseClone.Invoke(obj, null);
		}

		/// <summary>Object.toString(): the class name, '@' and the hash code in hex.</summary>
		public static string jloToString(object obj)
		{
			return getClass(obj).getName() + "@" + System.Convert.ToString(System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj), 16);
		}

		public static java.lang.Class getClass(object obj)
		{
			if (obj == null)
			{
				throw new java.lang.NullPointerException();
			}
			return java.lang.Class.FromType(obj.GetType());
		}

		public static int hashCode(object obj)
		{
			return obj.GetHashCode();
		}
	}
}
