using System;
using System.ComponentModel;
using System.Resources;

using com.renvonix.executive.locale;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    // AdaptedTreeNode is an extended tree node control which can convert
    // Objects to tree nodes by using an adapter interface known as
    // ITreeAdapter.

    public class AdaptedTreeNode : com.ms.wfc.ui.TreeNode
    {
		private ITreeAdapter adapter = null;
		
		// This flag is used to avoid infinite loops when automatically expanding
        // nodes and updating lazy tree elements.
		private bool isExpanding;

		// Constructor

		public AdaptedTreeNode(ITreeAdapter adapter)
			: base(adapter.getText(), adapter.getIconIndex(), adapter.getSelectedIconIndex())
		{
			this.adapter = adapter;
		}

		// finds child node by name
		public virtual AdaptedTreeNode findChildByName(String strName)
		{
			// Expanding the adapter before syncing makes updateDescendants build real child nodes
			// in place of the dummy placeholder, so the search below can see them. The expansion
			// is left in place afterwards.
			if (!isExpanded())
			{
				getAdapter().setExpanded(true);
				updateDescendants(false);
			}

			foreach (AdaptedTreeNode child in getNodes())
			{
				// The stored text is compared with the localized form of strName, so callers pass
				// the unlocalized key. Only direct children are searched, and null is returned
				// when none matches.
				if (child.getText().Equals(LString.getLocalizedString(strName)))
					return child;
			}

			return null;
		}

		// Returns the adapter for this merged tree node

		public virtual ITreeAdapter getAdapter()
		{
			return adapter;
		}

		// Convenience method to get the selection (source object) of this tree node
		public virtual Object getSelection()
		{
			return adapter.getSource();
		}
		
		// Get text string for this node from adapter
		public override String getText()
		{
			return adapter.getText();
		}

		// Sets the adapter for this merged tree node

		public virtual void setAdapter(ITreeAdapter adapter)
		{
			if (adapter != null)
			{
				// Each property is written only when it differs, so an unchanged adapter causes no
				// redraw of this node.
				if (!getText().Equals(adapter.getText()))
				{
					setText(adapter.getText());
				}
				if (this.getImageIndex() != adapter.getIconIndex())
				{
					this.setImageIndex(adapter.getIconIndex());
				}
				if (getSelectedImageIndex() != adapter.getSelectedIconIndex())
				{
					this.setSelectedImageIndex(adapter.getSelectedIconIndex());
				}
			}
			// The adapter is stored even when null; later calls such as getText and
			// updateDescendants will then fail on it.
			this.adapter = adapter;
		}

		
		// Synchronizes the child nodes in this subtree with the corresponding
        // source objects in the model (the children are provided as Sequence
        // of ITreeAdapter objects.)

        // NOTE: This routine maintains a fairly complex correspondence between the
        // child nodes in the tree node's subtree and the children source objects
        // provided by the tree node's adapter.  

        // If this tree node's adaptr status is "collapsed" (meaning no descendant
        // nodes are displayed) then this routine removes all children nodes and adds
        // a temporary (dummy) child node in their place to force the node to display
        // its expansion icon. 

        // IMPORTANT: The dummy node has to be collapsed to allow a subsequent
        // user expand operation. So this routine has to call the collapse()
        // method on the tree node to make sure the node is properly collapsed.

		// If there are no data model children for this node, then the child tree
		// node children are removed as needed if the node is expanded so an
		// expansion icon does not appear next to the node.

		// Then the child tree nodes are matched with the child data model objects.
		// If the number of children change, any subsequent manual expanding
		// of child nodes is reset (undone).

		// Then the
		// corresponding source object is fetched from the adapter.

		public virtual void updateDescendants(bool expandFlag)
		{

			// Current implementation is fairly straightforward "first cut" approach:
			// if there are no descendants in the data model, then remove any child
			// nodes from this tree node.

			if (!adapter.hasDescendants(this.getParent() as AdaptedTreeNode))
			{
				// The parent passed to hasDescendants may be null for a root node or a non-adapted
				// node, because the cast of getParent() yields null for a null parent.
				if (this.getNodeCount() > 0)
				{
					removeAll();
				}
			}

			// if there are descendants in the model, but the they are not visible,
			// the remove any child nodes from this tree node so this node displays
			// its expansion

		    else if (!adapter.isExpanded()) 
			{
		        // The single plain TreeNode placeholder only makes the expansion icon show. It is
		        // not an AdaptedTreeNode, so the sync loop below replaces it once the adapter
		        // reports expanded.
		        removeAll();
		        addNode(new com.ms.wfc.ui.TreeNode());
		        // Collapsing is needed so a later user click raises onBeforeExpand, which marks
		        // the adapter expanded and replaces the placeholder.
		        collapse();
		    } 		// if there are descendants in the model and node is visible, sync up
					// the child nodes in the tree node with the descendants in the model.
					// NOTE: this routine allows for the number of nodes in the tree node
					// to be different than the number of descendants in the data model.

			else
			{
				// get descendant adapters from the model and determine whether the
				// count matches this node's child count

				com.fenvovio.jgl.Container descendantAdapters =
						adapter.getDescendants();
				int descendantCount = 0;
				if (descendantAdapters != null)
				{
					descendantCount = descendantAdapters.size();
				}

				com.ms.wfc.ui.TreeNode[] nodes = null;
				bool nodeCountMatches = false;
				// Only the count is compared here; when counts match, existing nodes are reused in
				// order and simply given new adapters.
				if (descendantCount != getNodeCount())
				{
					nodeCountMatches = false;
				}
				else
				{
					nodeCountMatches = true;
				}
																				
				// If the node counts do not match, then it is simpler to just add
				// or remove nodes in the tree node's children tree node list so
				// the count matches the data model's descendents

				if (!nodeCountMatches)
				{
					nodes = getNodes();
					if (descendantCount > nodes.Length)
					{
						int delta = descendantCount - nodes.Length;
						for (int i = 0; i < delta; i++)
						{
							// Placeholder nodes are plain TreeNodes, so the loop below replaces
							// each one with an AdaptedTreeNode. For example, 2 nodes and 5
							// descendants gives 3 placeholders.
							addNode("TempNode");
						}
					}
					else
					{
						nodes = getNodes();
						int size = nodes.Length;
						int diff = nodes.Length - descendantCount;
						for (int i = 0; i < diff; i++)
						{
							// Removal goes from the end, keeping earlier indexes valid. For
							// example, with size 5 and 2 descendants, indexes 4, 3, 2 are removed.
							removeNode(size - i - 1);
						}
					}
				}

				// At this point the number of data model descendants and this node's
				// children tree node list should be equal.

				// For each child node, replace the adapter with a new adapter fetched
				// from the data model (the names of the new source object and adapter
				// may be different from the original)

				java.util.Enumeration descendantArray = (descendantAdapters != null) ? descendantAdapters.elements() : null;
				nodes = getNodes();

				// This assumes the enumeration yields exactly nodes.Length elements. A null
				// descendant container leaves zero nodes, so the loop does not run.
				for (int i = nodes.Length, j = 0; j < i; j++)
				{
					ITreeAdapter newChildAdapter = (ITreeAdapter) (descendantArray.nextElement());
										
					// If the child node is not an adapted node, the trees are not
					// in sync - just remove the node and insert a new node with
					// the new adapter

					if ((!(nodes[j] is AdaptedTreeNode)))
					{
						// After replacement the nodes array still holds the old reference, but the
						// loop only reads nodes[j] once per index, so later indexes are
						// unaffected.
						removeNode(j);
						insertNode(j, new AdaptedTreeNode(newChildAdapter));
					}

					// If the child node is an adapted node, just replace the
					// source object and adapter in the child node.

					else
					{
						((AdaptedTreeNode)nodes[j]).setAdapter(newChildAdapter);
					}
				}

				// get nodes again in case there was a change (when expanding the node).
				nodes = getNodes();
				// Expansion happens before recursing, so each child is synced while its parent is
				// already open.
				if (expandFlag)
				{
					expand();
				}

				// recursively call the child nodes to update the subtrees.

				int length = nodes.Length;

				// This cast assumes every child is now an AdaptedTreeNode, which holds because the
				// loop above replaced all others.
				for (int i = 0; i < length; i++)
				{
					((AdaptedTreeNode)nodes[i]).updateDescendants(expandFlag);
				}
			} // if else... 



		}


		// This method allows the expansion state a particular node to be
        // updated so the expansion state of the AdaptedTreeNode matches
        // the expansion state of the underlying ITreeAdapter.

		public virtual void updateExpansion()
		{

			// The isExpanding flag stops re-entry. expand() and updateDescendants(true) raise
			// onBeforeExpand, which calls back into updateExpansion on this same node.
			if (!isExpanding && getNodeCount() > 0 && adapter.isExpanded())
			{
				isExpanding = true;

				// Only update and expand nodes which are currently expanded
				// The updateDescendants() method will properly expand the internal
				// tree node state.
				if (!isExpanded())
				{
					// This path builds the children and expands the node, recursing through
					// updateDescendants(true), so the per-child loop below is not needed.
					updateDescendants(true);
				}

				// If the nodes are already expanded, then all that needs to
				// be done is to recursively expand each sub-node.

				else
				{
					expand();
					com.ms.wfc.ui.TreeNode[] nodes = getNodes();
					for (int i = 0; i < nodes.Length; i++)
					{
						if (nodes[i] as AdaptedTreeNode != null)
						{
							((AdaptedTreeNode)nodes[i]).updateExpansion();
						}
					}
				}

				// The flag is not reset if an exception is thrown above, which would leave this
				// node ignoring later calls.
				isExpanding = false;

			}

		}

    } // end class
} // end namespace
