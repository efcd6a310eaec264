/*
 * Shows tutorials and their folders in a tree and lets the user open, download, delete or inspect
 * a tutorial through a right-click menu, the Enter and Delete keys, or a double-click. The
 * constructor builds the tree, wires its mouse, key and focus events, and registers popup menus
 * keyed by the class of a node's source object. Once the handle exists, the control observes
 * TutorialContext and re-reads root labels on each notification through refresh, which moves
 * itself to the UI thread when needed. Menu and key commands come from TutorialCommandFactory,
 * which receives this control. Selection and focus changes are reported to one optional callback.
 */
using System.Runtime.CompilerServices;
using com.renvonix.tutorial.client;
using com.renvonix.utils;
using com.renvonix.ui;
using com.renvonix.executive.locale.resources;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.fenvovio.jgl;

namespace com.renvonix.tutorial.ui
{
	public class TutorialExplorer : StandardUserControl, java.util.Observer, ITutorialProvider
	{
		/// <summary>
		/// Static readonly, so both colours are read from the StyleSheet once, when the type is
		/// first used, and are shared by every instance.
		/// </summary>
		private static readonly Color backgroundColor = StyleSheet.getSingleton().getExplorerBackgroundColor();
		private static readonly Color foregroundColor = StyleSheet.getSingleton().getStandardTextColor();
		/// <summary>
		/// Shared across instances; it only supplies the popup table that addPopups reads.
		/// </summary>
		private static readonly ExplorerPrototype prototype = new ExplorerPrototype();
		private readonly Router updateRouter;
		private readonly ExplorerCommandMap commandMap;
		/// <summary>
		/// Maps the class of a node's source to its popup connector; the same router is handed to
		/// the tree in initForm and used by onMouseDown.
		/// </summary>
		private Router popupRouter;
		private AdaptedTreeView treeView;
		private AdapterSelector selector;
		/// <summary>
		/// Stays false until onCreateControl runs; refresh does nothing before that.
		/// </summary>
		private bool controlCreated;
		private ITreeSelectCallback treeSelectCallback;
		private StandardBrowser browser;
		/// <summary>
		/// Bound to openTutorial so a call from another thread can be queued with its tutorial
		/// argument.
		/// </summary>
		private readonly OpenTutorialInvoker openTutorialInvoker;

		/// <summary>
		/// treeView and popupRouter must exist before initForm, which hands the router to the tree;
		/// addPopups then fills that same router.
		/// </summary>
		public TutorialExplorer(StandardBrowser browser)
		{
			updateRouter = new Router();
			commandMap = new ExplorerCommandMap(this);
			popupRouter = new Router();
			treeView = new AdaptedTreeView();
			openTutorialInvoker = new OpenTutorialInvoker(this, "openTutorial");
			this.browser = browser;
			initForm();
			addPopups();
		}

        /// <summary>
        /// Observer callback from TutorialContext, which may arrive on any thread; refresh handles
        /// the thread switch.
        /// </summary>
        public virtual void update(java.util.Observable theObservable, object theObject)
        {
            refresh();
        }
		
		public virtual StandardBrowser getBrowser()
		{
			return browser;
		}
		
		/// <summary>
		/// Returns null when a folder or nothing is selected.
		/// </summary>
		public virtual com.renvonix.tutorial.client.Tutorial getTutorial()
		{
			return getSelectedTutorial();
		}
		
		/// <summary>
		/// A failure is logged and not rethrown, so the caller goes on with whatever state the
		/// context reached.
		/// </summary>
		public virtual void  initializeTutorials()
		{
			try
			{
				TutorialContext.getSingleton().initialize();
			}
			catch (System.Exception t)
			{
				java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
				ApplicationContext.logException(ex);
			}
		}
		
		/// <summary>
		/// The callback fires straight away, even when refresh was only queued to the UI thread.
		/// </summary>
		public virtual void  noteStateChange()
		{
			refresh();
			if (treeSelectCallback != null)
			{
				treeSelectCallback.onTreeSelect();
			}
		}
		
