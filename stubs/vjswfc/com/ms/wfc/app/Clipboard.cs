// Stand-in for WFC (com.ms.wfc.app), written for this project: the clipboard, handing on to
// System.Windows.Forms.Clipboard.
namespace com.ms.wfc.app
{
	public class Clipboard
	{
		/// <summary>What the clipboard holds; an empty data object when it holds nothing.</summary>
		public static IDataObject getDataObject()
		{
			System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
			return data == null ? new DataObject() : new DataObject(data);
		}

		public static void setDataObject(object data) => System.Windows.Forms.Clipboard.SetDataObject(data is DataObject d ? d.toSystem() : data, true);
	}
}
