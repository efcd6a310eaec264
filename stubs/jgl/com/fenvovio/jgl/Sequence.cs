// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A container whose elements stand in a linear order and are reached by index.</summary>
	public interface Sequence : Container
	{
		object at(int index);

		void put(int index, object @object);

		object front();

		object back();

		void pushFront(object @object);

		object popFront();

		void pushBack(object @object);

		object popBack();

		int indexOf(object @object);

		int indexOf(int first, int last, object @object);

		bool contains(object @object);

		int count(object @object);

		int count(int first, int last, object @object);

		int replace(object oldValue, object newValue);

		int replace(int first, int last, object oldValue, object newValue);

		int remove(object @object);

		int remove(object @object, int count);

		int remove(int first, int last, object @object);
	}
}
