// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A position in a HashSet.</summary>
	[System.Serializable]
	public class HashSetIterator : ForwardIterator
	{
		internal readonly HashSet set;

		internal readonly HashMapIterator position;

		internal HashSetIterator(HashSet set, HashMapIterator position)
		{
			this.set = set;
			this.position = position;
		}

		public HashSetIterator(HashSetIterator iterator) : this(iterator.set, new HashMapIterator(iterator.position))
		{
		}

		public virtual object clone() => new HashSetIterator(this);

		public virtual bool hasMoreElements() => position.hasMoreElements();

		public virtual object nextElement() => position.nextElement();

		public virtual bool atBegin() => position.atBegin();

		public virtual bool atEnd() => position.atEnd();

		public virtual object get() => position.key();

		public virtual object get(int offset) => position.get(offset);

		public virtual void put(object @object) => throw new java.lang.UnsupportedOperationException("A HashSet element cannot be replaced through an iterator");

		public virtual void put(int offset, object @object) => put(@object);

		public virtual void advance() => position.advance();

		public virtual void advance(int n) => position.advance(n);

		public virtual int distance(ForwardIterator iterator) => position.distance(((HashSetIterator)iterator).position);

		public virtual Container getContainer() => set;

		public override bool Equals(object @object) => @object is HashSetIterator other && position.Equals(other.position);

		public override int GetHashCode() => position.GetHashCode();
	}
}
