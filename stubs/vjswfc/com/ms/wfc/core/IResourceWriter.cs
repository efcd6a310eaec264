// Stand-in for WFC (com.ms.wfc.core), written for this project: writes a resource set to a data stream.
namespace com.ms.wfc.core
{
	public interface IResourceWriter
	{
		void persistProperties(global::com.ms.wfc.io.IDataStream stream, IResourceSet resourceSet);
	}
}
