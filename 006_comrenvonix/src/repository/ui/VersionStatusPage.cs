/*
 * Shows a modal page that lists a design's constituent versions as a tree and lets the user update
 * outdated entries, replace missing ones, and search the writable repositories for items that were
 * not found. The constructor builds a root VersionStatus, then addChildConstituents walks the
 * constituent map recursively, fetching from the repository where needed, and registers each
 * VersionStatus with its TreeNode in statusNodeMap and in the mediator's status list. Selection
 * lookup, labelling and updates all pair a status with its node through that map and list, so a
 * status must be in both to be shown, labelled and selectable. A search runs on a SearchThread;
 * its progress calls and its completion go through uiThreadBroker, and SearchCompleteFunction then
 * resolves the found items, grows the tree and re-enables the controls.
 */
using System;
using java.lang;
using com.renvonix.repository.client;
using com.renvonix.ui;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.ms.wfc.core;

namespace com.renvonix.repository.ui
{

	/// <summary>
	/// Summary description for VersionStatusPage.
	/// </summary>
	public class VersionStatusPage : StandardPage, IBusyBodyItem
	{
		private com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
		private FlatTreeView statusTreeView = new FlatTreeView();
		private ColumnHeader nameHeader = new ColumnHeader();
		private ColumnHeader pathHeader = new ColumnHeader();
		private ColumnHeader statusHeader = new ColumnHeader();
		private FlatButton updateButton = new FlatButton();
		private FlatButton replaceButton = new FlatButton();
		private FlatCheckBox autoUpdateCheck = new FlatCheckBox();
		private FlatCheckBox recursiveUpdateCheck = new FlatCheckBox();
		private FlatCheckBox allInstancesUpdateCheck = new FlatCheckBox();
		private ContextMenu treePopupMenu = new ContextMenu();
		private Form owner;
		private StandardDialog dialog;
		private VersionStatusMediator mediator;
		/// <summary>
		/// Index of the "all repositories" entry, used both in the repositories array and in the
		/// combo box, so the combo box's selected index can be used directly as an array index.
		/// </summary>
		private const int ALL_REPOSITORIES = 0;
		private PageHelper helper;
		/// <summary>
		/// Reloaded from mediator.getStatusList() before each iteration, so it always reflects
		/// statuses added since the last pass.
		/// </summary>
		private Sequence allStatus = null;
		private TreeNode rootNode;
		private ImageList imageList = LImageList.getLocalizedImageList("CONSTITUENT_ICONS");
		private com.ms.wfc.core.EventHandler updateEventHandler;
		private com.ms.wfc.core.EventHandler undoEventHandler;
		/// <summary>
		/// Maps each VersionStatus to its TreeNode. A status in the mediator list with no entry
		/// here is skipped by updateStatusLabels and is never returned by getCurrentVersionStatus.
		/// </summary>
		private HashMap statusNodeMap = null;
		private FlatButton searchButton = new FlatButton();
		private FlatComboBox repoComboBox = new FlatComboBox();
		private FlatLabel repoLabel = new FlatLabel();
		/// <summary>
		/// Shared with the mediator. getConstituents may return a Sequence of children or an
		/// Integer status code, and addChildConstituents merges repository maps into it with
		/// combine.
		/// </summary>
		private ConstituentMap constituentMap = null;
		/// <summary>
		/// Filled by initRepoList: slot 0 holds every writable repository, and each later slot
		/// holds one repository in the combo box's order.
		/// </summary>
		private Sequence[] repositories;
		private FlatLabel progressLabel = new FlatLabel();
		private FlatProgressBar progressBar = new FlatProgressBar();
		private FlatButton stopButton = new FlatButton();
		private UIThreadBroker uiThreadBroker = null;
		/// <summary>
		/// Created with this page. SearchThread calls its startSearch, and SearchCompleteFunction
		/// reads its results.
		/// </summary>
		private readonly RepositoryItemSearch search ;
		/// <summary>
		/// Receives the caller's set in the constructor and may therefore be null.
		/// addChildConstituents checks for null before recording an original that differs from its
		/// current version.
		/// </summary>
		private HashSet obsoleteVersions;

		private static char BACKSLASH = '\\';
		private static char FORWARDSLASH = '/';

		/// <summary>
		/// Builds the whole tree before it is shown. The map goes to the mediator first, the root
		/// is registered, its children are walked, and only then is the mediator initialized and
		/// the labels painted.
		/// </summary>
		public VersionStatusPage(RepositoryVersionReference rootVersion, Form owner, VersionStatusMediator mediator, ConstituentMap constituentMap, bool alertNewerVersions, HashSet obsoleteVersionSet) : base()
		{
			search = new RepositoryItemSearch(this);
			obsoleteVersions = new HashSet();
			this.setLocalizationMode(2);

			this.owner = owner;
			this.mediator = mediator;
			this.constituentMap = constituentMap;
			// The mediator needs the map before any VersionStatus is built, because every status
			// is constructed with the mediator.
			mediator.setConstituentMap(constituentMap);
			statusNodeMap = new HashMap();
			this.obsoleteVersions = obsoleteVersionSet;
			uiThreadBroker = new UIThreadBroker();
			// initForm must run first: it creates updateEventHandler, which processSelect needs,
			// and it configures statusTreeView.
			initForm();

			this.setHelpID("Version_Status");
			initColorScheme();
			helper = new DialogHelper(this, this, mediator);

			// The root has no parent reference, and its current version comes from the constituent
			// map.
			VersionStatus rootStatus = new VersionStatus(mediator, rootVersion, null,
				constituentMap.getCurrentVersion(rootVersion));

			rootNode = new TreeNode(rootVersion.getItemName());
			// The root is registered in both the map and the status list before the walk, so
			// findVersionStatus and updateStatusLabels can see it.
			statusNodeMap.add(rootStatus, rootNode);
			mediator.getStatusList().add(rootStatus);


			// updateAll is the negation of alertNewerVersions. When alerts are off, every outdated
			// constituent gets its latest version chosen while the tree is built.
			Sequence newTreeNodes = addChildConstituents(rootStatus, !alertNewerVersions);		// modifies mediator's status list
			if (newTreeNodes.size() != 0)
			{
				ForwardIterator iter = newTreeNodes.start();
				while (!iter.atEnd())
				{
					rootNode.addNode((TreeNode)iter.nextElement());
				}
			}

			// Runs only after the walk has filled the status list with every entry that needs
			// showing.
			mediator.initialize(rootStatus);
			allStatus = mediator.getStatusList();

			autoUpdateCheck.setChecked(mediator.isAutoUpdateChecked());
			statusTreeView.addNode(rootNode);
			updateStatusLabels();

			initRepoList();
			// The search button, label and combo box stay disabled unless at least one status is
			// not found.
			enableSearchControls(areAnyNotfound());


			setLayout(0);
		}


		public virtual void addOnCancelCallback(BinaryFunction function)
		{
		}

		/// <summary>
		/// Progress calls may come from the search thread. The unit count is boxed as a Long and
		/// handed to uiThreadBroker, and ConsumeFunction adds it to the bar's current value.
		/// </summary>
		public virtual void consumeInternal(long units)
		{
			uiThreadBroker.execute(progressBar, new ConsumeFunction(this), new Long(units), null);
		}

		/// <summary>
		/// Cancellation is not reported through this method; the stop button calls
		/// search.stopSearch directly.
		/// </summary>
		public virtual bool getCanceledInternal()
		{
			return false;
		}

		public virtual int getPercentConsumedInternal()
		{
			return 0;
		}

		public virtual void removeOnCancelCallback(BinaryFunction function)
		{
		}

		public virtual void resetInternal()
		{
		}

		public virtual void setAllowCancelInternal(bool allowCancel)
		{
		}

		public virtual void setCanceledInternal()
		{
		}

