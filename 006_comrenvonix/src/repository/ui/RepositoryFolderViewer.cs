/*
 * Shows repository root folders and their subfolders in a FlatTreeView and keeps two maps in step
 * with it: nodeMap, from a key of repository guid plus folder path to the tree node, and
 * referenceMap, from the node back to its full reference. Folder events from the repository
 * context reach update, which runs each IFolderViewerEvent against this viewer, and those events
 * call addFolder, moveFolder, renameFolder, removeFolder and the image updates. Subfolders load
 * one level ahead of what is expanded. Tree selection passes through the disableFolderSelection
 * flag before handlers from addOnAfterSelect see it, which lets refresh, drag and drop and save
 * code change the selection quietly.
 */
using System;
using com.ms.win32;
using com.ms.wfc;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.repository;
using com.renvonix.repository.app;
using com.renvonix.repository.client;
using com.renvonix.engineering.client;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using EventHandler = com.ms.wfc.core.EventHandler;
using Enumeration = java.util.Enumeration;
using Throwable = java.lang.Throwable;

namespace com.renvonix.repository.ui
{
	/// <summary>
	/// The IExtendedObserver role is served by wantUpdate and update, and notifications only arrive
	/// between onCreateHandle and onDestroyHandle, which register and remove this viewer as a
	/// folder observer.
	/// </summary>
	public class RepositoryFolderViewer : StandardUserControl, IExtendedObserver, IRepositoryFolderViewer
	{
		/// <summary>
		/// While true, onAfterFolderSelect drops tree selection events instead of passing them to
		/// onAfterSelectHandler. The field is public, so outside code can also set it, and refresh,
		/// addRootNodeToTree, drag and drop and the save-mediator code all set it around their
		/// selection changes.
		/// </summary>
		public bool disableFolderSelection;
		/// <summary>
		/// Loaded once in buildAll from the localized image list; setColorScheme keeps its
		/// background the same colour as the tree.
		/// </summary>
		private ImageList imageList;
		/// <summary>
		/// These visibility flags are only read while nodes are built, so a change takes effect at
		/// the next refresh or build, except showUnavailableRepositories, which refreshes at once.
		/// </summary>
		private bool recycleBinVisible = false;
		private bool readOnlyRepositoriesVisible = true;
		private bool onlyRepositoriesVisible = false;
		private bool unavailableRepositoriesVisible = false;
		private FlatTreeView tree;
		/// <summary>
		/// Maps the key from getFolderKey to its GenericTreeNode. setNode throws when a key is
		/// already present, so each folder key maps to a single node.
		/// </summary>
		private HashMap nodeMap;
		/// <summary>
		/// Maps a GenericTreeNode back to the full reference it was registered with; removeNodes
		/// reads it to find the references of child nodes.
		/// </summary>
		private HashMap referenceMap;
		private RepositoryContext repositoryContext;
		/// <summary>
		/// Maps a RepositoryIdentifier to an SList of references of expanded folders.
		/// saveExpandedNodesList fills it, and the next refresh replays it and then sets it back to
		/// null.
		/// </summary>
		private HashMap expandedNodesMap;
		/// <summary>
		/// When non-null, addRootFolder only adds the root folder whose repository identifier
		/// equals this one.
		/// </summary>
		private RepositoryIdentifier singleRepositoryToView;
		private Alerter alerter;
		private PopupMenu recycleBinPopupMenu;
		private PopupMenu folderPopupMenu;
		/// <summary>
		/// Reference of the last folder whose items onAfterSelect requested. A null value makes the
		/// next selection request items even if it is the same folder.
		/// </summary>
		private String selectedFolderReference;
		/// <summary>
		/// The drag handlers are created once and kept so that setDragAndDrop can remove the same
		/// delegate objects it added.
		/// </summary>
		private ItemDragEventHandler onItemDragEventHandler;
		private DragEventHandler onDragDropEventHandler;
		private DragEventHandler onDragEnterEventHandler;
		private EventHandler onDragLeaveEventHandler;
		private DragEventHandler onDragOverEventHandler;
		/// <summary>
		/// Combined delegate that holds the viewer's own onAfterSelect, added in buildAll, followed
		/// by any handlers from addOnAfterSelect; only onAfterFolderSelect invokes it.
		/// </summary>
		private TreeViewEventHandler onAfterSelectHandler;
		private RepositoryBrowser browser;
		/// <summary>
		/// The selection as it was when a drag started; drop and drag-leave handling reselect it,
		/// and onDragDrop clears it in its finally block.
		/// </summary>
		private TreeNode selectedDragNode;
		private ChangeContext changeContext;
		/// <summary>
		/// Kept in a field, unlike the other tree handlers, so refresh can invoke afterExpand
		/// directly when it replays expanded nodes.
		/// </summary>
		private TreeViewEventHandler onAfterExpandHandler;
		/// <summary>
		/// Used once: the first onAfterSelect that updates save data writes this reference instead
		/// of the selected folder, then sets it back to null.
		/// </summary>
		private String initialFolderReference;
		private SaveWorkspaceMediator mediator;
		private MediatorObserver mediatorObserver;
		/// <summary>
		/// Set by onDragEnter and read by onDragOver to decide whether the drag may continue.
		/// </summary>
		private bool validClipboardFormatPresent;

		/// <summary>
		/// Accepts every notification; filtering happens in update, which ignores arguments that
		/// are not IFolderViewerEvent objects.
		/// </summary>
		public virtual bool wantUpdate(ExtendedObservable sender, Object argument)
		{
			return true;
		}

		/*******************************
		 |      CONSTRUCTORS
		 *******************************/
		public RepositoryFolderViewer()
		{
			nodeMap = new HashMap();
			referenceMap = new HashMap();
			// Delegates are bound by method name, so renaming onItemDrag, onDragDrop, onDragEnter,
			// onDragLeave or onDragOver would break these bindings.
			onItemDragEventHandler = new ItemDragEventHandler(this, "onItemDrag");
			onDragDropEventHandler = new DragEventHandler(this, "onDragDrop");
			onDragEnterEventHandler = new DragEventHandler(this, "onDragEnter");
			onDragLeaveEventHandler = new EventHandler(this, "onDragLeave");
			onDragOverEventHandler = new DragEventHandler(this, "onDragOver");

			// buildAll runs before repositoryContext is assigned, so nothing it calls may use
			// repositoryContext.
			buildAll();

			repositoryContext = RepositoryContext.getSingleton();
			// The setting-change handler reapplies the colour scheme; dispose removes it by
			// passing a new delegate bound to the same method.
			Application.addOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
		}

		/*******************************
		 |      PUBLIC METHODS
		 *******************************/
		public virtual void addCopiedFolder(String parentReference, FolderThumbnail folderToAdd)
			//throws RepositoryException
		{
			// can't copy a folder into the recycle bin - just return
			if (parentReference.IndexOf(IRepository.RECYCLE_BIN_FOLDER) != -1)
				return;

			// If the parent folder has no node yet, nothing is added.
			Object parentNode = getNode(parentReference);
			if (parentNode != null)
			{
				// The node shows the folder name and holds the thumbnail as its object, which
				// later casts to FolderThumbnail rely on.
				GenericTreeNode copiedFolderNode = new GenericTreeNode(folderToAdd, folderToAdd.getName());
				((TreeNode)parentNode).addNode(copiedFolderNode);

				determineImageIndexes(copiedFolderNode);

				// setNode throws on a duplicate key, and at that point the node is already
				// attached to the parent.
				setNode(folderToAdd.getReference(), copiedFolderNode);

				// we want this folder to be labled as expanded in the tree
				copiedFolderNode.wasExpanded();

				// Only one level of subfolders is added. For example, copying A that holds A/B,
				// which holds A/B/C, adds nodes for A and B but none for C.
				Sequence subFolders = folderToAdd.getFolders();
				for (Enumeration e = subFolders.elements(); e.hasMoreElements();)
				{
					FolderThumbnail subFolder = (FolderThumbnail)e.nextElement();
					GenericTreeNode copiedSubFolderNode = new GenericTreeNode(subFolder, subFolder.getName());
					copiedFolderNode.addNode(copiedSubFolderNode);

					determineImageIndexes(copiedSubFolderNode);

					setNode(subFolder.getReference(), copiedSubFolderNode);
				}
			}
		}

		/// <summary>
		/// Adds a single node with no children; expandFolder calls this once for each subfolder it
		/// fetched.
		/// </summary>
		public virtual void addFolder(String parentReference, FolderThumbnail folderToAdd)
			//throws RepositoryException
		{
			// can't add a folder into the recycle bin - just return
			if (parentReference.IndexOf(IRepository.RECYCLE_BIN_FOLDER) != -1)
				return;

			TreeNode parentNode = getNode(parentReference);
			if (parentNode != null)
			{
				GenericTreeNode subNode = new GenericTreeNode(folderToAdd, folderToAdd.getName());
                parentNode.addNode(subNode);

				determineImageIndexes(subNode);

				setNode(folderToAdd.getReference(), subNode);
			}
		}

