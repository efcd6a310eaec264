// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: an iterator over the entities of a block (those the drawing keeps or read; attributes and polyline vertices are not kept, so their iterators hold none).
namespace DWGUTILSLib
{
	public class DwgEntityIteratorClass : IDwgEntityIterator
	{
		private readonly IDWGPlaceHolder[] entities;

		private int next;

		public DwgEntityIteratorClass(params IDWGPlaceHolder[] entities)
		{
			this.entities = entities;
		}

		public virtual IDWGPlaceHolder getNextEntity()
		{
			return next < entities.Length ? entities[next++] : null;
		}

		public virtual bool hasMoreEntities()
		{
			return next < entities.Length;
		}
	}
}
