// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Enumeration: walks a series of elements once.</summary>
	public interface Enumeration
	{
		bool hasMoreElements();

		object nextElement();
	}
}
