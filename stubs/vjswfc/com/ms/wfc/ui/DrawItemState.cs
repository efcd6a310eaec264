// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The state bits of an owner-drawn item (System.Windows.Forms.DrawItemState's values).</summary>
	public class DrawItemState : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int DISABLED = 4;

		public const int CHECKED = 8;

		public const int FOCUSED = 16;

		public const int DEFAULT = 32;
	}
}
