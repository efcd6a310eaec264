/*
 * Hosts a drawing document as an engineering browser window, with a sheet viewer as the main
 * control and a drawing explorer beside it, both kept in contextViewers so every drawing change
 * reaches them. The constructor stores its parts and builds three invokers bound to methods by
 * name, plus the selection and drawing observers. It then calls buildAll, which registers menu
 * adapter factories, adapter sponsors and one editing connector per annotation type. When the
 * drawing context reports changes, DrawingUpdateObserver updates the command map, runs default
 * reprojection and shows missing-configuration and projection messages, then refreshes the title
 * and viewers, posting to the UI thread when needed. A lazily created DraftingListener is the
 * shared state behind sketching checks, parameter sessions and sketch plugins. Collaboration
 * orientation is captured by getOrientation and replayed by setOrientation.
 */
#pragma warning disable 109

namespace com.renvonix.drawing.app
{
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/drawing/app/IDrawingProfileKeys;com/renvonix/engineering/ui/IEngineeringWorkspaceEditor;")]
	public partial class DrawingBrowser : com.renvonix.engineering.app.EngineeringBrowser, IDrawingProfileKeys, com.renvonix.engineering.ui.IEngineeringWorkspaceEditor
	{
		/// <summary>
		/// Class object of this type, used as the monitor that createThreadedBrowser holds while it
		/// builds a runner and hands it to the thread pool.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32778)]
		private static java.lang.Class drawingBrowserClass = java.lang.Class.FromType(typeof(DrawingBrowser));
		/// <summary>
		/// Static, so one export folder is shared by every DrawingBrowser in the process.
		/// getExportDirectory fills it lazily and setExportDirectory overwrites it.
		/// </summary>
		private static string exportDirectory;
		/// <summary>
		/// Bound by name to the private updateContextViewer method. DrawingUpdateObserver posts it
		/// to each viewer's own control when a drawing change arrives off that control's thread.
		/// </summary>
		private readonly DrawingBrowser.UpdateContextViewerInvoker updateContextViewerInvoker;
		/// <summary>
		/// Bound by name to reprojectViewsDefaultUpdate. The update observer calls it with true
		/// when views chose default update, or with false when a workspace note asks for a silent
		/// reprojection.
		/// </summary>
		private readonly DrawingBrowser.DefaultUpdateDialogInvoker defaultUpdateDialogInvoker;
		/// <summary>
		/// Bound by name to the window's setTitle. The update observer posts it asynchronously with
		/// the localized title when the change arrives off the UI thread.
		/// </summary>
		private readonly DrawingBrowser.SetTitleInvoker setTitleInvoker;
		private com.ms.wfc.ui.ToolTip toolTip;
		/// <summary>
		/// Every viewer passed to addViewer, kept in the order added. The update observer walks
		/// this list after each drawing change, and terminate walks it to shut the viewers down.
		/// </summary>
		private com.fenvovio.jgl.Sequence contextViewers;
		private com.renvonix.drawing.client.DrawingContext context;
		/// <summary>
		/// Null until a sketch plugin, a block definition context request or a silent plugin
		/// creates one. While it is non-null it supplies the parameter session. isSketching also
		/// requires it to be the viewer's current listener.
		/// </summary>
		private DraftingListener draftingListener;
		/// <summary>
		/// Keeps the DrawingUpdateObserver built in the constructor for this browser's context. Its
		/// updateDrawingObserver drives the whole reaction to drawing changes.
		/// </summary>
		private com.renvonix.drawing.client.DrawingObserver viewerRebroadcaster;
		private com.renvonix.ui.CommandMap previousCommandMap;
		private com.renvonix.drawing.ui.DrawingExplorer componentViewer;
		private com.renvonix.drawing.ui.SheetViewer sheetViewer;
		private com.renvonix.ui.StandardBrowser standardBrowser;
		/// <summary>
		/// Written only through setDialogDock and read back through isDialogDocked.
		/// </summary>
		private bool dialogDocked;
		private bool hasBaton;
		/// <summary>
		/// While true, the update observer does not show failed drawing constituents after a load.
		/// It is set through setViewCreationPageActive.
		/// </summary>
		private bool viewCreationPageActive;
		/// <summary>
		/// Holds the last text given to setCollaborationStatusText, together with the two colour
		/// fields below. setOrientation restores this text and these colours when a peer's
		/// orientation is cleared or carries no action text.
		/// </summary>
		private string defaultCollaborationStatusText;
		/// <summary>
		/// noteChanges is called on it when the window closes. Other code reaches it through
		/// getBOMAlerter.
		/// </summary>
		private com.renvonix.utils.Alerter bOMAlerter;
		/// <summary>
		/// Holds (null, text) pairs appended by getAllMissingConfigsMessages: a localized header
		/// followed by each message. The update observer hands the whole list to the shell's
		/// display invoker.
		/// </summary>
		private com.fenvovio.jgl.Sequence allMissingConfigMessages;
		private int defaultCollaborationStatusTextForegroundColor;
		private int defaultCollaborationStatusTextBackgroundColor;
		/// <summary>
		/// Created in the second constructor, but only the first constructor registers it with the
		/// context. Once registered, it drops back to the default listener when a different sheet
		/// is selected during drafting.
		/// </summary>
		private com.renvonix.utils.SelectionObserver sheetSelectionObserver;

		public DrawingBrowser(com.renvonix.drawing.client.DrawingContext context, com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory, bool canEdit, com.renvonix.ui.StandardBrowser.CreationProperties creationProps) : this(context, new com.renvonix.drawing.ui.SheetViewer(), new com.renvonix.drawing.ui.DrawingExplorer(), editorPluginFactory, canEdit, creationProps)
		{
            // This runs after the chained constructor, so the observer field is already assigned.
            // Browsers built through the other constructor get no sheet selection tracking unless
            // the caller registers the observer itself.
            context.addCurrentSelectionObserver(sheetSelectionObserver);
		}
		
		/// <summary>
		/// The sheet viewer is the browser's primary control and the drawing explorer its
		/// left-docked one; both are told of this browser and watch its context, then the
		/// command adapters, sponsors and editing connectors are built.
		/// </summary>
		public DrawingBrowser(com.renvonix.drawing.client.DrawingContext context, com.renvonix.drawing.ui.SheetViewer sheetViewer, com.renvonix.drawing.ui.DrawingExplorer componentViewer, com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory, bool canEdit, com.renvonix.ui.StandardBrowser.CreationProperties creationProps) : base(context, new com.renvonix.drawing.ui.DrawingAdapterSelector(), sheetViewer.getControl(), new com.ms.wfc.ui.Control[] { componentViewer.getControl() }, creationProps, editorPluginFactory, canEdit)
		{
			this.context = context;
			this.sheetViewer = sheetViewer;
			this.componentViewer = componentViewer;
			// Both lists are created before addViewer runs below, because the addViewer override
			// appends straight to contextViewers.
			contextViewers = new com.fenvovio.jgl.Array();
			allMissingConfigMessages = new com.fenvovio.jgl.Array();
			bOMAlerter = new com.renvonix.utils.Alerter();
			// Each invoker resolves its target through System.Delegate.CreateDelegate using the
			// method name string. Renaming updateContextViewer, reprojectViewsDefaultUpdate or
			// setTitle therefore breaks the binding rather than failing at compile time.
			updateContextViewerInvoker = new DrawingBrowser.UpdateContextViewerInvoker(this, "updateContextViewer");
			defaultUpdateDialogInvoker = new DrawingBrowser.DefaultUpdateDialogInvoker(this, "reprojectViewsDefaultUpdate");
			setTitleInvoker = new DrawingBrowser.SetTitleInvoker(this, "setTitle");
			sheetSelectionObserver = new DrawingBrowser.SheetSelectionObserver(this);
			((com.renvonix.drawing.ui.DrawingAdapterSelector)(object)getAdapterSelector()).setViewer(sheetViewer);
			// Both viewers are pointed back at this browser and then added to contextViewers, so
			// each one receives the updates the drawing observer sends.
			sheetViewer.setBrowser(this);
			componentViewer.setBrowser(this);
			addViewer(sheetViewer);
			addViewer(componentViewer);
			// The observer is built with the same context as the browser. It exists before
			// buildAll installs the editors.
			viewerRebroadcaster = new DrawingBrowser.DrawingUpdateObserver(this, context);
			// This must stay last, because the editors it registers are built from getContext(),
			// which reads the context field assigned above.
			buildAll();
		}
		
		/// <summary>
		/// Collects every IDrawingView whose getIsProjected() is false, from the active sheet only
		/// or from all sheets, in sheet order and then inhabitant order. An empty result means
		/// there are none. The update observer only tests the result with isEmpty().
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence areAnyViewsWithFHLData(bool checkActiveSheetOnly)
		{
			com.renvonix.drawing.client.DrawingContext drawingContext = (com.renvonix.drawing.client.DrawingContext)(object)getEngineeringContext();
			com.fenvovio.jgl.Sequence views = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence sheets = new com.fenvovio.jgl.Array();
			if (checkActiveSheetOnly)
			{
                // The active sheet is wrapped in a one-element list, so the same nested loop below
                // serves both modes.
                sheets.@add(drawingContext.getActiveDrawingSheet());
			}
			else
			{
				sheets = drawingContext.getDrawing().getSheets();
			}
			com.fenvovio.jgl.ForwardIterator sheetIterator = sheets.start();
			IDrawingSheet sheet;
			com.fenvovio.jgl.Sequence inhabitants;
			com.fenvovio.jgl.ForwardIterator inhabitantIterator;
			ISheetInhabitant inhabitant;
			while (!sheetIterator.atEnd())
			{
				sheet = (IDrawingSheet)sheetIterator.nextElement();
				inhabitants = sheet.getInhabitants();
				inhabitantIterator = inhabitants.start();
				while (!inhabitantIterator.atEnd())
				{
					inhabitant = (ISheetInhabitant)inhabitantIterator.nextElement();
					// Inhabitants that are not drawing views are skipped. Projected views are left
					// out of the result.
					if (inhabitant is IDrawingView && !((IDrawingView)(object)inhabitant).getIsProjected())
					{
                        views.@add(inhabitant);
					}
				}
			}
			return views;
		}
		
