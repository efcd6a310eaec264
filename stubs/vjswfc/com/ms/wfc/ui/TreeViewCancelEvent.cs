// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Something is about to happen to a tree node; setting cancel stops it.</summary>
	public class TreeViewCancelEvent : global::com.ms.wfc.core.CancelEvent
	{
		public readonly TreeNode node;

		public readonly int action;

		public TreeViewCancelEvent(TreeNode node, bool cancel, int action) : base(cancel)
		{
			this.node = node;
			this.action = action;
		}
	}
}
