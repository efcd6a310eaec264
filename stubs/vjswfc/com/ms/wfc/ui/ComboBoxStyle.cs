// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A combo box's kind (System.Windows.Forms.ComboBoxStyle's values).</summary>
	public class ComboBoxStyle : global::com.ms.wfc.core.Enum
	{
		public const int SIMPLE = 0;

		public const int DROPDOWN = 1;

		public const int DROPDOWNLIST = 2;

		public const int DROP_DOWN_LIST = DROPDOWNLIST;
	}
}
