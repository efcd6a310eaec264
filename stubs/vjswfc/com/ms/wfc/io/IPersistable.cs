// Stand-in for WFC (com.ms.wfc.io), written for this project: an object that writes itself to a data stream.
namespace com.ms.wfc.io
{
	public interface IPersistable
	{
		void save(IDataStream stream);
	}
}
