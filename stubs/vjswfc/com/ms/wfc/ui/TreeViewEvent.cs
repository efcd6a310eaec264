// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>Something happened to a tree node (selected, expanded, checked …).</summary>
	public class TreeViewEvent : global::com.ms.wfc.core.Event
	{
		public readonly TreeNode node;

		/// <summary>The System.Windows.Forms.TreeViewAction value (UNKNOWN 0, BYKEYBOARD 1, BYMOUSE 2, COLLAPSE 3, EXPAND 4).</summary>
		public readonly int action;

		public TreeViewEvent(TreeNode node, int action)
		{
			this.node = node;
			this.action = action;
		}

		public TreeViewEvent(TreeNode node) : this(node, 0)
		{
		}
	}
}
