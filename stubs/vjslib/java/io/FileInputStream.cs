// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class FileInputStream : InputStream.NetStream
	{
		public FileInputStream(string name) : base(open(name)) { }

		public FileInputStream(File file) : this(file.getPath()) { }

		private static global::System.IO.Stream open(string name)
		{
			try
			{
				return new global::System.IO.FileStream(name, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}
	}
}
