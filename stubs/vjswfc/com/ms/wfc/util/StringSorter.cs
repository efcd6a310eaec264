// Stand-in for WFC (com.ms.wfc.util), written for this project: sorting strings in the order of the
// current culture.
namespace com.ms.wfc.util
{
	public class StringSorter
	{
		public static void sort(string[] items)
		{
			System.Array.Sort(items, System.StringComparer.CurrentCulture);
		}
	}
}
