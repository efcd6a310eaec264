// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>An iterator that reads a container's elements in one direction.</summary>
	public interface InputIterator : java.util.Enumeration, java.lang.Cloneable
	{
		bool atEnd();

		bool atBegin();

		object get();

		void advance();

		void advance(int n);

		Container getContainer();

		object clone();
	}
}
