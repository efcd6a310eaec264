// Stand-in for the DWG library's COM interop library (DWGUTILSLib), written for this project: the progress callback that the code hands to the drawing (com.renvonix.dwg.DWGProgressReporter implements it).
namespace DWGUTILSLib
{
	public interface DwgProgressReporter
	{
		void setLimit(int limit);
		void start();
		void stop();
		void updateProgress();
	}
}
