// Stand-in for WFC (com.ms.wfc.core), written for this project: serves the resources of a program by name.
namespace com.ms.wfc.core
{
	public interface IResourceManager
	{
		bool containsProperty(string name);

		object getObject(string name);

		string getString(string name);

		string[] getNames();

		object[] getProperties();
	}
}
