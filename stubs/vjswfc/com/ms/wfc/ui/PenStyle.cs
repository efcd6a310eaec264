// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A pen's line style (the Win32 PS_ values).</summary>
	public class PenStyle : global::com.ms.wfc.core.Enum
	{
		public const int SOLID = 0;

		public const int SOLID_PEN = SOLID;

		public const int DASH = 1;

		public const int DOT = 2;

		public const int DASHDOT = 3;

		public const int DASHDOTDOT = 4;

		public const int NULL = 5;

		public const int INSIDEFRAME = 6;
	}
}
