// Stand-in for the J# runtime (com.ms.win32), written for this project: the Gdi32 calls of the code.
// No font table is kept here: a font file counts as loaded while it exists.
namespace com.ms.win32
{
	public class Gdi32
	{
		/// <summary>The number of fonts added: 1 for an existing file, else 0.</summary>
		public static int AddFontResource(string fileName)
		{
			return System.IO.File.Exists(fileName) ? 1 : 0;
		}

		public static bool RemoveFontResource(string fileName)
		{
			return System.IO.File.Exists(fileName);
		}
	}
}
