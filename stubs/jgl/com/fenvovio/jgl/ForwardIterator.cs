// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>An iterator that reads and writes while it moves forward.</summary>
	public interface ForwardIterator : InputIterator, OutputIterator
	{
		new void advance();

		new void advance(int n);

		new object clone();

		object get(int offset);

		void put(int offset, object @object);

		int distance(ForwardIterator iterator);
	}
}
