// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>A position in a DList, which can also move back.</summary>
	[System.Serializable]
	public class DListIterator : SListIterator, BidirectionalIterator
	{
		internal DListIterator(DList list, ListNode node) : base(list, node)
		{
		}

		public DListIterator(DListIterator iterator) : base(iterator)
		{
		}

		public override object clone() => new DListIterator(this);

		public virtual void retreat() => node = node.previous;
	}
}
