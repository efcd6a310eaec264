// Stand-in for WFC (com.ms.wfc.core), written for this project: reads a resource set from a data stream.
namespace com.ms.wfc.core
{
	public interface IResourceReader
	{
		IResourceSet depersistProperties(global::com.ms.wfc.io.IDataStream stream);
	}
}
