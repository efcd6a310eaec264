// Stand-in for WFC (com.ms.wfc.core), written for this project: a list of designer properties.
namespace com.ms.wfc.core
{
	public interface IProperties
	{
		void add(PropertyInfo property);
	}
}
