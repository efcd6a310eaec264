// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>What every JGL collection offers: its size, its elements and iterators over them.</summary>
	public interface Container : java.lang.Cloneable, java.io.Serializable
	{
		java.util.Enumeration elements();

		ForwardIterator start();

		ForwardIterator finish();

		int size();

		bool isEmpty();

		int maxSize();

		object add(object @object);

		void clear();

		/// <summary>A shallow copy of the container (the J# form of clone()).</summary>
		object MemberwiseClone();

		object remove(java.util.Enumeration pos);

		int remove(java.util.Enumeration first, java.util.Enumeration last);
	}
}
