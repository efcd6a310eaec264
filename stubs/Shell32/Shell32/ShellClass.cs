// Stand-in for the Windows shell's COM interop library (Shell32), written for this project.
using System.IO;

namespace Shell32
{
	/// <summary>The shell object.</summary>
	public class ShellClass
	{
		/// <summary>
		/// The folder at a path: a directory, or a zip file (".zip"), which the shell shows as a
		/// folder of its entries; null for anything else, as the shell answers.
		/// </summary>
		public Folder NameSpace(object vDir)
		{
			string path = (string)vDir;
			if (Directory.Exists(path))
				return new Folder(path, null, "");
			if (File.Exists(path) && Path.GetExtension(path).ToLowerInvariant() == ".zip")
				return new Folder(path, path, "");
			return null;
		}
	}
}
