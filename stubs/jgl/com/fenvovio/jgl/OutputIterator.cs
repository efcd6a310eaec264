// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>An iterator that writes at its position.</summary>
	public interface OutputIterator : java.lang.Cloneable
	{
		void put(object @object);

		void advance();

		void advance(int n);

		object clone();
	}
}
