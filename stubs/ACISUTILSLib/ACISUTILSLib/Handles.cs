// Stand-in for the ACIS geometry kernel's COM interop library (ACISUTILSLib), written for this project: the handles that the kernel hands out for entity lists and sweep options.
namespace ACISUTILSLib
{
	internal static class Handles
	{
		private static int lastHandle;

		/// <summary>A new handle, never 0 (0 stands for no entity).</summary>
		public static int newHandle()
		{
			return System.Threading.Interlocked.Increment(ref lastHandle);
		}
	}
}
