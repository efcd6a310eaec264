// Stand-in for WFC (com.ms.wfc.core), written for this project: a component that can sit in a container.
namespace com.ms.wfc.core
{
	public interface IComponent
	{
		void dispose();
	}
}
