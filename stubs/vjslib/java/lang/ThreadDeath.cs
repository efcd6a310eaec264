// Stand-in for the J# runtime (vjslib), written for this project: the error a stopped thread ends with.
namespace java.lang
{
	public class ThreadDeath : Error
	{
		public ThreadDeath() { }
	}
}
