// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>An object ID that the caller creates.</summary>
	public class ObjIDClass : ObjID
	{

	}
}
