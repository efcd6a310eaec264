// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A list's sort order (System.Windows.Forms.SortOrder's values).</summary>
	public class SortOrder : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int ASCENDING = 1;
	}
}
