// Stand-in for the ROSE STEP engine's COM interop library (ROSEUTILSLib), written for this project: answers the version of this stand-in.
namespace ROSEUTILSLib
{
	public class ROSEGetVersionInfoClass : IROSEGetVersionInfo
	{
		public virtual string getVersionInfo()
		{
			return "ROSEUTILSLib stand-in 1.0";
		}
	}
}