		/// <summary>
		/// Scans every sheet and returns true at the first view that is neither projected nor has
		/// projected the latest design. A view with both flags false makes the result true; the
		/// same view with getHasProjectedLatestDesign true does not. A drawing without views
		/// returns false.
		/// </summary>
		public virtual bool areAnyUnProjectedFHLViews()
		{
			com.renvonix.drawing.client.DrawingContext drawingContext = (com.renvonix.drawing.client.DrawingContext)(object)getEngineeringContext();
			com.fenvovio.jgl.ForwardIterator sheetIterator = drawingContext.getDrawing().getSheets().start();
			IDrawingSheet sheet;
			com.fenvovio.jgl.Sequence inhabitants;
			com.fenvovio.jgl.ForwardIterator inhabitantIterator;
			ISheetInhabitant inhabitant;
			while (!sheetIterator.atEnd())
			{
				sheet = (IDrawingSheet)sheetIterator.nextElement();
				inhabitants = sheet.getInhabitants();
				inhabitantIterator = inhabitants.start();
				while (!inhabitantIterator.atEnd())
				{
					inhabitant = (ISheetInhabitant)inhabitantIterator.nextElement();
					if (inhabitant is IDrawingView && !((IDrawingView)(object)inhabitant).getIsProjected() && !((IDrawingView)(object)inhabitant).getHasProjectedLatestDesign())
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Replaces the base behaviour with a plain append to contextViewers, so a viewer added
		/// twice is updated twice.
		/// </summary>
		public override void addViewer(com.renvonix.engineering.ui.ContextViewer viewer)
		{
            contextViewers.@add(viewer);
		}
		
		/// <summary>
		/// Decides whether a parameter is shown by walking from its owner to the owner of the block
		/// definition. A null parameter is never viewable, and a design session views every
		/// parameter. Only a block dimension with a non-null definition is restricted. While
		/// sketching, its definition owner must match the drafting session's definition owner;
		/// otherwise it must be the active drawing sheet. For example, a dimension owned by sheet 2
		/// is hidden while sheet 1 is active.
		/// </summary>
		public override bool canViewParameter(com.renvonix.parametrics.IParameter parameterToCheck)
		{
			com.renvonix.engineering.IEngineeringSession session;
			com.renvonix.parametrics.IParameterOwner owner;
			com.renvonix.engineering.IBlockDimension dimension;
			com.renvonix.engineering.IBlockDefinition definition;
			com.renvonix.engineering.IBlockDefinitionOwner definitionOwner;
			bool canView;
			if (parameterToCheck == null)
			{
				canView = false;
			}
			else
			{
				session = getParameterSession();
				if (session is com.renvonix.design.IDesignSession)
				{
					canView = true;
				}
				else
				{
					owner = parameterToCheck.getOwner();
					if (owner is com.renvonix.engineering.IBlockDimension)
					{
						dimension = (com.renvonix.engineering.IBlockDimension)(object)owner;
						definition = dimension.getDefinition();
						if (definition != null)
						{
							definitionOwner = definition.getOwner();
							if (isSketching())
							{
								// isSketching returns true only when draftingListener is non-null,
								// so the drafting session's definition owner can be read directly
								// here.
								canView = definitionOwner == draftingListener.getSession().getDefinition().getOwner();
							}
							else
							{
								canView = definitionOwner == getContext().getActiveDrawingSheet();
							}
						}
						else
						{
							canView = true;
						}
					}
					else
					{
						canView = true;
					}
				}
			}
			return canView;
		}
		
		/// <summary>
		/// Builds a runner that creates the browser and assigns it to an application pool thread
		/// named "Drawing Browser", so the window is built on that thread rather than on the
		/// caller's. The method is synchronized and also holds the class monitor, so concurrent
		/// calls enter one at a time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void createThreadedBrowser(com.renvonix.app.ClientShell shell, com.renvonix.drawing.client.DrawingContext context, bool canEdit, bool fromNew, com.renvonix.admin.PublishingPolicy policy)
		{
			DrawingBrowser.DrawingBrowserRunner runner;
			object classLock = drawingBrowserClass;
			System.Threading.Monitor.Enter(classLock);
			try
			{
				runner = new DrawingBrowser.DrawingBrowserRunner(shell, context, canEdit, fromNew, policy);
				com.renvonix.utils.ApplicationContext.getSingleton().getThreadPool().assignThreadTo(runner, "Drawing Browser");
			}
			finally
			{
				System.Threading.Monitor.Exit(classLock);
			}
		}
		
		public virtual void activateCalloutListener(com.renvonix.drawing.client.CalloutAnnotationMediator mediator)
		{
			// The listener object is not stored. Constructing it against the active sheet viewer,
			// with the mediator, is the whole effect of this call.
			new DrawingCalloutListener(getActiveSheetViewer(), mediator);
		}
		
		public override bool allowTextColor()
		{
			return true;
		}
		
		/// <summary>
		/// Returns true as soon as any inhabitant on any sheet reports that default update was
		/// chosen, and false for a drawing with no inhabitants. The update observer uses it to
		/// decide whether to run reprojection with the default update dialog.
		/// </summary>
		public virtual bool areAnyViewsWithDefaultUpdate()
		{
			com.renvonix.drawing.client.DrawingContext drawingContext = (com.renvonix.drawing.client.DrawingContext)(object)getEngineeringContext();
			com.fenvovio.jgl.Sequence sheets = drawingContext.getDrawing().getSheets();
			com.fenvovio.jgl.ForwardIterator sheetIterator = sheets.start();
			IDrawingSheet sheet;
			com.fenvovio.jgl.Sequence inhabitants;
			com.fenvovio.jgl.ForwardIterator inhabitantIterator;
			ISheetInhabitant inhabitant;
			while (!sheetIterator.atEnd())
			{
				sheet = (IDrawingSheet)sheetIterator.nextElement();
				inhabitants = sheet.getInhabitants();
				inhabitantIterator = inhabitants.start();
				while (!inhabitantIterator.atEnd())
				{
					inhabitant = (ISheetInhabitant)inhabitantIterator.nextElement();
					if (inhabitant.wasDefaultUpdateChosen())
					{
						return true;
					}
				}
			}
			return false;
		}
		
		public override bool canSelectAll()
		{
			return true;
		}
		
		public override bool checkPrimitiveCountToEnableDimensioning()
		{
			return false;
		}
		
		/// <summary>
		/// Clears the browser's dirty flag and then the session's. This matters because isDirty
		/// copies the session flag into the browser, so clearing only the browser would not last.
		/// </summary>
		public override void clearDirty()
		{
			base.clearDirty();
            context.getSession().clearDirty();
		}
		
		public virtual com.renvonix.drawing.ui.SheetViewer getActiveSheetViewer()
		{
			return sheetViewer;
		}
		
		public override com.renvonix.engineering.client.BlockDefinitionContext getBlockDefinitionContext()
		{
			// Creates the drafting listener on first use, with updates not suspended. Merely
			// asking for the block definition context therefore starts one, and
			// getParameterSession switches to it.
			return createDraftingListener().getContext();
		}
		
		public override com.renvonix.engineering.app.BlockListener getBlockListener()
		{
			// Returns null until a drafting listener has been created.
			return draftingListener;
		}
		
		public virtual com.renvonix.utils.Alerter getBOMAlerter()
		{
			return bOMAlerter;
		}
		
		public virtual com.renvonix.drawing.ui.DrawingExplorer getComponentViewer()
		{
			return componentViewer;
		}
		
		public virtual com.renvonix.drawing.client.DrawingContext getContext()
		{
			return context;
		}
		
		public override com.renvonix.utils.ColorScheme getColorScheme()
		{
			// Taken from the active sheet viewer's scene builder, so the browser and its canvas
			// share one colour scheme.
			return sheetViewer.getSceneBuilder().getColorScheme();
		}
		
		public override com.renvonix.engineering.client.EngineeringContext getEngineeringContext()
		{
			return getContext();
		}
		
		/// <summary>
		/// Looks the folder up once per process. It first reads the MRU value stored under
		/// lastExportFolderReference, and falls back to the user's documents folder if that is
		/// null. The result stays cached in the static field until setExportDirectory replaces it.
		/// </summary>
		public virtual string getExportDirectory()
		{
			if (exportDirectory == null)
			{
				exportDirectory = ((com.renvonix.app.CommandCenter)(object)getCommandShell()).getMruHelper().getValueFromOthersKey("lastExportFolderReference");
			}
			if (exportDirectory == null)
			{
				exportDirectory = com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
			}
			return exportDirectory;
		}
		
		public override com.renvonix.engineering.IEngineeringSession getParameterSession()
		{
			// While a drafting listener exists, its parameter session takes over; otherwise the
			// drawing session is used. canViewParameter gives design sessions full access based on
			// this result.
			return draftingListener != null ? draftingListener.getParameterSession() : getContext().getSession();
		}
		
		/// <summary>
		/// Reads the flag from the view's tree adapter in the explorer. A view that has no adapter
		/// yet defaults to showing its design. Any adapter found for a view is cast to
		/// ViewTreeAdapter.
		/// </summary>
		public virtual bool getShowViewDesignInExplorer(IDrawingView view)
		{
			com.renvonix.ui.ITreeAdapter treeAdapter = (com.renvonix.ui.ITreeAdapter)(object)getAdapterSelector().findAdapter(view);
			com.renvonix.drawing.ui.DrawingAdapterSponsorFactory.ViewTreeAdapter viewTreeAdapter;
			bool showViewDesign;
			if (treeAdapter != null)
			{
				viewTreeAdapter = (com.renvonix.drawing.ui.DrawingAdapterSponsorFactory.ViewTreeAdapter)(object)treeAdapter;
				showViewDesign = viewTreeAdapter.getShowViewDesign();
			}
			else
			{
				showViewDesign = true;
			}
			return showViewDesign;
		}
		
		public override com.renvonix.ui.StandardBrowser getStandardBrowser()
		{
			return this;
		}
		
		/// <summary>
		/// Picks the point the annotation refers to: the to-point of its first leader when it has a
		/// leader, otherwise its anchor point. It returns the adapter found at that point, or null
		/// when there is no point producer.
		/// </summary>
		public override com.renvonix.utils.IAdapter getTarget(com.renvonix.engineering.client.AnnotationMediator mediator)
		{
			com.renvonix.engineering.Annotation annotation = mediator.getAnnotation();
			com.renvonix.geometry.IPointProducerXYZ pointProducer = !annotation.hasLeader() ? annotation.getAnchorPoint() : ((com.renvonix.engineering.Leader)annotation.getLeaders().front()).getToPoint();
			com.renvonix.utils.IAdapter target;
			if (pointProducer != null)
			{
				target = getAdapterSelector().getAdapter(pointProducer.getPoint());
			}
			else
			{
				target = null;
			}
			return target;
		}
		
		public override string getTitleString()
		{
			// Joins the drawing's adapter text, the title extension, the separator " - " and the
			// product title. A drawing adapter shown as Bracket therefore gives Bracket, then the
			// extension, then " - ", then the product title.
			return new java.lang.StringBuffer().append(getAdapterSelector().getAdapter(context.getDrawing())).append(getTitleExtension()).append(" - ").append(com.renvonix.ui.StandardBrowser.getProductTitle()).ToString();
		}
		
		public override string getFileName()
		{
			// Same as getTitleString, but without the separator and product title.
			return new java.lang.StringBuffer().append(getAdapterSelector().getAdapter(context.getDrawing())).append(getTitleExtension()).ToString();
		}
		
		public override string getTutorialFileName()
		{
			return com.renvonix.tutorial.client.TutorialContext.getSingleton().getTutorialFileForWorkspace("drawing");
		}
		
		public override com.renvonix.engineering.ui.ContextViewer getViewer()
		{
			return getActiveSheetViewer();
		}
		
		public override object getWorkspaceProperty(string key)
		{
			return getContext().getWorkspaceProperty(key);
		}
		
		public virtual bool hasDesignLoaded()
		{
			return context.hasDesignLoaded();
		}
		
		public virtual bool isDialogDocked()
		{
			return dialogDocked;
		}
		
		/// <summary>
		/// Copies the session's dirty state into the browser before asking the base, so edits made
		/// through the session count as well. Without a session, the browser's own flag stands.
		/// </summary>
		public override bool isDirty()
		{
			com.renvonix.engineering.IEngineeringSession session = context.getEngineeringSession();
			if (session != null)
			{
				setDirty(session.isDirty());
			}
			return base.isDirty();
		}
		
		public override bool isRequired()
		{
			return true;
		}
		
		public override bool isSketching()
		{
			// Sketching requires two things: a drafting listener exists, and it is also the
			// viewer's current listener. A drafting listener that is still held after the viewer
			// moved to another listener does not count.
			return draftingListener != null && getViewer().getCurrentListener() is DraftingListener;
		}
		
		public override bool isSketchingXYZ()
		{
			return false;
		}
		
		/// <summary>
		/// Runs the base closing logic first and stops if that cancelled. Otherwise, unless a
		/// collaboration is active and this participant lacks the baton, it stops the session's
		/// loading thread and resets the viewer's current geometry listener to its default.
		/// </summary>
		public override void onClosing(com.ms.wfc.core.CancelEvent @event)
		{
			base.onClosing(@event);
			if (!@event.cancel)
			{
				com.renvonix.drawing.client.DrawingContext drawingContext = getContext();
				if (drawingContext != null)
				{
					if (!drawingContext.isCollaborating() || drawingContext.isBatonHolder())
					{
						drawingContext.getSession().stopLoadingThread();
						com.renvonix.engineering.ui.ContextViewer viewer = getViewer();
						if (viewer != null)
						{
							com.renvonix.ui.directX.GeometryListener listener = viewer.getCurrentListener();
							if (listener != null)
							{
								listener.activateDefault();
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// After the base close, BOM watchers are alerted and the shell's current engineering
		/// browser is set to null.
		/// </summary>
		public override void onClosed(com.ms.wfc.core.Event @event)
		{
			base.onClosed(@event);
            bOMAlerter.noteChanges();
			((com.renvonix.app.ClientShell)(object)getStandardBrowser().getCommandShell()).setCurrentEngineeringBrowser(null);
		}
		
		/// <summary>
		/// Returns true when there is no context or no active sheet. Otherwise the result follows
		/// whether the active sheet has a PHL view with visible hidden lines.
		/// </summary>
		public override bool renderCacheSetRemediallyFirst()
		{
			IDrawingSheet activeSheet;
			if (context != null)
			{
				activeSheet = context.getActiveDrawingSheet();
				if (activeSheet != null)
				{
					return activeSheet.hasPHLViewWithVisibleHiddenLines();
				}
			}
			return true;
		}
		
		/// <summary>
		/// Returns true only when the user cancels. Nothing is asked unless the browser is dirty
		/// and this user may save: outside collaboration that means edit rights, inside it that
		/// means being the session leader. The prompt names the item, preferring the name parsed
		/// from the current repository version over the workspace's name property.
		/// </summary>
		public override bool saveContents(bool isClosing)
		{
			bool cancelled = false;
			com.renvonix.drawing.client.DrawingContext drawingContext = getContext();
			bool collaborating = drawingContext.isCollaborating();
			IDrawingSession session;
			string itemName;
			com.renvonix.repository.RepositoryVersionReference currentVersion;
			com.renvonix.repository.ReferenceParser parser;
			string message;
			int buttons, result;
			if (isDirty())
			{
				if (!collaborating && this.canEdit() || collaborating && drawingContext.isSessionLeader())
				{
					session = drawingContext.getSession();
					if (session != null)
					{
						itemName = (string)drawingContext.getSession().getWorkspace().getProperty("name");
						currentVersion = drawingContext.getCurrentVersion();
						// A temporary reference is skipped, so an unsaved drawing keeps the
						// workspace name. A parse failure is reported and the workspace name is
						// kept.
						if (currentVersion != null && !currentVersion.isTemporaryReference())
						{
							try
							{
								parser = new com.renvonix.repository.ReferenceParser(currentVersion.getItemReference());
								itemName = parser.getItemName();
							}
							catch (com.renvonix.repository.RepositoryException ex)
							{
								com.renvonix.utils.ApplicationContext.report(ex);
							}
						}
						message = com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignEditor_413", itemName);
						// The button flags differ by mode: 32 | 3 = 35 when closing, and 32 | 4 =
						// 36 when staying open.
						buttons = 32 | (!isClosing ? 4 : 3);
						// Loops so that a save which leaves the drawing dirty can be asked about
						// again. Result 2 sets cancelled. Any result other than 6 ends the loop
						// without saving. Result 6 runs SaveDrawingCommand, and the loop ends once
						// the drawing is clean.
						for (; ; )
						{
							result = com.renvonix.ui.FlatMessageBox.show(message, com.renvonix.executive.locale.LString.getLocalizedString("DLG_SecureObjectPolicyPage_87"), buttons);
							if (result == 2)
							{
								cancelled = true;
								break;
							}
							if (result != 6)
							{
								break;
							}
							new SaveDrawingCommand(this, false, false).execute();
							if (!isDirty())
							{
								break;
							}
							// The save left the drawing dirty. When not closing and
							// allowCloseCancel agrees, the method gives up with cancelled set;
							// otherwise the prompt repeats.
							if (!isClosing && allowCloseCancel())
							{
								cancelled = true;
								break;
							}
						}
					}
				}
			}
			return cancelled;
		}
		
		public override void saveJPGSnapshot(java.io.File toFile)
		{
			getActiveSheetViewer().saveJPGSnapshot(toFile.getAbsolutePath());
		}
		
		public override void saveJPGSnapshot(java.io.File toFile, com.ms.wfc.ui.Point size)
		{
			// The point's x and y are passed as the snapshot width and height.
			getActiveSheetViewer().saveJPGSnapshot(toFile.getAbsolutePath(), size.x, size.y);
		}
		
		/// <summary>
		/// Replaces the current selection with everything selectable in the current mode. While
		/// sketching it gathers the block definition's display primitives, guides, dimensions,
		/// tagged fields and instances. Otherwise it gathers the active sheet's inhabitants,
		/// redline holders and annotation holders. The old selection is cleared first, so if
		/// nothing is found the selection ends up empty.
		/// </summary>
		public override void selectAll()
		{
			com.fenvovio.jgl.Sequence selectItems = new com.fenvovio.jgl.Array();
			if (canSelectAll())
			{
				if (isSketching())
				{
                    getBlockListener().getContext().clearSelection();
					com.renvonix.engineering.IBlockDefinition definition = getBlockListener().getContext().getSession().getDefinition();
					selectItems = addToSelect(definition.getDisplayPrimitives(), selectItems);
					selectItems = addToSelect(definition.getGuidePrimitives(), selectItems);
					selectItems = addToSelect(definition.getDimensions(), selectItems);
					selectItems = addToSelect(definition.getTaggedFieldDefinitions(), selectItems);
					selectItems = addToSelect(definition.getInstances(), selectItems);
					if (!selectItems.isEmpty())
					{
                        getBlockListener().getContext().selectAll(selectItems, false);
					}
				}
				else
				{
                    getContext().clearSelection();
					IDrawingSheet activeSheet = getActiveSheetViewer().getActiveSheet();
					selectItems = addToSelect(activeSheet.getInhabitants(), selectItems);
					selectItems = addToSelect(activeSheet.getRedlineHolders(), selectItems);
					selectItems = addToSelect(activeSheet.getAnnotationHolders(), selectItems);
					if (!selectItems.isEmpty())
					{
                        getContext().selectAll(selectItems, false);
					}
				}
			}
		}
		
		public virtual void setDialogDock(bool docked)
		{
			dialogDocked = docked;
		}
		
		public virtual void setViewCreationPageActive(bool inputValue)
		{
			viewCreationPageActive = inputValue;
		}
		
		public virtual void setSilentPlugin(com.renvonix.engineering.app.BlockDefinitionPlugin plugin, object selection, bool queryEdit)
		{
			// Replaces any existing drafting listener with a silent one. The new listener works on
			// a fresh drafting context over this drawing context and is seeded with the plugin and
			// the selection.
			draftingListener = DraftingListener.createSilentDraftingListener(this, new com.renvonix.drawing.client.DraftingContext(getContext()), plugin, selection);
		}
		
		public virtual void setShowViewDesignInExplorer(IDrawingView view, bool showViewDesign)
		{
			com.renvonix.ui.ITreeAdapter treeAdapter = (com.renvonix.ui.ITreeAdapter)(object)getAdapterSelector().findAdapter(view);
			if (treeAdapter != null)
			{
				com.renvonix.drawing.ui.DrawingAdapterSponsorFactory.ViewTreeAdapter viewTreeAdapter = (com.renvonix.drawing.ui.DrawingAdapterSponsorFactory.ViewTreeAdapter)(object)treeAdapter;
				viewTreeAdapter.setShowViewDesign(showViewDesign);
			}
		}
		
		/// <summary>
		/// Only block definition plugins are accepted; anything else returns without change.
		/// Annotation, view insertion and partial view plugins first reset the sheet viewer to its
		/// default listener if drafting is already under way. Then either a listener is created
		/// with updates suspended, or the existing one locks its view or sheet. Finally the
		/// listener receives the plugin.
		/// </summary>
		public override void setSketchPlugin(com.renvonix.engineering.ui.ISketchPlugin plugin, bool queryEdit)
		{
			if (!(plugin is com.renvonix.engineering.app.BlockDefinitionPlugin))
			{
				return;
			}
			bool isAnnotationPlugin = plugin is com.renvonix.engineering.app.AnnotationPlugin || plugin is ViewInsertionPlugin || plugin is PartialViewPlugin;
			bool alreadySketching = draftingListener != null && draftingListener.isSketching();
			if (isAnnotationPlugin)
			{
				if (alreadySketching)
				{
					sheetViewer.activateDefaultListener();
				}
			}
			if (draftingListener == null)
			{
				draftingListener = createDraftingListener(true);
			}
			else
			{
				draftingListener.lockViewOrSheet(true);
			}
            draftingListener.setPlugin(plugin);
		}
		
		public virtual void setExportDirectory(string path)
		{
			exportDirectory = path;
		}
		
		/// <summary>
		/// Replays a collaboration peer's orientation as produced by getOrientation. A null
		/// orientation removes the peer cursor overlay and restores the stored default status text
		/// and colours. Otherwise, the ActiveSheetIndex property switches the active sheet when it
		/// differs from the current one. The view point is applied only when it differs from the
		/// canvas's current view point, so an identical orientation leaves the view alone.
		/// </summary>
		public virtual void setOrientation(com.renvonix.collaboration.ChannelOrientation orientation, bool simple, bool force)
		{
			if (orientation == null)
			{
				getActiveSheetViewer().getCanvas().removeOverlayImage(COLLABORATION_IMAGE_CURSOR_ID);
				getActiveSheetViewer().setStatusText(COLLABORATION_STATUS_TEXT_ID, 0, -1, 0, defaultCollaborationStatusTextForegroundColor, defaultCollaborationStatusTextBackgroundColor, defaultCollaborationStatusText);
			}
			else if (orientation is com.renvonix.collaboration.ChannelOrientation)
			{
				com.renvonix.collaboration.ChannelOrientation channelOrientation = orientation;
				int currentSheetIndex = context.getSession().getActiveSheetIndex();
				object sheetIndexProperty = channelOrientation.getProperty("ActiveSheetIndex");
				java.lang.Integer sheetIndex;
				if (sheetIndexProperty is java.lang.Integer)
				{
					sheetIndex = (java.lang.Integer)sheetIndexProperty;
					if (currentSheetIndex != sheetIndex.intValue())
					{
						context.getSession().setActiveSheetByIndex(sheetIndex.intValue());
					}
				}
				com.renvonix.ui.directX.GeometryCanvas canvas = getActiveSheetViewer().getCanvas();
				com.renvonix.collaboration.ViewPoint currentViewPoint = new com.renvonix.collaboration.ViewPoint(false, canvas.getSceneTransform(), canvas.getViewportExtents());
				if (!channelOrientation.viewPoint.Equals(currentViewPoint))
				{
					// The force flag is passed through to the viewer unchanged.
					getActiveSheetViewer().setViewPoint(channelOrientation.viewPoint, force);
				}
				// A simple orientation stops after the sheet and view. A full one also moves the
				// peer cursor, sets the action status text and reproduces the peer's selection.
				if (!simple)
				{
					com.ms.wfc.ui.Point cursorPosition;
					if (!channelOrientation.cursor.isVisible())
					{
						getActiveSheetViewer().getCanvas().removeOverlayImage(COLLABORATION_IMAGE_CURSOR_ID);
					}
					else
					{
						// The peer cursor travels as a world point, so it is mapped to screen
						// coordinates on this canvas before the overlay is placed at the cursor
						// image for the peer's colour index.
						cursorPosition = canvas.worldToScreen(channelOrientation.cursor.pointXYZ);
						canvas.setOverlayImage(COLLABORATION_IMAGE_CURSOR_ID, getCursorForColorIndex(channelOrientation.cursor.colorIndex), cursorPosition);
					}
					// Action text is present only when the sender's current listener had an action
					// resource. When it is absent, the default text and colours are restored; when
					// it is present, it is shown with colours of -1.
					com.renvonix.executive.locale.LStringWithArguments actionText = (com.renvonix.executive.locale.LStringWithArguments)channelOrientation.getProperty(CHANNEL_PROPERTY_CURRENT_ACTION);
					if (actionText != null)
					{
						getActiveSheetViewer().setStatusText(COLLABORATION_STATUS_TEXT_ID, 0, -1, 0, -1, -1, actionText.ToString());
					}
					else
					{
						getActiveSheetViewer().setStatusText(COLLABORATION_STATUS_TEXT_ID, 0, -1, 0, defaultCollaborationStatusTextForegroundColor, defaultCollaborationStatusTextBackgroundColor, defaultCollaborationStatusText);
					}
					selectChannelSelectedObjects(channelOrientation);
				}
			}
		}
		
		/// <summary>
		/// Reprojects all views, with a null target, through the drawing session. With the dialog
		/// flag set, the drawing's own projection mode is used. Without it, any mode other than 3
		/// is replaced by 2, so mode 0 becomes 2 while mode 3 stays 3.
		/// </summary>
		public virtual void reprojectViewsDefaultUpdate(java.lang.Boolean showDefaultUpdateDialog)
		{
			com.renvonix.drawing.client.DrawingContext drawingContext = (com.renvonix.drawing.client.DrawingContext)(object)getEngineeringContext();
			int projectionMode = getContext().getDrawing().getViewProjectionMode();
			if (showDefaultUpdateDialog.booleanValue())
			{
                drawingContext.getSession().reprojectViews(null, true, false, projectionMode);
			}
			else
			{
				if (projectionMode != 3)
				{
					projectionMode = 2;
				}
                drawingContext.getSession().reprojectViews(null, true, false, projectionMode);
			}
		}
		
		/// <summary>
		/// Appends to allMissingConfigMessages the missing-configuration messages of every design
		/// source version used by views, querying each version's design session once. The first
		/// time any messages exist, a localized header ending in ':' is added. Each message then
		/// follows as a Pair with a null key.
		/// </summary>
		private void getAllMissingConfigsMessages()
		{
			com.renvonix.design.IDesignSession designSession = null;
			com.fenvovio.jgl.Sequence processedVersions = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence messages = new com.fenvovio.jgl.Array();
			bool headerAdded = false;
			com.fenvovio.jgl.Sequence sheets = getContext().getDrawing().getSheets();
			com.fenvovio.jgl.ForwardIterator sheetIterator = sheets.start();
			while (!sheetIterator.atEnd())
			{
				IDrawingSheet sheet = (IDrawingSheet)sheetIterator.nextElement();
				com.fenvovio.jgl.Sequence inhabitants = sheet.getInhabitants();
				com.fenvovio.jgl.ForwardIterator inhabitantIterator = inhabitants.start();
				while (!inhabitantIterator.atEnd())
				{
					object inhabitant = inhabitantIterator.nextElement();
					if (inhabitant is IDrawingView)
					{
						IDrawingView view = (IDrawingView)inhabitant;
						designSession = (com.renvonix.design.IDesignSession)(object)getContext().getSession().getSubSessionForVersion(view.getSourceVersion());
						// processedVersions removes duplicates: two views of the same source
						// version cause one query, made with the first view's active configuration
						// id. Views without a design sub-session are skipped.
						if (designSession != null && !processedVersions.contains(view.getSourceVersion()))
						{
							processedVersions.pushBack(view.getSourceVersion());
							designSession.getConstituentsMissingConfigMessages(messages, null, new java.lang.Integer(view.getActiveConfigurationID()));
						}
						// headerAdded limits the header to one per call, even though messages are
						// gathered view by view.
						if (messages.size() > 0 && !headerAdded)
						{
                            allMissingConfigMessages.@add(new com.fenvovio.jgl.Pair(null, new java.lang.StringBuffer().append(com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIGS_MSG")).append(":").ToString()));
							headerAdded = true;
						}
						com.fenvovio.jgl.ForwardIterator messageIterator = messages.start();
						while (messageIterator.hasMoreElements())
						{
							string message = (string)messageIterator.@get();
                            allMissingConfigMessages.@add(new com.fenvovio.jgl.Pair(null, message));
							messageIterator.advance();
						}
						// The scratch list is cleared after each view, so messages already copied
						// are not copied again for the next view.
						if (messages != null && !messages.isEmpty())
						{
                            messages.clear();
						}
					}
				}
			}
			if (processedVersions != null && !processedVersions.isEmpty())
			{
                processedVersions.clear();
			}
		}
		
		/// <summary>
		/// Base termination runs first. Then only viewers whose listener context is not null are
		/// terminated.
		/// </summary>
		public override void terminate()
		{
			base.terminate();
			com.fenvovio.jgl.ForwardIterator viewerIterator = contextViewers.start();
			while (viewerIterator.hasMoreElements())
			{
				com.renvonix.engineering.ui.ContextViewer viewer = (com.renvonix.engineering.ui.ContextViewer)viewerIterator.nextElement();
				if (viewer.getListenerContext() != null)
				{
					viewer.terminate();
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void setDraftingListener(DraftingListener draftingListener)
		{
			this.draftingListener = draftingListener;
		}
		
		/// <summary>
		/// The sheet viewer is reset to its default listener first, because the drag point index is
		/// read from the current listener, which is cast to DrawingViewListener. The datum listener
		/// then starts from that index.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void activateAnnotationPlugin(com.renvonix.engineering.client.AnnotationMediator mediator)
		{
			sheetViewer.activateDefaultListener();
			int dragPointIndex = ((DrawingViewListener)(object)sheetViewer.getCurrentListener()).getDragPointIndex();
			new DrawingDatumListener(getActiveSheetViewer(), mediator, dragPointIndex);
		}
		
		/// <summary>
		/// The default listener is restored before the paste listener is built, so the paste starts
		/// from a known listener rather than from whatever tool was active.
		/// </summary>
		public virtual void activateAnnotationPasteListener(com.fenvovio.jgl.Sequence annotationsToCopy)
		{
			sheetViewer.activateDefaultListener();
			new DrawingAnnotationPasteListener(getActiveSheetViewer(), annotationsToCopy);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void activateBrokenViewListener(com.renvonix.drawing.client.BrokenViewMediator mediator)
		{
			new BrokenViewListener(getActiveSheetViewer(), mediator);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void activateDetailViewAnnotationListener(com.renvonix.drawing.client.DraftingContext draftingContext, IDrawingView view)
		{
			DetailViewAnnotationListener listener = new DetailViewAnnotationListener(this, draftingContext);
			listener.switchToViewOrSheet(view);
			listener.setViewSwitchable(false);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void activateDrawingTableListener(com.renvonix.drawing.client.DrawingTableAdapter drgTableAdapter)
		{
			new DrawingTableListener(getActiveSheetViewer(), drgTableAdapter);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void activatePartialViewAnnotationListener(com.renvonix.drawing.client.DraftingContext draftingContext, IDrawingView view)
		{
			PartialViewAnnotationListener listener = new PartialViewAnnotationListener(this, draftingContext);
			listener.switchToViewOrSheet(view);
			listener.setViewSwitchable(false);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void activateSectionViewAnnotationListener(com.renvonix.drawing.client.DraftingContext draftingContext, IDrawingView view)
		{
			SectionViewAnnotationListener listener = new SectionViewAnnotationListener(this, draftingContext);
			listener.switchToViewOrSheet(view);
			listener.setViewSwitchable(false);
		}
		
		public virtual void activateTablePasteListener(IDrawingTable drawingTable)
		{
			sheetViewer.activateDefaultListener();
			new DrawingTablePasteListener(getActiveSheetViewer(), drawingTable);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool allowAnnotation()
		{
			return true;
		}
		
		/// <summary>
		/// Chooses the command map from the load state and the user's rights. Before a design is
		/// loaded, the initial view map is used. With a design loaded, baton holders in a
		/// collaboration and non-collaborating editors get the edit map, or the markup map when any
		/// view is markup only; everyone else gets the view map. A null session leaves the current
		/// map in place.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void checkCommandMap()
		{
			com.renvonix.engineering.client.EngineeringContext engineeringContext = getEngineeringContext();
			DrawingPlugin plugin = (DrawingPlugin)(object)getCurrentPlugin();
			IDrawingSession session = ((com.renvonix.drawing.client.DrawingContext)(object)engineeringContext).getSession();
			if (session == null)
			{
				return;
			}
			if (hasDesignLoaded())
			{
				if (engineeringContext.isCollaborating())
				{
					if (engineeringContext.isBatonHolder())
					{
						setCommandMap(!session.areAnyViewsMarkupOnly() ? plugin.getEditCommandMap() : plugin.getMarkupCommandMap());
					}
					else
					{
						setCommandMap(plugin.getViewCommandMap());
					}
					// Pending UI messages are pumped after the collaborative choice. The
					// non-collaborating loaded paths skip this.
					com.ms.wfc.app.Application.doEvents();
				}
				else if (getCanEdit())
				{
					setCommandMap(!session.areAnyViewsMarkupOnly() ? plugin.getEditCommandMap() : plugin.getMarkupCommandMap());
				}
				else
				{
					setCommandMap(plugin.getViewCommandMap());
				}
			}
			else
			{
				setCommandMap(plugin.getInitialViewCommandMap());
				com.ms.wfc.app.Application.doEvents();
			}
		}
		
		/// <summary>
		/// All four factories return the nested drawing adapters, so shortcuts and commands resolve
		/// through this browser's current command map.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.ui.MenuCommandAdapter createMenuCommandAdapter(string resourceID)
		{
			return new DrawingBrowser.DrawingMenuCommandAdapter(this, resourceID);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.ui.MenuCommandAdapter createMenuCommandAdapter(string resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
		{
			return new DrawingBrowser.DrawingMenuCommandAdapter(this, resourceID, subAdapters);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.ui.MenuCommandAdapter createPopupCommandAdapter(string resourceID)
		{
			return new DrawingBrowser.DrawingPopupCommandAdapter(this, resourceID);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.ui.MenuCommandAdapter createPopupCommandAdapter(string resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
		{
			return new DrawingBrowser.DrawingPopupCommandAdapter(this, resourceID, subAdapters);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int getNonSketchingPrimitiveCount()
		{
			return 0;
		}
		
		/// <summary>
		/// While sketching, returns the largest display-plus-guide primitive count among the active
		/// sheet's own block definition and each inhabitant's definition; otherwise returns 0. For
		/// example, a sheet with 4 + 1 = 5 and inhabitants with 10 + 2 = 12 and 3 + 0 = 3 gives 12.
		/// Every inhabitant is expected to have a block definition.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int getSketchingPrimitiveCount()
		{
			IDrawingSheet sheet;
			int displayCount, guideCount, maxCount;
			com.fenvovio.jgl.Sequence inhabitants;
			com.fenvovio.jgl.ForwardIterator inhabitantIterator;
			ISheetInhabitant inhabitant;
			int inhabitantCount, count;
			if (isSketching())
			{
				sheet = getActiveSheetViewer().getActiveSheet();
				displayCount = sheet.getBlockDefinition().getDisplayPrimitives().size();
				guideCount = sheet.getBlockDefinition().getGuidePrimitives().size();
				maxCount = displayCount + guideCount;
				inhabitants = sheet.getInhabitants();
				inhabitantIterator = inhabitants.start();
				while (!inhabitantIterator.atEnd())
				{
					inhabitant = (ISheetInhabitant)inhabitantIterator.nextElement();
					displayCount = inhabitant.getBlockDefinition().getDisplayPrimitives().size();
					guideCount = inhabitant.getBlockDefinition().getGuidePrimitives().size();
					inhabitantCount = displayCount + guideCount;
					maxCount = java.lang.Math.max(maxCount, inhabitantCount);
				}
				count = maxCount;
			}
			else
			{
				count = 0;
			}
			return count;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int getSketchingXYZPrimitiveCount()
		{
			return 0;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int getNonSketchingXYZPrimitiveCount()
		{
			return 0;
		}
		
		/// <summary>
		/// Uses the same maximum rule for tagged field definitions. A sheet with 2 and inhabitants
		/// with 5 and 1 give 5. The result is 0 when not sketching.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int getSketchingTextCount()
		{
			IDrawingSheet sheet;
			int textCount, maxCount;
			com.fenvovio.jgl.Sequence inhabitants;
			com.fenvovio.jgl.ForwardIterator inhabitantIterator;
			ISheetInhabitant inhabitant;
			int count;
			if (isSketching())
			{
				sheet = getActiveSheetViewer().getActiveSheet();
				textCount = sheet.getBlockDefinition().getTaggedFieldDefinitions().size();
				maxCount = textCount;
				inhabitants = sheet.getInhabitants();
				inhabitantIterator = inhabitants.start();
				while (!inhabitantIterator.atEnd())
				{
					inhabitant = (ISheetInhabitant)inhabitantIterator.nextElement();
					textCount = inhabitant.getBlockDefinition().getTaggedFieldDefinitions().size();
					maxCount = java.lang.Math.max(maxCount, textCount);
				}
				count = maxCount;
			}
			else
			{
				count = 0;
			}
			return count;
		}
		
		/// <summary>
		/// Captures this participant's orientation for the collaboration channel, the counterpart
		/// of setOrientation. An inactive canvas yields null. The cursor is filled in only when the
		/// window under the mouse is the canvas itself; otherwise a default ParticipantCursor is
		/// sent. The active sheet index, the current action text with this user's shortest name,
		/// and the selected objects are added as properties.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public override com.renvonix.collaboration.ChannelOrientation getOrientation()
		{
			com.renvonix.ui.directX.GeometryCanvas canvas = getActiveSheetViewer().getCanvas();
			com.renvonix.collaboration.ParticipantCursor cursor;
			int canvasHandle;
			com.ms.win32.POINT cursorPoint;
			com.renvonix.geometry.PointUV frontPoint;
			com.renvonix.geometry.PointXYZ worldPoint;
			com.renvonix.collaboration.ViewPoint viewPoint;
			com.renvonix.collaboration.ChannelOrientation channelOrientation;
			int activeSheetIndex;
			com.renvonix.ui.directX.GeometryListener listener;
			string actionResourceID, userName;
			com.renvonix.executive.locale.LStringWithArguments actionText;
			com.renvonix.collaboration.ChannelOrientation result;
			if (!canvas.isActive())
			{
				result = null;
			}
			else
			{
				cursor = new com.renvonix.collaboration.ParticipantCursor();
				canvasHandle = canvas.getHandle();
				cursorPoint = new com.ms.win32.POINT();
				com.ms.win32.User32.GetCursorPos(cursorPoint);
				// Comparing window handles keeps a mouse that sits over another window from being
				// reported as a position on this canvas.
				if (com.ms.win32.User32.WindowFromPoint(cursorPoint) == canvasHandle)
				{
					// The screen point becomes a canvas client point, and the front point is then
					// taken through the inverted scene transform into world space. This lets a
					// peer with a different pan or zoom place it on its own canvas.
					com.ms.win32.User32.ScreenToClient(canvasHandle, cursorPoint);
					frontPoint = canvas.getFrontPoint(cursorPoint.x, cursorPoint.y);
					worldPoint = canvas.getSceneTransform().invert().transform(frontPoint.asXYZ());
					cursor = new com.renvonix.collaboration.ParticipantCursor(getSelfColorIndex(), worldPoint);
				}
				viewPoint = new com.renvonix.collaboration.ViewPoint(false, canvas.getSceneTransform(), canvas.getViewportExtents());
				channelOrientation = new com.renvonix.collaboration.ChannelOrientation(viewPoint, cursor);
				activeSheetIndex = context.getSession().getActiveSheetIndex();
				channelOrientation.setProperty("ActiveSheetIndex", new java.lang.Integer(activeSheetIndex));
				listener = getActiveSheetViewer().getCurrentListener();
				if (listener != null)
				{
					actionResourceID = listener.getActionTextResourceID();
					// A null or empty resource id adds no action text, which makes the receiving
					// setOrientation show its default status text.
					if (actionResourceID != null && com.ms.vjsharp.lang.StringImpl.length(actionResourceID) > 0)
					{
						userName = com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser().toShortestString();
						actionText = new com.renvonix.executive.locale.LStringWithArguments(actionResourceID, userName);
						channelOrientation.setProperty(CHANNEL_PROPERTY_CURRENT_ACTION, actionText);
					}
				}
				loadChannelSelectedObjects(channelOrientation);
				result = channelOrientation;
			}
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool isNewAdvancedPickAvailable()
		{
			com.ms.wfc.ui.Control control = getActiveSheetViewer().getControl();
			// Advanced pick is available only when the mouse is inside the sheet viewer's client
			// rectangle and the current scene listener already has something picked.
			bool mouseInside = control.getClientRect().contains(control.pointToClient(com.ms.wfc.ui.Control.getMousePosition()));
			bool somethingPicked = ((com.renvonix.engineering.ui.SceneListener)(object)getActiveSheetViewer().getListenerContext().getCurrentListener()).hasSomethingPicked();
			return mouseInside && somethingPicked;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onCreateControl()
		{
			// A DrawingViewListener is constructed on the sheet viewer before the base creates the
			// control. The object is not stored, so its construction is the only effect.
			new DrawingViewListener(sheetViewer);
			base.onCreateControl();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void pickObjectExtended()
		{
			((com.renvonix.engineering.ui.SceneListener)(object)getActiveSheetViewer().getListenerContext().getCurrentListener()).pickObjectExtended();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void registerAnnotation()
		{
			// After the base registrations, each drawing annotation class is mapped to its own
			// nested editor, whose execute opens that kind of annotation for editing.
			base.registerAnnotation();
			com.renvonix.drawing.client.DrawingContext drawingContext = getContext();
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(CalloutAnnotation)), new DrawingBrowser.CalloutEditor(this, drawingContext));
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(BrokenViewAnnotation)), new DrawingBrowser.BrokenViewEditor(this, drawingContext));
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(DetailViewAnnotation)), new DrawingBrowser.DetailViewEditor(this, drawingContext));
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(PartialViewAnnotation)), new DrawingBrowser.PartialViewEditor(this, drawingContext));
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(SectionAnnotation)), new DrawingBrowser.SectionViewEditor(this, drawingContext));
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(ExternalThreadCallout)), new DrawingBrowser.ExternalThreadCalloutEditor(this));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void saveBitmapSnapshot(com.ms.wfc.ui.Bitmap bitmap)
		{
			getActiveSheetViewer().saveBitmapSnapshot(bitmap);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void setShowCollaborationStatusText(bool showStatusText)
		{
			getActiveSheetViewer().setShowStatusText(COLLABORATION_STATUS_TEXT_ID, showStatusText);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void setCollaborationStatusText(int foregroundColor, int backgroundColor, string text)
		{
			defaultCollaborationStatusTextForegroundColor = foregroundColor;
			defaultCollaborationStatusTextBackgroundColor = backgroundColor;
			defaultCollaborationStatusText = text;
			getActiveSheetViewer().setStatusText(COLLABORATION_STATUS_TEXT_ID, 0, -1, 0, foregroundColor, backgroundColor, text);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override bool is2DWorkspace()
		{
			return true;
		}
		
		private com.fenvovio.jgl.Sequence addToSelect(com.fenvovio.jgl.Sequence list, com.fenvovio.jgl.Sequence selectItems)
		{
			// Appends every element of list to selectItems and returns that same object, so the
			// chained assignments in selectAll all refer to one list.
			com.fenvovio.jgl.ForwardIterator iterator = list.start();
			while (!iterator.atEnd())
			{
                selectItems.@add(iterator.@get());
				iterator.advance();
			}
			return selectItems;
		}
		
		private void adaptDrawing(IDrawing drawing)
		{
			// Forces a tree adapter for the drawing and requests its descendants. A null drawing
			// is ignored. The update observer calls this before the title and viewers are
			// refreshed.
			if (drawing != null)
			{
				com.renvonix.ui.TreeAdapter treeAdapter = (com.renvonix.ui.TreeAdapter)(object)getAdapterSelector().forceAdapter(drawing);
				treeAdapter.getDescendants();
			}
		}
		
		private void addEditors()
		{
			// Calls registerAnnotation first, then adds connectors for annotation holders and for
			// both BOM types. buildAll calls it once.
			registerAnnotation();
			com.renvonix.drawing.client.DrawingContext drawingContext = getContext();
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(com.renvonix.engineering.IAnnotationHolder)), new DrawingBrowser.AnnotationHolderEditor(this, drawingContext));
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(IBOMView)), new DrawingBrowser.BOMViewEditor(this));
            drawingContext.registerEditingConnector(java.lang.Class.FromType(typeof(com.renvonix.BOM.IBOMTable)), new DrawingBrowser.BOMTableEditor(this));
		}
		
		private DraftingListener createDraftingListener()
		{
			return createDraftingListener(false);
		}
		
		private DraftingListener createDraftingListener(bool suspendUpdates)
		{
			// Creates the listener only once; later calls return the existing one whatever
			// suspendUpdates is. The command map is refreshed only when a new listener is made.
			if (draftingListener == null)
			{
				draftingListener = new DraftingListener(this, new com.renvonix.drawing.client.DraftingContext(getContext()), suspendUpdates);
				refreshCommandMap();
			}
			return draftingListener;
		}
		
		private void buildAll()
		{
			// Registers menu adapter factories under the keys the menus use, sets the window icon,
			// and registers all drawing adapter sponsors on this browser's selector. Installing
			// the editors comes last.
			com.fenvovio.jgl.Map adapterMap = getAdapterMap();
            adapterMap.put("MODIFY_SELECTION", new DrawingBrowser.ModifySelectionAdapterFactory(this));
            adapterMap.put("HIDE_SELECTION", new DrawingBrowser.HideSelectionAdapterFactory(this));
            adapterMap.put("LOADED_ADDONS", new DrawingBrowser.LoadedAddOnsAdapterFactory(this));
			setIcon((com.ms.wfc.ui.Icon)(object)com.renvonix.executive.locale.LImage.getLocalizedImage("DRAWINGDOC"));
			new com.renvonix.drawing.ui.DrawingAdapterSponsorFactory();
			com.renvonix.drawing.ui.DrawingAdapterSponsorFactory.registerAllSponsors((com.renvonix.drawing.ui.DrawingAdapterSelector)(object)getAdapterSelector());
			addEditors();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void setCurrentCanvasPopup(com.renvonix.ui.PopupMenu popupMenu)
		{
			sheetViewer.setPopup(popupMenu);
		}
		
		private void updateContextViewer(com.renvonix.engineering.ui.ContextViewer viewer, object argument)
		{
			// Target of updateContextViewerInvoker. It passes the observer's argument straight to
			// the viewer.
			viewer.updateContextViewer(argument);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void defWndProc(com.ms.wfc.app.Message message)
		{
			com.renvonix.BOM.IBOMTableSession bomTableSession;
			// On window message 26 the BOM table session, if any, is told of a client-side change.
			// Every message, including that one, then reaches the base handler.
			int msg = message.msg;
			if (msg == 26)
			{
				bomTableSession = context.getSession().getBOMTableSession();
				if (bomTableSession != null)
				{
					bomTableSession.noteClientSideChange();
				}
			}
			base.defWndProc(message);
		}
		
		/// <summary>
		/// Does nothing when a toolbar button loses the mouse.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onToolbarButtonRollOff(com.renvonix.ui.ToolbarCommandAdapter adapter)
		{
		}
		
		/// <summary>
		/// Menu item adapter whose shortcut comes from the user profile and whose command is
		/// fetched from the browser's current command map each time one is requested.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(34)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private class DrawingMenuCommandAdapter : com.renvonix.ui.MenuCommandAdapter
		{
			/// <summary>
			/// Stays 0 when the profile has no stored shortcut for the resource.
			/// </summary>
			private int shortcut;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingBrowser browser;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public DrawingMenuCommandAdapter(DrawingBrowser browser, string resourceID) : this(browser, resourceID, null)
			{
				this.browser = browser;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public DrawingMenuCommandAdapter(DrawingBrowser browser, string resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
			{
				this.browser = browser;
				// The profile key is the editor plugin's prefix, then DEFAULT_SHORTCUTS, a
				// backslash and the resource id. For example, prefix P and resource R give
				// PDEFAULT_SHORTCUTS\R.
				string shortcutKey = new java.lang.StringBuffer().append(browser.getCurrentEditorPlugin().getProfileKeyPrefix()).append("DEFAULT_SHORTCUTS").append('\\').append(resourceID).ToString();
				java.lang.Integer shortcutValue = (java.lang.Integer)browser.getUserProfile().getValue(shortcutKey);
				if (shortcutValue != null)
				{
					shortcut = shortcutValue.intValue();
				}
				initialize(resourceID, subAdapters);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override int getShortcut(string resourceID)
			{
				return shortcut;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.ui.MenuCommand newCommand(string resourceID)
			{
				return browser.getCommandMap().getCommand(browser, resourceID);
			}
		}
		
		/// <summary>
		/// Menu adapter whose text follows the selection. The item's initial menu text is kept as a
		/// MessageFormat pattern, and an observer registered on the context refills it on every
		/// selection change.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private class SelectionTextMenuAdapter : DrawingBrowser.DrawingMenuCommandAdapter
		{
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public com.renvonix.utils.SelectionObserver observer;
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingBrowser browser;
			
			public SelectionTextMenuAdapter(DrawingBrowser browser, string resourceID) : base(browser, resourceID, null)
			{
				this.browser = browser;
				string menuTextFormat = getMenuText();
				observer = new DrawingBrowser.SelectionTextMenuAdapter.SelectionTextObserver(this, menuTextFormat);
                browser.getContext().addCurrentSelectionObserver(observer);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32)]
			[com.ms.vjsharp.cor.InnerAttribute]
			public class SelectionTextObserver : com.renvonix.utils.SelectionObserver
			{
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				[com.ms.vjsharp.cor.JavaFlags(32770)]
				private DrawingBrowser.SelectionTextMenuAdapter adapter;
				[com.ms.vjsharp.cor.JavaFlags(16)]
				public readonly string menuTextFormat;
				
				/// <summary>
				/// Fills the pattern's first argument with a description of the selection. More
				/// than one element gives the localized RENVONIX_SELECTION text, and a single
				/// element gives its adapter's text. A single space is used when the command is
				/// missing or unavailable, or when the element has no adapter. With the pattern
				/// Hide {0} and two elements selected, the item reads Hide followed by that
				/// localized text.
				/// </summary>
				public override void updateSelectionObserver(com.renvonix.utils.Selection selection, object argument)
				{
					string selectionText = " ";
					com.renvonix.utils.IAdapter selectedAdapter;
					if (adapter.getCommand() != null && adapter.getCommand().isAvailable())
					{
						if (selection.countSelectedElements() > 1)
						{
							selectionText = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SELECTION");
						}
						else
						{
							selectedAdapter = adapter.browser.getAdapterSelector().findAdapter(selection.getFirstSelectedElement());
							if (selectedAdapter != null)
							{
								selectionText = selectedAdapter.getText();
							}
						}
					}
					object[] formatArguments = new object[] { selectionText };
					adapter.getMenuItem().setText(java.text.MessageFormat.format(menuTextFormat, formatArguments));
				}
				
				public SelectionTextObserver(DrawingBrowser.SelectionTextMenuAdapter adapter, string menuTextFormat)
				{
					this.adapter = adapter;
					this.menuTextFormat = menuTextFormat;
				}
			}
		}
		
		/// <summary>
		/// Popup adapter whose text is the resource's context text. It has no shortcut, and its
		/// command comes from the browser's current command map.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(34)]
		private class DrawingPopupCommandAdapter : com.renvonix.ui.MenuCommandAdapter
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public DrawingPopupCommandAdapter(DrawingBrowser browser, string resourceID) : this(browser, resourceID, null)
			{
				this.browser = browser;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0)]
			public DrawingPopupCommandAdapter(DrawingBrowser browser, string resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
			{
				this.browser = browser;
				initialize(resourceID, subAdapters);
			}
			
			public override string getMenuText()
			{
				return getContextText();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override int getShortcut(string resourceID)
			{
				// Popup items always report shortcut 0, whatever resource is asked for.
				return 0;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4)]
			public override com.renvonix.ui.MenuCommand newCommand(string resourceID)
			{
				return browser.getCommandMap().getCommand(browser, resourceID);
			}
		}
		
		/// <summary>
		/// Carries the creation arguments to the pool thread and builds the browser there.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(42)]
		private class DrawingBrowserRunner : com.renvonix.ui.StandardBrowserRunner
		{
			private com.renvonix.drawing.client.DrawingContext context;
			private bool canEdit;
			private bool fromNew;
			private com.renvonix.admin.PublishingPolicy policy;
			
			public DrawingBrowserRunner(com.renvonix.app.ClientShell shell, com.renvonix.drawing.client.DrawingContext context, bool canEdit, bool fromNew, com.renvonix.admin.PublishingPolicy policy) : base(shell)
			{
				this.context = context;
				this.canEdit = canEdit;
				this.fromNew = fromNew;
				this.policy = policy;
			}
			
			public override com.renvonix.ui.StandardBrowser createBrowser()
			{
				// No editor plugin factory is passed, and the creation properties are built from
				// 200.
				com.renvonix.ui.StandardBrowser browser = new DrawingBrowser(context, null, canEdit, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
				DrawingCommandFactory.ModifySheetCommand modifySheetCommand;
				// For a new drawing the modify sheet command runs first. If it reports a
				// modification, a standard three-view command follows; otherwise the browser is
				// closed with saving turned off. The browser is returned in both cases.
				if (browser != null && fromNew)
				{
					modifySheetCommand = DrawingCommandFactory.newModifySheet((DrawingBrowser)(object)browser, shell.getCurrentBrowser());
					modifySheetCommand.execute();
					if (modifySheetCommand.hasModified())
					{
						DraftCommandFactory.newStandard3View((DrawingBrowser)(object)browser).execute();
					}
					else
					{
						browser.setTryToSave(false);
						browser.close(false);
					}
				}
				return browser;
			}
			
			public override void postCreateBrowser(com.renvonix.ui.StandardBrowser browser)
			{
				// After the base post-creation step, the context notes changes so that its
				// observers refresh the new window.
				base.postCreateBrowser(browser);
                context.noteChanges();
			}
		}
		
		/// <summary>
		/// Wraps a typed delegate bound to a named method. invoke calls it directly, while
		/// dynamicInvokeHelper copies the arguments into a fresh array for reflective invocation.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(50)]
		private sealed class UpdateContextViewerInvoker : com.ms.lang.Delegate
		{
			public UpdateContextViewerInvoker(object @object, string method) : base(@object, method, "()V")
			{
			}
			
			public void invoke(com.renvonix.engineering.ui.ContextViewer viewer, object argument)
			{
				((DrawingBrowser.UpdateContextViewerInvoker.Helper)(object)__sysDelegate).Invoke(viewer, argument);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Delegate createDelegateHelper(object @object, string method)
			{
				System.Type helperType = typeof(DrawingBrowser.UpdateContextViewerInvoker.Helper);
				// A null method name raises NullPointerException before CreateDelegate is reached.
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return System.Delegate.CreateDelegate(helperType, @object, method);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public override object dynamicInvokeHelper(object[] args)
			{
				// The copy has args.Length slots, but only slots 0 and 1 are filled, matching the
				// helper's two parameters.
				object[] invokeArgs = new object[args.Length];
				DrawingBrowser.UpdateContextViewerInvoker.Helper helper = (DrawingBrowser.UpdateContextViewerInvoker.Helper)(object)__sysDelegate;
				invokeArgs[0] = args[0];
				invokeArgs[1] = args[1];
				return helper.DynamicInvoke(invokeArgs);
			}
			
			[com.ms.vjsharp.cor.InnerAttribute]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32818)]
			internal delegate void Helper(com.renvonix.engineering.ui.ContextViewer viewer, object argument);
		}
		
		/// <summary>
		/// One-argument counterpart used to run reprojectViewsDefaultUpdate with a boxed boolean.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(50)]
		private sealed class DefaultUpdateDialogInvoker : com.ms.lang.Delegate
		{
			public DefaultUpdateDialogInvoker(object @object, string method) : base(@object, method, "()V")
			{
			}
			
			public void invoke(java.lang.Boolean showDefaultUpdateDialog)
			{
				((DrawingBrowser.DefaultUpdateDialogInvoker.Helper)(object)__sysDelegate).Invoke(showDefaultUpdateDialog);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Delegate createDelegateHelper(object @object, string method)
			{
				System.Type helperType = typeof(DrawingBrowser.DefaultUpdateDialogInvoker.Helper);
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return System.Delegate.CreateDelegate(helperType, @object, method);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public override object dynamicInvokeHelper(object[] args)
			{
				object[] invokeArgs = new object[args.Length];
				DrawingBrowser.DefaultUpdateDialogInvoker.Helper helper = (DrawingBrowser.DefaultUpdateDialogInvoker.Helper)(object)__sysDelegate;
				// Only the single Boolean argument is copied for reflective invocation.
				invokeArgs[0] = args[0];
				return helper.DynamicInvoke(invokeArgs);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32818)]
			[com.ms.vjsharp.cor.InnerAttribute]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			internal delegate void Helper(java.lang.Boolean showDefaultUpdateDialog);
		}
		
		/// <summary>
		/// One-argument invoker that carries a title string to the window's setTitle.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(50)]
		[com.ms.vjsharp.cor.InnerAttribute]
		private sealed class SetTitleInvoker : com.ms.lang.Delegate
		{
			public SetTitleInvoker(object @object, string method) : base(@object, method, "()V")
			{
			}
			
			public void invoke(string title)
			{
				((DrawingBrowser.SetTitleInvoker.Helper)(object)__sysDelegate).Invoke(title);
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override System.Delegate createDelegateHelper(object @object, string method)
			{
				System.Type helperType = typeof(DrawingBrowser.SetTitleInvoker.Helper);
				if (method == null)
				{
					throw new java.lang.NullPointerException();
				}
				return System.Delegate.CreateDelegate(helperType, @object, method);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32769)]
			public override object dynamicInvokeHelper(object[] args)
			{
				object[] invokeArgs = new object[args.Length];
				DrawingBrowser.SetTitleInvoker.Helper helper = (DrawingBrowser.SetTitleInvoker.Helper)(object)__sysDelegate;
				invokeArgs[0] = args[0];
				return helper.DynamicInvoke(invokeArgs);
			}
			
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.InnerAttribute]
			[com.ms.vjsharp.cor.JavaFlags(32818)]
			internal delegate void Helper(string title);
		}
		
		/// <summary>
		/// When drafting is in progress and the first selected element is a sheet other than the
		/// drafting listener's sheet, the sheet viewer returns to its default listener, so
		/// isSketching becomes false.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class SheetSelectionObserver : com.renvonix.utils.SelectionObserver
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			
			public override void updateSelectionObserver(com.renvonix.utils.Selection selection, object argument)
			{
				object firstSelected = selection.getFirstSelectedElement();
				if (browser.draftingListener != null && firstSelected is IDrawingSheet && browser.draftingListener.getSheet() != firstSelected)
				{
					browser.sheetViewer.activateDefaultListener();
				}
			}
			
			public SheetSelectionObserver(DrawingBrowser browser)
			{
				this.browser = browser;
			}
		}
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		public class DrawingUpdateObserver : com.renvonix.drawing.client.DrawingObserver
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			
			/// <summary>
			/// Central reaction to a drawing change: it walks the notes of an ObservationSummary,
			/// updating command maps and running reprojection and messages for each note type, and
			/// then refreshes the title and every context viewer.
			/// </summary>
			public override void updateDrawingObserver(com.renvonix.drawing.client.DrawingContext sender, object argument)
			{
				// These four steps run before the guarded note handling, so their exceptions are
				// not caught by it: check the editor plugin, alert change watchers, force the
				// drawing adapters and process save notes.
				browser.checkEditorPlugin();
                browser.getChangeAlerter().noteChanges();
				browser.adaptDrawing(sender.getDrawing());
				browser.processSaveNotes(argument);
				com.fenvovio.jgl.ForwardIterator noteIterator;
				com.renvonix.utils.ObservationNote note;
				int projectionMode;
				bool hasFHLViews;
				object changedObject;
				ISheetInhabitant changedInhabitant;
				object addedObject;
				ISheetInhabitant addedInhabitant;
				java.lang.Throwable throwable;
				com.fenvovio.jgl.ForwardIterator viewerIterator;
				com.renvonix.engineering.ui.ContextViewer viewer;
				com.ms.wfc.ui.Control viewerControl;
				try
				{
					// Arguments that are not an ObservationSummary skip the note loop and go
					// straight to the refresh below.
					if (argument is com.renvonix.utils.ObservationSummary)
					{
						noteIterator = ((com.renvonix.utils.ObservationSummary)argument).getAllNotes().start();
						while (!noteIterator.atEnd())
						{
							note = (com.renvonix.utils.ObservationNote)noteIterator.nextElement();
							// For a type 6 note whose adjective equals DESIGNLOAD, the context is
							// marked as having a design loaded and the command map is updated,
							// which moves checkCommandMap off the initial map.
							if (note.type == 6)
							{
								if (note.adjective.Equals(IDrawingSession.DESIGNLOAD))
								{
									sender.setHasDesignLoaded(true);
									browser.updateCommandMap();
								}
								// The projection checks and dialogs that follow run only outside
								// collaboration or for the baton holder, so participants without
								// the baton skip them.
								if (!sender.isCollaborating() || sender.isBatonHolder())
								{
									projectionMode = getContext().getDrawing().getViewProjectionMode();
									hasFHLViews = !browser.areAnyViewsWithFHLData(false).isEmpty();
									// With projection mode 0 or 2, unprojected views together with
									// an advanced render state of -1 produce a warning box. Other
									// modes skip this check.
									if (projectionMode == 0 || projectionMode == 2)
									{
										if (hasFHLViews && com.renvonix.utils.ApplicationContext.getAdvancedRenderState() == -1)
										{
											com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("FHL_HARDWARE_NOT_AVAILABLE"), com.renvonix.executive.locale.LString.getLocalizedString("FHL_HARDWARE_NOT_AVAILABLE_TITLE"), 0);
										}
									}
									// Views that chose default update take precedence. Editable
									// browsers run reprojectViewsDefaultUpdate(true), posted
									// asynchronously off the UI thread or invoked directly
									// otherwise. Only when no such view exists does a workspace
									// note trigger reprojection without the dialog.
									if (browser.areAnyViewsWithDefaultUpdate())
									{
										if (browser.getCanEdit())
										{
											if (browser.getInvokeRequired())
											{
												browser.invokeAsync(browser.defaultUpdateDialogInvoker, new object[] { new java.lang.Boolean(true) });
											}
											else
											{
												browser.invoke(browser.defaultUpdateDialogInvoker, new object[] { new java.lang.Boolean(true) });
											}
										}
									}
									else if (note.getObject() is IDrawingWorkspace)
									{
										// The silent reprojection runs only when unprojected views
										// exist or the projection mode is 0.
										if (!browser.areAnyViewsWithFHLData(false).isEmpty() || projectionMode == 0)
										{
											browser.invoke(browser.defaultUpdateDialogInvoker, new object[] { new java.lang.Boolean(false) });
										}
									}
									// Missing-configuration messages and failed constituents are
									// shown only when no view is markup only. The messages go
									// through the shell's display invoker, with this browser and
									// the collected pairs as arguments.
									if (!sender.getSession().areAnyViewsMarkupOnly())
									{
										browser.getAllMissingConfigsMessages();
										if (browser.allMissingConfigMessages != null && !browser.allMissingConfigMessages.isEmpty())
										{
											com.renvonix.app.ClientShell.DisplayMessagesInvoker displayMessagesInvoker = ((com.renvonix.app.ClientShell)(object)browser.getCommandShell()).displayMessagesInvoker;
											object[] displayArguments = new object[] { browser, browser.allMissingConfigMessages };
											browser.invoke(displayMessagesInvoker, displayArguments);
										}
										// Skipped while the view creation page is active.
										if (!browser.viewCreationPageActive)
										{
											((com.renvonix.app.ClientShell)(object)browser.getCommandShell()).showFailedDrawingConstituents(browser, true, true);
										}
									}
									// Finally, a separate warning is shown if any view is neither
									// projected nor up to date with its design.
									if (browser.areAnyUnProjectedFHLViews())
									{
										com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("FHL_OBSOLETE_INFORMATION"), com.renvonix.executive.locale.LString.getLocalizedString("FHL_OBSOLETE_INFORMATION_TITLE"), 0);
									}
								}
							}
							else if (note.type == 2)
							{
								// For a type 2 note on a sheet inhabitant that is markup only or
								// chose default update, the command map is updated, but only when
								// the session now has no markup-only views.
								changedObject = note.getObject();
								if (changedObject is ISheetInhabitant)
								{
									changedInhabitant = (ISheetInhabitant)changedObject;
									if (changedInhabitant.isMarkupOnly() || changedInhabitant.wasDefaultUpdateChosen())
									{
										if (!sender.getSession().areAnyViewsMarkupOnly())
										{
											browser.updateCommandMap();
										}
									}
								}
							}
							else if (note.type == 0)
							{
								// For a type 0 note, an added inhabitant with either flag updates
								// the command map unconditionally.
								addedObject = note.getObject();
								if (addedObject is ISheetInhabitant)
								{
									addedInhabitant = (ISheetInhabitant)addedObject;
									if (addedInhabitant.isMarkupOnly() || addedInhabitant.wasDefaultUpdateChosen())
									{
										browser.updateCommandMap();
									}
								}
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					// Any exception from note handling is wrapped, printed to standard output and
					// logged instead of propagating, so the title and viewer refresh below still
					// runs.
					throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex);
					java.lang.System.@out.println(new java.lang.StringBuffer().append("Exception in DrawingBrowser.updateDrawingObserver () - ").append(throwable.Message).ToString());
					com.renvonix.utils.ApplicationContext.logException(throwable);
				}
				// Off the UI thread with a window handle, the localized APP_TITLE_WITH_NAME title
				// and each viewer update are posted asynchronously, each viewer through its own
				// control. Otherwise, provided a drawing exists, the getTitleString title and the
				// viewer updates run directly on this thread.
				if (browser.getHandleCreated() && browser.getInvokeRequired())
				{
					object[] titleArguments = new object[] { com.renvonix.executive.locale.LString.getLocalizedString("APP_TITLE_WITH_NAME", browser.getAdapterSelector().getAdapter(sender.getDrawing())) };
					browser.invokeAsync(browser.setTitleInvoker, titleArguments);
					viewerIterator = browser.contextViewers.start();
					while (!viewerIterator.atEnd())
					{
						viewer = (com.renvonix.engineering.ui.ContextViewer)viewerIterator.nextElement();
						viewerControl = viewer.getControl();
						object[] viewerArguments = new object[] { viewer, argument };
						viewerControl.invokeAsync(browser.updateContextViewerInvoker, viewerArguments);
					}
				}
				else if (getContext().getDrawing() != null)
				{
					browser.setTitle(browser.getTitleString());
					viewerIterator = browser.contextViewers.start();
					while (!viewerIterator.atEnd())
					{
						viewer = (com.renvonix.engineering.ui.ContextViewer)viewerIterator.nextElement();
						browser.updateContextViewer(viewer, argument);
					}
				}
			}
			
			public DrawingUpdateObserver(DrawingBrowser browser, com.renvonix.drawing.client.DrawingContext drawingContext) : base(drawingContext)
			{
				this.browser = browser;
			}
		}
		
		/// <summary>
		/// Opens a callout for editing, and only when advanced drawings are enabled. It finds the
		/// selected annotation holder whose annotation equals the instance, prepares the mediator
		/// for modification, starts the callout listener and shows the callout page. Nothing
		/// happens if no selected holder matches.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class CalloutEditor : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.drawing.client.DrawingContext drawingContext;
			
			public virtual void execute(object instance, object argument)
			{
				if (!drawingContext.isAdvancedDrawingsEnabled())
				{
					return;
				}
				com.renvonix.drawing.client.CalloutAnnotationMediator mediator = drawingContext.getCalloutAnnotationMediator();
				com.fenvovio.jgl.Sequence selected = browser.getEngineeringContext().getCurrentSelectedElements();
				object element = null;
				com.fenvovio.jgl.ForwardIterator iterator = selected.start();
				while (!iterator.atEnd())
				{
					element = iterator.nextElement();
					if (element is com.renvonix.engineering.IAnnotationHolder && ((com.renvonix.engineering.IAnnotationHolder)element).getAnnotation().Equals(instance))
					{
                        mediator.setupForModification((com.renvonix.engineering.IAnnotationHolder)element);
						browser.activateCalloutListener(mediator);
						CalloutAnnotationPage.show(browser);
						break;
					}
				}
			}
			
			public CalloutEditor(DrawingBrowser browser, com.renvonix.drawing.client.DrawingContext drawingContext)
			{
				this.browser = browser;
				this.drawingContext = drawingContext;
			}
		}
		
		/// <summary>
		/// Opens a broken view annotation for editing. The instance itself is used, with no search
		/// of the selection, and the work is wrapped in a wait cursor and a one-step busy progress.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class BrokenViewEditor : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingBrowser browser;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.drawing.client.DrawingContext drawingContext;
			
			public virtual void execute(object instance, object argument)
			{
				if (!drawingContext.isAdvancedDrawingsEnabled())
				{
					return;
				}
				com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
				com.renvonix.utils.IBusyBodyContextObject busyBody = browser.getBusyBodyContextObject();
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
				com.renvonix.utils.BusyBodyManager.start(busyBody, 1L);
				com.renvonix.utils.BusyBodyManager.setProgressText(busyBody, com.renvonix.executive.locale.LString.getLocalizedString("LOADING_BODIES"));
				com.renvonix.drawing.client.BrokenViewMediator mediator = drawingContext.getBrokenViewMediator();
				mediator.setupForModification((BrokenViewAnnotation)instance);
				browser.activateBrokenViewListener(mediator);
				BrokenViewPage.show(browser);
				// Consuming the single step and then stopping closes the progress before the
				// previous cursor is restored.
				com.renvonix.utils.BusyBodyManager.consume(busyBody);
				com.renvonix.utils.BusyBodyManager.stop(busyBody);
                browser.setCursor(previousCursor);
			}
			
			public BrokenViewEditor(DrawingBrowser browser, com.renvonix.drawing.client.DrawingContext drawingContext)
			{
				this.browser = browser;
				this.drawingContext = drawingContext;
			}
		}
		
		/// <summary>
		/// Opens a detail view annotation for editing. Observation is started on the session before
		/// the search and stopped after it, whether or not a holder matched.
		/// </summary>
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class DetailViewEditor : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingBrowser browser;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.drawing.client.DrawingContext drawingContext;
			
			public virtual void execute(object instance, object argument)
			{
				if (!drawingContext.isAdvancedDrawingsEnabled())
				{
					return;
				}
				com.fenvovio.jgl.Sequence selected = browser.getEngineeringContext().getCurrentSelectedElements();
				object element = null;
                browser.getContext().getSession().startObserving();
				com.fenvovio.jgl.ForwardIterator iterator = selected.start();
				while (!iterator.atEnd())
				{
					element = iterator.nextElement();
					if (element is com.renvonix.engineering.IAnnotationHolder && ((com.renvonix.engineering.IAnnotationHolder)element).getAnnotation().Equals(instance))
					{
						IDrawingSession session = browser.getContext().getSession();
						IDrawingSheet activeSheet = browser.getActiveSheetViewer().getActiveSheet();
						IDrawingView view = (IDrawingView)(object)((com.renvonix.engineering.IAnnotationHolder)element).getOwner();
						// A new drafting session is created for the holder on the active sheet and
						// placed in its own drafting context, which the detail listener then edits
						// through.
						IDraftingSession draftingSession = session.newDraftingSessionForAnnotation((com.renvonix.engineering.IAnnotationHolder)element, activeSheet);
						com.renvonix.drawing.client.DraftingContext draftingContext = new com.renvonix.drawing.client.DraftingContext(browser.getContext());
						draftingContext.setAnnotationEditingSession(draftingSession);
						com.renvonix.drawing.client.DetailViewAnnotationMediator mediator = browser.getContext().getDetailViewAnnotationMediator();
						mediator.setupForModification((com.renvonix.engineering.IAnnotationHolder)element, view);
						browser.activateDetailViewAnnotationListener(draftingContext, view);
						DetailViewAnnotationPage.show(browser);
						break;
					}
				}
                browser.getContext().getSession().stopObserving();
			}
			
			public DetailViewEditor(DrawingBrowser browser, com.renvonix.drawing.client.DrawingContext drawingContext)
			{
				this.browser = browser;
				this.drawingContext = drawingContext;
			}
		}
		
		/// <summary>
		/// Same steps as the detail editor, but for partial views, and wrapped in a wait cursor and
		/// a one-step busy progress instead of session observation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class PartialViewEditor : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.drawing.client.DrawingContext drawingContext;
			
			public virtual void execute(object instance, object argument)
			{
				if (!drawingContext.isAdvancedDrawingsEnabled())
				{
					return;
				}
				com.fenvovio.jgl.Sequence selected = browser.getEngineeringContext().getCurrentSelectedElements();
				object element = null;
				com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
				com.renvonix.utils.IBusyBodyContextObject busyBody = browser.getBusyBodyContextObject();
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
				com.renvonix.utils.BusyBodyManager.start(busyBody, 1L);
				com.renvonix.utils.BusyBodyManager.setProgressText(busyBody, com.renvonix.executive.locale.LString.getLocalizedString("LOADING_BODIES"));
				com.fenvovio.jgl.ForwardIterator iterator = selected.start();
				while (!iterator.atEnd())
				{
					element = iterator.nextElement();
					if (element is com.renvonix.engineering.IAnnotationHolder && ((com.renvonix.engineering.IAnnotationHolder)element).getAnnotation().Equals(instance))
					{
						IDrawingSession session = browser.getContext().getSession();
						IDrawingSheet activeSheet = browser.getActiveSheetViewer().getActiveSheet();
						IDrawingView view = (IDrawingView)(object)((com.renvonix.engineering.IAnnotationHolder)element).getOwner();
						IDraftingSession draftingSession = session.newDraftingSessionForAnnotation((com.renvonix.engineering.IAnnotationHolder)element, activeSheet);
						com.renvonix.drawing.client.DraftingContext draftingContext = new com.renvonix.drawing.client.DraftingContext(browser.getContext());
						draftingContext.setAnnotationEditingSession(draftingSession);
						com.renvonix.drawing.client.PartialViewAnnotationMediator mediator = browser.getContext().getPartialViewAnnotationMediator();
						mediator.setupForModification((com.renvonix.engineering.IAnnotationHolder)element, view);
						browser.activatePartialViewAnnotationListener(draftingContext, view);
						PartialViewAnnotationPage.show(browser);
						break;
					}
				}
				com.renvonix.utils.BusyBodyManager.consume(busyBody);
				com.renvonix.utils.BusyBodyManager.stop(busyBody);
                browser.setCursor(previousCursor);
			}
			
			public PartialViewEditor(DrawingBrowser browser, com.renvonix.drawing.client.DrawingContext drawingContext)
			{
				this.browser = browser;
				this.drawingContext = drawingContext;
			}
		}
		
		/// <summary>
		/// Same steps as the detail editor, but for section annotations, with session observation
		/// around the search.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class SectionViewEditor : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.drawing.client.DrawingContext drawingContext;
			
			public virtual void execute(object instance, object argument)
			{
				if (!drawingContext.isAdvancedDrawingsEnabled())
				{
					return;
				}
				com.fenvovio.jgl.Sequence selected = browser.getEngineeringContext().getCurrentSelectedElements();
				object element = null;
                browser.getContext().getSession().startObserving();
				com.fenvovio.jgl.ForwardIterator iterator = selected.start();
				while (!iterator.atEnd())
				{
					element = iterator.nextElement();
					if (element is com.renvonix.engineering.IAnnotationHolder && ((com.renvonix.engineering.IAnnotationHolder)element).getAnnotation().Equals(instance))
					{
						IDrawingSession session = browser.getContext().getSession();
						IDrawingSheet activeSheet = browser.getActiveSheetViewer().getActiveSheet();
						IDrawingView view = (IDrawingView)(object)((com.renvonix.engineering.IAnnotationHolder)element).getOwner();
						IDraftingSession draftingSession = session.newDraftingSessionForAnnotation((com.renvonix.engineering.IAnnotationHolder)element, activeSheet);
						com.renvonix.drawing.client.DraftingContext draftingContext = new com.renvonix.drawing.client.DraftingContext(browser.getContext());
						draftingContext.setAnnotationEditingSession(draftingSession);
						com.renvonix.drawing.client.SectionViewAnnotationMediator mediator = browser.getContext().getSectionViewAnnotationMediator();
						mediator.setupForModification((com.renvonix.engineering.IAnnotationHolder)element, view);
						browser.activateSectionViewAnnotationListener(draftingContext, view);
						SectionViewAnnotationPage.show(browser);
						break;
					}
				}
                browser.getContext().getSession().stopObserving();
			}
			
			public SectionViewEditor(DrawingBrowser browser, com.renvonix.drawing.client.DrawingContext drawingContext)
			{
				this.browser = browser;
				this.drawingContext = drawingContext;
			}
		}
		
		/// <summary>
		/// Opens an external thread callout for editing. There is no advanced-drawings check, and
		/// the selection is read from the drawing context. The datum listener is started through
		/// activateAnnotationPlugin, which resets the viewer first.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class ExternalThreadCalloutEditor : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			
			public virtual void execute(object instance, object argument)
			{
				com.renvonix.drawing.client.ExternalThreadCalloutMediator mediator = browser.getContext().getExternalThreadCalloutMediator();
				com.fenvovio.jgl.Sequence selected = browser.getContext().getCurrentSelectedElements();
				com.fenvovio.jgl.ForwardIterator iterator = selected.start();
				while (!iterator.atEnd())
				{
					object element = iterator.nextElement();
					if (element is com.renvonix.engineering.IAnnotationHolder && ((com.renvonix.engineering.IAnnotationHolder)element).getAnnotation().Equals(instance))
					{
						com.renvonix.engineering.Annotation annotation = ((com.renvonix.engineering.IAnnotationHolder)element).getAnnotation();
                        mediator.setupForModification((com.renvonix.engineering.IAnnotationHolder)element);
						browser.activateAnnotationPlugin(mediator);
						ExternalThreadCalloutPage.show(browser);
						break;
					}
				}
			}
			
			public ExternalThreadCalloutEditor(DrawingBrowser browser)
			{
				this.browser = browser;
			}
		}
		
		/// <summary>
		/// Casts the instance to an annotation holder, takes its annotation, and hands editing to
		/// the drawing context only when the context can edit that annotation.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class AnnotationHolderEditor : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingBrowser browser;
			[com.ms.vjsharp.cor.JavaFlags(16)]
			public readonly com.renvonix.drawing.client.DrawingContext drawingContext;
			
			public virtual void execute(object instance, object argument)
			{
				com.renvonix.engineering.Annotation annotation = ((com.renvonix.engineering.IAnnotationHolder)instance).getAnnotation();
				if (drawingContext.canEditObject(annotation))
				{
                    drawingContext.editObject(annotation, true);
				}
			}
			
			public AnnotationHolderEditor(DrawingBrowser browser, com.renvonix.drawing.client.DrawingContext drawingContext)
			{
				this.browser = browser;
				this.drawingContext = drawingContext;
			}
		}
		
		/// <summary>
		/// Ignores the instance and argument; every call runs the BOM table edit command for this
		/// browser.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class BOMViewEditor : com.renvonix.utils.IRouteConnector
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private DrawingBrowser browser;
			
			public virtual void execute(object instance, object argument)
			{
				DrawingCommandFactory.newBOMEditTable(browser).execute();
			}
			
			public BOMViewEditor(DrawingBrowser browser)
			{
				this.browser = browser;
			}
		}
		
		/// <summary>
		/// Same behaviour as BOMViewEditor, registered for BOM tables.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
		public class BOMTableEditor : com.renvonix.utils.IRouteConnector
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			
			public virtual void execute(object instance, object argument)
			{
				DrawingCommandFactory.newBOMEditTable(browser).execute();
			}
			
			public BOMTableEditor(DrawingBrowser browser)
			{
				this.browser = browser;
			}
		}
		
		/// <summary>
		/// Registered under MODIFY_SELECTION in buildAll. It turns a resource id into a menu
		/// adapter whose text tracks the selection.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		public class ModifySelectionAdapterFactory : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;

			public virtual object execute(object argument)
			{
				return new DrawingBrowser.SelectionTextMenuAdapter(browser, (string)argument);
			}
			
			public ModifySelectionAdapterFactory(DrawingBrowser browser)
			{
				this.browser = browser;
			}
		}
		
		/// <summary>
		/// Registered under HIDE_SELECTION and builds the same selection-tracking adapter as the
		/// modify factory.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class HideSelectionAdapterFactory : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			
			public virtual object execute(object argument)
			{
				return new DrawingBrowser.SelectionTextMenuAdapter(browser, (string)argument);
			}
			
			public HideSelectionAdapterFactory(DrawingBrowser browser)
			{
				this.browser = browser;
			}
		}
		
		/// <summary>
		/// Registered under LOADED_ADDONS. It builds the drawing variant of the loaded add-on menu
		/// for this browser and its context.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.InnerAttribute]
		public class LoadedAddOnsAdapterFactory : com.fenvovio.jgl.UnaryFunction
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			private DrawingBrowser browser;
			
			public virtual object execute(object argument)
			{
				return new DrawingBrowser.LoadedAddOnsAdapterFactory.DrawingLoadedAddOnMenuAdapter(this, browser, browser.getContext(), (string)argument);
			}
			
			public LoadedAddOnsAdapterFactory(DrawingBrowser browser)
			{
				this.browser = browser;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(32)]
			[com.ms.vjsharp.cor.InnerAttribute]
			public class DrawingLoadedAddOnMenuAdapter : com.renvonix.addon.app.LoadedAddOnMenuAdapter
			{
				[com.ms.vjsharp.cor.JavaFlags(32770)]
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
				private DrawingBrowser.LoadedAddOnsAdapterFactory factory;

				[com.ms.vjsharp.cor.JavaFlags(4)]
				public override bool mustShowAddOn(com.renvonix.addon.client.AddOn addOn)
				{
					// Limits the loaded add-on menu to add-ons that report they are shown in
					// drawings.
					return addOn.showInDrawing();
				}
				
				public DrawingLoadedAddOnMenuAdapter(DrawingBrowser.LoadedAddOnsAdapterFactory factory, com.renvonix.ui.StandardBrowser browser, com.renvonix.engineering.client.EngineeringContext engineeringContext, string resourceID) : base(browser, engineeringContext, resourceID)
				{
					this.factory = factory;
				}
			}
		}
	}
}
