// Stand-in for WFC (com.ms.wfc.core), written for this project: a list of designer events.
namespace com.ms.wfc.core
{
	public interface IEvents
	{
		void add(EventInfo e);
	}
}
