// Stand-in for WFC (com.ms.wfc.app), written for this project: a WFC data object over a
// System.Windows.Forms data object; a class as format means its full name (System.String for text).
namespace com.ms.wfc.app
{
	public class DataObject : IDataObject
	{
		private readonly System.Windows.Forms.IDataObject data;

		public DataObject()
		{
			data = new System.Windows.Forms.DataObject();
		}

		public DataObject(System.Windows.Forms.IDataObject data)
		{
			this.data = data;
		}

		public virtual System.Windows.Forms.IDataObject toSystem() => data;

		private static string formatOf(global::java.lang.Class format) => global::java.lang.Class.ToType(format).FullName;

		public virtual object getData(string format) => data.GetData(format);

		public virtual object getData(global::java.lang.Class format) => data.GetData(formatOf(format));

		public virtual bool getDataPresent(string format) => data.GetDataPresent(format);

		public virtual bool getDataPresent(global::java.lang.Class format) => data.GetDataPresent(formatOf(format));

		public virtual void setData(object value) => data.SetData(value);

		public virtual void setData(string format, object value) => data.SetData(format, value);
	
		public virtual string[] getFormats() => data.GetFormats();
}
}