		public virtual void setProgressTextInternal(String text)
		{
			// The text goes through uiThreadBroker to ProgressTextFunction, which sets it on
			// progressLabel.
			uiThreadBroker.execute(progressLabel, new ProgressTextFunction(this), text, null);

		}

		public virtual void setSecondaryTextInternal(String text)
		{
		}

		public virtual void startInternal(long maxUnits)
		{
			// StartFunction sets the bar's maximum to maxUnits. The bar's value is reset to 0 by
			// the search button handler before the thread starts.
			uiThreadBroker.execute(progressBar, new StartFunction(this), new Long(maxUnits), null);

		}

		public virtual void startInternal(int[] percentIncrements)
		{
		}

		public virtual void stopInternal()
		{
		}

		public virtual void terminateInternal()
		{
		}


		public virtual bool areAnyOutdated()
		{
			return mediator.areAnyOutdated();
		}

		public virtual bool areAnyNotfound()
		{
			return mediator.areAnyNotFound();
		}

		/// <summary>
		/// Applies newRvr to the chosen status, then to every other listed status that refers to
		/// the same item, as long as the replacement cannot make an item contain itself.
		/// </summary>
		public virtual void chooseReplacementVersion(VersionStatus versionStatus, RepositoryVersionReference newRvr)
		{
			//  ---- Build the file path to compare
			string currentPathname = null;
			ReferenceParser currentParser = versionStatus.getParser();
			if (currentParser != null)
			{
				// The comparison key is folder path + item name + item type, with the type
				// appended as digits. For example, folder "/a/", name "bolt" and type 2 give
				// "/a/bolt2".
				currentPathname = currentParser.getFolderPath() + currentParser.getItemName()
					+ versionStatus.getItemType();
			}
			else
			{
				// The fallback here and the one in the loop below differ, and a key built from a
				// parser always ends in digits. A status without a parser therefore never matches
				// by path and can only match through the temporary-name branch.
				currentPathname = "U";
				//  should be unavailable, but this will handle this strange case
			}

			// The check runs against the immediate parent and against the root. canReplaceVersion
			// rejects newRvr when it is that item, or when it contains that item at any depth.
			if (!canReplaceVersion(versionStatus.getParentReference(), newRvr)
				|| !canReplaceVersion(mediator.getRootVersionStatus().getActual(), newRvr))
			{
				string name = newRvr.getItemName();
				String message = LString.getLocalizedString("MSG_UNABLE_TO_INSERT", name);
				FlatMessageBox.show(message, LString.getLocalizedString("ERROR"), com.ms.wfc.ui.MessageBox.ICONERROR);
				return;
			}
			versionStatus.chooseReplacementVersion(newRvr);
			refreshSubTree(versionStatus);

			// Scans the mediator's whole list, so a constituent used under several parents is
			// replaced everywhere it appears.
			Sequence statusSeq = mediator.getStatusList();

			VersionStatus thisVersionStatus = null;
			String thisStatusPath = null;
			ForwardIterator statusIter = statusSeq.start();
			while (!statusIter.atEnd())
			{
				thisVersionStatus = (VersionStatus)statusIter.nextElement();

				ReferenceParser parser = thisVersionStatus.getParser();
				if (parser != null)
				{
					thisStatusPath = parser.getFolderPath() + parser.getItemName() + thisVersionStatus.getItemType();
				}
				else
				{
					thisStatusPath = "Unavailable";
					// should be unavailable, but this will handle this strange case
				}

				// A path match is skipped when newRvr is that status's own parent, so an item is
				// not made a child of itself.
				if (String.Equals(thisStatusPath, currentPathname)
					&& !newRvr.Equals(thisVersionStatus.getParentReference()))
				{
					// Only missing or already resolved entries take the replacement; entries with
					// a valid version keep their own.
					if (thisVersionStatus.getStatus() == VersionStatus.STATUS_FILENOTFOUND
						|| thisVersionStatus.getStatus() == VersionStatus.STATUS_RESOLVED)
					{
						thisVersionStatus.chooseReplacementVersion(newRvr);
						refreshSubTree(thisVersionStatus);
					}
				}
				else if (versionStatus.getOriginal().isTemporaryReference()
					&& thisVersionStatus.getOriginal().isTemporaryReference()
					&& String.Equals(versionStatus.getOriginal().getItemName(),
                    thisVersionStatus.getOriginal().getItemName()))
				{
					if (thisVersionStatus.getStatus() == VersionStatus.STATUS_FILENOTFOUND
						|| thisVersionStatus.getStatus() == VersionStatus.STATUS_RESOLVED)
					{
						thisVersionStatus.chooseReplacementVersion(newRvr);
						refreshSubTree(thisVersionStatus);
					}
				}
			}
		}

		public virtual bool isRootCurrent()
		{
			return mediator.isRootCurrent();
		}

		/// <summary>
		/// Re-walks the status's children with updateAll false, renames its node after the actual
		/// version, and appends only the nodes that addChildConstituents returns for newly shown
		/// children.
		/// </summary>
		public virtual void refreshSubTree(VersionStatus versionStatus)
		{
			Sequence newTreeNodes = this.addChildConstituents(versionStatus, false);
			TreeNode node = (TreeNode)statusNodeMap.get(versionStatus);
			if (node != null)
			{
				node.setText(versionStatus.getActual().getName());
				if (newTreeNodes.size() != 0)
				{
					ForwardIterator iter = newTreeNodes.start();
					while (!iter.atEnd())
					{
						node.addNode((TreeNode)iter.nextElement());
					}
				}
			}
		}

		/// <summary>
		/// Walks the subtree with updateAll true, so every outdated descendant moves to its latest
		/// version. An up-to-date root is added to the status list first so it keeps being
		/// labelled.
		/// </summary>
		public virtual void processUpdateSubtreeAddNodes(VersionStatus subTreeRoot)
		{
			if (subTreeRoot.getStatus() == VersionStatus.STATUS_UPTODATE)
			{
				mediator.getStatusList().add(subTreeRoot);
			}
			// The nodes returned for the children are attached under the subtree root's node,
			// which is looked up in statusNodeMap.
			Sequence newTreeNodes = this.addChildConstituents(subTreeRoot, true);		// modifies mediator's status list
			TreeNode node = (TreeNode)statusNodeMap.get(subTreeRoot);
			ForwardIterator iter = newTreeNodes.start();
			while (!iter.atEnd())
			{
				node.addNode((TreeNode)iter.nextElement());
			}
		}



		public override void showPage()
		{
			PageHelper.showPageInModalDialog(owner, this, helper, null);
		}



		/// <summary>
		/// Returns false when newRvr is parentRvr, is another version of the same item, or contains
		/// that item anywhere below it. A null parent always allows the replacement.
		/// </summary>
		public virtual bool canReplaceVersion(RepositoryVersionReference parentRvr, RepositoryVersionReference newRvr)
		{
			if (parentRvr == null)
				return true;
			else if (parentRvr.Equals(newRvr) == true)
				return false;
			else if (parentRvr.getRepositoryItemReference().Equals(newRvr.getRepositoryItemReference()))
				return false;

			// Example: parent P and candidate X, where X contains Y and Y contains P. The
			// recursion on Y reaches P and returns false, which propagates up.
			Sequence constituentSeq = null;
			Sequence rvrChildList = new com.fenvovio.jgl.Array();
			try
			{
				RepositoryIdentifier repoIdentifier = newRvr.getRepositoryIdentifier();
				IRepository repo = RepositoryProviderManager.getSingleton().getRepository(mediator.userContext, repoIdentifier);
				// Children arrive either as references or as NameValuePairs whose name is a
				// reference string; both are normalised into rvrChildList before the recursion.
				constituentSeq = repo.getConstituents(mediator.userContext, newRvr);

				if(constituentSeq != null)
				{
					ForwardIterator iter = constituentSeq.start();
					Object thisConstituent;
					while (!iter.atEnd())
					{
						thisConstituent = iter.nextElement();
						if ((thisConstituent as RepositoryVersionReference) != null)
						{
							rvrChildList.add(thisConstituent);
						}
						else if ((thisConstituent as NameValuePair) != null)
						{
							NameValuePair nvPair = (NameValuePair)thisConstituent;
							String rvrString = nvPair.getName();
							rvrChildList.add(RepositoryVersionReference.fromString(rvrString));
						}
					}
				}
				ForwardIterator rvrIter = rvrChildList.start();
				while (!rvrIter.atEnd())
				{
					RepositoryVersionReference thisRvr = (RepositoryVersionReference)rvrIter.nextElement();
					bool ok = canReplaceVersion(parentRvr, thisRvr);
					if (ok == false)
					{
						return false;
					}
				}
			}
			catch (RepositoryException)
			{
			}
			return true;
		}

