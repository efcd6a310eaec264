// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>Whether a path names the latest or a specific version.</summary>
	public enum MFLatestSpecificBehavior
	{
		MFLatestSpecificBehaviorAllowModified = 4
	}
}
