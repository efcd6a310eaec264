// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class FileOutputStream : OutputStream.NetStream
	{
		public FileOutputStream(string name) : this(name, false) { }

		public FileOutputStream(string name, bool append) : base(open(name, append)) { }

		public FileOutputStream(File file) : this(file.getPath(), false) { }

		public FileOutputStream(File file, bool append) : this(file.getPath(), append) { }

		private static global::System.IO.Stream open(string name, bool append)
		{
			try
			{
				return new global::System.IO.FileStream(name, append ? global::System.IO.FileMode.Append : global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write, global::System.IO.FileShare.Read);
			}
			catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
			{
				throw new FileNotFoundException(name + " (" + e.Message + ")");
			}
		}
	}
}
