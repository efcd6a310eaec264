// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A doubly linked list: an SList whose iterators can also move back.</summary>
	[System.Serializable]
	public class DList : SList
	{
		public DList()
		{
		}

		/// <summary>A list of size copies of one object.</summary>
		public DList(int size, object @object) : base(size, @object)
		{
		}

		/// <summary>A list of size null elements.</summary>
		public DList(int size) : base(size)
		{
		}

		public DList(DList list) : base(list)
		{
		}

		public override object clone() => new DList(this);

		public new virtual DListIterator begin() => (DListIterator)base.begin();

		public new virtual DListIterator end() => (DListIterator)base.end();

		/// <summary>An iterator at the first element equal to the object, or at the end.</summary>
		public virtual DListIterator find(object @object)
		{
			ListNode node = chain.first;
			while (node != chain.end && !Equals(node.value, @object))
			{
				node = node.next;
			}
			return new DListIterator(this, node);
		}

		/// <summary>Drops each element that equals the one before it.</summary>
		public virtual void unique()
		{
			for (ListNode node = chain.first; node != chain.end && node.next != chain.end;)
			{
				if (Equals(node.value, node.next.value))
				{
					chain.unlink(node.next);
				}
				else
				{
					node = node.next;
				}
			}
		}

		/// <summary>True when both lists hold equal elements in the same order.</summary>
		public virtual bool equals(DList list) => list != null && list.chain.length == chain.length && System.Linq.Enumerable.SequenceEqual(list.chain.values(), chain.values());

		internal override SListIterator iteratorAt(ListNode node) => new DListIterator(this, node);
	}
}
