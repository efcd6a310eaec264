// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	public interface Observer
	{
		void update(Observable o, object arg);
	}
}
