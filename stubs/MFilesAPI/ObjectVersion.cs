// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>The state of one version of a vault object.</summary>
	public class ObjectVersion
	{
		public ObjVer ObjVer;
		public bool ThisVersionCheckedOut;
	}
}
