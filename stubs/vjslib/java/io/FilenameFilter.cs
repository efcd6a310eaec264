// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public interface FilenameFilter
	{
		bool accept(File dir, string name);
	}
}
