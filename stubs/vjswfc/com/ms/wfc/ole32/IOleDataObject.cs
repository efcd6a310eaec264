// Stand-in for WFC (com.ms.wfc.ole32), written for this project: the OLE data object COM interface that drag and
// drop hands around. No member is called here.
namespace com.ms.wfc.ole32
{
	public interface IOleDataObject
	{
	}
}
