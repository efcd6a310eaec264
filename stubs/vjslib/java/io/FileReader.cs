// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class FileReader : InputStreamReader
	{
		public FileReader(string fileName) : base(new FileInputStream(fileName)) { }

		public FileReader(File file) : base(new FileInputStream(file)) { }
	}
}
