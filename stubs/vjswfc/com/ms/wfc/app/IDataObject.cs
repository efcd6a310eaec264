// Stand-in for WFC (com.ms.wfc.app), written for this project: data in several formats, as on the clipboard.
namespace com.ms.wfc.app
{
	public interface IDataObject
	{
		object getData(string format);

		object getData(global::java.lang.Class format);

		bool getDataPresent(string format);

		bool getDataPresent(global::java.lang.Class format);

		void setData(object data);

		void setData(string format, object data);
	
		string[] getFormats();
}
}
