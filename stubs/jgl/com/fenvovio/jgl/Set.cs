// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A container that finds its elements by value.</summary>
	public interface Set : Container
	{
		int count(object @object);

		object put(object @object);

		object get(object @object);

		int remove(object @object);
	}
}