		/// <summary>
		/// Builds statuses for the children of parentStatus and returns only the new top-level
		/// nodes the caller must attach. A child is shown if it is outdated, not found, or
		/// compare-to-original, or if it has shown descendants. For example, under root A, an
		/// up-to-date leaf B returns nothing and an outdated C returns C's node, so A gets only C.
		/// </summary>
		private Sequence addChildConstituents(VersionStatus parentStatus, bool updateAll)
		{
			Sequence newNodes = new com.fenvovio.jgl.Array();

			try
			{
				RepositoryVersionReference rvr = parentStatus.getActual();

				Sequence constituents = null;
				// The map may hold a Sequence of children, an Integer status code, or nothing for
				// this reference.
				Object tempObject = constituentMap.getConstituents(rvr);

				HashMap constituentsMinorVersionMap = null;
				if (!rvr.isTemporaryReference())
				{
					RepositoryIdentifier repoIdentifier = rvr.getRepositoryIdentifier();
					IRepository repo = RepositoryProviderManager.getSingleton().getRepository(mediator.userContext, repoIdentifier);
					// When the map has no children list (null or an Integer code), the
					// constituents are fetched from the repository and that repository's map is
					// merged in. Temporary references are never fetched, so they only have
					// children already in the map.
					if (tempObject == null || tempObject as Integer != null)
					{
						tempObject = repo.getConstituents(mediator.userContext, rvr);
						ConstituentMap tempMap = repo.getConstituentMap(mediator.userContext, rvr);
						if (tempMap != null)
						{
							constituentMap.combine(tempMap);
						}
					}

					// Holds the minor versions recorded for this parent's children, used below to
					// compare against their current minor versions.
					constituentsMinorVersionMap = constituentMap.getConstituentsMinorVersionMap(rvr);
				}

				// Only a Sequence yields children; an Integer code or null leaves constituents
				// null, and the method returns an empty result.
				if (tempObject as Sequence != null)
				{
					constituents = (Sequence)tempObject;
				}

				NameValuePair nvPair = null;
				String rvrString = null;
				RepositoryVersionReference thisRvr = null;
				VersionStatus thisStatus = null;
				if (constituents != null)
				{
					ForwardIterator iter = constituents.start();
					Object thisObject;
					while (!iter.atEnd())
					{
						thisObject = iter.nextElement();
						if (thisObject as RepositoryVersionReference != null)
						{
							thisRvr = (RepositoryVersionReference)thisObject;
						}
						else if (thisObject as NameValuePair != null)
						{
							nvPair = (NameValuePair)thisObject;
							rvrString = nvPair.getName();
							thisRvr = RepositoryVersionReference.fromString(rvrString);
						}
						if (thisRvr != null)
						{
							thisStatus = null;
							//  find the VersionStatus object associated with this constituent
							//  constituent may already have been created by another parent
							thisStatus = mediator.findVersionStatus(thisRvr, parentStatus.getActual());

							bool newStatus = true;
							bool thisConstituentHasChildren = true;
							TreeNode thisNode = null;
							Integer currentMinorVersion = constituentMap.getCurrentMinorVersion(thisRvr);
							// The comparison runs only when the parent has recorded minor versions
							// and this child's current minor version is known.
							if ((constituentsMinorVersionMap != null && constituentsMinorVersionMap.size() > 0) &&
								currentMinorVersion != null)
							{
								Integer prevMinorVersion = (Integer)constituentsMinorVersionMap.get(thisRvr);
								mediator.compareMinorVersionsAndAlert(rvr, thisRvr, prevMinorVersion, currentMinorVersion);
							}

							// In this method, newStatus is false for a status created here and
							// true for an existing one.
							if (thisStatus == null)
							{
								thisNode = new TreeNode(thisRvr.getItemName());
								newStatus = false;				//  new status, create a node for the treeview
								RepositoryVersionReference currentRvr = null;
								Object currentVerObject = constituentMap.getCurrentVersion(thisRvr);
								if (currentVerObject as RepositoryVersionReference != null)
								{
									currentRvr = (RepositoryVersionReference)currentVerObject;
								}
								// The current version is used only when the map holds a reference;
								// otherwise the status is built with null as its current version.
								thisStatus = new VersionStatus(mediator, thisRvr, parentStatus.getActual(), currentRvr);
								statusNodeMap.add(thisStatus, thisNode);
							}
							else
							{
								thisNode = (TreeNode)statusNodeMap.get(thisStatus);
								// An existing status with no registered node gets a fresh node
								// that is not put in statusNodeMap. It is returned only from the
								// flagged branch below.
								if (thisNode == null)
								{
									thisConstituentHasChildren = false;
									thisNode = new TreeNode(thisRvr.getItemName());
								}
							}

							// Outdated, not-found and compare-to-original statuses are always
							// shown, even without children.
							if (thisStatus.isOutdated()
								|| thisStatus.getStatus() == VersionStatus.STATUS_FILENOTFOUND
								|| thisStatus.getStatus() == VersionStatus.STATUS_COMPARE_TO_ORIGINAL)
							{

								//  first we have to add the status to the tree
								//  next, we need to check if this is new.
								//  if new, then add it to the newTreeNodes
								//  finally, if it isn't new, and it has children, we need to add it and the child
								//  to the appropriate statuslist and the newTreeNodes

								RepositoryVersionReference original = thisStatus.getOriginal();
								RepositoryVersionReference current = thisStatus.getCurrent();
								// Records the original version as obsolete when it differs from
								// the current one under the equals(..., true) comparison.
								if (obsoleteVersions != null && !original.equals(current, true))
								{
									obsoleteVersions.add(original);
								}

								// Chooses a newer version while walking when the caller asks for
								// it, or when the status reports that it needs an unconditional
								// update.
								if (updateAll || thisStatus.needsUnconditionalUpdate())
								{
									if (thisStatus.isOutdated())
									{
										// chooseLatestVersionDefault is used when original and
										// current differ under equals(..., false); otherwise
										// chooseLatestVersion.
										if (!original.equals(current, false))
										{
											thisStatus.chooseLatestVersionDefault();			//  #47
										}
										else
										{
											thisStatus.chooseLatestVersion();
										}
									}

									// A missing item has no readable children, so only found items
									// are walked further.
									if (thisStatus.getStatus() != VersionStatus.STATUS_FILENOTFOUND)
									{
										Sequence newNodes2 = this.addChildConstituents(thisStatus, updateAll);

										if (newNodes2.size() > 0)
										{
											mediator.getStatusList().add(thisStatus);
											ForwardIterator newNodeIter = newNodes2.start();
											while (!newNodeIter.atEnd())
											{
												TreeNode newNode = (TreeNode)newNodeIter.nextElement();
												thisNode.addNode(newNode);
											}
										}
									}
								}

								// A status created here joins the status list and its node goes
								// back to the caller for attaching.
								if (!newStatus)
								{
									mediator.getStatusList().add(thisStatus);
									newNodes.add(thisNode);
								}
								if (newStatus && !thisConstituentHasChildren)
								{
									newNodes.add(thisNode);
								}
							}
							else
							{
								// Unflagged children are walked as well, but they appear only if
								// something below them is shown.
								Sequence newNodes2 = this.addChildConstituents(thisStatus, updateAll);

								//  only interested in adding this as a child of a parent
								//  if there are children
								if (newNodes2.size() > 0)
								{
									// An existing status already has its node in the tree, so only
									// a newly created one is returned for attaching.
									if (!newStatus)
									{
										newNodes.add(thisNode);
									}
									mediator.getStatusList().add(thisStatus);
									ForwardIterator newNodeIter = newNodes2.start();
									while (!newNodeIter.atEnd())
									{
										TreeNode newNode = (TreeNode)newNodeIter.nextElement();
										thisNode.addNode(newNode);
									}
								}
							}
						}
					}
				}
			}
			catch (RepositoryException)
			{
			}
			return newNodes;
		}

