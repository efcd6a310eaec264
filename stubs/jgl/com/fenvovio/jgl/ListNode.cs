// Stand-in for the JGL collections (com.fenvovio.jgl), written for this project.
namespace com.fenvovio.jgl
{
	/// <summary>One link of SList and DList. A removed node keeps its next link, so an iterator
	/// standing on it can still move on.</summary>
	[System.Serializable]
	internal sealed class ListNode
	{
		internal object value;

		internal ListNode previous;

		internal ListNode next;

		internal bool removed;
	}
}
