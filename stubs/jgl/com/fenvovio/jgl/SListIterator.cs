// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A position in an SList, standing on one of its nodes.</summary>
	[System.Serializable]
	public class SListIterator : ForwardIterator
	{
		internal SList list;

		internal ListNode node;

		internal SListIterator(SList list, ListNode node)
		{
			this.list = list;
			this.node = node;
		}

		public SListIterator(SListIterator iterator) : this(iterator.list, iterator.node)
		{
		}

		public virtual object clone() => new SListIterator(this);

		public virtual bool hasMoreElements() => node != list.chain.end;

		public virtual object nextElement()
		{
			if (node == list.chain.end)
			{
				throw new java.util.NoSuchElementException("SListIterator");
			}
			object value = node.value;
			node = node.next;
			return value;
		}

		public virtual bool atBegin() => node == list.chain.first;

		public virtual bool atEnd() => node == list.chain.end;

		public virtual object get() => node == list.chain.end ? throw new java.util.NoSuchElementException("SListIterator at the end") : node.value;

		public virtual object get(int offset)
		{
			SListIterator other = new SListIterator(this);
			other.advance(offset);
			return other.get();
		}

		/// <summary>Writes at this position; at the end it adds before the end, so copying to finish() appends.</summary>
		public virtual void put(object @object)
		{
			if (node == list.chain.end)
			{
				list.chain.insertBefore(node, @object);
			}
			else
			{
				node.value = @object;
			}
		}

		public virtual void put(int offset, object @object)
		{
			SListIterator other = new SListIterator(this);
			other.advance(offset);
			other.put(@object);
		}

		/// <summary>Moves to the next element; at the end it stays there.</summary>
		public virtual void advance()
		{
			if (node != list.chain.end)
			{
				node = node.next;
			}
		}

		public virtual void advance(int n)
		{
			for (int i = 0; i < n; i++)
			{
				advance();
			}
		}

		public virtual int distance(ForwardIterator iterator)
		{
			ListNode target = ((SListIterator)iterator).node;
			int n = 0;
			for (ListNode at = node; at != target; at = at.next)
			{
				n++;
			}
			return n;
		}

		/// <summary>How many elements stand before this position.</summary>
		public virtual int index()
		{
			int n = 0;
			for (ListNode at = list.chain.first; at != node && at != list.chain.end; at = at.next)
			{
				n++;
			}
			return n;
		}

		public virtual Container getContainer() => list;

		public override bool Equals(object @object) => @object is SListIterator other && other.list == list && other.node == node;

		public override int GetHashCode() => node.GetHashCode();
	}
}
