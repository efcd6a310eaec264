// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>How a metadata card window is shown.</summary>
	public enum MFObjectWindowMode
	{
		MFObjectWindowModeModal = 1
	}
}
