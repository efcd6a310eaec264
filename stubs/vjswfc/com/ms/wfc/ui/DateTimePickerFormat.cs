// Stand-in for WFC (com.ms.wfc.ui), written for this project: how a date and time picker shows its
// value (System.Windows.Forms.DateTimePickerFormat's values).
namespace com.ms.wfc.ui
{
	public class DateTimePickerFormat : global::com.ms.wfc.core.Enum
	{
		public const int LONG = (int)System.Windows.Forms.DateTimePickerFormat.Long;

		public const int SHORT = (int)System.Windows.Forms.DateTimePickerFormat.Short;

		public const int TIME = (int)System.Windows.Forms.DateTimePickerFormat.Time;

		public const int CUSTOM = (int)System.Windows.Forms.DateTimePickerFormat.Custom;
	}
}
