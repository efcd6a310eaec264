// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>A file of a vault object.</summary>
	public class ObjectFile
	{
		public FileVer FileVer;
		internal string path;

		public long LogicalSize
		{
			get { return System.IO.File.Exists(path) ? new System.IO.FileInfo(path).Length : 0; }
		}
	}
}
