// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A tree node's label was edited; cancelEdit keeps the old one.</summary>
	public class NodeLabelEditEvent : global::com.ms.wfc.core.Event
	{
		public readonly TreeNode node;

		public readonly string label;

		public bool cancelEdit;

		public NodeLabelEditEvent(TreeNode node, string label)
		{
			this.node = node;
			this.label = label;
		}
	}
}
