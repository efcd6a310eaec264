// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: an iterator over the entities of a block.
namespace DWGUTILSLib
{
	public interface IDwgEntityIterator
	{
		IDWGPlaceHolder getNextEntity();
		bool hasMoreEntities();
	}
}
