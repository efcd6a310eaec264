// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Math, over System.Math, with Java's rounding.</summary>
	public sealed class Math
	{
		public const double PI = global::System.Math.PI;

		public const double E = global::System.Math.E;

		private static readonly global::System.Random random0 = new global::System.Random();

		private Math()
		{
		}

		public static int abs(int a) => a < 0 ? -a : a;

		public static long abs(long a) => a < 0 ? -a : a;

		public static float abs(float a) => global::System.Math.Abs(a);

		public static double abs(double a) => global::System.Math.Abs(a);

		public static int max(int a, int b) => a >= b ? a : b;

		public static long max(long a, long b) => a >= b ? a : b;

		public static float max(float a, float b) => global::System.Math.Max(a, b);

		public static double max(double a, double b) => global::System.Math.Max(a, b);

		public static int min(int a, int b) => a <= b ? a : b;

		public static long min(long a, long b) => a <= b ? a : b;

		public static float min(float a, float b) => global::System.Math.Min(a, b);

		public static double min(double a, double b) => global::System.Math.Min(a, b);

		public static double sin(double a) => global::System.Math.Sin(a);

		public static double cos(double a) => global::System.Math.Cos(a);

		public static double tan(double a) => global::System.Math.Tan(a);

		public static double asin(double a) => global::System.Math.Asin(a);

		public static double acos(double a) => global::System.Math.Acos(a);

		public static double atan(double a) => global::System.Math.Atan(a);

		public static double atan2(double y, double x) => global::System.Math.Atan2(y, x);

		public static double sqrt(double a) => global::System.Math.Sqrt(a);

		public static double pow(double a, double b) => global::System.Math.Pow(a, b);

		public static double exp(double a) => global::System.Math.Exp(a);

		public static double log(double a) => global::System.Math.Log(a);

		public static double floor(double a) => global::System.Math.Floor(a);

		public static double ceil(double a) => global::System.Math.Ceiling(a);

		/// <summary>Java's round: floor(a + 0.5).</summary>
		public static long round(double a)
		{
			if (double.IsNaN(a)) return 0;
			double r = global::System.Math.Floor(a + 0.5);
			if (r >= long.MaxValue) return long.MaxValue;
			if (r <= long.MinValue) return long.MinValue;
			return (long)r;
		}

		public static int round(float a)
		{
			if (float.IsNaN(a)) return 0;
			double r = global::System.Math.Floor(a + 0.5);
			if (r >= int.MaxValue) return int.MaxValue;
			if (r <= int.MinValue) return int.MinValue;
			return (int)r;
		}

		public static double random()
		{
			lock (random0)
			{
				return random0.NextDouble();
			}
		}
	}
}