		public virtual void addOnAfterSelect(TreeViewEventHandler handler)
		{
			// Appends the handler to the combined delegate; the viewer's own onAfterSelect was
			// combined first in buildAll.
			onAfterSelectHandler = (TreeViewEventHandler) com.ms.lang.Delegate.combine(onAfterSelectHandler, handler);
		}

		public virtual void addOnKeyUpInTree(KeyEventHandler handler)
		{
			// The key and focus handlers go straight onto the inner tree, not onto this control.
			tree.addOnKeyUp(handler);
		}

		public virtual void addOnTreeGotFocus(EventHandler handler)
		{
			tree.addOnGotFocus(handler);
		}

		public virtual void addRootFolder(FolderThumbnail rootFolderToAdd)
			//throws RepositoryException
		{
			// build the root node
			ReferenceParser parser = new ReferenceParser(rootFolderToAdd.getReference());
			// The repository identifier parsed from the root reference decides both the read-only
			// check and the single-repository filter.
			RepositoryIdentifier rootFolderIdentifier = parser.getRepositoryIdentifier();

			// Make sure the repository is writable
			if (!readOnlyRepositoriesVisible)
			{
				DesignRepositoryThumbnail rt = repositoryContext.getRepositoryThumbnail(rootFolderIdentifier);
				if (rt == null || rt.isReadOnly())
					return;
			}

			// if the generated folderIdentifier equals the singleRepositoryToView...show it
			if ((singleRepositoryToView == null) || (rootFolderIdentifier.Equals(singleRepositoryToView)))
			{
				// Root nodes show the localized repository name rather than the folder name.
				GenericTreeNode rootNode = new GenericTreeNode(rootFolderToAdd, rootFolderToAdd.getRepositoryIdentifier().getLocalizedName());
				// addRootNodeToTree rebuilds the whole top level so that the new root lands in
				// sorted position.
				addRootNodeToTree(rootNode);

				determineImageIndexes(rootNode);

				// set the root node in the tree
				String reference = rootFolderToAdd.getReference();
				// The root is registered before buildTreeNodes runs, because buildTreeNodes looks
				// the parent up through getNode.
				setNode(reference, rootNode);

				// initially, we populate the tree with just the children of the root node
				if (!onlyRepositoriesVisible)
					buildTreeNodes(reference, recycleBinVisible);
			}
		} // end addRootFolder method

		public virtual void addUnavailableRepositories()
			//throws RepositoryException
		{
			// Unavailable repositories come from the save mediator, so without a mediator nothing
			// is added.
			if (mediator != null)
			{
				Enumeration e = mediator.getUnavailableRepositories().elements();
				while (e.hasMoreElements())
				{
					RepositoryIdentifier identifier = (RepositoryIdentifier)e.nextElement();

					// Identifiers whose type is 1 are skipped, the same test refresh applies to
					// root references.
					if (identifier.type == 1)
						continue;

					// create unavailable thumbnail.
					UnavailableFolderThumbnail thumbnail = new UnavailableFolderThumbnail(this, identifier);

					// create node for the folder.
					GenericTreeNode node = new GenericTreeNode(thumbnail, identifier.getLocalizedName());
					addRootNodeToTree(node);
					determineImageIndexes(node);
				}
			}
		}

		public override void dispose()
		{
			// The image list is detached before the tree is disposed.
			tree.setImageList(null);
			tree.dispose();

			// Removal uses a new delegate bound to the same method as the one added in the
			// constructor.
			Application.removeOnSettingChange(new EventHandler(this, "refreshStyleSheetSettings"));
			base.dispose();
		}

		public virtual void ensureANodeIsSelected()
		{
			// Selects the first top-level node if there is one; with an empty tree the selection
			// is left alone.
			int numberOfNodes = tree.getNodeCount();
			if (numberOfNodes > 0)
			{
				tree.setSelectedNode(tree.getNode(0));
			}
		}

		public virtual RepositoryBrowser getBrowser()
		{
			return this.browser;
		}

		public virtual IRepository getCurrentRepository()
			//throws RepositoryException
		{
			// Two different user errors are raised: one when no folder is selected, and one naming
			// the repository when the context cannot supply it.
			String selectedReference = getSelectedFolderReference();
			if (selectedReference == null)
				throw new RepositoryUserException("ERR_REPO_NO_REPO_SELECTED", true);

			ReferenceParser parser = new ReferenceParser(selectedReference);
			RepositoryIdentifier identifier = parser.getRepositoryIdentifier();

			IRepository repository = repositoryContext.getRepository(identifier);
			if (repository == null)
				throw new RepositoryUserException("ERR_REPO_REPO_NOT_FOUND", identifier.getLocalizedName());

			return repository;
		}

		public virtual RepositoryIdentifier getCurrentRepositoryIdentifier()
			//throws RepositoryException
		{
			// Unlike getCurrentRepository, this only parses the selected reference and does not
			// check that the repository exists.
			String selectedReference = getSelectedFolderReference();
			if (selectedReference == null)
				throw new RepositoryUserException("ERR_REPO_NO_REPO_SELECTED", true);

			ReferenceParser parser = new ReferenceParser(selectedReference);
			RepositoryIdentifier identifier = parser.getRepositoryIdentifier();

			return identifier;
		}

		// This method needs to be called before "X" is displayed.  Calculate and store
		// the tree before shutdown occurs, because "X" will render the graphical tree object
		public virtual void getListOfExpandedNodes(GenericTreeNode parentNode, SList listOfExpandedNodes)
		{
			// Walks the tree depth first, recording only expanded nodes, and a collapsed node
			// hides its whole subtree. For example, with the root and A expanded but A/B
			// collapsed, only the root and A are recorded even if A/B/C is expanded.
			if (parentNode.isExpanded())
			{
				FolderThumbnail parentFolder = (FolderThumbnail) parentNode.getObject();
				listOfExpandedNodes.add(parentFolder.getReference());

				Object[] tmp = parentNode.getNodes();
				for (int x=0; x < tmp.Length; x++)
				{
					getListOfExpandedNodes((GenericTreeNode) tmp[x], listOfExpandedNodes);
				}
			}
		}


		/// <summary>
		/// Returns whatever the context gives for the thumbnail's repository, which may be null; no
		/// exception is raised here.
		/// </summary>
		public virtual IRepository getRepository(Thumbnail thumbnail)
			//throws RepositoryException
		{
				ReferenceParser parser = new ReferenceParser(thumbnail.getReference());
				RepositoryIdentifier identifier = parser.getRepositoryIdentifier();

				return repositoryContext.getRepository(identifier);
		}

		public virtual GenericTreeNode[] getRootNodes()
		{
			// Copies the top-level nodes into a typed array; every top-level node is expected to
			// be a GenericTreeNode.
			Object[] tmp = tree.getNodes();
			GenericTreeNode[] rootNodes = new GenericTreeNode[tmp.Length];
			for (int x=0; x < tmp.Length; x++)
			{
				rootNodes[x] = (GenericTreeNode) tmp[x];
			}
			return rootNodes;
		}

		public virtual FolderThumbnail getSelectedFolder()
		{
			FolderThumbnail selectedFolder = null;
			// Returns null when nothing is selected; otherwise it returns the thumbnail held by
			// the selected node.
			GenericTreeNode selectedNode = ((GenericTreeNode) tree.getSelectedNode());
			selectedFolder = selectedNode == null ? null : ((FolderThumbnail) selectedNode.getObject());
			return selectedFolder;
		}

		public virtual String getSelectedFolderReference()
		{
			String reference = null;
			GenericTreeNode selectedNode = ((GenericTreeNode) tree.getSelectedNode());
			reference = selectedNode == null ? null : ((FolderThumbnail) selectedNode.getObject()).getReference();
			return reference;
		}

		public virtual GenericTreeNode getSelectedRootNode()
		{
			// Climbs parent links from the selected node until a node with no parent, the
			// top-level node, is reached.
			TreeNode node = tree.getSelectedNode();
			if (node == null)
			{
				return null;
			}
			
			TreeNode parent = node.getParent();
			
			while (parent != null)
			{
				node = parent;
				parent = node.getParent();
	  		}
			
			return (GenericTreeNode)node;
		}

		public virtual TreeView getTree()
		{
			return tree;
		}

