// Stand-in for the J# runtime (vjslib), written for this project: the compiler's string cast and
// instanceof helpers, under the generated class name that compiled J# code calls.
namespace com.ms.vjsharp.lang
{
	public static class __n214b0f1c28eed475ce67c68b
	{
		/// <summary>The cast (String) obj: null stays null, anything else must be a string.</summary>
		public static string genCastToString(object obj)
		{
			if (obj == null || obj is string)
			{
				return (string)obj;
			}
			throw new global::java.lang.ClassCastException(obj.GetType().FullName);
		}

		/// <summary>obj instanceof String.</summary>
		public static bool isInstanceOfString(object obj)
		{
			return obj is string;
		}
	}
}
