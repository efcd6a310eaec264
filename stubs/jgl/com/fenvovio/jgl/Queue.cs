// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>First in, first out, kept in a sequence (an SList unless one is given): push at its back, pop at its front.</summary>
	[System.Serializable]
	public class Queue : Container
	{
		private Sequence sequence;

		public Queue() : this(new SList())
		{
		}

		public Queue(Sequence sequence)
		{
			this.sequence = sequence;
		}

		public Queue(Queue other)
		{
			sequence = (Sequence)other.sequence.MemberwiseClone();
		}

		public virtual void push(object @object) => sequence.pushBack(@object);

		public virtual object pop() => sequence.popFront();

		public virtual object front() => sequence.front();

		public virtual object back() => sequence.back();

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

		public virtual object remove(java.util.Enumeration pos) => throw new java.lang.UnsupportedOperationException("Queue has no remove at a position");

		public virtual int remove(java.util.Enumeration first, java.util.Enumeration last) => throw new java.lang.UnsupportedOperationException("Queue has no remove of a range");

		public new object MemberwiseClone() => new Queue(this);

		public override string ToString() => "Queue( " + sequence + " )";
	}
}
