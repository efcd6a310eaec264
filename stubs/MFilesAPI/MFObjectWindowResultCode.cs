// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>How the user closed a metadata card window.</summary>
	public enum MFObjectWindowResultCode
	{
		MFObjectWindowResultCodeSelected = 1
	}
}
