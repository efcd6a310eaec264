// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>Search options.</summary>
	public enum MFSearchFlags
	{
		MFSearchFlagNone = 0
	}
}
