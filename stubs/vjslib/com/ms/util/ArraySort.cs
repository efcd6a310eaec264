// Stand-in for the J# runtime (com.ms.util) written for this project: sorts an array in place by a Comparison.
namespace com.ms.util
{
	public class ArraySort
	{
		/// <summary>A stable sort, so elements that compare equal keep their order.</summary>
		public static void sort(object[] array, Comparison comparison)
		{
			sort(array, 0, array.Length, comparison);
		}

		public static void sort(object[] array, int start, int end, Comparison comparison)
		{
			object[] sorted = new object[end - start];
			System.Array.Copy(array, start, sorted, 0, sorted.Length);
			int[] positions = new int[sorted.Length];
			for (int i = 0; i < positions.Length; i++)
			{
				positions[i] = i;
			}
			System.Array.Sort(positions, (a, b) =>
			{
				int result = comparison.compare(sorted[a], sorted[b]);
				return result != 0 ? result : a.CompareTo(b);
			});
			for (int i = 0; i < positions.Length; i++)
			{
				array[start + i] = sorted[positions[i]];
			}
		}
	}
}
