// Stand-in for WFC (com.ms.wfc.core), written for this project: the designer's site of a component.
namespace com.ms.wfc.core
{
	public interface IComponentSite
	{
		object getService(java.lang.Class serviceClass);
	}
}
