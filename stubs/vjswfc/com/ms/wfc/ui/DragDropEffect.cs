// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Drag-and-drop effects (System.Windows.Forms.DragDropEffects' values).</summary>
	public class DragDropEffect : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int COPY = 1;

		public const int MOVE = 2;

		public const int SCROLL = unchecked((int)0x80000000);

		public const int ALL = COPY | MOVE | SCROLL;
	}
}
