// Stand-in for WFC (com.ms.wfc.util) written for this project.
namespace com.ms.wfc.util
{
	public class Utils
	{
		/// <summary>A new array of the element class holding the first array's items, then the second's.</summary>
		public static object appendArrays(java.lang.Class elementClass, object first, object second)
		{
			System.Array a = (System.Array)first, b = (System.Array)second;
			System.Array result = System.Array.CreateInstance(java.lang.Class.ToType(elementClass), a.Length + b.Length);
			System.Array.Copy(a, 0, result, 0, a.Length);
			System.Array.Copy(b, 0, result, a.Length, b.Length);
			return result;
		}

		/// <summary>True when both are null, or the first equals the second.</summary>
		public static bool equals(object first, object second)
		{
			return first == null ? second == null : first.Equals(second);
		}

		/// <summary>The class name without its package (the part after the last '.').</summary>
		public static string stripClassName(string className)
		{
			return className.Substring(className.LastIndexOf('.') + 1);
		}
	
		/// <summary>The number in upper-case hexadecimal, padded with zeros to the given digits.</summary>
		public static string intToHex(int value, int digits)
		{
			return value.ToString("X" + digits);
		}

		/// <summary>The system's text for a Win32 error code.</summary>
		public static string getSystemErrorMessage(int error)
		{
			return new System.ComponentModel.Win32Exception(error).Message;
		}
}
}
