// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	public interface Iterator
	{
		object next();

		void remove();
	}
}
