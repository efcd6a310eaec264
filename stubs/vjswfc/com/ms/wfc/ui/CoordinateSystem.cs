// Stand-in for WFC (com.ms.wfc.ui), written for this project: the mapping modes of a Graphics. ANISOTROPIC
// and ISOTROPIC take their scale from setCoordinateScale; the metric and English ones map a fixed length to
// a logical unit with y growing upward; TEXT maps one unit to one pixel with y growing downward.
namespace com.ms.wfc.ui
{
	public class CoordinateSystem : global::com.ms.wfc.core.Enum
	{
		public const int ANISOTROPIC = 0;
		public const int ISOTROPIC = 1;
		public const int LOMETRIC = 2;
		public const int HIMETRIC = 3;
		public const int LOENGLISH = 4;
		public const int HIENGLISH = 5;
		public const int TEXT = 6;
		public const int TWIPS = 7;
	}
}
