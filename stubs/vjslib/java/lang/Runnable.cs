// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Runnable: a task that a Thread runs.</summary>
	public interface Runnable
	{
		void run();
	}
}