		/// <summary>
		/// Opens the tutorial's help window; a call from another thread is handed to the UI thread.
		/// </summary>
		public virtual void openTutorial(com.renvonix.tutorial.client.Tutorial tutorial)
		{
			if (getInvokeRequired())
			{
				// Queues the call and returns at once; the tutorial opens later on the UI thread.
				invokeAsync(openTutorialInvoker, new object[] { tutorial });
				return;
			}
			TutorialManager.getSingleton().openTutorial(browser, tutorial);
		}

		/// <summary>
		/// Synchronized like refresh and showNode, so neither can run part-way through disposal.
		/// Observation stops first so no update reaches the tree after it is nulled; refresh and
		/// showNode both check for a null tree.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void  dispose()
		{
			TutorialContext.getSingleton().deleteObserver(this);
			treeView.dispose();
			treeView = null;
			base.dispose();
		}
		
		public override bool getFocused()
		{
			return treeView.getFocused();
		}
		
		/// <summary>
		/// Only a node whose source is a TutorialWrapper yields a tutorial; folder nodes and an
		/// empty selection give null.
		/// </summary>
		public virtual com.renvonix.tutorial.client.Tutorial getSelectedTutorial()
		{
			object source = getSelectedTreeNodeSource();
			return (source is TutorialWrapper)?((TutorialWrapper) source).getTutorial():null;
		}
		
		public virtual com.renvonix.tutorial.client.TutorialFolder getSelectedTutorialFolder()
		{
			object source = getSelectedTreeNodeSource();
			return (source is TutorialFolderWrapper)?((TutorialFolderWrapper) source).getTutorialFolder():null;
		}
		
		public virtual AdaptedTreeNode getSelectedTreeNode()
		{
			return (AdaptedTreeNode) treeView.getSelectedNode();
		}
		
		/// <summary>
		/// The source is taken from the selected node's adapter; null when nothing is selected.
		/// </summary>
		public virtual object getSelectedTreeNodeSource()
		{
			AdaptedTreeNode node = (AdaptedTreeNode) treeView.getSelectedNode();
			return (node != null)?node.getAdapter().getSource():null;
		}
		
