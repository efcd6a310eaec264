using System;
using System.Resources;

using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.win32;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    // AdaptedTreeView is an extended tree control which can convert
    // Objects to tree nodes by using an adapter interface known as
    // ITreeAdapter.    

    public class AdaptedTreeView : FlatTreeView
    {

		private com.fenvovio.jgl.Sequence rootNodes = null;

		// A selected node holder is needed so the "SelectionChanged" event
        // can be generated even if the newly selected node is
        // on a different thread.

		private Object currentSelection = null;

		// pointers to threaded methods used in the setRootNodes()
        // method.

		private FindNodeForAdapterInvoker findNodeForAdapterInvoker;
		private SetRootNodesInvoker setRootNodesInvoker;
		private com.fenvovio.jgl.Sequence waitingRootNodeAdapters = null;

		// Counts the number of nested update levels
		// The updating flag indicates whether this tree is
		// being updated from another thread.

		private int updateLevel = 0;

        // holds the optional popup menu router used for <enter> and
        // <right click> actions

		private com.renvonix.utils.Router popupRouter;

		// indicatesw whether the control has been created yet or not

		private bool controlCreated = false;
		

		// Constructor

		public AdaptedTreeView()
		{

			// avoid multiple ui breads trying to manipulate control,
			// pass method calls to "this" thread.

			findNodeForAdapterInvoker = new FindNodeForAdapterInvoker(this, "internalFindNodeForAdapter");
			// Each invoker is bound to a method by name, so renaming internalFindNodeForAdapter or
			// setRootNodes breaks the cross-thread call at run time.
			setRootNodesInvoker = new SetRootNodesInvoker(this, "setRootNodes");


			setBorderStyle(BorderStyle.FIXED_SINGLE);
			setBackColor(StyleSheet.getSingleton().getExplorerBackgroundColor());
			setForeColor(StyleSheet.getSingleton().getStandardTextColor());


			// Add a listener for changes in style
			Application.addOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
		}

		public AdaptedTreeView(bool userPaint) : this()
		{
			this.setStyle(ControlStyle.USERPAINT, true);
		}

		// dispose

		public override void dispose()
		{
			// Remove the listener for changes in style
			Application.removeOnSettingChange(new com.ms.wfc.core.EventHandler(this, "refreshStyleSheetSettings"));
 
			base.dispose();
		}

        // beginUpdate

        // Deactivates updating the tree view while the underlying data model
        // is being modified.

		public override void beginUpdate()
		{
			// updateLevel is raised before suspending, and endUpdate lowers it after resuming, so
			// isUpdating stays true for the whole bracket. Calls must come in pairs.
			updateLevel++;
			base.beginUpdate();
			this.suspendLayout();
		}

		// endUpdate

        // Activates updating the tree view when the underlying data model
        // is finished being modified.

		public override void endUpdate()
		{
			this.resumeLayout();
			base.endUpdate();
			updateLevel -= 1;
		}

		// findNodeForAdapter

		// This is a convience method used to search the tree for the
		// node corresponding to a specified ITreeAdapter.  If a node
		// with a valid ITreeAdapter is not found, a null value is returned.

		public virtual TreeNode findNodeForAdapter(ITreeAdapter adapter)
		{
			TreeNode retVal;
			java.lang.Boolean recurseAll = new java.lang.Boolean(true);

			if (!getInvokeRequired())
			{
				retVal = findNodeForAdapter(getNodes(), adapter, recurseAll);
			}
			else
			{
				// The node array is read on the calling thread, and only the search runs on the UI
				// thread.
				retVal = (TreeNode)(invoke(findNodeForAdapterInvoker, new Object[] { getNodes(), adapter, recurseAll }));
			}

			return retVal;
		}

		public virtual TreeNode findNodeForAdapter(TreeNode[] nodes,
										  ITreeAdapter adapter,
										  java.lang.Boolean recurseFlag)
		{
			TreeNode retVal;

			if (!getInvokeRequired())
			{
				retVal = internalFindNodeForAdapter(nodes, adapter, recurseFlag);
			}
			else
			{
				retVal = (TreeNode)(invoke(findNodeForAdapterInvoker, new Object[] { nodes, adapter, recurseFlag }));
			}

			return retVal;
		}

		// getAdaptedRoot

		// Retrieves the first adpated root node.  This method is provided
		// for backward compatability.

		public virtual AdaptedTreeNode getAdaptedRoot()
		{
			// This throws if rootNodes exists but is empty; null is returned only before any roots
			// are set or after the handle is destroyed.
			return (rootNodes == null) ? null : (AdaptedTreeNode)(rootNodes.at(0));
		}

		// getAdaptedRoots

		// Returns a sequence of root nodes in the tree.

		public virtual com.fenvovio.jgl.Sequence getAdaptedRoots()
		{
			return rootNodes;
		}

		// isUpdating

		// Reports true if this Tree is undergoing a batch update
		// through the da model.

		public virtual bool isUpdating()
		{
			return (updateLevel > 0) ? true : false;
		}

		// setAdaptedRoot

		// Sets the value of a root node to a single data model object
		// using an ITreeAdapter interface.  This method is provided for
		// backward compatability.

		public virtual void setAdaptedRoot(ITreeAdapter root, bool expand)
		{
			com.fenvovio.jgl.Sequence nodeAdapters = new com.fenvovio.jgl.Array();
			nodeAdapters.add(root);

			setAdaptedRoots(nodeAdapters, expand);
		}

		// setAdaptedRoots

		// Sets nodes in the trees to a sequence of nodes returned from the data model

		public virtual void setAdaptedRoots(com.fenvovio.jgl.Sequence rootNodeAdapters,
									bool expand)
		{
			AdaptedTreeView tree = this;

			// if the view is already created, set the new nodes directly
			if (controlCreated)
			{
				tree.setRootNodes(rootNodeAdapters);
			}
			// otherwise, save them to be added in OnCreateControl
			else
			{
				// The roots are copied, so later changes to the caller's sequence do not affect
				// what onCreateControl installs. A second call before creation replaces the
				// earlier list.
				waitingRootNodeAdapters = new com.fenvovio.jgl.Array();
				java.util.Enumeration adapters = rootNodeAdapters.elements();
				while (adapters.hasMoreElements())
				{
					waitingRootNodeAdapters.add(adapters.nextElement());
				}
			}

		}

		// setImageList

		// Need to set the background color of the image list, otherwise we can sometimes
		// see a white rectangle around the icons

		public override void setImageList(com.ms.wfc.ui.ImageList imageList)
		{
			base.setImageList(imageList);
			imageList.setBackColor(this.getBackColor());
		}

		// setPopupRouter
		// sets the popup router.  This is the command router used
		// for <enter> or <right click> activity when a child node
		// is selected.

		public virtual void setPopupRouter(com.renvonix.utils.Router popupRouter)
		{
			this.popupRouter = popupRouter;
		}

		
		// Sets the current node in the AdaptedTreeView which has the specified adapter.
		// The tree is automatically expanded to reveal the selected node.

		public virtual void setSelectedAdapter(ITreeAdapter adapter)
		{
			// When called off the UI thread this does nothing; the call is not marshalled.
			if (!getInvokeRequired())
			{
				// The search may expand model nodes along the way. A matching ancestor path stays
				// expanded, and unmatched branches are restored.
				TreeNode treeNode = internalFindNodeForAdapter(getNodes(), adapter, new java.lang.Boolean(true));
				if (treeNode != null)
				{
					treeNode.expand();
					setSelectedNode(treeNode);
				}
			}
		}

		// updateRoot

        // Update the tree based on all data model changes, using the
        // Root AdpatedTreeNode as its starting point.  This method locates
        // the root node and updates the tree beginning at this node.

		public virtual void updateAdaptedRoot()
		{
			updateAdaptedRoot(null, false);
		}

		// updateRoot

        // Update the tree based on all data model changes, using the
        // Root AdpatedTreeNode as its starting point.  This method locates
        // the root node and updates the tree beginning at this node.

		public virtual void updateAdaptedRoot(ITreeAdapter focusedAdapter,
									 bool useParentOfFocusedAdapter)
		{
			if (!getInvokeRequired())
			{
				beginUpdate();
				// No roots are traversed if none have been set yet, or after onDestroyHandle clears
				// rootNodes.
				java.util.Enumeration children = (rootNodes == null) ? new com.fenvovio.jgl.Array().elements() : rootNodes.elements();
				while (children.hasMoreElements())
				{
					AdaptedTreeNode child = (AdaptedTreeNode)(children.nextElement());

					// Traverse the tree and update as needed.  The true flag indicates
					// that the node should be expanded.
					child.updateDescendants(true);
				}

				if (focusedAdapter != null)
				{
					TreeNode foundNode = findNodeForAdapter(focusedAdapter);
					if (foundNode != null)
					{
						if (useParentOfFocusedAdapter)
						{
							// getParent() is null for a root node; the null check below covers
							// that.
							foundNode = foundNode.getParent();
						}
						if (foundNode != null)
						{
							foundNode.ensureVisible();
						}
					}
				}


				endUpdate();
			}
		}

		// getINternalFindNode() - call through the delegate...

		public virtual TreeNode internalFindNodeForAdapter(TreeNode[] nodes,
													ITreeAdapter adapter,
													java.lang.Boolean recurseFlag)
		{

			// Search all nodes for correct adapter

			for (int i = 0; i < nodes.Length; i++)
			{

				// if the node has an adapted node, check it...
				if (nodes[i] as AdaptedTreeNode != null)
				{
					AdaptedTreeNode foundNode = (AdaptedTreeNode)nodes[i];
					AdaptedTreeNode child = null;

					// Matching uses the adapter's Equals, so an adapter equal to one in the tree,
					// not only the same instance, is found.
					if (adapter.Equals(foundNode.getAdapter()))
					{
						child = foundNode;
					}

					// if the child is found at the root level, return it
					if (child != null)
					{
						return child;
					}
				}

			}

			// if recurse flag is false, or the nodes were not found at this root level,
			// return a null result.
			if (!recurseFlag.booleanValue())
			{
				return null;
			}

			// Otherwise, go deeper in the tree

			else
			{

				for (int i = 0; i < nodes.Length; i++)
				{

					// if the node has an adapted node, check it...
					if (nodes[i] as AdaptedTreeNode != null)
					{
						AdaptedTreeNode foundNode = (AdaptedTreeNode)nodes[i];
						AdaptedTreeNode child = null;

						// The node's visual state and adapter state are both saved, so a failed
						// search through this subtree can restore each separately.
						bool wasExpanded = foundNode.isExpanded();
						bool adapterWasExpanded = foundNode.getAdapter().isExpanded();

						if (foundNode.getNodeCount() > 0)
						{
							// A collapsed adapter means the children are only the placeholder, so
							// real nodes are built before searching deeper.
							if (!foundNode.getAdapter().isExpanded())
							{
								foundNode.getAdapter().setExpanded(true);
								foundNode.updateDescendants(false);
							}

							// This goes through the public overload, which marshals again if
							// needed. Here it is already on the UI thread, so it calls straight
							// back in.
							child = (AdaptedTreeNode)
								(findNodeForAdapter(foundNode.getNodes(), adapter, recurseFlag));
						}

						// if the child is found at the root level, return it
						if (child != null)
						{
							return child;
						}

						// If the child wasnt found, reverse any expansion actions taken
						if (!adapterWasExpanded)
						{
							foundNode.getAdapter().setExpanded(false);
						}
						if (!wasExpanded)
						{
							foundNode.collapse();
						}
					}
				}

				// if no nodes were found, return null
				return null;
			}

		}

		public override void onBeforeCollapse(TreeViewCancelEvent @event)
		{
			base.onBeforeCollapse(@event);
			if (@event.node as AdaptedTreeNode != null)
			{
				((AdaptedTreeNode)@event.node).getAdapter().setExpanded(@event.cancel);
			}
		}

		public override void onBeforeExpand(TreeViewCancelEvent @event)
		{
			bool expanded = true;

			base.onBeforeExpand(@event);
			if (@event.node as AdaptedTreeNode != null)
			{
				((AdaptedTreeNode)@event.node).getAdapter().setExpanded((!@event.cancel) == expanded);
				((AdaptedTreeNode)@event.node).updateExpansion();
			}
		}

		// AdaptedTreeTree update to use setRootNodes() instead
		// of traversing the items.....

		public override void onCreateControl()
		{
			AdaptedTreeView tree = this;
			base.onCreateControl();

			// set root nodes now that the control is created
			if (waitingRootNodeAdapters != null)
			{
				tree.setRootNodes(waitingRootNodeAdapters);
			}
			// The flag is set after the waiting roots are installed, so setAdaptedRoots calls made
			// during creation are still queued.
			controlCreated = true;
		}

        // Since the root nodes are instantiated on startup, we will need to
        // remove all the nodes when the handle is destroyed

		public override void onDestroyHandle(com.ms.wfc.core.Event @event)
		{
			// After the handle is destroyed, rootNodes is null, so onLayout skips work and
			// getAdaptedRoot returns null until roots are set again.
			rootNodes = null;
			// Don't call removeAll here, or we'll break if a control
			// is recycled.
			base.onDestroyHandle(@event);
		}

		// Remove background painting when using userpaint since this will be
		// handled at a lower level...

		public override void onEraseBackground(PaintEvent @event)
		{
			if (!getStyle(ControlStyle.USERPAINT))
			{
				base.onEraseBackground(@event);
			}
		}

		// Check for the context menu key or Shift+F10, and route
		// the popup message if one of these keys is pressed.

		public override void onKeyDown(KeyEvent @event)
		{

			if (popupRouter != null
			   && !@event.handled
			   && isPopupMenuKey(@event)
			   && getSelectedNode() != null)
			{
				// This cast assumes every selected node is an AdaptedTreeNode.
				AdaptedTreeNode node = (AdaptedTreeNode)getSelectedNode();
				node.ensureVisible();
				IAdapter adapter = node.getAdapter();
				popupRouter.execute(adapter.getSource(),
									new PopupMenu.Context(this, getPopupMenuLocation()));
				// The event is marked handled before the base call, so base handlers see that the
				// key was consumed.
				@event.handled = true;
			}

			base.onKeyDown(@event);

		}

		// Update the tree whenever a child node expands or contracts in order to
		// reveal the underlying data model objects.

		public override void onLayout(LayoutEvent @event)
		{
			base.onLayout(@event);
			if (rootNodes != null)
			{
				beginUpdate();
				java.util.Enumeration children = rootNodes.elements();
				while (children.hasMoreElements())
				{
					AdaptedTreeNode child = (AdaptedTreeNode)(children.nextElement());
					// Layout runs after nodes expand, so this catches adapters marked expanded
					// whose nodes are not yet built.
					child.updateExpansion();
				}
				endUpdate();
			}
		}

		// Refresh the style sheet settings when the setting changes

		public virtual void refreshStyleSheetSettings(object source, com.ms.wfc.core.Event @event)
		{
			setBackColor(StyleSheet.getSingleton().getExplorerBackgroundColor());
			setForeColor(StyleSheet.getSingleton().getStandardTextColor());

			if (getImageList() != null)
			{
				getImageList().setBackColor(this.getBackColor());
			}
			this.invalidate();
		}

        // setRootNodes
        // if update is true, set all the new tree nodes non-0visible while building the tree.
        // when done, set the tree back to update = false to make the tree visible.

		private void setRootNodes(com.fenvovio.jgl.Sequence rootNodeAdapters)
		{

			// thread checking is built in for now...To huge of a change to allow this method
			//  to run independantly of the SWWT thread.

			if (!getInvokeRequired())
			{
				beginUpdate();

				if (rootNodes == null)
				{
					rootNodes = new com.fenvovio.jgl.Array();
				}

				// Check the nodes to see if the model has changed to the extent that we need
				// to completely remove all nodes and re-add them.

				bool removeNodes = false;
				int rootNodeCount = rootNodes.size();
				int adapterCount = rootNodeAdapters.size();
				// Only the counts decide whether to rebuild. Equal counts reuse existing root
				// nodes in order, with the new adapters.
				if (rootNodeCount != adapterCount)
				{
					removeNodes = true;
				}

				// if the element counts do not match, reconstruct the nodes from scratch
				if (removeNodes)
				{
					removeAll();
					rootNodes = new com.fenvovio.jgl.Array();
					com.fenvovio.jgl.ForwardIterator adapters = rootNodeAdapters.start();
					while (!adapters.atEnd())
					{
						AdaptedTreeNode root =
							new AdaptedTreeNode((ITreeAdapter)(adapters.get()));
						rootNodes.add(root);
						addNode(root);
						// The node is added to the control before updateDescendants, because that
						// method reads getParent() and adds child nodes.
						root.updateDescendants(true);
						adapters.advance();
					}
				}
				// otherwise, just update the nodes with the new information from
				// the adapters
				else
				{
					com.fenvovio.jgl.ForwardIterator adapters = rootNodeAdapters.start();
					com.fenvovio.jgl.ForwardIterator rootNodesList = rootNodes.start();
					while (!rootNodesList.atEnd())
					{
						AdaptedTreeNode root =
						(AdaptedTreeNode)(rootNodesList.get());
						ITreeAdapter adapter =
						(ITreeAdapter)(adapters.get());
						root.setAdapter(adapter);
						root.updateDescendants(true);
						rootNodesList.advance();
						adapters.advance();
					}
				}

				endUpdate();

			}
			//othewise if we are running threaded, run the thread-safe version of this method.
			else
			{
				// This calls back into setRootNodes by name on the UI thread, where
				// getInvokeRequired is then false.
				invoke(setRootNodesInvoker, new Object[] { rootNodeAdapters });
			}
		}


		// -------------------- delegate methods to delay run on a thread safe SWWT thread---------

		private sealed class SetRootNodesInvoker : com.ms.lang.Delegate
		{
			public SetRootNodesInvoker(Object target, String method)
				: base(target, method, "()V")
			{
			}

			public void invoke(com.fenvovio.jgl.Sequence rootNodeAdapters)
			{
				((Helper)__sysDelegate).Invoke(rootNodeAdapters);
			}

			public override System.Delegate createDelegateHelper(Object target, String method)
			{
				return System.Delegate.CreateDelegate(typeof(Helper), target, method);
			}

			public override Object dynamicInvokeHelper(Object[] args)
			{
				Object[] invokeArgs = new Object[args.Length];
				// Only the first argument is forwarded; the helper takes exactly one.
				invokeArgs[0] = args[0];
				return __sysDelegate.DynamicInvoke(invokeArgs);
			}

			internal delegate void Helper(com.fenvovio.jgl.Sequence rootNodeAdapters);
		}

		private sealed class FindNodeForAdapterInvoker : com.ms.lang.Delegate
		{
			public FindNodeForAdapterInvoker(Object target, String method)
				: base(target, method, "()V")
			{
			}

			public com.ms.wfc.ui.TreeNode invoke(com.ms.wfc.ui.TreeNode[] nodes, ITreeAdapter adapter, java.lang.Boolean recurseFlag)
			{
				return ((Helper)__sysDelegate).Invoke(nodes, adapter, recurseFlag);
			}

			public override System.Delegate createDelegateHelper(Object target, String method)
			{
				return System.Delegate.CreateDelegate(typeof(Helper), target, method);
			}

			public override Object dynamicInvokeHelper(Object[] args)
			{
				Object[] invokeArgs = new Object[args.Length];
				invokeArgs[0] = args[0];
				invokeArgs[1] = args[1];
				invokeArgs[2] = args[2];
				return __sysDelegate.DynamicInvoke(invokeArgs);
			}

			internal delegate com.ms.wfc.ui.TreeNode Helper(com.ms.wfc.ui.TreeNode[] nodes, ITreeAdapter adapter, java.lang.Boolean recurseFlag);
		}

		// ---------------------Class Information Structure-------------------------

        public class ClassInfo : com.ms.wfc.ui.TreeView.ClassInfo
        {
            public ClassInfo()
            {
            }
        }

    }
}
