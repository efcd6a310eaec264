// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	public interface Comparator
	{
		int compare(object o1, object o2);
	}
}
