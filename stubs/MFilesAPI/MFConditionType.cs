// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>Comparison of a search condition.</summary>
	public enum MFConditionType
	{
		MFConditionTypeEqual = 1
	}
}
