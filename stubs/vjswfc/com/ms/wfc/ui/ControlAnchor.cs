// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The edges of its parent a control keeps its distance to (System.Windows.Forms.AnchorStyles' values).</summary>
	public class ControlAnchor : global::com.ms.wfc.core.Enum
	{
		public const int NONE = 0;

		public const int TOP = 1;

		public const int BOTTOM = 2;

		public const int LEFT = 4;

		public const int RIGHT = 8;

		public const int BOTTOMRIGHT = BOTTOM | RIGHT;

		public const int ALL = TOP | BOTTOM | LEFT | RIGHT;
	}
}
