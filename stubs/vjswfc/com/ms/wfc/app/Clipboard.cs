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

		public static void setDataObject(object data) => setDataObject(data, true);

		/// <summary>Puts data on the clipboard, kept there after the program ends when copy is set; a
		/// WFC data object of its own kind hands over each of its formats that can be serialized.</summary>
		public static void setDataObject(object data, bool copy)
		{
			if (data is IDataObject wfc && !(data is DataObject))
			{
				System.Windows.Forms.DataObject formats = new System.Windows.Forms.DataObject();
				foreach (string format in wfc.getFormats())
				{
					try { formats.SetData(format, wfc.getData(format)); }
					catch (System.Runtime.Serialization.SerializationException) { }
				}
				data = formats;
			}
			System.Windows.Forms.Clipboard.SetDataObject(data is DataObject d ? d.toSystem() : data, copy);
		}
	}
}
