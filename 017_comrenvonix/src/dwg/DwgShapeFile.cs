
/*
 * Stores the first three strings of its array as bigFontName, name and file, in that order.
 */
using java.lang;
using java.io;

namespace com.renvonix.dwg
{
	public class DwgShapeFile : DwgAdapter
	{
		public string bigFontName;
		public string name;
		public string file;

		public DwgShapeFile(string[] strings)
		{
			bigFontName= strings[0];
			name= strings[1];
			file= strings[2];
		}
	}
}