		/// <summary>
		/// Only root labels are re-read from their adapters before updateAdaptedRoot runs. Nothing
		/// happens before the control is created, before the tree's handle exists, or while the
		/// tree is already in a batch update, which also keeps this from re-entering showNode's or
		/// its own update.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  refresh()
		{
			if (controlCreated)
			{
				if (this.getInvokeRequired())
				{
					// The queued call comes back through this method on the UI thread and passes
					// the same checks.
					this.invokeAsync(new MethodInvoker(this, "refresh"));
				}
				else
				{
					if (treeView != null && treeView.getHandleCreated() && !treeView.isUpdating())
					{
						try
						{
							treeView.beginUpdate();
							java.util.Enumeration roots = treeView.getAdaptedRoots().elements();
							while (roots.hasMoreElements())
							{
								AdaptedTreeNode root = (AdaptedTreeNode) roots.nextElement();
								root.setText(root.getAdapter().getText());
							}
							treeView.updateAdaptedRoot();
						}
						catch (System.Exception t)
						{
							java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
							ex.printStackTrace();
						}
						finally
						{
							// Runs even after a failure, so the tree is never left in update mode.
							treeView.endUpdate();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Replaces every root with adapters built from the new selector; showNode later asks this
		/// selector for adapters.
		/// </summary>
		public virtual void  setSelector(AdapterSelector selector)
		{
			this.selector = selector;
			treeView.setAdaptedRoots(TutorialAdapterSponsorFactory.newRootAdapters(selector), true);
		}
		
		public virtual void  setTreeSelectCallBack(ITreeSelectCallback treeSelectCallback)
		{
			this.treeSelectCallback = treeSelectCallback;
		}
		
		/// <summary>
		/// Pushes the tutorial adapter, then its folder adapter, and pops in reverse. For a
		/// tutorial in folder F, F's node is found from the tree's nodes and expanded, then the
		/// tutorial's node is searched for among F's children, selected, expanded and scrolled into
		/// view. If a node on the way is not found the loop stops and nothing is selected, though
		/// the tree still takes focus.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  showNode(com.renvonix.tutorial.client.Tutorial tutorial)
		{
			if (treeView != null && !treeView.isUpdating())
			{
				try
				{
					treeView.beginUpdate();
					TutorialWrapper wrapper = new TutorialWrapper(tutorial);
					ITreeAdapter adapter = (ITreeAdapter) selector.forceAdapter(wrapper);
					if (adapter != null)
					{
						Stack adapters = new Stack();
						adapters.push(adapter);
						// The folder is looked up by the tutorial's folder name, so the path
						// depends on that name matching a folder in the context.
						TutorialFolder folder = TutorialContext.getSingleton().getTutorialFolderByName(tutorial.getFolderName());
						TutorialFolderWrapper folderWrapper = new TutorialFolderWrapper(folder);
						adapter = (ITreeAdapter) selector.forceAdapter(folderWrapper);
						adapters.push(adapter);
						adapter = (ITreeAdapter) adapters.pop();
						AdaptedTreeNode node = (AdaptedTreeNode) treeView.findNodeForAdapter(treeView.getNodes(), adapter, new java.lang.Boolean(false));
						while (!adapters.isEmpty() && node != null)
						{
							if (!adapter.isExpanded())
							{
								adapter.setExpanded(true);
							}
							node.expand();
							adapter = (ITreeAdapter) adapters.pop();
							node = (AdaptedTreeNode) treeView.findNodeForAdapter(node.getNodes(), adapter, new java.lang.Boolean(false));
						}
						if (node != null)
						{
							treeView.setSelectedNode(node);
							node.getAdapter().setExpanded(true);
							node.expand();
							node.ensureVisible();
						}
						treeView.focus();
					}
				}
				catch (System.Exception t)
				{
					java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
					// Failures are reported; the finally block still ends the batch update.
					ApplicationContext.report(ex);
				}
				finally
				{
					treeView.endUpdate();
				}
			}
		}

		public override void  onCreateControl()
		{
			base.onCreateControl();
			// The flag is set before refresh so this first refresh actually runs.
			controlCreated = true;
			refresh();
		}
		
        public override void onCreateHandle(Event theEvent)
        {
            base.onCreateHandle(theEvent);
            // Registration waits for the handle; if the handle is recreated, java.util.Observable
            // ignores a repeat addObserver of the same observer.
            TutorialContext.getSingleton().addObserver(this);
        }

		/// <summary>
		/// Each table entry pairs a class name with items: a string gives a plain item, a
		/// NameValuePair gives a submenu named by its resource id, and null gives a separator;
		/// other item types are dropped. A class name that cannot be loaded is reported and only
		/// that entry is skipped.
		/// </summary>
		private void  addPopups()
		{
			NameValuePair[] testStruct = prototype.getStandardPopups();
			for (int testLoop = 0; testLoop < testStruct.Length; testLoop++)
			{
				string className = testStruct[testLoop].getName();
				try
				{
					Array popups = new Array();
					object[] commands = (object[]) testStruct[testLoop].getValue();
					java.lang.Class type = java.lang.Class.forName(className);
					for (int i = 0; i < commands.Length; i++)
					{
						if (commands[i] is NameValuePair)
						{
							string resourceID = ((NameValuePair) commands[i]).getName();
							object[] subCommands = (object[]) ((NameValuePair) commands[i]).getValue();
							ExplorerCommandAdapter[] subAdapters = wrapCommands(subCommands);
							ExplorerCommandAdapter commandAdapter = new ExplorerCommandAdapter(this, resourceID, subAdapters);
							popups.add(commandAdapter);
						}
						else if (commands[i] is string)
						{
							popups.add(new ExplorerCommandAdapter(this, (string) commands[i]));
						}
						else if (commands[i] == null)
						{
							popups.add(null); // add a null to place a separator in a popup.
						}
					}
					MenuCommandAdapter[] adapters = new MenuCommandAdapter[popups.size()];
					popups.copyTo(adapters);
					// Keyed by class, so popupRouter.execute in onMouseDown picks the menu by the
					// runtime type of the clicked node's source.
					popupRouter.registerConnector(type, new com.renvonix.ui.PopupMenu.Connector(adapters));
				}
				catch (java.lang.ClassNotFoundException ex)
				{
					ApplicationContext.report(ex);
				}
			}
		}
		
		/// <summary>
		/// A right-click selects the node first, so the menu's commands act on the clicked node
		/// rather than the previous selection; the menu appears at the click point in the sender's
		/// coordinates.
		/// </summary>
		private void  onMouseDown(object sender, MouseEvent event_Renamed)
		{
			try
			{
				AdaptedTreeNode node = (AdaptedTreeNode) treeView.getNodeAt(event_Renamed.x, event_Renamed.y);
				if (event_Renamed.button == MouseButton.RIGHT && node != null && popupRouter != null)
				{
					treeView.setSelectedNode(node);
					IAdapter adapter = node.getAdapter();
					popupRouter.execute(adapter.getSource(), new com.renvonix.ui.PopupMenu.Context(((Control) sender), new Point(event_Renamed.x, event_Renamed.y)));
				}
			}
			catch (System.Exception t)
			{
				java.lang.Throwable ex = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(t);
				ApplicationContext.report(ex, true, false);
			}
		}
		
		private void  onTreeNodeSelect(object source, TreeViewEvent event_Renamed)
		{
			if (treeSelectCallback != null)
			{
				treeSelectCallback.onTreeSelect();
			}
		}
		
		/// <summary>
		/// The double-click event carries no position, so the cursor is read from Win32 and
		/// converted to client coordinates; the tutorial opens only when that point lies inside the
		/// selected node's bounds. invokeAsync defers the open until the event has finished.
		/// </summary>
		private void  onTreeViewDoubleClick(object source, Event event_Renamed)
		{
			com.ms.win32.POINT pPos = new com.ms.win32.POINT();
			AdaptedTreeNode node = getSelectedTreeNode();
			if (node != null && com.ms.win32.User32.GetCursorPos(pPos))
			{
				Point pt = pointToClient(new Point(pPos.x, pPos.y));
				if (com.ms.win32.User32.PtInRect(node.getBounds().toRECT(), pt.toPOINT()))
				{
					this.invokeAsync(new MethodInvoker(this, "openSelectedTutorial"));
				}
			}
		}
		
		private void  onTreeViewGotFocus(object source, Event event_Renamed)
		{
			// Treats gaining focus as a selection change so the callback can update.
			onTreeNodeSelect(null, null);
		}
		
		private void  onTreeViewLostFocus(object source, Event event_Renamed)
		{
			if (treeSelectCallback != null)
			{
				treeSelectCallback.onTreeSelect();
			}
		}
		
		private void  onTreeViewKeyDown(object sender, KeyEvent event_Renamed)
		{
			switch (event_Renamed.getKeyCode())
			{
				
				case Keys.RETURN: 
					// Only Enter opens; other keys return without effect.
					openSelectedTutorial();
					break;
				
				default: 
					return ;
				
			}
		}
		
		private void  onTreeViewKeyUp(object sender, KeyEvent event_Renamed)
		{
			switch (event_Renamed.getKeyCode())
			{
				
				case Keys.DELETE: 
					// Deletion happens only when a tutorial, not a folder, is selected and the
					// command reports itself required and available.
					com.renvonix.tutorial.client.Tutorial tutorial = getSelectedTutorial();
					if (tutorial != null)
					{
						MenuCommand command = TutorialCommandFactory.newDeleteTutorial(this);
						if (command.isRequired() && command.isAvailable())
						{
							command.execute();
						}
					}
					break;
				
				default: 
					return ;
				
			}
		}
		
		/// <summary>
		/// Also reached by name through a MethodInvoker from the double-click handler, so renaming
		/// it means changing that string.
		/// </summary>
		private void  openSelectedTutorial()
		{
			MenuCommand command = TutorialCommandFactory.newOpenTutorial(this);
			if (command.isRequired() && command.isAvailable())
			{
				command.execute();
			}
		}
		
		/// <summary>
		/// The result has the same length as the input; entries that are not strings stay null.
		/// </summary>
		private ExplorerCommandAdapter[] wrapCommands(object[] commandIDs)
		{
			ExplorerCommandAdapter[] adapters = new ExplorerCommandAdapter[commandIDs.Length];
			for (int i = 0; i < commandIDs.Length; i++)
			{
				if (commandIDs[i] is string)
				{
					adapters[i] = new ExplorerCommandAdapter(this, (string) commandIDs[i]);
				}
			}
			return adapters;
		}
		
		private void  initForm()
		{
			this.setAutoScroll(true);
			treeView.setTabIndex(0);
			treeView.setDock(ControlDock.FILL);
			treeView.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("TUTORIAL_ICONS"));
			treeView.setBackColor(backgroundColor);
			treeView.setForeColor(foregroundColor);
			treeView.setScrollable(true);
			// Keeps the highlight visible after the tree loses focus.
			treeView.setHideSelection(false);
			treeView.setPopupRouter(popupRouter);
			// Handlers are bound by method name, so each string must match a method here.
			treeView.addOnMouseDown(new MouseEventHandler(this, "onMouseDown"));
			treeView.addOnAfterSelect(new TreeViewEventHandler(this, "onTreeNodeSelect"));
			treeView.addOnGotFocus(new EventHandler(this, "onTreeViewGotFocus"));
			treeView.addOnLostFocus(new EventHandler(this, "onTreeViewLostFocus"));
			treeView.addOnKeyDown(new KeyEventHandler(this, "onTreeViewKeyDown"));
			treeView.addOnKeyUp(new KeyEventHandler(this, "onTreeViewKeyUp"));
			treeView.addOnDoubleClick(new EventHandler(this, "onTreeViewDoubleClick"));
			setNewControls(new Control[] { treeView });
		}

		/// <summary>
		/// A delegate over a method taking one Tutorial, which MethodInvoker cannot pass; it lets
		/// openTutorial be queued with its argument.
		/// </summary>
		private sealed class OpenTutorialInvoker : com.ms.lang.Delegate
		{
			public OpenTutorialInvoker(object target, string method) : base(target, method, "()V")
			{
			}

			public void invoke(com.renvonix.tutorial.client.Tutorial tutorial)
			{
				((Helper) __sysDelegate).Invoke(tutorial);
			}

			public override System.Delegate createDelegateHelper(object target, string method)
			{
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return System.Delegate.CreateDelegate(typeof(Helper), target, method);
			}

			/// <summary>
			/// Only the first argument is copied, so at least one is needed; any other slots stay
			/// null.
			/// </summary>
			public override object dynamicInvokeHelper(object[] args)
			{
				object[] invokeArgs = new object[args.Length];
				Helper helper = (Helper) __sysDelegate;
				invokeArgs[0] = args[0];
				return helper.DynamicInvoke(invokeArgs);
			}

			internal delegate void Helper(com.renvonix.tutorial.client.Tutorial tutorial);
		}

		/// <summary>
		/// The table is keyed by TutorialWrapper's Java class name, which addPopups resolves with
		/// Class.forName; the null item becomes a menu separator.
		/// </summary>
		private class ExplorerPrototype : IStrings
		{
			public ExplorerPrototype()
			{
			}
			public virtual NameValuePair[] getStandardPopups()
			{
	            return new NameValuePair[] { new NameValuePair(java.lang.Class.FromType(typeof(TutorialWrapper)).getName(), new string[] { "TUTORIAL_OPEN",
                                                                                                                                           "TUTORIAL_DOWNLOAD",
                                                                                                                                           "TUTORIAL_DELETE",
                                                                                                                                           null,
                                                                                                                                           "TUTORIAL_PROPERTIES" }) };

			}
		}

		/// <summary>
		/// Menu text is the context text, no item has a shortcut (0), and each command is fetched
		/// from the explorer's command map by resource id.
		/// </summary>
		private class ExplorerCommandAdapter : MenuCommandAdapter
		{
			private TutorialExplorer explorer;

			public ExplorerCommandAdapter(TutorialExplorer explorer, string resourceID) : this(explorer, resourceID, null)
			{
			}

			public ExplorerCommandAdapter(TutorialExplorer explorer, string resourceID, ExplorerCommandAdapter[] subAdapters)
			{
				this.explorer = explorer;
				initialize(resourceID, subAdapters);
			}

			public override string getMenuText()
			{
				return getContextText();
			}

			public override int getShortcut(string resourceID)
			{
				return 0;
			}

			public override MenuCommand newCommand(string resourceID)
			{
				return explorer.commandMap.getCommand(null, resourceID);
			}
		}

		/// <summary>
		/// Maps the four resource ids used by the popup table to functions; each ignores its
		/// argument and asks TutorialCommandFactory for a command bound to the explorer.
		/// </summary>
		private class ExplorerCommandMap : CommandMap, IStrings
		{
			private TutorialExplorer explorer;

			public ExplorerCommandMap(TutorialExplorer explorer)
			{
				this.explorer = explorer;
				addCommand("TUTORIAL_DOWNLOAD", new DownloadTutorialFunction(this));
				addCommand("TUTORIAL_DELETE", new DeleteTutorialFunction(this));
				addCommand("TUTORIAL_OPEN", new OpenTutorialFunction(this));
				addCommand("TUTORIAL_PROPERTIES", new ShowPropertiesFunction(this));
			}

			private class DownloadTutorialFunction : UnaryFunction
			{
				private ExplorerCommandMap map;

				public DownloadTutorialFunction(ExplorerCommandMap map)
				{
					this.map = map;
				}

				public virtual object execute(object argument)
				{
					return TutorialCommandFactory.newDownloadTutorial(map.explorer, false);
				}
			}

			private class DeleteTutorialFunction : UnaryFunction
			{
				private ExplorerCommandMap map;

				public DeleteTutorialFunction(ExplorerCommandMap map)
				{
					this.map = map;
				}

				public virtual object execute(object argument)
				{
					return TutorialCommandFactory.newDeleteTutorial(map.explorer);
				}
			}

			private class OpenTutorialFunction : UnaryFunction
			{
				private ExplorerCommandMap map;

				public OpenTutorialFunction(ExplorerCommandMap map)
				{
					this.map = map;
				}

				public virtual object execute(object argument)
				{
					return TutorialCommandFactory.newOpenTutorial(map.explorer);
				}
			}

			private class ShowPropertiesFunction : UnaryFunction
			{
				private ExplorerCommandMap map;

				public ShowPropertiesFunction(ExplorerCommandMap map)
				{
					this.map = map;
				}

				public virtual object execute(object argument)
				{
					return TutorialCommandFactory.showProperties(map.explorer);
				}
			}
		}

		/// <summary>
		/// Called on selection, on focus gain and loss, on noteStateChange and when a state change
		/// needs the selection's dependants to update.
		/// </summary>
		public interface ITreeSelectCallback
		{
			void onTreeSelect();
		}
    }

    /// <summary>
    /// Wraps a folder as a tree node source; Equals defers to the folder's own Equals, so the fresh
    /// wrapper built in showNode can match an existing one.
    /// </summary>
    public class TutorialFolderWrapper
    {
        private TutorialFolder folder;

        public TutorialFolderWrapper(TutorialFolder folder)
        {
            this.folder = folder;
        }

        /// <summary>
        /// Shows the folder's name as the node text.
        /// </summary>
        public override string ToString()
        {
            return folder.getName();
        }

        public virtual TutorialFolder getTutorialFolder()
        {
            return folder;
        }

        public override bool Equals(object that)
        {
            if (!(that is TutorialFolderWrapper))
            {
                return false;
            }
            TutorialFolderWrapper other = (TutorialFolderWrapper) that;
            return other.folder.Equals(folder);
        }

        /// <summary>
        /// The same value for every instance, so the hash stays consistent with Equals even after
        /// replaceFolder swaps the folder.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }

        public virtual void replaceFolder(TutorialFolder theFolder)
        {
            folder = theFolder;
        }
    }
}