		public virtual bool isRepositorySelected()
		{
			// True when any node is selected, since every node's object yields a reference.
			String selectedReference = getSelectedFolderReference();
			if (selectedReference == null)
			    return false;
			else
			    return true;
		}

		public virtual void moveFolder(String folderToMoveReference, String targetParentReference, String newFolderName)
			//throws RepositoryException
		{
			// get the node which we are moving - it will be removed
			// only if the target filter (if any) allows the item.
			String folderKey = getFolderKey(folderToMoveReference);
			// The node is looked up under the old reference's key and removed from nodeMap at
			// once, so it is unregistered even if the target is not found.
			GenericTreeNode folderToMove = (GenericTreeNode)nodeMap.remove(folderKey);
			if (folderToMove != null)
			{
				referenceMap.remove(folderToMove);
				// After the node is detached, its descendants are unregistered by rebuilding their
				// old references from the old parent reference.
				folderToMove.remove();
				unRegisterChildNodes(folderToMoveReference, folderToMove);
			}

			// locate the folder to which the folder is being moved
			GenericTreeNode folderToMoveTo = getNode(targetParentReference);
			// If the target parent has no node, the moved node stays detached and unregistered.
			if (folderToMoveTo != null)
			{
				// move the moved folder (complete with sub-tree) to the new parent location
				if (folderToMove != null)
				{
					folderToMove.setText(newFolderName);

					folderToMoveTo.addNode(folderToMove);

					// update the node map so that it points to the moved folder
					String movedFolderReference = ((FolderThumbnail)folderToMove.getObject()).getReference();
					setNode(movedFolderReference, folderToMove);
					// Registers every descendant again under the references their thumbnails now
					// hold.
					registerChildNodes(folderToMove);
				}
				else
				{
					// populate the new parent folder since it contains everything
					// being moved (it was cleared before the "move" took place)
					buildTreeNodes(targetParentReference, recycleBinVisible);
				}
			}
		}


