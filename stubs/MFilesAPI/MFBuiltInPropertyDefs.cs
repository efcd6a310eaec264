// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>The built-in property definitions of a vault.</summary>
	public enum MFBuiltInPropertyDefs
	{
		MFBuiltInPropertyDefName = 0,
		MFBuiltInPropertyDefClass = 100
	}
}
