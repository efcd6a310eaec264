// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>A version of an object with its properties.</summary>
	public class ObjectVersionAndProperties
	{
		public ObjVer ObjVer;
		public ObjectVersion VersionData;
		public PropertyValues Properties;
	}
}
