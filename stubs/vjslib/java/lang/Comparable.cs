// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	/// <summary>java.lang.Comparable: a natural order.</summary>
	public interface Comparable
	{
		int compareTo(object other);
	}
}
