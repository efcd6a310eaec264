// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC tree node over a System.Windows.Forms.TreeNode (whose Tag leads back here).</summary>
	public class TreeNode
	{
		private readonly WF.TreeNode node;

		private object data;

		public TreeNode() : this("") { }

		public TreeNode(string text)
		{
			node = new WF.TreeNode(text);
			node.Tag = this;
		}

		public TreeNode(string text, int imageIndex, int selectedImageIndex) : this(text)
		{
			node.ImageIndex = imageIndex;
			node.SelectedImageIndex = selectedImageIndex;
		}

		public WF.TreeNode toSystem() => node;

		public static TreeNode fromSystem(WF.TreeNode n) => n == null ? null : n.Tag as TreeNode;

		public virtual string getText() => node.Text;

		public virtual void setText(string value) => node.Text = value;

		public virtual void setData(object value) => data = value;

		public virtual int getImageIndex() => node.ImageIndex;

		public virtual void setImageIndex(int value) => node.ImageIndex = value;

		public virtual int getSelectedImageIndex() => node.SelectedImageIndex;

		public virtual void setSelectedImageIndex(int value) => node.SelectedImageIndex = value;

		public virtual bool getChecked() => node.Checked;

		public virtual void setChecked(bool value) => node.Checked = value;

		public virtual Color getForeColor() => new Color(node.ForeColor);

		public virtual void setForeColor(Color value) => node.ForeColor = value.toSystem();

		public virtual Color getBackColor() => new Color(node.BackColor);

		public virtual void setBackColor(Color value) => node.BackColor = value.toSystem();

		public virtual int addNode(TreeNode child)
		{
			return node.Nodes.Add(child.node);
		}

		public virtual void addNodes(TreeNode[] children)
		{
			foreach (TreeNode c in children)
			{
				addNode(c);
			}
		}

		public virtual void insertNode(int index, TreeNode child) => node.Nodes.Insert(index, child.node);

		/// <summary>Adds a child with the text; returns the new child.</summary>
		public virtual TreeNode addNode(string text)
		{
			TreeNode child = new TreeNode(text);
			addNode(child);
			return child;
		}

		public virtual void removeNode(int index) => node.Nodes.RemoveAt(index);

		public virtual void setNodes(TreeNode[] children)
		{
			node.Nodes.Clear();
			addNodes(children);
		}

		public virtual TreeNode[] getNodes()
		{
			TreeNode[] r = new TreeNode[node.Nodes.Count];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = fromSystem(node.Nodes[i]);
			}
			return r;
		}

		public virtual TreeNode getNode(int index) => fromSystem(node.Nodes[index]);

		public virtual int getNodeCount() => node.Nodes.Count;

		public virtual TreeNode getParent() => fromSystem(node.Parent);

		public virtual TreeView getTreeView() => node.TreeView == null ? null : (TreeView)Control.fromPeer(node.TreeView);

		public virtual int getIndex() => node.Index;

		public virtual TreeNode getNextNode() => fromSystem(node.NextNode);

		public virtual TreeNode getPrevNode() => fromSystem(node.PrevNode);

		public virtual string getFullPath() => node.FullPath;

		public virtual Rectangle getBounds()
		{
			System.Drawing.Rectangle b = node.Bounds;
			return new Rectangle(b.X, b.Y, b.Width, b.Height);
		}

		public virtual bool isExpanded() => node.IsExpanded;

		public virtual bool isSelected() => node.IsSelected;

		public virtual bool isVisible() => node.IsVisible;

		public virtual void expand() => node.Expand();

		public virtual void collapse() => node.Collapse();

		public virtual void toggle() => node.Toggle();

		public virtual void ensureVisible() => node.EnsureVisible();

		public virtual void beginEdit() => node.BeginEdit();

		public virtual void remove() => node.Remove();

		public virtual void removeAll() => node.Nodes.Clear();

		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();

		public override string ToString() => "TreeNode: " + node.Text;
	}
}
