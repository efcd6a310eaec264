// Stand-in for WFC (com.ms.wfc.core), written for this project: named resource values.
namespace com.ms.wfc.core
{
	public interface IResourceSet
	{
		bool contains(string name);

		object getProperty(string name);

		void setProperty(string name, object value);

		string[] getNames();

		object[] getProperties();
	}
}
