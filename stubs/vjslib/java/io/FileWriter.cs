// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class FileWriter : OutputStreamWriter
	{
		public FileWriter(string fileName) : base(new FileOutputStream(fileName)) { }

		public FileWriter(string fileName, bool append) : base(new FileOutputStream(fileName, append)) { }

		public FileWriter(File file) : base(new FileOutputStream(file)) { }

		public FileWriter(File file, bool append) : base(new FileOutputStream(file, append)) { }
	}
}
