// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>The ID and version of a file of an object.</summary>
	public class FileVer
	{
		public int ID;
		public int Version;
	}
}
