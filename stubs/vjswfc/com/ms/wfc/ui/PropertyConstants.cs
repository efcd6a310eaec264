// Stand-in for WFC (com.ms.wfc.ui), written for this project: the properties that Control.propertyChanged names.
namespace com.ms.wfc.ui
{
	public sealed class PropertyConstants
	{
		public const int TEXT = 1;

		public const int FONT = 2;

		public const int BACK_COLOR = 3;

		public const int FORE_COLOR = 4;
	}
}