		/// <summary>
		/// Rebuilds the whole tree from the context's root references, replays any expansion saved
		/// by saveExpandedNodesList, adds unavailable repositories if they are visible, and then
		/// tries to select the same folder again.
		/// </summary>
		public virtual void refresh()
		{
			try
			{
				tree.beginUpdate();

				// remember the selected reference (if any)
				String selectedReference = getSelectedFolderReference();

				// Selection events stay suppressed while nodes are removed and added, so handlers
				// only see the final selection.
				disableFolderSelection = true;
				try
				{
					// clear out the node map and remove all nodes from the tree
					tree.removeAll();
					nodeMap.clear();
					referenceMap.clear();

					// get the root folders - we rebuild all the root nodes
					Enumeration rootFolderReferences = repositoryContext.getRootReferenceList();
					while (rootFolderReferences.hasMoreElements())
					{
						String rootReference = (String)rootFolderReferences.nextElement();
	
						ReferenceParser parser = new ReferenceParser(rootReference);
						RepositoryIdentifier identifier = parser.getRepositoryIdentifier();
						// Root references whose repository identifier has type 1 are skipped.
						if (identifier.type == 1)
							continue;
						
						// Each root is wrapped on its own, so a failing repository is only logged
						// and the remaining roots are still built.
						try
						{
							addRootFolder(repositoryContext.getFolder(rootReference));
							
							if (expandedNodesMap != null)
							{
								SList listOfExpandedNodes = (SList)expandedNodesMap.get(identifier);
								if (listOfExpandedNodes != null)
								{
									// expand root nodes
									Enumeration expandedNodeReferences = listOfExpandedNodes.elements();
									while (expandedNodeReferences.hasMoreElements())
									{
										String expandedNodeReference = (String) expandedNodeReferences.nextElement();
										TreeNode expandedNode = getNode(expandedNodeReference);
										if (expandedNode != null)
										{
											// afterExpand runs before expand() so the
											// grandchildren of the expanded node are built first;
											// expand itself may raise the tree's own expand events
											// as well.
											TreeViewEvent e = new TreeViewEvent(expandedNode);
											onAfterExpandHandler.invoke(tree, e);
											expandedNode.expand();
										}
									}
								}							
							}
						}
						catch (Exception ex)
						{
							Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
							ApplicationContext.debug("RepositoryFolderViewer.refresh: " + t);
						}
					}

					// Placeholders are added after the real roots so addRootNodeToTree can sort
					// them into the last group.
					if (unavailableRepositoriesVisible)
						addUnavailableRepositories();
				}
				finally
				{
					disableFolderSelection = false;
				}
		
				// Try to reset the selectedReference
				if (selectedReference != null)
				{
					// The old selection is looked up again by reference, because the node objects
					// it pointed to were discarded.
					GenericTreeNode selectedNode = getNode(selectedReference);
					selectedFolderReference = null; //Must be reset so that onAfterSelect method will refresh the list view
					if (selectedNode != null)
					{
						tree.setSelectedNode(selectedNode);
					}
					else
					{
						// If the old folder is gone, the first top-level node is selected instead,
						// and selection events are no longer suppressed.
						if (tree.getNodeCount() > 0)
						{
							tree.setSelectedNode(tree.getNode(0));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.report(t);
			}
			finally
			{
				// Saved expansion is applied once; a later refresh restores nothing unless
				// saveExpandedNodesList runs again.
				expandedNodesMap = null;
				tree.endUpdate();
				// The alerter is told of changes even when the rebuild failed.
				alert(null);
			}
		}

		public virtual void removeFolder(String folderReference)
			//throws RepositoryException
		{
			GenericTreeNode node = getNode(folderReference);
			// Only acts on a node that is still attached to a tree view.
			if ((node != null) && (node.getTreeView() != null))
			{
				node.remove();
				// removeNodes unregisters the node and, through referenceMap, every descendant; it
				// throws if the reference was never registered.
				removeNodes(folderReference);
				alert(null);
			}
		}

		public virtual void renameFolder(String folderReference, String newName)
			//throws RepositoryException
		{
			// retrieve the node for the folder being renamed
			GenericTreeNode renamedFolder = removeNode(folderReference);
			if (renamedFolder != null)
			{
				// change the name of the node - the node will be put into its new position
				// by virtue of the events raised against the enclosing root folder.
				renamedFolder.setText(newName);

				// update the node map with the new node key
				String newReference = ((FolderThumbnail)renamedFolder.getObject()).getReference();
				// The new reference comes from the thumbnail, which must already hold the renamed
				// path for the key to change.
				setNode(newReference, renamedFolder);

				// re-register all of the child nodes with their new keys
				reRegisterChildNodes(folderReference, renamedFolder);
			}
		}

		public virtual void renameSelectedFolder()
		{
			TreeNode node = tree.getSelectedNode();
			if (node != null)
			{
				// Starting an edit leads to onBeforeLabelEdit, which can cancel it, and on commit
				// to onAfterLabelEdit.
				node.beginEdit();
			}
		}

		public virtual void saveExpandedNodesList()
		{
			try
			{
				// A new map replaces any earlier one, so only the most recent snapshot is replayed
				// by refresh.
				expandedNodesMap = new HashMap();
				GenericTreeNode[] rootNodes = getRootNodes();
				for (int i = 0; i < rootNodes.Length; i++)
				{
					SList info = new SList();
					getListOfExpandedNodes(rootNodes[i], info);
					FolderThumbnail rootFolder = (FolderThumbnail) rootNodes[i].getObject();
					// Keyed by repository identifier so refresh can look up each root's list after
					// parsing its root reference.
					expandedNodesMap.put(rootFolder.getRepositoryIdentifier(), info);
				}
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.report(t);
			}
		}

		public virtual void setAlerter(Alerter alerter)
		{
			this.alerter = alerter;
		}

		public virtual void setChangeContext(ChangeContext changeContext)
		{
			this.changeContext = changeContext;
		}

		public virtual void setColorScheme()
		{
			// Colours come from the shared style sheet; refreshStyleSheetSettings calls this again
			// when system settings change.
			Color explorerBackgroundColor = StyleSheet.getSingleton().getExplorerBackgroundColor();
			Color standardTextColor = StyleSheet.getSingleton().getStandardTextColor();

			tree.setBackColor(explorerBackgroundColor);
			tree.setForeColor(standardTextColor);
			imageList.setBackColor(explorerBackgroundColor);
		}

		public virtual void setInitialFolderReference(String folderReference)
		{
			this.initialFolderReference = folderReference;
		}

		public virtual void setDragAndDrop(bool allowDragDrop)
		{
			// Passing true wires the five drag handlers onto the tree; passing false removes the
			// same delegate objects.
			if (allowDragDrop)
			{
				tree.setAllowDrop(true);
				tree.addOnItemDrag(onItemDragEventHandler);
				tree.addOnDragDrop(onDragDropEventHandler);
				tree.addOnDragEnter(onDragEnterEventHandler);
				tree.addOnDragLeave(onDragLeaveEventHandler);
				tree.addOnDragOver(onDragOverEventHandler);
			}
			else
			{
				tree.setAllowDrop(false);
				tree.removeOnItemDrag(onItemDragEventHandler);
				tree.removeOnDragDrop(onDragDropEventHandler);
				tree.removeOnDragEnter(onDragEnterEventHandler);
				tree.removeOnDragLeave(onDragLeaveEventHandler);
				tree.removeOnDragOver(onDragOverEventHandler);
			}
		}

		public virtual void setFolderPopupMenu(PopupMenu folderPopupMenu)
		{
			this.folderPopupMenu = folderPopupMenu;
		}

		public virtual void setLabelEdit(bool value)
		{
			tree.setLabelEdit(value);
		}

		public virtual void setRecycleBinPopupMenu(PopupMenu recycleBinPopupMenu)
		{
			this.recycleBinPopupMenu = recycleBinPopupMenu;
		}

		public virtual void setSelectedFolder(String folderReference, bool suppressSelectionEvent)
		{
			// The previous flag value is saved and restored, so a caller that was already
			// suppressing events keeps suppressing them afterwards.
			bool save = disableFolderSelection;

			disableFolderSelection = suppressSelectionEvent;
			setSelectedFolder(folderReference);
			disableFolderSelection = save;
		}

		public virtual void setSelectedFolder(String folderReference)
		{
			// An unknown reference clears the selection instead of leaving the old one in place.
			GenericTreeNode selectedNode = getNode(folderReference);
			if (selectedNode != null)
			{
				tree.setSelectedNode(selectedNode);
				// ensureVisible expands ancestors and scrolls so the selected node can be seen.
				selectedNode.ensureVisible();
			}
			else
			{
				tree.setSelectedNode(null);
			}
		}

		public virtual void setSingleRepository(RepositoryIdentifier identifier)
		{
			singleRepositoryToView = identifier;
		}

		public virtual void setRepositoryBrowser(RepositoryBrowser browser)
		{
			this.browser = browser;
		}

		public virtual void showReadOnlyRepositories(bool value)
		{
			// Read by addRootFolder; this takes effect at the next refresh or root build.
			readOnlyRepositoriesVisible = value;
		}

		public virtual void showOnlyRepositories(bool value)
		{
			onlyRepositoriesVisible = value;
		}

		public virtual void showRecycleBin(bool showRecycleBin)
		{
			this.recycleBinVisible = showRecycleBin;
		}

		public virtual void showUnavailableRepositories(bool showUnavailableRepositories)
		{
			this.unavailableRepositoriesVisible = showUnavailableRepositories;
			// Unlike the other visibility setters, this one rebuilds the tree straight away.
			refresh();
		}

		public virtual void setSaveWorkspaceMediator(SaveWorkspaceMediator mediator)
		{
			// The mediator is stored before refresh, because addUnavailableRepositories reads it.
			this.mediator = mediator;

			// Add unavailable repositories.
			if (this.unavailableRepositoriesVisible)
				refresh();
			
			// Select appropriate node during save
			SaveWorkspaceData savedata = mediator.getRootSaveData();
			try 
			{
				disableFolderSelection = true;
				if (savedata.isSavedAsNewVersion() && !savedata.isFileReference())
				{
					setSelectedFolder(savedata.getFolderReference());
				}
				else if (mediator.getLastSavedRepositoryFolderReference() == null)
				{
					if (tree.getNodes().Length > 0)
					{
						tree.setSelectedNode(tree.getNode(0));
					}
				} 
				else 
				{
					setSelectedFolder(mediator.getLastSavedRepositoryFolderReference());
				}
			
			}
			catch (Exception e)
			{
				// Failures while picking the starting folder are wrapped and ignored, leaving
				// whatever selection exists.
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
			}
			finally
			{
				disableFolderSelection = false;
			}

			// The observer is created last, after the starting selection has been made; the
			// mediator is passed both as the observed object and as the save mediator.
			mediatorObserver = new SaveMediatorObserver(this, mediator, mediator);
		}

		/// <summary>
		/// Folder events from the repository context (registered with addFolderObserver) act on
		/// this viewer.
		/// </summary>
		public virtual void update(ExtendedObservable sender, Object argument)
		{
			// Each event object carries its own action and calls back into this viewer through its
			// public methods.
			if (argument is IFolderViewerEvent)
			{
				((IFolderViewerEvent)argument).execute(this);
			}
		}

		public virtual void updateTreeNodeImage(String folderReference)
			//throws RepositoryException
		{
			// The icon is recomputed from the folder's current state; unknown references are
			// ignored.
			GenericTreeNode node = getNode(folderReference);
			if (node != null)
			{
				determineImageIndexes(node);
			}
		}

		public virtual void updateRecycleBinImage(String recycleBinReference, bool recycleBinIsEmpty)
			//throws RepositoryException
		{
			GenericTreeNode node = getNode(recycleBinReference);
			if (node != null)
			{
				// determineImageIndexes decides empty or full from the thumbnail's own items and
				// folders.
				determineImageIndexes(node);
			}
		}
	  
		/*******************************
		 |      PROTECTED METHODS
		 *******************************/
		public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			// Registering here and removing in onDestroyHandle means folder events only arrive
			// while the control's window handle exists.
			repositoryContext.addFolderObserver(this, new UIThreadBroker());
		}

		public override void onDestroyHandle(Event e)
		{
			base.onDestroyHandle(e);
			repositoryContext.deleteFolderObserver(this);
		}

		protected virtual void expandFolder(String folderReference)
			//throws RepositoryException
		{
			// The thumbnail the context returns after expansion replaces the one held by the node,
			// so later image and child building see fresh data.
			FolderThumbnail expandedFolder = repositoryContext.expandFolder(folderReference);

			// retrieve the node with which the folder is associated and replace the folder in the node
			GenericTreeNode node = getNode(folderReference);
			// The node must already be registered; getNode is not checked for null here.
			node.setObject(expandedFolder);

			if (expandedFolder.isRecycleBin())
			{
				// lookup all of the items in the folder and update the bin to display the proper open/close image
				expandedFolder = repositoryContext.getFoldersItems(folderReference);
				determineImageIndexes(node);
			}

			//build the children nodes
			Sequence subFolders = expandedFolder.getFolders();
			// Adds one node for each direct subfolder; addFolder does nothing when the folder is a
			// recycle-bin reference.
			for (Enumeration e = subFolders.elements(); e.hasMoreElements();)
			{
				FolderThumbnail subFolder = (FolderThumbnail)e.nextElement();
				addFolder(folderReference, subFolder);
			}

		}

		protected virtual GenericTreeNode getNode(String reference)
			//throws RepositoryException
		{
			GenericTreeNode node = null;
			
			try
			{
				// Any failure while building the key, such as a reference that does not parse, is
				// swallowed and the lookup yields null.
				String key = getFolderKey(reference);
				node = (GenericTreeNode)nodeMap.get(key);
			}
			catch (Exception ex)
			{
			}

			try
			{
				// When unavailable repositories are shown, a missed lookup falls back to the
				// top-level placeholders, so any reference inside an unavailable repository
				// resolves to that repository's placeholder node.
				if (node == null && unavailableRepositoriesVisible)
				{
					// lookup unavailable repository node.
					ReferenceParser parser = new ReferenceParser(reference);
					RepositoryIdentifier identifier = parser.getRepositoryIdentifier();
					
					// traverse children for unavailable repositories
					TreeNode[]	nodes = tree.getNodes();

					if (nodes != null)
					{
						for (int i = 0; i < nodes.Length; i++)
						{
							GenericTreeNode	treenode = (GenericTreeNode)nodes[i];
						
							if (treenode.getObject() is UnavailableFolderThumbnail)
							{
								UnavailableFolderThumbnail thumbnail = (UnavailableFolderThumbnail)(treenode.getObject());
							
								if (thumbnail.identifier.Equals(identifier))
								{
									node	= (GenericTreeNode) nodes[i];
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
			}
			
			return node;
		}

		protected virtual void setFocus()
		{
			tree.focus();
		}

		protected virtual void setNode(String reference, GenericTreeNode node) //throws RepositoryException
		{
			// referenceMap is written first; when the key already exists, the exception is thrown
			// after both maps hold the new node.
			referenceMap.put(node, reference);
			String key = getFolderKey(reference);
			if (nodeMap.put(key, node) != null)
			{
				throw new RepositoryException("ERR_REPO_NODE_ALREADY_EXISTS", reference);
			}
		}

		/*******************************
		 |      PRIVATE METHODS
		 *******************************/

		private void addRootNodeToTree(GenericTreeNode node)
		{
			// Top-level nodes are sorted into three groups: local repositories, network
			// repositories and unavailable placeholders. Each group is kept ordered by localized
			// repository name.
			SList localRepNodes = new SList();
			SList netRepNodes = new SList();
			SList unavailableRepNodes = new SList();

			// add new node
			TreeNode[] existingNodes = tree.getNodes();
			for (int i=0; i < existingNodes.Length; i++)
			{
				GenericTreeNode nodeToAdd = (GenericTreeNode)existingNodes[i];
				FolderThumbnail folderToAdd = (FolderThumbnail)nodeToAdd.getObject();

				try 
				{
					if (folderToAdd is UnavailableFolderThumbnail)
						addToListInOrder(unavailableRepNodes, nodeToAdd);
					else if (repositoryContext.isLocalRepository(folderToAdd.getRepositoryIdentifier()))
						addToListInOrder(localRepNodes, nodeToAdd);
					else
						addToListInOrder(netRepNodes, nodeToAdd);
				}
				catch (Exception ex)
				{
					// If classifying a root fails, it is treated as a network repository instead
					// of being dropped.
					Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					t.printStackTrace();
					addToListInOrder(netRepNodes, nodeToAdd);
				}
			}
			
			// we've got the remaining root node
			FolderThumbnail folderToAdd1 = (FolderThumbnail)node.getObject();
			try 
			{
				if (folderToAdd1 is UnavailableFolderThumbnail)
					addToListInOrder(unavailableRepNodes, node);
				else if (repositoryContext.isLocalRepository(folderToAdd1.getRepositoryIdentifier()))
					addToListInOrder(localRepNodes, node);
				else
					addToListInOrder(netRepNodes, node);
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				t.printStackTrace();
				addToListInOrder(netRepNodes, node);
			}

			//
			// build the tree in a certain order.  local repositories first, then
			// network repositories
			//
			disableFolderSelection = true;
			tree.beginUpdate();
			try
			{
				// The same node objects are re-added below, so their subtrees and their nodeMap
				// entries remain usable.
				tree.removeAll();

				disableFolderSelection = false;
				// The order is local group first, then network, then unavailable, each already
				// sorted.
				ForwardIterator localIterator = localRepNodes.start();
				while (!localIterator.atEnd())
				{
					GenericTreeNode localNode = (GenericTreeNode)localIterator.nextElement();
					tree.addNode(localNode);
				}

				ForwardIterator networkIterator = netRepNodes.start();
				while (!networkIterator.atEnd())
				{
					GenericTreeNode networkNode = (GenericTreeNode)networkIterator.nextElement();
					tree.addNode(networkNode);
				}

				ForwardIterator unavailableIterator = unavailableRepNodes.start();
				while (!unavailableIterator.atEnd())
				{
					GenericTreeNode unavailableNode = (GenericTreeNode)unavailableIterator.nextElement();
					tree.addNode(unavailableNode);
				}
			}
			finally
			{
				tree.endUpdate();
			}
		}

		private void addToListInOrder(SList list, GenericTreeNode nodeToAdd)
		{
			// locate the correct place in the list to insert the node
			// based on alphabetical ordering //
			SListIterator e = list.begin();
			// Insertion sort by lower-cased localized repository name: the node goes in front of
			// the first entry whose name it compares lower than, so ties land after existing equal
			// names. For example, adding "Beta" to [alpha, delta] puts it before delta.
			while (!e.atEnd())
			{
				GenericTreeNode node = (GenericTreeNode)e.get();
				FolderThumbnail folderInList = (FolderThumbnail)node.getObject();
				FolderThumbnail folderToAdd = (FolderThumbnail)nodeToAdd.getObject();
				try
				{
					String listFolderRepName = folderInList.getRepositoryIdentifier().getLocalizedName();
					String addFolderRepName = folderToAdd.getRepositoryIdentifier().getLocalizedName();

					if (StringUtil.compare(addFolderRepName.ToLower(), listFolderRepName.ToLower()) < 0)
					{
						// insert at the list iterator location
						list.insert(e, nodeToAdd);
						return;
					}
				}
				catch (Exception ex)
				{
					// A failed comparison skips that entry and keeps scanning, so the node can
					// still end up at the end.
					Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					t.printStackTrace();
				}
				e.advance();
			}

			// Reached when no entry sorts after the new node, including when the list is empty.
			list.add(nodeToAdd);
		}

		private void afterExpand(Object Object, TreeViewEvent Event)
		{
			// Builds the children of each child of the expanded node, so plus boxes appear one
			// level ahead of what the user has opened.
			Cursor oldCursor = this.getCursor();
			try
			{
				this.setCursor(Cursor.WAIT);
										
				TreeNode[]	nodes = Event.node.getNodes();
				
				for (int i=0; i<nodes.Length; i++)
				{
					GenericTreeNode subNode = (GenericTreeNode)nodes[i];
					// Children already marked as expanded are skipped, so expanding a node twice
					// does not fetch twice.
					if (!subNode.hasBeenExpanded())
					{
						if (subNode.getObject() is FolderThumbnail)
						{
							FolderThumbnail subFolder = (FolderThumbnail)subNode.getObject();
							if (subFolder.hasBeenExpanded())
							{
								// A thumbnail that was already expanded builds its nodes from
								// cached data; otherwise expandFolder asks the context.
								String subFolderReference = subFolder.getReference();
								
								buildTreeNodes(subFolderReference, recycleBinVisible);
							}
							else
							{
								try
								{
									expandFolder(subFolder.getReference());
								}
								catch (FolderDoesNotExistException ex)
								{
									// the sub folder no longer exists - remove it from the folder cache.
									FolderDoesNotExistException folderEx = ex;
									// A subfolder that no longer exists is removed from the
									// context's folder cache; its node is still marked as
									// expanded.
									repositoryContext.removeFolder(folderEx.getFolderReference());
								}
							}
							subNode.wasExpanded();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.report(t);
			}
			finally
			{
				// Matches the beginUpdate in beforeExpand; the cursor goes back to what it was
				// before the wait cursor was set.
				tree.endUpdate();
				this.setCursor(oldCursor);
			}
		}

		private void alert(Object Object)
		{
			// A null argument is passed on to the alerter as the note of changes.
			if (alerter != null)
				alerter.noteChanges(Object);
		}

		private void beforeExpand(Object Object, TreeViewCancelEvent Event)
		{
				// Painting is suspended until afterExpand finishes building child nodes.
				tree.beginUpdate();
		}


		private void buildAll()
		{
			// Icons come from a localized image list, and every image index below is looked up by
			// a localized key.
			imageList = LImageList.getLocalizedImageList("REPOSITORY_ICONS");

			tree = new FlatTreeView();
			this.add(tree);
			tree.setDock(DockStyle.FILL);
			tree.setBorderStyle(BorderStyle.FIXED_SINGLE);
			tree.setHideSelection(false);
			tree.addOnBeforeExpand(new TreeViewCancelEventHandler(this, "beforeExpand"));
			onAfterExpandHandler = new TreeViewEventHandler(this, "afterExpand");
			tree.addOnAfterExpand(onAfterExpandHandler);
			tree.addOnBeforeLabelEdit(new NodeLabelEditEventHandler(this, "onBeforeLabelEdit"));
			tree.addOnAfterLabelEdit(new NodeLabelEditEventHandler(this, "onAfterLabelEdit"));
			tree.addOnMouseDown(new MouseEventHandler(this, "onMouseDown"));
			tree.addOnMouseUp(new MouseEventHandler(this, "onMouseUp"));
			tree.addOnAfterSelect(new TreeViewEventHandler(this, "onAfterFolderSelect"));
			tree.addOnKeyDown(new KeyEventHandler(this, "onKeyDown"));
			// The viewer's own onAfterSelect becomes the first entry of the combined selection
			// delegate, so folder items are requested before outside handlers run.
			this.addOnAfterSelect(new TreeViewEventHandler(this, "onAfterSelect"));

			tree.setImageList(imageList);
			// Default indexes for nodes that have none of their own; determineImageIndexes sets
			// them per node.
			tree.setImageIndex(LInteger.getLocalizedInteger("REPO_UI_REPOSITORY_CLOSED_ICON"));
			tree.setSelectedImageIndex(LInteger.getLocalizedInteger("REPO_UI_REPOSITORY_OPEN_ICON"));

			// for drag and drop
			this.addOnGotFocus(new EventHandler(this, "onGotFocus"));

			// Colours are applied last, after the tree and image list exist.
			setColorScheme();
		}
	

		private void buildTreeNodes(String folderReference, bool showRecycleBin)
			//throws RepositoryException
		{
			// the recycle bin is an exception - we don't want to show
			// it's subfolders because they are to show like normal folders - they are virual folders
			// in the recycle bin that show only deleted folders
			if (folderReference.IndexOf(IRepository.RECYCLE_BIN_FOLDER) == -1)
			{
				// locate the node for the folder reference in the tree
				GenericTreeNode node = getNode(folderReference);

				// get the folder with which the node is associated
				FolderThumbnail folder = (FolderThumbnail) node.getObject();

				// iterate over the nodes subfolders and add a tree node for each subfolder.
				Sequence subFolders = folder.getFolders();
				Enumeration e = subFolders.elements();
				// A node is marked expanded only when its folder has at least one subfolder.
				if (e.hasMoreElements())
				{
					// mark the node as being expanded for later visual rendering
					node.wasExpanded();

					while (e.hasMoreElements())
					{
						FolderThumbnail subFolder = (FolderThumbnail)e.nextElement();
						bool isRecycleBinFolder = subFolder.isRecycleBin();
						// Equivalent to: not a recycle bin, or recycle bins are shown.
						if (!isRecycleBinFolder || (isRecycleBinFolder && showRecycleBin == true))
						{
							// It's possible that sub folders are updated just before they are browsed by the user.
							// Don't recreate the node in this case 
							GenericTreeNode subNode = getNode(subFolder.getReference()); 
							// Existing nodes are reused, but the recursion below still descends
							// into them to add any missing grandchildren.
							if(subNode == null) 
							{
								subNode = new GenericTreeNode(subFolder, subFolder.getName());
								node.addNode(subNode);

								determineImageIndexes(subNode);

								setNode(subFolder.getReference(), subNode);
							}
							
							buildTreeNodes(subFolder.getReference(), showRecycleBin);
						}
					}
				}
			}
		}

		// trick to intercept calls to the standard determineImageIndexes - now we can check repository status
		private void determineImageIndexes(GenericTreeNode node)
		{
			// Checks run in this order: unavailable placeholder, root folder, recycle bin,
			// readable folder, then unreadable folder, which gets the disabled icons.
			Object Object = node.getObject();
			if (Object is UnavailableFolderThumbnail)
			{
				node.setImageIndex(LInteger.getLocalizedInteger("REPO_UNAVAILABLE_ICON"));
				node.setSelectedImageIndex(LInteger.getLocalizedInteger("REPO_UNAVAILABLE_ICON"));
			}
			else if (Object is FolderThumbnail)
			{
				FolderThumbnail folder = (FolderThumbnail)Object;
				if (folder.isRootFolder())
				{
					IRepository repository = RepositoryContext.getSingleton().getRepository(folder.getRepositoryIdentifier());
					bool isLocalRepository = RepositoryContext.getSingleton().isLocalRepository(repository);
					// A status of 256 selects the image keys with CACHED in their names; any other
					// status selects the plain keys.
					int status = RepositoryCacheManager.getSingleton().getFolderStatus(folder);

					if (status == 256)
					{
						node.setImageIndex(LInteger.getLocalizedInteger(isLocalRepository ? "REPO_UI_CACHED_REPOSITORY_LOCAL_CLOSED_ICON" : "REPO_UI_CACHED_REPOSITORY_CLOSED_ICON"));
						node.setSelectedImageIndex(LInteger.getLocalizedInteger(isLocalRepository ? "REPO_UI_CACHED_REPOSITORY_LOCAL_OPEN_ICON" : "REPO_UI_CACHED_REPOSITORY_OPEN_ICON"));
					}
					else
					{
						node.setImageIndex(LInteger.getLocalizedInteger(isLocalRepository ? "REPO_UI_REPOSITORY_LOCAL_CLOSED_ICON" : "REPO_UI_REPOSITORY_CLOSED_ICON"));
						node.setSelectedImageIndex(LInteger.getLocalizedInteger(isLocalRepository ? "REPO_UI_REPOSITORY_LOCAL_OPEN_ICON" : "REPO_UI_REPOSITORY_OPEN_ICON"));
					}
				}
				else if (folder.isRecycleBin())
				{
					// The bin counts as empty only when it has neither items nor subfolders in the
					// held thumbnail.
					if (folder.getItems().size() == 0 && folder.getFolders().size() == 0)
					{
						node.setImageIndex(LInteger.getLocalizedInteger("REPO_UI_RECYCLE_BIN_EMPTY_ICON"));
						node.setSelectedImageIndex(LInteger.getLocalizedInteger("REPO_UI_RECYCLE_BIN_EMPTY_ICON"));
					}
					else
					{
						node.setImageIndex(LInteger.getLocalizedInteger("REPO_UI_RECYCLE_BIN_FULL_ICON"));
						node.setSelectedImageIndex(LInteger.getLocalizedInteger("REPO_UI_RECYCLE_BIN_FULL_ICON"));
					}
				}
				else if (folder.canRead())
				{
					int status = RepositoryCacheManager.getSingleton().getFolderStatus(folder);

					if (status == 256)
					{
						node.setImageIndex(LInteger.getLocalizedInteger("REPO_UI_CACHED_FOLDER_CLOSED_ICON"));
						node.setSelectedImageIndex(LInteger.getLocalizedInteger("REPO_UI_CACHED_FOLDER_OPEN_ICON"));
					}
					else
					{
						node.setImageIndex(LInteger.getLocalizedInteger("REPO_UI_FOLDER_CLOSED_ICON"));
						node.setSelectedImageIndex(LInteger.getLocalizedInteger("REPO_UI_FOLDER_OPEN_ICON"));
					}
				}
				else
				{
					int status = RepositoryCacheManager.getSingleton().getFolderStatus(folder);

					if (status == 256)
					{
						node.setImageIndex(LInteger.getLocalizedInteger("REPO_UI_CACHED_FOLDER_CLOSED_DISABLED_ICON"));
						node.setSelectedImageIndex(LInteger.getLocalizedInteger("REPO_UI_CACHED_FOLDER_OPEN_DISABLED_ICON"));
					}
					else
					{
						node.setImageIndex(LInteger.getLocalizedInteger("REPO_UI_FOLDER_CLOSED_DISABLED_ICON"));
						node.setSelectedImageIndex(LInteger.getLocalizedInteger("REPO_UI_FOLDER_OPEN_DISABLED_ICON"));
					}
				}
			}
		}

		private void ensureNodeIsVisible(String folderReference)
			//throws RepositoryException
		{
			// Scrolls the node into view and selects it; the reference must be registered.
			GenericTreeNode node = getNode(folderReference);
			node.ensureVisible();
			tree.setSelectedNode(node);
		}

		private TreeNode findMovedNode(String reference, TreeNode parentNode)
		{
			TreeNode movedNode = null;
			
			// Searches only the direct children of parentNode and compares full references
			// exactly.
			Object[] nodes = parentNode.getNodes();
			for (int x=0; x<nodes.Length; x++)
			{
				GenericTreeNode subNode = (GenericTreeNode)nodes[x];
				FolderThumbnail subFolder = (FolderThumbnail)subNode.getObject();
				if (((subFolder.getReference()).Equals(reference)))
				{
					movedNode = subNode;
					break;
				}
			}
			return movedNode;
		}

		private String getFolderKey(String folderReference) //throws RepositoryException
		{
			ReferenceParser parser = new ReferenceParser(folderReference);
			RepositoryIdentifier identifier = parser.getRepositoryIdentifier();
			// The key is the repository guid followed by the folder path, so other parts of the
			// repository identifier do not affect the key.
			return identifier.guid + parser.getFolderPath();
		}

		private void onAfterFolderSelect(Object Object, TreeViewEvent e)
		{
			// The single gate for selection events; while the flag is set, neither the viewer's
			// own handler nor outside handlers run.
			if (!disableFolderSelection)
			{
				onAfterSelectHandler.invoke(Object, e);
			}
		}

		private void onAfterSelect(Object Object, TreeViewEvent e)
		{
			Cursor oldCursor = this.getCursor();
			try
			{
				this.setCursor(Cursor.WAIT);

				FolderThumbnail folder = (FolderThumbnail) ((GenericTreeNode) e.node).getObject();
				
				// Selecting the recycle bin requests no items here and leaves
				// selectedFolderReference unchanged.
				if (!folder.isRecycleBin())
				{
					// We need to fetch items if the user selects a new folder,
					// but not if they select a node which had been collapsed
					// with the "-" box.
					if (selectedFolderReference == null)
					{
						selectedFolderReference = folder.getReference();
						repositoryContext.getFoldersItems(selectedFolderReference);
					}
					else
					{
						String folderReference = folder.getReference();
						// Reselecting the same folder, for example after collapsing it with the
						// minus box, does not request its items again.
						if (!selectedFolderReference.Equals(folderReference))
						{
							selectedFolderReference = folderReference;
							repositoryContext.getFoldersItems(selectedFolderReference);
						}
					}
				}
				
				// Multiple Folder Save:
				// Every time they select a folder, set the SaveWorkspaceMediator's current save folder to this one.
				// This allows them to say things like save here, and it'll be right.
				if (mediator != null && mediator.getCurrentSaveData() != null && !disableFolderSelection)
				{
					SaveWorkspaceData sd = mediator.getCurrentSaveData();
					if (initialFolderReference == null)
					{
						sd.setFolderReference(selectedFolderReference);
					}
					else
					{
						sd.setFolderReference(initialFolderReference);
						initialFolderReference = null;
					}

				}
			}
			catch (NetException)
			{
				// A network failure rebuilds the whole tree; an inactive repository is ignored
				// without a report.
				refresh();
			}
			catch(RepositoryNotActiveException)
			{
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.report(t);
			}
			finally
			{
				this.setCursor(oldCursor);
			}
		}

		private void onDragDrop(Object Object, DragEvent e)
		{
			Cursor oldCursor = this.getCursor();
			try
			{
				this.setCursor(Cursor.WAIT);

				FolderThumbnail toFolder = null;
				
				// The drop target is the node under the current mouse position, not a point
				// carried by the event.
				Point pt = tree.pointToClient(getMousePosition());
				GenericTreeNode node = (GenericTreeNode)tree.getNodeAt(pt);
				if (node != null)
				{
					toFolder = (FolderThumbnail)node.getObject();
					
					if (toFolder != null)
					{
						IDataObject data = e.data;
						// The payload type is the data format, either a single FolderThumbnail or
						// an ItemThumbnail array.
						if (data.getDataPresent(java.lang.Class.FromType(typeof(com.renvonix.repository.FolderThumbnail))))
						{
							FolderThumbnail folderthumbnail = (FolderThumbnail)data.getData(java.lang.Class.FromType(typeof(com.renvonix.repository.FolderThumbnail)));
							ReferenceParser draggingParser = new ReferenceParser(folderthumbnail.getReference());
							ReferenceParser dropParser = new ReferenceParser(toFolder.getReference());
							// The command runs against the repository of the drop target, not that
							// of the dragged folder.
							RepositoryIdentifier 	repId = dropParser.getRepositoryIdentifier();
							IRepository 			repo = repositoryContext.getRepository(repId);
							
							if (e.effect == DragDropEffect.MOVE) //Move
							{
								// Move
								SharedRepositoryCommand.moveFolder(browser, folderthumbnail.getReference(), toFolder.getReference(), repo, this.changeContext);
	
								// Set the new selected == previous selected
								FolderThumbnail previousSelected = (FolderThumbnail)((GenericTreeNode)this.selectedDragNode).getObject();
								// When the dragged folder was the selection, its node under the
								// target is found as the target reference plus the dragged
								// folder's name; if none is found, the old node is reselected.
								if (previousSelected.getReference().Equals(folderthumbnail.getReference()))
								{
									ReferenceParser newParser = new ReferenceParser(toFolder.getReference());
									newParser.addFolderToPath(draggingParser.getFolderName());
									TreeNode movedNode = findMovedNode(newParser.getReference(), node);
									if (movedNode != null)
									{
										this.selectedDragNode = movedNode;
									}
									tree.setSelectedNode(this.selectedDragNode);
								}
								else
								{
									// Check for old child in new parent. Remains in working into callee object after the moving.
									int pos = previousSelected.getReference().IndexOf(folderthumbnail.getReference());
									if (pos != -1)
									{
										ReferenceParser newParser = new ReferenceParser(toFolder.getReference());
										int start = folderthumbnail.getReference().Length;
										String tail = previousSelected.getReference().Substring(start);
										
										newParser.addFolderToPath(draggingParser.getFolderName());
										newParser.addFolderToPath(tail);
										ensureNodeIsVisible(newParser.getReference());
	
									}
									else
									{
										tree.setSelectedNode(this.selectedDragNode);
									}
								}
							}
							else // Copy
							{
								// Copy
								SharedRepositoryCommand.copyFolder(browser, folderthumbnail.getReference(), toFolder.getReference(), repo, this.changeContext);
							
								// Set the new selected == previous selected
								tree.setSelectedNode(this.selectedDragNode);
							}
						}
						else if (data.getDataPresent(java.lang.Class.FromType(typeof(com.renvonix.repository.ItemThumbnail[]))))
						{
							ItemThumbnail[] itemthumbnails = (ItemThumbnail[])data.getData(java.lang.Class.FromType(typeof(com.renvonix.repository.ItemThumbnail[])));
							if (itemthumbnails.Length > 0)
							{
								String 					reference = toFolder.getReference();
								ReferenceParser 		parser = new ReferenceParser(reference);
								RepositoryIdentifier 	repId = parser.getRepositoryIdentifier();
								IRepository 			repo = repositoryContext.getRepository(repId);
								
								if (e.effect == DragDropEffect.MOVE) 
								{
									SharedRepositoryCommand.moveItem(browser, itemthumbnails, reference, repo, this.changeContext);
								}
								else // Copy
								{
									SharedRepositoryCommand.copyItem(browser, itemthumbnails, reference, repo, this.changeContext);
								}

								// Items are moved or copied only when the array is non-empty, and
								// the selection from before the drag is restored.
								tree.setSelectedNode(this.selectedDragNode);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				// On failure the original selection is restored before the error is reported.
				tree.setSelectedNode(this.selectedDragNode);
				ApplicationContext.report(t);
			}
			finally
			{
				// Selection events are enabled again and the saved drag node is cleared whatever
				// happened.
				this.disableFolderSelection = false;
				this.selectedDragNode = null;
				this.setCursor(oldCursor);
			}
		}

		private void onDragEnter(Object Object, DragEvent e)
		{
			String[] formats = e.data.getFormats();
		
			// Only folder thumbnails and item thumbnail arrays are accepted; any other payload
			// shows no drop effect.
			this.validClipboardFormatPresent = 
				(e.data.getDataPresent(java.lang.Class.FromType(typeof(ItemThumbnail[])))
					|| e.data.getDataPresent(java.lang.Class.FromType(typeof(FolderThumbnail))));
					

			if (this.validClipboardFormatPresent)
			{
				// remeber the currently selected node - so we can reselect it
				// after the user exits drag mode if they pressed escape.
				this.selectedDragNode = tree.getSelectedNode();
				
				// Don't allow the selected node to change while we are dragging.
				disableFolderSelection = true;
			}
			else
			{
				e.effect = DragDropEffect.NONE;
			}
		}

		private void onDragLeave(Object Object, Event e)
		{
			// Leaving the tree ends the suppression and puts the saved selection back.
			disableFolderSelection = false;
		
			// if a node is currently selected, restore it
			if (this.selectedDragNode != null)
			{
				tree.setSelectedNode(this.selectedDragNode);
			}
		}

		private void onDragOver(Object Object, DragEvent e)
		{
			if (this.validClipboardFormatPresent)
			{
				// get the drop node - only set the selected one if the user
				// hovers over a node.
				Point p = tree.pointToClient(getMousePosition());
				TreeNode node = tree.getNodeAt(p);
				if (node != null)
				{
					// Hovering moves the selection to the node under the mouse as a drop
					// highlight; events stay suppressed, so no items are loaded.
					tree.setSelectedNode(node);
				}
			}
			else
			{
				e.effect = DragDropEffect.NONE;
			}
		}

		private void onGotFocus(Object source, Event e)
		{
			// Focus given to the control is passed on to the inner tree.
			setFocus();
		}

		private void onItemDrag(Object sender, ItemDragEvent e)
		{
			try
			{
				Point p = tree.pointToClient(getMousePosition());
				GenericTreeNode node = ((GenericTreeNode)tree.getNodeAt(p));
				if (node != null)
				{
					this.selectedDragNode = node;

					// determine effect afforded by the shift key; default is copy
					int keys = Control.getModifierKeys();
					// Only Shift on its own gives a move; no modifier, or Shift with another key,
					// gives a copy.
					int dragDropEffect = (keys != Keys.SHIFT) ? DragDropEffect.COPY : DragDropEffect.MOVE;

					FolderThumbnail folder = (FolderThumbnail)node.getObject();

					// the root folder, the recycle bin and unreadable folders can't be dragged
					if (!folder.isRootFolder() && !folder.isRecycleBin() && folder.canRead())
					{
						// The dragged data is the node's FolderThumbnail, which onDragDrop reads
						// back by its type.
						tree.doDragDrop(folder, dragDropEffect);              
					}
				}
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.report(t);
			}
		}

		private void onBeforeLabelEdit(Object sender, NodeLabelEditEvent e)
		{
			try
			{
				GenericTreeNode node = (GenericTreeNode)e.node;
				FolderThumbnail folder = (FolderThumbnail)node.getObject();
				// Root folders and the recycle bin cannot be renamed; any failure also cancels the
				// edit.
				if (folder.isRootFolder() || folder.isRecycleBin())
				{
					e.cancelEdit = true;
				}
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				e.cancelEdit = true;
				ApplicationContext.report(t);
			}
		}

		private void onAfterLabelEdit(Object sender, NodeLabelEditEvent e)
		{
			try
			{
				GenericTreeNode node = (GenericTreeNode)e.node;
				FolderThumbnail folder = (FolderThumbnail)node.getObject();
				IRepository repository = getRepository(folder);
				// The rename is sent to the repository under the browser's ID; if it fails, the
				// edit is cancelled so the label reverts.
				SharedRepositoryCommand.renameFolder(browser.getBrowserID(), folder.getReference(), e.label, repository, this.changeContext);
			}
			catch (Exception ex)
			{
				Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
				e.cancelEdit = true;
				ApplicationContext.report(t);
			}
		}

		private void onKeyDown(Object sender, KeyEvent e)
		{
			// Shift+F10 chooses the same menu a right-click would; the recycle bin falls back to
			// the folder menu when no bin menu is set.
			if (e.keyData == (Keys.SHIFT | Keys.F10))
			{
				FolderThumbnail folder = getSelectedFolder();
				
				if (folder != null)
				{
					if (folder.isRecycleBin() && recycleBinPopupMenu != null)
					{
						tree.setContextMenu(recycleBinPopupMenu);
					}
					else if (folderPopupMenu != null)
					{
						tree.setContextMenu(folderPopupMenu);
					}
				}
			}
		}

		private void onMouseDown(Object sender, MouseEvent e)
		{
			if (e.button == MouseButton.RIGHT)
			{
				// A right-click first selects the node under the pointer, so the menu is chosen
				// for that node; a click on empty space keeps the old selection.
				TreeNode node = tree.getNodeAt(e.x, e.y);
				if (node != null)
				{
					tree.setSelectedNode(node);
					alert(null);
				}

				FolderThumbnail folder = getSelectedFolder();
				
				if (folder != null)
				{
					if (folder.isRecycleBin() && recycleBinPopupMenu != null)
					{
						tree.setContextMenu(recycleBinPopupMenu);
					}
					else if (folderPopupMenu != null)
					{
						tree.setContextMenu(folderPopupMenu);
					}
				}
			}
		}

		private void onMouseUp(Object sender, MouseEvent e)
		{
			// Every mouse-up notifies the alerter.
			alert(null);
		}

		private GenericTreeNode removeNode(String reference)
			//throws RepositoryException
		{
			// Unregisters one node only and leaves the keys of its children in place; it throws if
			// the reference is not registered.
			String key = getFolderKey(reference);
			GenericTreeNode node = (GenericTreeNode)nodeMap.remove(key);
			if (node == null)
			{
				throw new RepositoryException("ERR_REPO_NOT_REMOVE_NODE", reference);
			}

			// update the reference map
			referenceMap.remove(node);

			return node;
		}

		private GenericTreeNode removeNodes(String reference)
			//throws RepositoryException
		{
			String key = getFolderKey(reference);
			// Unregisters the node and then each descendant, using the reference that referenceMap
			// recorded for each child.
			GenericTreeNode node = (GenericTreeNode)nodeMap.remove(key);
			if (node == null)
			{
				throw new RepositoryException("ERR_REPO_NOT_REMOVE_NODE", reference);
			}

			// update the reference map
			referenceMap.remove(node);

			Object[] nodes = node.getNodes();
			for (int x=0; x<nodes.Length; x++)
			{
				GenericTreeNode subNode = (GenericTreeNode)nodes[x];
				String subReference = (String)referenceMap.get(subNode);
				removeNodes(subReference);
			}
			return node;
		}

		private void registerChildNodes(GenericTreeNode parentNode)
			//throws RepositoryException
		{
			// Post-order: descendants are registered before each child; the parent passed in is
			// registered by the caller.
			TreeNode[] treeNodes = parentNode.getNodes();
			for (int i=0; i<treeNodes.Length; i++)
			{
				GenericTreeNode node = (GenericTreeNode)treeNodes[i];
				registerChildNodes(node);
				String nodeReference = ((FolderThumbnail)node.getObject()).getReference();
				setNode(nodeReference, node);
			}
		}

		private void reRegisterChildNodes(String oldParentReference, GenericTreeNode parentNode)
			//throws RepositoryException
		{
			TreeNode[] treeNodes = parentNode.getNodes();
			for (int i=0; i<treeNodes.Length; i++)
			{
				GenericTreeNode node = (GenericTreeNode)treeNodes[i];
				// Each child's old reference is rebuilt as the old parent reference plus the
				// child's own folder name, taken from its new reference. For example, renaming P
				// to Q gives child Q/C the old reference P/C.
				String newReference = ((FolderThumbnail)node.getObject()).getReference();
				ReferenceParser newParser = new ReferenceParser(newReference);
				ReferenceParser oldParser = new ReferenceParser(oldParentReference);
				oldParser.addFolderToPath(newParser.getFolderName());
				String oldReference = oldParser.getReference();
				// Recursing first lets grandchildren rebuild their old references from this
				// child's old reference before its key is replaced.
				reRegisterChildNodes(oldReference, node);
				removeNode(oldReference); 
				setNode(newReference, node);
			}
		}
		
		/// <summary>
		/// Bound by name in the constructor and in dispose.
		/// </summary>
		void refreshStyleSheetSettings(Object source, Event e) { setColorScheme(); }

		private void unRegisterChildNodes(String oldParentReference, GenericTreeNode parentNode)
			//throws RepositoryException
		{
			TreeNode[] treeNodes = parentNode.getNodes();
			for (int i=0; i<treeNodes.Length; i++)
			{
				GenericTreeNode node = (GenericTreeNode)treeNodes[i];
				String newReference = ((FolderThumbnail)node.getObject()).getReference();
				ReferenceParser newParser = new ReferenceParser(newReference);
				ReferenceParser oldParser = new ReferenceParser(oldParentReference);
				oldParser.addFolderToPath(newParser.getFolderName());
				// Same old-reference rebuild as reRegisterChildNodes, but the keys are only
				// removed and nothing is registered again.
				String oldReference = oldParser.getReference();
				unRegisterChildNodes(oldReference, node);
				removeNode(oldReference); 
			}
		}

		/*******************************
		 |   INNER CLASSES  
		 *******************************/
		public class ClassInfo : com.ms.wfc.ui.Panel.ClassInfo
		{
			public ClassInfo()
			{
			}
		}

		/// <summary>
		/// Placeholder root for an unavailable repository. Its reference is the identifier text
		/// followed by ":/", and the identifier field is what getNode compares against.
		/// </summary>
		private class UnavailableFolderThumbnail : FolderThumbnail
		{
			public UnavailableFolderThumbnail(RepositoryFolderViewer viewer, RepositoryIdentifier identifier) 
				//throws RepositoryException
				: base((new System.Text.StringBuilder()).Append(identifier.ToString()).Append(":").Append("/").ToString(), true)
			{
				this.identifier = identifier;
			}

			public readonly RepositoryIdentifier identifier;
		}

		public class SaveMediatorObserver : MediatorObserver
		{
			public SaveMediatorObserver(RepositoryFolderViewer viewer, Mediator observed, SaveWorkspaceMediator mediator): base(observed)
			{
				this.viewer = viewer;
				this.mediator = mediator;
			}
			
			
			public readonly SaveWorkspaceMediator mediator;

			private readonly RepositoryFolderViewer viewer;

			/// <summary>
			/// Set while a selection change is in progress, so a notification raised during that
			/// change returns at once instead of selecting again.
			/// </summary>
			private bool isInside;

			/// <summary>
			/// When another save item becomes current, its folder is selected with selection events
			/// suppressed, so the save data is not written back.
			/// </summary>
			public override void updateMediatorObserver(Mediator target, object argument)
			{
				SaveWorkspaceData data = mediator.getCurrentSaveData();
				// Nothing is selected when no save data is current or the current save is a file
				// reference.
				if (isInside || data == null || data.isFileReference())
				{
					return;
				}
				isInside = true;
				try
				{
					viewer.setSelectedFolder(data.getFolderReference(), true);
				}
				finally
				{
					isInside = false;
				}
			}
		}
	}
}
