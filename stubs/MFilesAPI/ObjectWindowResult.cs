// Stand-in for the M-Files client API (MFilesAPI), written for this project: a vault server that keeps its objects in memory and their files on disk.
namespace MFilesAPI
{
	/// <summary>How a metadata card window was closed, and the properties it holds.</summary>
	public class ObjectWindowResult
	{
		public MFObjectWindowResultCode Result;
		public PropertyValues Properties;
	}
}