		/// <summary>
		/// Inserts the thumbnail before the first entry whose localized name sorts after it by
		/// ordinal comparison, or at the end. Equal names go after existing ones. For example,
		/// inserting "Beta" into [Alpha, Delta] gives [Alpha, Beta, Delta], but "beta" would go
		/// after "Delta" because ordinal order puts uppercase first.
		/// </summary>
		private void addToListInOrder(SList list, DesignRepositoryThumbnail repoThumbnail)
		{
			SListIterator iter = list.begin();
			while (!iter.atEnd())
			{
				DesignRepositoryThumbnail thisRepoThumb = (DesignRepositoryThumbnail)iter.get();
				try
				{
					String lastName = thisRepoThumb.getIdentifier().getLocalizedName();
					String newName = repoThumbnail.getIdentifier().getLocalizedName();
					if (String.CompareOrdinal(newName, lastName) < 0)
					{
						list.insert(iter, repoThumbnail);
						return;
					}
				}
				catch (System.Exception e)
				{
					Throwable ey = (com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
				}
				iter.advance();
			}
			// If you got here, this should go at the end of the list.
			list.add(repoThumbnail);
		}


		private void autoUpdateCheckChanged(System.Object source, com.ms.wfc.core.Event @event)
		{
			// The mediator keeps the auto-update choice; SearchCompleteFunction reads this check
			// box directly.
			bool check = autoUpdateCheck.getChecked();
			mediator.setAutoUpdate(check);
		}

		private void recursiveUpdateCheckChanged(System.Object source, com.ms.wfc.core.Event @event)
		{
			// Both check boxes change which buttons apply, so the enablement is recomputed.
			processSelect(source, null);
		}

		private void allInstancesUpdateCheckChanged(System.Object source, com.ms.wfc.core.Event @event)
		{
			processSelect(source, null);
		}


		/// <summary>
		/// Disabled for the duration of a search and re-enabled by SearchCompleteFunction.
		/// </summary>
		private void enableNonSearchControls(bool enable)
		{
			updateButton.setEnabled(enable);
			replaceButton.setEnabled(enable);
			autoUpdateCheck.setEnabled(enable);
			recursiveUpdateCheck.setEnabled(enable);
			allInstancesUpdateCheck.setEnabled(enable);
			statusTreeView.setEnabled(enable);
		}

		private void enableSearchControls(bool enable)
		{
			searchButton.setEnabled(enable);
			repoLabel.setEnabled(enable);
			repoComboBox.setEnabled(enable);
		}


		/// <summary>
		/// Finds the status whose mapped node is the selected node by scanning the mediator list.
		/// It returns null when nothing is selected or the node has no listed status.
		/// </summary>
		private VersionStatus getCurrentVersionStatus()
		{
			allStatus = mediator.getStatusList();
			TreeNode selectedNode = statusTreeView.getSelectedNode();
			ForwardIterator iter = allStatus.start();
			while (!iter.atEnd())
			{
				VersionStatus thisStatus = (VersionStatus)iter.nextElement();
				TreeNode node = (TreeNode)statusNodeMap.get(thisStatus);
				if (node == selectedNode)
				{
					return thisStatus;
				}
			}
			return null;
		}

		/// <summary>
		/// Maps the item's secure-object types to their matching reference types; any other type
		/// gives 0.
		/// </summary>
		private int getSecureObjectSubTypeOfItemType(int type)
		{
			switch (type)
			{
				case (com.renvonix.server.SecureObject.REPOSITORY_PART) :
					return com.renvonix.server.SecureObject.REPOSITORY_PART_REF;
				case (com.renvonix.server.SecureObject.REPOSITORY_ASSEMBLY) :
					return com.renvonix.server.SecureObject.REPOSITORY_ASSEMBLY_REF;
				case (com.renvonix.server.SecureObject.REPOSITORY_SHEET_METAL) :
					return com.renvonix.server.SecureObject.REPOSITORY_SHEET_METAL_REF;
				case (com.renvonix.server.SecureObject.REPOSITORY_SKELETAL) :
					return com.renvonix.server.SecureObject.REPOSITORY_SKELETAL_REF;
				case (com.renvonix.server.SecureObject.REPOSITORY_CONFIGURABLE) :
					return com.renvonix.server.SecureObject.REPOSITORY_CONFIGURABLE_REF;
				default :
					return 0;
			}
		}

		/// <summary>
		/// Part, sheet-metal and assembly items share one secure-object type; unlisted types give
		/// 0.
		/// </summary>
		private int getSecureObjectTypeofItemType(int type)
		{
			switch (type)
			{
				case RepositoryReference.TYPE_DRAWING:
					return com.renvonix.server.SecureObject.REPOSITORY_DRAWING;
				case (RepositoryReference.TYPE_PART) :
				case (RepositoryReference.TYPE_SHEET_METAL) :
				case (RepositoryReference.TYPE_ASSEMBLY) :
					return com.renvonix.server.SecureObject.REPOSITORY_PART;
				case RepositoryReference.TYPE_BOM:
					return com.renvonix.server.SecureObject.REPOSITORY_BOM;
				default :
					return 0;
			}
		}

		/// <summary>
		/// Builds the localized status text. Current and compare-to-original entries have separate
		/// texts for outdated and not outdated.
		/// </summary>
		private String getStatusString(VersionStatus versionStatus)
		{
			bool outdated = versionStatus.isOutdated();
			int status = versionStatus.getStatus();
			java.lang.Integer originalVersion = null;
			Object returnObject;
			switch (status)
			{
				case (VersionStatus.STATUS_CURRENT) :
					if (outdated == false)
					{
						return LString.getLocalizedString("DLG_ConfigurationPage_1007");
					}
					else
					{
						return LString.getLocalizedString("DLG_VersionStatusPage_1342");
					}
				case VersionStatus.STATUS_TEMPORARY:
				{
					return LString.getLocalizedString("DLG_VersionStatusPage_1343");
				}
				case VersionStatus.STATUS_COMPARE_TO_ORIGINAL:
				{
					if (outdated == false)
					{
						return LString.getLocalizedString("DLG_VersionStatusPage_1345");
					}
					else
					{
						return LString.getLocalizedString("DLG_VersionStatusPage_1344");
					}
				}
				case VersionStatus.STATUS_UPTODATE:
				{
					return LString.getLocalizedString("DLG_VersionStatusPage_1346");
				}
				case VersionStatus.STATUS_RESOLVED:
				{
					return LString.getLocalizedString("DLG_VersionStatusPage_1347");
				}
				case VersionStatus.STATUS_FILENOTFOUND:
				{
					// For a missing item, an Integer code stored in the constituent map (set by
					// SearchCompleteFunction) chooses a more specific message than the generic
					// not-found text.
					returnObject = constituentMap.getConstituents(versionStatus.getOriginal());
					if (returnObject is Integer)
					{
						originalVersion = (Integer)returnObject;
						if (originalVersion.Equals(ConstituentMap.STATUS_VERSION_DOES_NOT_EXIST))
						{
							return LString.getLocalizedString("DLG_VersionStatusPage_13481");
						}
						else if (originalVersion.Equals(ConstituentMap.STATUS_NO_READ_ACCESS))
						{
							return LString.getLocalizedString("RENVONIX_NO_READ_ACCESS");
						}
						else
						{
							return LString.getLocalizedString("DLG_VersionStatusPage_1348");
						}
					}
					else
					{
						return LString.getLocalizedString("DLG_VersionStatusPage_1348");
					}
				}
				default:
					return LString.getLocalizedString("DLG_VersionStatusPage_1349");
			}
		}

		private void initColorScheme()
		{
			setBackColor(StyleSheet.getSingleton().getDialogBackgroundColor());				//  #64
		}

		/// <summary>
		/// Lists the writable active repositories in name order. Example: writable "East" and
		/// "West" give three slots, [all], [East], [West], and the combo box entries "all", "East",
		/// "West".
		/// </summary>
		private void initRepoList()
		{
			SList repoThumbHashtable = new SList();

			RepositoryContext context = RepositoryContext.getSingleton();
			Sequence activeRepos = context.getActiveRepositories();
			ForwardIterator iter = activeRepos.start();
			while (!iter.atEnd())
			{
				DesignRepositoryThumbnail repoThumbnail = (DesignRepositoryThumbnail)iter.nextElement();
				if (!repoThumbnail.isReadOnly())
				{
					addToListInOrder(repoThumbHashtable, repoThumbnail);
				}
			}

			int size = repoThumbHashtable.size() + 1;
			repositories = new Sequence[size];
			// Slot 0 reuses the sorted list itself, so searching "all" covers every writable
			// repository.
			repositories[ALL_REPOSITORIES] = repoThumbHashtable;

			String[] displayItems = new String[size];
			displayItems[ALL_REPOSITORIES] = LString.getLocalizedString("RENVONIX_ALL_REPOSITORI");
			int repoCnt = 1;
			iter = repoThumbHashtable.start();
			while (!iter.atEnd())
			{
				DesignRepositoryThumbnail thumb = (DesignRepositoryThumbnail)iter.nextElement();
				displayItems[repoCnt] = thumb.getIdentifier().getLocalizedName();
				SList thisRepo = new SList();
				thisRepo.add(thumb);
				repositories[repoCnt++] = thisRepo;
			}
			repoComboBox.setItems(displayItems);
			// The search starts out targeting every writable repository.
			repoComboBox.setSelectedIndex(ALL_REPOSITORIES);
		}


		private void processUpdate(System.Object source, com.ms.wfc.core.Event e)
		{
			// The wait cursor is put back in finally, even if the update throws.
			Cursor c = this.getCursor();
			this.setCursor(Cursor.WAIT);
			try
			{
				VersionStatus versionStatus = getCurrentVersionStatus();			//  #72
				doUpdate(versionStatus);
				this.enableSearchControls(areAnyNotfound());
			}
			finally {
				this.setCursor(c);
			}
		}

		/// <summary>
		/// Updates the selected status according to the two check boxes. Missing and resolved
		/// entries are skipped because they are handled by replacement. Also called from
		/// SearchCompleteFunction for items found in a newer version.
		/// </summary>
		private void doUpdate(VersionStatus versionStatus)
		{
			{
				if (versionStatus != null)
					if (versionStatus.getStatus() != VersionStatus.STATUS_FILENOTFOUND
						&& versionStatus.getStatus() != VersionStatus.STATUS_RESOLVED)			//  #1190
					{
						if (versionStatus.isOutdated())
						{
							versionStatus.chooseLatestVersion();
						}
						// Both boxes checked: every instance is updated and the subtree is walked
						// with updateAll true. All-instances only: instances are updated and just
						// this node's children refreshed. Recursive only: the subtree walk.
						// Neither: a plain refresh.
						if (allInstancesUpdateCheck.getChecked() && recursiveUpdateCheck.getChecked())
						{
							mediator.updateAllInstances(versionStatus);
							processUpdateSubtreeAddNodes(versionStatus);
						}
						else if (allInstancesUpdateCheck.getChecked())
						{
							mediator.updateAllInstances(versionStatus);
							refreshSubTree(versionStatus);							//  #68
						}
						else if (recursiveUpdateCheck.getChecked())
						{
							processUpdateSubtreeAddNodes(versionStatus);
						}
						else
						{
							refreshSubTree(versionStatus);
						}
						updateStatusLabels();
					}
			}
			// Runs even when versionStatus is null or nothing changed, so the buttons always
			// reflect the current selection.
			processSelect(null, null);
		}

		private void processUndo(System.Object source, com.ms.wfc.core.Event e)
		{
			VersionStatus versionStatus = getCurrentVersionStatus();
			// Goes back to the original version only for an entry that is neither missing,
			// resolved nor outdated.
			if ((versionStatus.getStatus() != VersionStatus.STATUS_FILENOTFOUND
				&& versionStatus.getStatus() != VersionStatus.STATUS_RESOLVED) &&			//  #1190
				(!(versionStatus.isOutdated())))
			{
				versionStatus.chooseReplacementVersion(versionStatus.getOriginal());
				updateStatusLabels();
			}
			processSelect(source, null);
		}

		/// <summary>
		/// Opens a single-selection picker for a missing or resolved entry. ReplacementPredicate
		/// passes the chosen version to chooseReplacementVersion.
		/// </summary>
		private void processReplace(System.Object source, com.ms.wfc.core.Event e)
		{
			VersionStatus versionStatus = getCurrentVersionStatus();
			if (versionStatus != null)
			{
				if (versionStatus.getStatus() == VersionStatus.STATUS_FILENOTFOUND			//	#70
					|| versionStatus.getStatus() == VersionStatus.STATUS_RESOLVED)			//	#70
				{
					OpenDialogHelper openDialog = new OpenDialogHelper(this.getForm(),
						new ReplacementPredicate(this, versionStatus));
					openDialog.setMultiSelect(false);
					// The picker's filter depends on the item type of the entry being replaced.
					openDialog.setFilter(getFilterString(versionStatus.getItemType()));
					openDialog.showDialog();
				}
			}

			processSelect(source, null);
			// A replacement may clear the last not-found entry, so the search controls are
			// re-evaluated.
			enableSearchControls(areAnyNotfound());
		}

		/// <summary>
		/// Parts, sheet metal and assemblies share one filter, and both catalog-feature types share
		/// another. Unavailable, external and unlisted types fall back to the general design
		/// filter.
		/// </summary>
		private String getFilterString(int itemType)
		{
			switch (itemType)
			{
				case (com.renvonix.repository.RepositoryReference.TYPE_NOT_AVAILABLE) :
				{
					return LString.getLocalizedString(LString.getLocalizedString("DLG_OpenDesign_Filter"));
				}
				case (com.renvonix.repository.RepositoryReference.TYPE_PART) :
				case (com.renvonix.repository.RepositoryReference.TYPE_SHEET_METAL) :
				case (com.renvonix.repository.RepositoryReference.TYPE_ASSEMBLY) :
				{
					return LString.getLocalizedString("DLG_OpenDesign_Drawing");
				}
				case (RepositoryReference.TYPE_DRAWING) :
				{
					return LString.getLocalizedString("DLG_OpenDesign_DRW");
				}
				case (RepositoryReference.TYPE_SYMBOL) :
				{
					return LString.getLocalizedString("DLG_OpenDesign_Symbol_Filter");
				}
				case (RepositoryReference.TYPE_EXTERNAL) :
				{
					return LString.getLocalizedString(LString.getLocalizedString("DLG_OpenDesign_Filter"));
				}
				case (RepositoryReference.TYPE_BOM) :
				{
					return LString.getLocalizedString("DLG_OpenDesign_BOM");
				}
				case (RepositoryReference.TYPE_CATALOG_FEATURE) :
				{
					return LString.getLocalizedString("DLG_OpenDesign_Catalog_Filter");
				}
				case (RepositoryReference.TYPE_SHEET_METAL_CATALOG_FEATURE) :
				{
					return LString.getLocalizedString("DLG_OpenDesign_Catalog_Filter");
				}
				default :
				{
					return LString.getLocalizedString(LString.getLocalizedString("DLG_OpenDesign_Filter"));
				}
			}
		}

		//
		// MENU EVENT HANDLERS
		//

		private void onMenuUpdate(Object source, com.ms.wfc.core.Event e)
		{
			processUpdate(source, e);
		}

		private void onMenuReplace(Object source, com.ms.wfc.core.Event e)
		{
			processReplace(source, e);
		}


		//
		// UI EVENT HANDLERS
		//

		private void onSearchButton_Click(System.Object source, com.ms.wfc.core.Event e)
		{
			// Any exception while starting the search is reported through ApplicationContext
			// rather than thrown.
			try
			{
				// Everything is disabled and the progress controls are shown;
				// SearchCompleteFunction reverses this when the search completes.
				enableNonSearchControls(false);
				enableSearchControls(false);
				progressLabel.setVisible(true);
				stopButton.setVisible(true);
				progressBar.setVisible(true);
				progressBar.setValue(0);

				Sequence idList = new SList();
				// The combo box index selects a slot in repositories, as built by initRepoList.
				Sequence reposToSearch =
					repositories[repoComboBox.getSelectedIndex()];
				Sequence statusList = mediator.getStatusList();
				ForwardIterator iter = statusList.start();
				while (!iter.atEnd())
				{
					VersionStatus thisStatus = (VersionStatus)iter.nextElement();
					RepositoryVersionReference item = thisStatus.getOriginal();
					// Collects each distinct original reference that is not temporary and was not
					// found. The contains check drops duplicates from constituents shared between
					// parents.
					if (!item.isTemporaryReference() && thisStatus.isNotFound()
						&& !idList.contains(item))
					{
						idList.add(item);
					}
				}
				// The search runs on its own thread, so this handler returns at once.
				Thread thread = new SearchThread(this, "RepositoryItemSearch", idList, reposToSearch);

				thread.start();
			}
			catch (System.Exception ex)
			{
				Throwable e2 = (com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
				ApplicationContext.report(e2);
			}
		}

		private void onSearchComplete()
		{
			// Called from SearchThread.run on both success and failure. The completion work is
			// handed to uiThreadBroker without a target control.
			uiThreadBroker.execute(null, new SearchCompleteFunction(this), null, null);

		}


		/// <summary>
		/// Rebuilds the context menu on each click: Replace for a missing entry, Update for an
		/// outdated one, or both.
		/// </summary>
		private void onStatusTreeView_Click(System.Object source, com.ms.wfc.core.Event e)
		{
			String updateLabel = LString.getLocalizedString("DLG_VersionStatusPage_1352");
			String replaceLabel = LString.getLocalizedString("DLG_VersionStatusPage_1353");

			VersionStatus selectedVersionStatus = getCurrentVersionStatus();
			int j;
			// Items are removed from the last index down, so the remaining indexes stay valid
			// while removing.
			for (j = (treePopupMenu.getMenuItems()).Length - 1; j >= 0; j--)
			{
				// clear context menu
				treePopupMenu.remove(treePopupMenu.getMenuItems()[j]);
			}
			MenuItem updateItem = new MenuItem(updateLabel, new com.ms.wfc.core.EventHandler(this.onMenuUpdate));
			MenuItem replaceItem = new MenuItem(replaceLabel, new com.ms.wfc.core.EventHandler(this.onMenuReplace));
			if (selectedVersionStatus != null)
			{
				if (selectedVersionStatus.getStatus() == VersionStatus.STATUS_FILENOTFOUND)
				{
					treePopupMenu.add(replaceItem);
				}
				if (selectedVersionStatus.isOutdated())
				{
					treePopupMenu.add(updateItem);
				}
			}
		}

		private void onStopButton_Click(System.Object source, com.ms.wfc.core.Event e)
		{
			// Only asks the search to stop; SearchThread still calls onSearchComplete, which
			// restores the controls.
			search.stopSearch();
		}

		private void processSelect(System.Object source, TreeViewEvent e)
		{
			String updateLabel = LString.getLocalizedString("DLG_VersionStatusPage_1352");
			String replaceLabel = LString.getLocalizedString("DLG_VersionStatusPage_1353");

			VersionStatus versionStatus = getCurrentVersionStatus();
			TreeNode node = statusTreeView.getSelectedNode();
			updateButton.setText(updateLabel);

			// Removing before adding keeps repeated calls from stacking duplicate click handlers
			// on the update button.
			updateButton.removeOnClick(updateEventHandler);
			updateButton.addOnClick(updateEventHandler);

			// In recursive mode, any selected entry that is not missing or resolved can be
			// updated, because outdated descendants may exist below it.
			if (recursiveUpdateCheck.getChecked())
			{
				if (versionStatus != null)
				{
					if (versionStatus.getStatus() == VersionStatus.STATUS_FILENOTFOUND
						|| versionStatus.getStatus() == VersionStatus.STATUS_RESOLVED)
					{
						updateButton.setEnabled(false);
					}
					else
					{
						updateButton.setEnabled(true);
					}
				}
			}
			else
			{
				if (versionStatus != null)
				{
					// Outside recursive mode, an outdated entry can be updated. An up-to-date
					// entry can be updated when all-instances is checked, so its other instances
					// can be brought in line.
					if (versionStatus.isOutdated())
					{
						updateButton.setEnabled(true);
					}
					else if (versionStatus.getStatus() == VersionStatus.STATUS_UPTODATE)
					{
						if (allInstancesUpdateCheck.getChecked())
						{
							updateButton.setEnabled(true);
						}
					}
					else
					{
						updateButton.setEnabled(false);
					}
				}
				else
				{
					updateButton.setEnabled(false);
				}
			}

			// Replace is disabled whenever either check box is on, and otherwise applies only to
			// missing or resolved entries.
			if (recursiveUpdateCheck.getChecked() || allInstancesUpdateCheck.getChecked())
			{
				replaceButton.setEnabled(false);
			}
			else if (versionStatus != null && versionStatus.getStatus() == VersionStatus.STATUS_FILENOTFOUND)
			{
				replaceButton.setEnabled(true);
			}
			else if (versionStatus != null && versionStatus.getStatus() == VersionStatus.STATUS_RESOLVED)
			{
				replaceButton.setEnabled(true);
			}
			else
			{
				replaceButton.setEnabled(false);
			}

		}

		/// <summary>
		/// Gives the localized type name; unlisted types use the not-available text.
		/// </summary>
		private String getStringRepofItemType(int type)
		{
			switch (type)
			{
				case RepositoryReference.TYPE_PART:
				{
					return LString.getLocalizedString("TYPE_PART");
				}
				case RepositoryReference.TYPE_ASSEMBLY:
				{
					return LString.getLocalizedString("TYPE_ASSEMBLY");
				}
				case RepositoryReference.TYPE_DRAWING:
				{
					return LString.getLocalizedString("TYPE_DRAWING");
				}
				case RepositoryReference.TYPE_SYMBOL:
				{
					return LString.getLocalizedString("TYPE_SYMBOL");
				}
				case RepositoryReference.TYPE_EXTERNAL:
				{
					return LString.getLocalizedString("TYPE_EXTERNAL");
				}
				case RepositoryReference.TYPE_BOM:
				{
					return LString.getLocalizedString("TYPE_BOM");
				}
				case RepositoryReference.TYPE_SHEET_METAL:
				{
					return LString.getLocalizedString("TYPE_SHEET_METAL");
				}
				case RepositoryReference.TYPE_NOT_AVAILABLE:
				default:
				{
					return LString.getLocalizedString("TYPE_NOT_AVAILABLE");
				}
			}
		}

		/// <summary>
		/// Returns the parser's display form. Without a parser, it returns the item name, with
		/// "_UNAVAILABLE" appended for non-temporary items. For file references, forward slashes
		/// become backslashes, so "designs/gear" shows as "designs\gear".
		/// </summary>
		private String getStringToDisplay(VersionStatus inputVersionStatus)
		{
			if (inputVersionStatus == null)
			{
				return null;
			}
			ReferenceParser parser = inputVersionStatus.getParser();
			String returnName;
			if (parser != null)
			{
				returnName = parser.getReferenceForDisplay();
			}
			else if (inputVersionStatus.getOriginal().isTemporaryReference())
			{
				returnName = inputVersionStatus.getOriginal().getItemName();
			}
			else
			{
				returnName =
					inputVersionStatus.getOriginal().getItemName() +
					"_UNAVAILABLE";
			}
			if (inputVersionStatus.isFileReference())
			{
				returnName = returnName.Replace(FORWARDSLASH, BACKSLASH);
			}
			return returnName;
		}


		/// <summary>
		/// Updates the text and icon of each tree node from its version status.
		/// </summary>
		private void updateStatusLabels()
		{
			allStatus = mediator.getStatusList();
			// Icon indexes are read from localized integers, not fixed in code.
			int redIconIndex = LInteger.getLocalizedInteger("REPO_CONST_RED_ICON");
			int yellowIconIndex = LInteger.getLocalizedInteger("REPO_CONST_YELLOW_ICON");
			int greenIconIndex = LInteger.getLocalizedInteger("REPO_CONST_GREEN_ICON");
			ForwardIterator iter = allStatus.start();
			while (!iter.atEnd())
			{
				VersionStatus versionStatus = (VersionStatus)iter.nextElement();
				TreeNode node = (TreeNode)statusNodeMap.get(versionStatus);
				if (node != null)
				{
					// Only nodes already attached under a parent are scrolled into view; the root
					// has no parent.
					if(node.getParent()!=null)
					{
						node.ensureVisible();
					}

					ReferenceParser parser = versionStatus.getParser();

					String stringToDisplay = getStringToDisplay(versionStatus);

					// Set icons themselves.
					if (versionStatus.getStatus() == VersionStatus.STATUS_FILENOTFOUND)
					{
						if (versionStatus.getOriginal() != null)
						{
							// A missing entry shows its original version, as in "bolt [3] <type>
							// <status>", because it has no usable actual version.
							node.setText(stringToDisplay + " [" +
								java.lang.Integer.toString(versionStatus.getOriginal().getVersionNumber()) +
								"] " + getStringRepofItemType(versionStatus.getItemType())
								+ " " +
								getStatusString(versionStatus));
						}
						else
						{
							node.setText(stringToDisplay + " [] " +
								getStringRepofItemType(versionStatus.getItemType())
								+ " " +
								getStatusString(versionStatus));
						}
						node.setImageIndex(redIconIndex);
						node.setSelectedImageIndex(redIconIndex);
					}
					else
					{
						if (versionStatus.getActual() != null)
						{
							// A temporary reference has no version number, so its brackets are
							// left out.
							if (versionStatus.getActual().isTemporaryReference())
							{
								node.setText(stringToDisplay + " " +
									getStringRepofItemType(versionStatus.getItemType())
									+ " " +
									getStatusString(versionStatus));
							}
							else
							{
								node.setText(stringToDisplay + " [" +
									java.lang.Integer.toString(versionStatus.getActual().getVersionNumber()) +
									"] " + getStringRepofItemType(versionStatus.getItemType())
									+ " " +
									getStatusString(versionStatus));
							}
						}
						else
						{
							node.setText(stringToDisplay + " [] " +
								getStringRepofItemType(versionStatus.getItemType())
								+ " " +
								getStatusString(versionStatus));
						}
						// Outdated takes precedence over the status code. Resolved and up-to-date
						// entries get green, compare-to-original and temporary get yellow, and any
						// other code falls back to image 0.
						if (versionStatus.isOutdated())
						{
							node.setImageIndex(yellowIconIndex);
							node.setSelectedImageIndex(yellowIconIndex);
						}
						else if (versionStatus.getStatus() == VersionStatus.STATUS_RESOLVED)
						{
							node.setImageIndex(greenIconIndex);
							node.setSelectedImageIndex(greenIconIndex);
						}
						else if (versionStatus.getStatus() == VersionStatus.STATUS_UPTODATE)
						{
							node.setImageIndex(greenIconIndex);
							node.setSelectedImageIndex(greenIconIndex);
						}
						else if (versionStatus.getStatus() == VersionStatus.STATUS_COMPARE_TO_ORIGINAL)
						{
							node.setImageIndex(yellowIconIndex);
							node.setSelectedImageIndex(yellowIconIndex);
						}
						else if (versionStatus.getStatus() == VersionStatus.STATUS_TEMPORARY)
						{
							node.setImageIndex(yellowIconIndex);
							node.setSelectedImageIndex(yellowIconIndex);
						}
						else
						{
							node.setSelectedImageIndex(0);
							node.setImageIndex(0);
						}
					}
				}
			}
		}
		#region Windows Form Designer generated code
		private void initForm()
		{
			// These handlers must exist before processSelect first runs, since processSelect
			// removes and re-adds updateEventHandler on the update button.
			this.updateEventHandler = new com.ms.wfc.core.EventHandler(this.processUpdate);
			this.undoEventHandler = new com.ms.wfc.core.EventHandler(this.processUndo);

			setSize(new com.ms.wfc.ui.Point(500, 254));
			setText(com.renvonix.executive.locale.LString.getLocalizedString("MSG_MISSING_DESIGNS"));


			nameHeader.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ConfigurationPage_1003"));
			nameHeader.setWidth(113);

			pathHeader.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_VersionStatusPage_1351"));
			pathHeader.setWidth(173);

			statusHeader.setTextAlign(HorizontalAlignment.CENTER);
			statusHeader.setText(LString.getLocalizedString("DLG_BlockConstraintsPage_972"));
			statusHeader.setWidth(82);

			statusTreeView.setControlID("statusTreeView");
			statusTreeView.setLocation(new com.ms.wfc.ui.Point(8, 8));
			statusTreeView.setSize(new com.ms.wfc.ui.Point(490, 215));
			statusTreeView.setTabIndex(0);
			statusTreeView.setText("");
			statusTreeView.setBorderStyle(BorderStyle.FIXED_SINGLE);
			// Each selection change re-runs processSelect to set the buttons for the new node.
			statusTreeView.addOnAfterSelect(new TreeViewEventHandler(this.processSelect));
			statusTreeView.setHideSelection(false);
			imageList.setBackColor(statusTreeView.getBackColor());
			statusTreeView.setImageList(imageList);
			statusTreeView.addOnClick(new com.ms.wfc.core.EventHandler(this.onStatusTreeView_Click));
			statusTreeView.setContextMenu(treePopupMenu);


			replaceButton.setControlID("replaceButton");
			replaceButton.setLocation(new com.ms.wfc.ui.Point(8, 230));
			replaceButton.setSize(new com.ms.wfc.ui.Point(490, 23));
			replaceButton.setTabIndex(2);
			replaceButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_VersionStatusPage_1353"));
			replaceButton.setDialogResult(DialogResult.NONE);
			replaceButton.addOnClick(new com.ms.wfc.core.EventHandler(this.processReplace));

			setNewControls(new Control[]
				{
					this.replaceButton,
					this.statusTreeView
				});
		}
		#endregion

		/// <summary>
		/// Re-checks the dialog's OK state each time the page helper is updated.
		/// </summary>
		public class DialogHelper : PageHelper
		{
			private VersionStatusPage page;
			public override void updatePageHelper(Object argument)
			{
				this.checkDialogOk();
			}

			public DialogHelper(VersionStatusPage page, com.ms.wfc.ui.UserControl userControl, Mediator pageMediator):
				base(userControl, pageMediator)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Run through uiThreadBroker. It adds the boxed unit count to the bar's current value.
		/// </summary>
		public class ConsumeFunction : BinaryFunction
		{
			private VersionStatusPage page;
			public virtual Object execute(Object unitsObject, Object unused)
			{
				Long units=(Long)unitsObject;
				page.progressBar.setValue(page.progressBar.getValue() + units.longValue());
				return null;
			}
			public ConsumeFunction(VersionStatusPage page)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Run through uiThreadBroker. It sets the passed string on progressLabel.
		/// </summary>
		public class ProgressTextFunction : BinaryFunction
		{
			private VersionStatusPage page;
			public virtual Object execute(Object textObject, Object unused)
			{
				page.progressLabel.setText((String)textObject);
				return null;
			}
			public ProgressTextFunction(VersionStatusPage page)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Run through uiThreadBroker. It sets the bar's maximum from the boxed count.
		/// </summary>
		public class StartFunction : BinaryFunction
		{
			private VersionStatusPage page;
			public virtual Object execute(Object unitsObject, Object unused)
			{
				Long units=(Long)unitsObject;
				page.progressBar.setMaximum(units.longValue());
				return null;
			}
			public StartFunction(VersionStatusPage page)
			{
				this.page = page;
			}
		}

		/// <summary>
		/// Ties the open dialog's selection to one status. The begin and end hooks do nothing.
		/// </summary>
		public class ReplacementPredicate : IVersionThumbnailPredicate
		{
			private VersionStatusPage page;
			public readonly VersionStatus versionStatus;
			public virtual void beginExecution()
			{
			}

			public virtual void endExecution()
			{
			}
			/// <summary>The chosen version replaces the status's missing reference.</summary>
			public virtual bool execute(RepositoryVersionReference rvr)
			{
				page.chooseReplacementVersion(versionStatus, rvr);
				return true;
			}

			public ReplacementPredicate(VersionStatusPage page, VersionStatus versionStatus)
			{
				this.page = page;
				this.versionStatus = versionStatus;
			}
		}

		/// <summary>
		/// Runs the search off the calling thread, then calls onSearchComplete in both the success
		/// and the failure path, so the controls disabled by the search button are restored.
		/// </summary>
		public class SearchThread : Thread
		{
			private VersionStatusPage page;
			public readonly Sequence idList;
			public readonly Sequence reposToSearch;
			public override void run()
			{
				try
				{
					page.search.startSearch(idList, reposToSearch);
					page.onSearchComplete();
				}
				catch (System.Exception e)
				{
					Throwable ei = (com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
					// On failure, the generic problem text is shown in the progress label before
					// completion.
					page.progressLabel.setText(LString.getLocalizedString("RENVONIX_A_PROBLEM_WAS"));
					ei.printStackTrace();
					page.onSearchComplete();
				}
			}

			public SearchThread(VersionStatusPage page, String threadName, Sequence idList, Sequence reposToSearch):
				base(threadName)
			{
				this.page = page;
				this.idList = idList;
				this.reposToSearch = reposToSearch;
			}
		}

		/// <summary>
		/// Applies the search results to every not-found status, then grows the tree for resolved
		/// items that can have constituents, and restores the controls.
		/// </summary>
		public class SearchCompleteFunction : BinaryFunction
		{
			private VersionStatusPage page;
			public virtual Object execute(Object unused1, Object unused2)
			{
				SList searchNewlyResolved = new SList();
				HashMap newlyResolved = page.search.getSearchResults();
				Sequence statusList = page.mediator.getStatusList();
				ForwardIterator iter = statusList.start();
				while (!iter.atEnd())
				{
					VersionStatus thisStatus = (VersionStatus)iter.nextElement();
					if (thisStatus.isNotFound())
					{
						RepositoryVersionReference rvr = thisStatus.getOriginal();
						// The results map each original reference either to a found reference or
						// to a Pair whose first element is the found reference.
						Object thiso = newlyResolved.get(rvr);
						if (thiso as RepositoryVersionReference != null)
						{
							RepositoryVersionReference destRvr = (RepositoryVersionReference)thiso;
							int ver = rvr.getVersionNumber();
							int destver = destRvr.getVersionNumber();
							// The new actual reference points at the found item but keeps the
							// original's version number.
							RepositoryVersionReference nextVersionRvr =
								new RepositoryVersionReference(destRvr, rvr.getVersionNumber());
							// Same version: resolved. Example: original v3, found v3.
							if (ver == destver)
							{
								thisStatus.setActual(nextVersionRvr, VersionStatus.STATUS_RESOLVED);
								if (rvr.canHaveConstituents())
								{
									searchNewlyResolved.add(thisStatus);

								}
							}
							else if (ver > destver)
							{
								thisStatus.setActual(nextVersionRvr, VersionStatus.STATUS_FILENOTFOUND);
								page.constituentMap.setStatus(rvr, ConstituentMap.STATUS_VERSION_DOES_NOT_EXIST);
							}
							else
							{
								// Original older than found, such as original v3 and found v5: the
								// entry resolves at v3, is marked current, and gets v5 as its
								// current reference. doUpdate runs for it when the auto-update box
								// is unchecked.
								thisStatus.setActual(nextVersionRvr, VersionStatus.STATUS_RESOLVED);
								thisStatus.setStatus(VersionStatus.STATUS_CURRENT);
								thisStatus.setCurrentReference(destRvr);
								if (!page.autoUpdateCheck.getChecked())
								{
									page.doUpdate(thisStatus);
								}
								if (rvr.canHaveConstituents())
								{
									searchNewlyResolved.add(thisStatus);
								}
							}
						}
						else if (thiso as com.fenvovio.jgl.Pair != null)
						{
							Pair thisPair = (Pair)thiso;
							RepositoryVersionReference destRvr = (RepositoryVersionReference)(thisPair.first);
							int destver = destRvr.getVersionNumber();
							RepositoryVersionReference nextVersionRvr =
								new RepositoryVersionReference(destRvr, rvr.getVersionNumber());
							// A Pair result leaves the entry not found, and the no-read-access
							// code is stored for getStatusString.
							thisStatus.setActual(nextVersionRvr, VersionStatus.STATUS_FILENOTFOUND);
							page.constituentMap.setStatus(rvr, ConstituentMap.STATUS_NO_READ_ACCESS);
						}
					}
				}
				if (searchNewlyResolved.size() > 0)
				{
					ForwardIterator searchNewlyResolvedIter = searchNewlyResolved.start();
					while (!searchNewlyResolvedIter.atEnd())
					{
						VersionStatus thisNewlyResolvedStatus = (VersionStatus)searchNewlyResolvedIter.nextElement();

						TreeNode parentNode = (TreeNode)page.statusNodeMap.get(thisNewlyResolvedStatus);
						//  next add the constituents of the searchNewlyResolved to the tree
						Sequence newNodes = page.addChildConstituents(thisNewlyResolvedStatus, false);
						if (newNodes.size() != 0)
						{
							ForwardIterator newNodeIter = newNodes.start();
							while (!newNodeIter.atEnd())
							{
								parentNode.addNode((TreeNode)newNodeIter.nextElement());
							}
						}
					}
				}
				page.updateStatusLabels();
				page.progressBar.setVisible(false);
				page.stopButton.setVisible(false);
				page.enableNonSearchControls(true);
				page.processSelect(null, null);
				// The search controls stay enabled only while some entry is still not found.
				page.enableSearchControls(page.areAnyNotfound());

				return null;
			}

			public SearchCompleteFunction(VersionStatusPage page)
			{
				this.page = page;
			}
		}
	}
}
