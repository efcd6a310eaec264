// Stand-in for WFC (com.ms.wfc.ui), written for this project: where content sits in a rectangle, a
// vertical bit (TOP 16, MIDDLE 32, BOTTOM 64) with a horizontal one (LEFT 1, CENTER 2, RIGHT 4).
namespace com.ms.wfc.ui
{
	public class ContentAlignment : global::com.ms.wfc.core.Enum
	{
		public const int TOP_LEFT = 17;
		public const int TOP_CENTER = 18;
		public const int TOP_RIGHT = 20;
		public const int MIDDLE_LEFT = 33;
		public const int MIDDLE_CENTER = 34;
		public const int MIDDLE_RIGHT = 36;
		public const int MIDDLELEFT = MIDDLE_LEFT;
		public const int MIDDLECENTER = MIDDLE_CENTER;
		public const int MIDDLERIGHT = MIDDLE_RIGHT;
		public const int BOTTOM_LEFT = 65;
		public const int BOTTOM_CENTER = 66;
		public const int BOTTOM_RIGHT = 68;

		/// <summary>The bits of the values above: column (1, 2, 4) and row (16, 32, 64).</summary>
		public const int HCENTER = 2;
		public const int RIGHT = 4;
		public const int TOP = 16;
		public const int BOTTOM = 64;

		/// <summary>At most one column bit and one row bit; a value without one is left or middle, as the
		/// program's own controls (FlatBase, FlatLabel) draw and pass such values.</summary>
		public static bool valid(int value)
		{
			int h = value & 7;
			int v = value & 112;
			return (value & ~119) == 0 && (h == 0 || h == 1 || h == 2 || h == 4) && (v == 0 || v == 16 || v == 32 || v == 64);
		}

		/// <summary>The Win32 DrawText flags (DT_) that place text so.</summary>
		public static int toTextFormat(int value)
		{
			int format = 0;
			if ((value & 2) != 0)
			{
				format |= 1;
			}
			else if ((value & 4) != 0)
			{
				format |= 2;
			}
			if ((value & 32) != 0)
			{
				format |= 4 | 32;
			}
			else if ((value & 64) != 0)
			{
				format |= 8 | 32;
			}
			return format;
		}

		public class Editor : global::com.ms.wfc.core.EnumEditor
		{
			public Editor() : base(java.lang.Class.FromType(typeof(ContentAlignment)))
			{
			}
		}
	}
}
