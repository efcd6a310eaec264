// Stand-in for the J# runtime (vjslib), written for this project: helpers that J#-compiled code calls.
namespace com.ms.vjsharp.util
{
	public class Utilities
	{
		/// <summary>Java's float-to-int conversion: NaN gives 0, values out of range give int's limits.</summary>
		public static int floatToInt(float value)
		{
			if (float.IsNaN(value))
			{
				return 0;
			}
			if (value >= int.MaxValue)
			{
				return int.MaxValue;
			}
			if (value <= int.MinValue)
			{
				return int.MinValue;
			}
			return (int)value;
		}

		/// <summary>Java's double-to-int conversion: NaN gives 0, values out of range give int's limits.</summary>
		public static int doubleToInt(double value)
		{
			if (double.IsNaN(value))
			{
				return 0;
			}
			if (value >= int.MaxValue)
			{
				return int.MaxValue;
			}
			if (value <= int.MinValue)
			{
				return int.MinValue;
			}
			return (int)value;
		}

		/// <summary>Run when a main method returns: flushes the standard streams.</summary>
		public static void cleanupAfterMainReturns()
		{
			System.Console.Out.Flush();
			System.Console.Error.Flush();
		}

		/// <summary>Keeps a throwable's stack trace before it is thrown again; .NET keeps it by itself.</summary>
		/// <summary>Java's (long) cast of a double: NaN is 0, out-of-range values saturate.</summary>
		public static long doubleToLong(double value)
		{
			if (double.IsNaN(value))
			{
				return 0;
			}
			if (value >= long.MaxValue)
			{
				return long.MaxValue;
			}
			if (value <= long.MinValue)
			{
				return long.MinValue;
			}
			return (long)value;
		}

		public static void cacheStackTrace(java.lang.Throwable throwable)
		{
		}
	}
}
