// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>Last in, first out, kept in a sequence (an Array unless one is given): push and pop at its back.</summary>
	[System.Serializable]
	public class Stack : Container
	{
		private Sequence sequence;

		public Stack() : this(new Array())
		{
		}

		public Stack(Sequence sequence)
		{
			this.sequence = sequence;
		}

		public Stack(Stack other)
		{
			sequence = (Sequence)other.sequence.MemberwiseClone();
		}

		public virtual void push(object @object) => sequence.pushBack(@object);

		public virtual object pop() => sequence.popBack();

		public virtual object top() => sequence.back();

		public virtual object add(object @object)
		{
			push(@object);
			return null;
		}

		public virtual int size() => sequence.size();

		public virtual bool isEmpty() => sequence.isEmpty();

		public virtual int maxSize() => sequence.maxSize();

		public virtual void clear() => sequence.clear();

		public virtual java.util.Enumeration elements() => sequence.elements();

		public virtual ForwardIterator start() => sequence.start();

		public virtual ForwardIterator finish() => sequence.finish();

		public virtual object remove(java.util.Enumeration pos) => throw new java.lang.UnsupportedOperationException("Stack has no remove at a position");

		public virtual int remove(java.util.Enumeration first, java.util.Enumeration last) => throw new java.lang.UnsupportedOperationException("Stack has no remove of a range");

		public new object MemberwiseClone() => new Stack(this);

		public override string ToString() => "Stack( " + sequence + " )";
	}
}
