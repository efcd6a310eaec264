// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: an iterator over the entities of a block; no drawing is read here, so it holds none.
namespace DWGUTILSLib
{
	public class DwgEntityIteratorClass : IDwgEntityIterator
	{
		public virtual IDWGPlaceHolder getNextEntity()
		{
			return null;
		}

		public virtual bool hasMoreEntities()
		{
			return false;
		}
	}
}
