// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>Refresh of value lists from an external database.</summary>
	public enum MFExternalDBRefreshType
	{
		MFExternalDBRefreshTypeNone = 0
	}
}
