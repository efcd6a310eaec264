// Stand-in for WFC (com.ms.wfc.util), written for this project: walks a collection once.
namespace com.ms.wfc.util
{
	public interface IEnumerator
	{
		bool hasMoreItems();

		object nextItem();
	}
}
