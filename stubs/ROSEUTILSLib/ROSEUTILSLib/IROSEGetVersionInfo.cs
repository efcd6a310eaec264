// Stand-in for the ROSE STEP engine's COM interop library (ROSEUTILSLib), written for this project: the engine's version query.
namespace ROSEUTILSLib
{
	public interface IROSEGetVersionInfo
	{
		string getVersionInfo();
	}
}
