
/*
 * Keeps the DwgDrawing it was built with; nothing here reads it.
 */
namespace com.renvonix.dwg
{
	public class DwgShapeFileLibrary : DwgAdapter
	{
		private DwgDrawing dwgDrawing;

		public DwgShapeFileLibrary(DwgDrawing dwgDrawing)
		{
			this.dwgDrawing= dwgDrawing;
		}
	}
}
