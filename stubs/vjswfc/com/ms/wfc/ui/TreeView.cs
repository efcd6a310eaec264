// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC tree view over a System.Windows.Forms.TreeView; its nodes are WFC TreeNodes.</summary>
	public class TreeView : Control
	{
		private ImageList imageList;

		private TreeViewEventHandler afterSelect, afterExpand, afterCollapse, afterCheck;

		private TreeViewCancelEventHandler beforeSelect, beforeExpand, beforeCollapse, beforeCheck;

		private NodeLabelEditEventHandler beforeLabelEdit, afterLabelEdit;

		private ItemDragEventHandler itemDrag;

		public TreeView()
		{
			WF.TreeView t = tree();
			t.AfterSelect += (s, e) => onAfterSelect(new TreeViewEvent(TreeNode.fromSystem(e.Node), (int)e.Action));
			t.AfterExpand += (s, e) => onAfterExpand(new TreeViewEvent(TreeNode.fromSystem(e.Node), (int)e.Action));
			t.AfterCollapse += (s, e) => onAfterCollapse(new TreeViewEvent(TreeNode.fromSystem(e.Node), (int)e.Action));
			t.AfterCheck += (s, e) => onAfterCheck(new TreeViewEvent(TreeNode.fromSystem(e.Node), (int)e.Action));
			t.BeforeSelect += (s, e) => e.Cancel = fire(beforeSelect, e, onBeforeSelect);
			t.BeforeExpand += (s, e) => e.Cancel = fire(beforeExpand, e, onBeforeExpand);
			t.BeforeCollapse += (s, e) => e.Cancel = fire(beforeCollapse, e, onBeforeCollapse);
			t.BeforeCheck += (s, e) => e.Cancel = fire(beforeCheck, e, onBeforeCheck);
			t.BeforeLabelEdit += (s, e) =>
			{
				NodeLabelEditEvent n = new NodeLabelEditEvent(TreeNode.fromSystem(e.Node), e.Label);
				onBeforeLabelEdit(n);
				e.CancelEdit = n.cancelEdit;
			};
			t.AfterLabelEdit += (s, e) =>
			{
				NodeLabelEditEvent n = new NodeLabelEditEvent(TreeNode.fromSystem(e.Node), e.Label);
				onAfterLabelEdit(n);
				e.CancelEdit = n.cancelEdit;
			};
			t.ItemDrag += (s, e) => onItemDrag(new ItemDragEvent((int)e.Button, TreeNode.fromSystem(e.Item as WF.TreeNode)));
		}

		private bool fire(TreeViewCancelEventHandler h, WF.TreeViewCancelEventArgs e, System.Action<TreeViewCancelEvent> on)
		{
			TreeViewCancelEvent c = new TreeViewCancelEvent(TreeNode.fromSystem(e.Node), e.Cancel, (int)e.Action);
			on(c);
			return c.cancel;
		}

		protected override WF.Control createPeer() => new WF.TreeView();

		private WF.TreeView tree() => (WF.TreeView)getPeer();

		public virtual int addNode(TreeNode node) => tree().Nodes.Add(node.toSystem());

		public virtual void addNodes(TreeNode[] nodes)
		{
			foreach (TreeNode n in nodes)
			{
				addNode(n);
			}
		}

		public virtual void insertNode(int index, TreeNode node) => tree().Nodes.Insert(index, node.toSystem());

		public virtual void setNodes(TreeNode[] nodes)
		{
			tree().Nodes.Clear();
			addNodes(nodes);
		}

		public virtual void setRootNodes(TreeNode[] nodes) => setNodes(nodes);

		public virtual TreeNode[] getNodes()
		{
			TreeNode[] r = new TreeNode[tree().Nodes.Count];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = TreeNode.fromSystem(tree().Nodes[i]);
			}
			return r;
		}

		public virtual TreeNode getNode(int index) => TreeNode.fromSystem(tree().Nodes[index]);

		public virtual int getNodeCount() => tree().Nodes.Count;

		public virtual void removeAll() => tree().Nodes.Clear();

		public virtual TreeNode getSelectedNode() => TreeNode.fromSystem(tree().SelectedNode);

		public virtual void setSelectedNode(TreeNode node) => tree().SelectedNode = node == null ? null : node.toSystem();

		public virtual TreeNode getTopNode() => TreeNode.fromSystem(tree().TopNode);

		public virtual TreeNode getNodeAt(int x, int y) => TreeNode.fromSystem(tree().GetNodeAt(x, y));

		public virtual TreeNode getNodeAt(Point p) => getNodeAt(p.x, p.y);

		public virtual void setImageList(ImageList value)
		{
			imageList = value;
			tree().ImageList = value == null ? null : value.toSystem();
		}

		public virtual ImageList getImageList() => imageList;

		public virtual void setHideSelection(bool value) => tree().HideSelection = value;

		public virtual void setLabelEdit(bool value) => tree().LabelEdit = value;

		public virtual void setIndent(int value) => tree().Indent = value;

		public virtual void setShowRootLines(bool value) => tree().ShowRootLines = value;

		public virtual void setShowLines(bool value) => tree().ShowLines = value;

		public virtual void setCheckBoxes(bool value) => tree().CheckBoxes = value;

		public virtual void setFullRowSelect(bool value) => tree().FullRowSelect = value;

		public virtual void setSorted(bool value) => tree().Sorted = value;

		public virtual void setScrollable(bool value) => tree().Scrollable = value;

		public virtual void setItemHeight(int value) => tree().ItemHeight = value;

		public virtual void setBorderStyle(int value) => tree().BorderStyle = (WF.BorderStyle)value;

		public virtual void setImageIndex(int value) => tree().ImageIndex = value;

		public virtual void setSelectedImageIndex(int value) => tree().SelectedImageIndex = value;

		public virtual void beginUpdate() => tree().BeginUpdate();

		public virtual void endUpdate() => tree().EndUpdate();

		public virtual void addOnAfterSelect(TreeViewEventHandler h) => afterSelect = (TreeViewEventHandler)global::com.ms.lang.Delegate.combine(afterSelect, h);

		public virtual void removeOnAfterSelect(TreeViewEventHandler h) => afterSelect = (TreeViewEventHandler)global::com.ms.lang.Delegate.remove(afterSelect, h);

		public virtual void addOnAfterExpand(TreeViewEventHandler h) => afterExpand = (TreeViewEventHandler)global::com.ms.lang.Delegate.combine(afterExpand, h);

		public virtual void addOnAfterCollapse(TreeViewEventHandler h) => afterCollapse = (TreeViewEventHandler)global::com.ms.lang.Delegate.combine(afterCollapse, h);

		public virtual void addOnBeforeSelect(TreeViewCancelEventHandler h) => beforeSelect = (TreeViewCancelEventHandler)global::com.ms.lang.Delegate.combine(beforeSelect, h);

		public virtual void addOnBeforeExpand(TreeViewCancelEventHandler h) => beforeExpand = (TreeViewCancelEventHandler)global::com.ms.lang.Delegate.combine(beforeExpand, h);

		public virtual void addOnBeforeLabelEdit(NodeLabelEditEventHandler h) => beforeLabelEdit = (NodeLabelEditEventHandler)global::com.ms.lang.Delegate.combine(beforeLabelEdit, h);

		public virtual void addOnAfterLabelEdit(NodeLabelEditEventHandler h) => afterLabelEdit = (NodeLabelEditEventHandler)global::com.ms.lang.Delegate.combine(afterLabelEdit, h);

		public virtual void addOnItemDrag(ItemDragEventHandler h) => itemDrag = (ItemDragEventHandler)global::com.ms.lang.Delegate.combine(itemDrag, h);

		public virtual void removeOnItemDrag(ItemDragEventHandler h) => itemDrag = (ItemDragEventHandler)global::com.ms.lang.Delegate.remove(itemDrag, h);

		public virtual void onAfterSelect(TreeViewEvent e) => afterSelect?.invoke(this, e);

		public virtual void onAfterExpand(TreeViewEvent e) => afterExpand?.invoke(this, e);

		public virtual void onAfterCollapse(TreeViewEvent e) => afterCollapse?.invoke(this, e);

		public virtual void onAfterCheck(TreeViewEvent e) => afterCheck?.invoke(this, e);

		public virtual void onBeforeSelect(TreeViewCancelEvent e) => beforeSelect?.invoke(this, e);

		public virtual void onBeforeExpand(TreeViewCancelEvent e) => beforeExpand?.invoke(this, e);

		public virtual void onBeforeCollapse(TreeViewCancelEvent e) => beforeCollapse?.invoke(this, e);

		public virtual void onBeforeCheck(TreeViewCancelEvent e) => beforeCheck?.invoke(this, e);

		public virtual void onBeforeLabelEdit(NodeLabelEditEvent e) => beforeLabelEdit?.invoke(this, e);

		public virtual void onAfterLabelEdit(NodeLabelEditEvent e) => afterLabelEdit?.invoke(this, e);

		public virtual void onItemDrag(ItemDragEvent e) => itemDrag?.invoke(this, e);
	}
}
