// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A container of key/value pairs that is also a java.util.Dictionary.</summary>
	[System.Serializable]
	public abstract class Map : java.util.Dictionary, Container
	{
		public abstract ForwardIterator start();

		public abstract ForwardIterator finish();

		public abstract int maxSize();

		public abstract object add(object @object);

		public abstract object add(object key, object value);

		public abstract void clear();

		public abstract object clone();

		public abstract object remove(java.util.Enumeration pos);

		public abstract int remove(java.util.Enumeration first, java.util.Enumeration last);

		public abstract int count(object key);

		public abstract java.util.Enumeration values(object key);

		public abstract java.util.Enumeration keys(object value);

		public abstract bool allowsDuplicates();

		public new object MemberwiseClone() => clone();
	}
}
