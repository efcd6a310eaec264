/*
 * Provides the window behaviour shared by engineering browsers. It builds menus, popups, shortcuts
 * and toolbars from the active EditorPlugin, picks the edit or view command map, keeps the
 * coordinates and degrees-of-freedom status bar panels, and decides whether autosave may run. The
 * constructor registers an AutosavePermitPredicate with the context's autosave context.
 * onCreateControl builds the status panels, and onCreateHandle installs the plugin through
 * checkEditorPlugin and links session progress to the status bar. Nested connectors take an
 * annotation being edited, find its selected holder, and open the matching mediator and page.
 */
using System;
using System.Resources;
using com.renvonix.tutorial.ui;
using com.ms.com;
using com.ms.dll;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.util;
using com.fenvovio.jgl;
using com.renvonix.admin;
using com.renvonix.app;
using com.renvonix.client;
using com.renvonix.collaboration;
using com.renvonix.collaboration.ui;
using com.renvonix.drawing;
using com.renvonix.drawing.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.server;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using java.lang;
using java.util;
using MenuCommandAdapter = com.renvonix.ui.MenuCommandAdapter;
using StatusBarPanel = com.renvonix.ui.StatusBarPanel;

namespace com.renvonix.engineering.app
{
	/// <summary>
	/// The root class for the CanvasClient and ExplorerClient
	/// </summary>
  [JavaInterfaces("2;com/renvonix/engineering/ui/IEngineeringWorkspaceEditor;com/renvonix/ui/IMenuBuilder;")] 
  public abstract class EngineeringBrowser : CollaborationBrowser, IEngineeringWorkspaceEditor, com.renvonix.ui.IMenuBuilder
	{
		/// <summary>
		/// Key string for the measurement tool's channel property; with the two keys below it, it
		/// is a public constant that this class itself never reads.
		/// </summary>
		[JavaFlags(28)] 
		public const String CHANNEL_PROPERTY_MEASUREMENT_TOOL = "MeasurementToolState"; //$NON-NLS-1$
		[JavaFlags(28)] 
		public const String CHANNEL_PROPERTY_INTERFERENCE_TOOL = "InterferenceToolState"; //$NON-NLS-1$
		[JavaFlags(28)] 
		public const String CHANNEL_PROPERTY_CURRENT_ACTION = "CurrentAction";

		/// <summary>
		/// Loaded once when the class initializes and shared by every instance; getToolbarIcons
		/// returns this same list.
		/// </summary>
		private static ImageList icons = com.renvonix.executive.locale.LImageList.getLocalizedImageList("DESIGN_ICONS");
		/// <summary>The HTML help notice that a page has been navigated to (HHN_FIRST, -860).</summary>
		private const int HHN_NAVCOMPLETE = -860;
		/// <summary>
		/// Computed once at class load; onCreateControl and setEditorPlugin use it to choose where
		/// toolbars get rebuilt.
		/// </summary>
		private static readonly bool isXPOrLater = getIsXPOrLater();

		/// <summary>True on Windows XP (NT 5.1) or later.</summary>
		private static bool getIsXPOrLater()
		{
			com.ms.win32.OSVERSIONINFO version = new com.ms.win32.OSVERSIONINFO();
			com.ms.win32.Kernel32.GetVersionEx(version);
			// Example: version 5.0 gives false, 5.1 gives true, and 6.0 gives true because the
			// major version alone is above 5.
			return version.dwMajorVersion > 5 || (version.dwMajorVersion == 5 && version.dwMinorVersion >= 1);
		}

		/// <summary>
		/// The DOF panel sits at status bar position 1 and is 120 units wide before onCreateControl
		/// scales it for screen resolution.
		/// </summary>
		private const String DOF_PANEL_ID = "DOF_PANEL";     //$NON-NLS-1$
		private const int DOF_PANEL_INDEX = 1;
		private const int DOF_PANEL_WIDTH = 120;

		/// <summary>
		/// The coordinates panel sits at position 2 and is 110 units wide before scaling;
		/// setStatusLocationText widens it by 120 in XYZ sketching.
		/// </summary>
		private const String COORDINATES_PANEL_ID = "COORDINATES_PANEL";  //$NON-NLS-1$
		private const int COORDINATES_PANEL_INDEX = 2;
		private const int COORDINATES_PANEL_WIDTH = 110;

		/// <summary>
		/// C# runs field initializers before the base constructor, so the profile is read then and
		/// never refreshed; getUserProfile returns this reference.
		/// </summary>
		private Profile userProfile = ClientContext.getSingleton().getUserProfile();
		/// <summary>
		/// Same context handed to the base constructor. Autosave registration, closing,
		/// collaboration target and progress mapping use this field, while most other methods call
		/// the abstract getEngineeringContext.
		/// </summary>
		readonly EngineeringContext context;
		/// <summary>
		/// Status bar progress item created in onCreateHandle; mapSessionProgress binds the
		/// session's busy-body key to it when no temporary context is set.
		/// </summary>
		private StatusBarProgress busyBodyItem;
		/// <summary>
		/// Key found by mapSessionProgress and returned by getBusyBodyContextObject; it stays null
		/// until a session supplies one, and dispose removes it from BusyBodyManager.
		/// </summary>
		private IBusyBodyContextObject busyBodyKey;
		/// <summary>
		/// Built in the constructor from the context; the two channel selection methods only
		/// delegate to it.
		/// </summary>
		private readonly ChannelSelectionRouter channelSelectionRouter;
		/// <summary>
		/// Created in onCreateControl. The text, width and panel methods below dereference these
		/// without checks, so they need that method to have run.
		/// </summary>
		private StatusBarItem panelItemForCoordinates, panelItemForDOF;
		private StatusBarPanel coordinatesPanel, dofPanel;
		/// <summary>
		/// Non-null only between showPointPage(true) and showPointPage(false); the point page
		/// setters do nothing while it is null.
		/// </summary>
		private PointPage pointPage;
		/// <summary>
		/// When false, the matching status text setter writes an empty string in place of the text
		/// it was given.
		/// </summary>
		private bool showLocationText = true, showDOFText = true;
		/// <summary>
		/// Maps a command ID to a UnaryFunction that builds its MenuCommandAdapter. wrapCommands
		/// checks it before falling back to createMenuCommandAdapter. It starts empty, and callers
		/// fill it through getAdapterMap.
		/// </summary>
		private com.fenvovio.jgl.HashMap adapterMap = new com.fenvovio.jgl.HashMap();
		/// <summary>
		/// Null until setEditorPlugin first runs. canEdit, canMarkupOnly, checkCommandMap,
		/// getProfilePrototype and onCreateControl dereference it with no null check.
		/// </summary>
		private EditorPlugin currentPlugin = null;
		private EditorPluginFactory editorPluginFactory;
		/// <summary>
		/// Edit flag used outside collaboration to choose the edit map. It comes from canEdit in
		/// the constructor and changes only through setCanEdit.
		/// </summary>
		private bool editable = false;
		
		// Remember what dialogs are currently open - for autosaving purposes

		private Sequence CurrentlyOpenDialogs = new com.fenvovio.jgl.Array();

		// Only for for use by the autosave code callback.  Determines if currently open dialogs should allow
		// an autosave.  This code might be wrong - currently we are assuming 'true' unless one of the checks stops it.
		// If a dialog is open and stays open forever, then the code would always block autosave!

		private readonly UnaryPredicate canAutosaveCallback;

    /// <summary>
    /// Each concrete browser supplies these. Template methods here, such as getPrimitiveCount,
    /// setEditorPlugin and the annotation connectors, call them.
    /// </summary>
    public abstract bool allowTextColor();
    public abstract EngineeringContext getEngineeringContext();
    public abstract BlockDefinitionContext getBlockDefinitionContext();
    public abstract BlockListener getBlockListener();
    public abstract IAdapter getTarget(AnnotationMediator mediator);
    public abstract bool isRequired();
    public abstract bool isSketching();
    public abstract bool isSketchingXYZ();
    public abstract void setSketchPlugin(ISketchPlugin plugin, bool queryEdit);
    [JavaFlags(1028)] 
    public abstract void activateAnnotationPlugin(AnnotationMediator annotationMediator);
    [JavaFlags(1028)]
    public abstract bool allowAnnotation();

    public abstract void addViewer(ContextViewer viewer);
    [JavaFlags(1028)] 
    public abstract com.renvonix.ui.MenuCommandAdapter createMenuCommandAdapter(String resourceID);
    [JavaFlags(1028)]
    public abstract com.renvonix.ui.MenuCommandAdapter createMenuCommandAdapter(String resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters);
    
    [JavaFlags(1028)]
    public abstract com.renvonix.ui.MenuCommandAdapter createPopupCommandAdapter(String resourceID);
    [JavaFlags(1028)]
    public abstract com.renvonix.ui.MenuCommandAdapter createPopupCommandAdapter(String resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters);
    
    /// <summary>
    /// getPrimitiveCount and getPrimitiveXYZCount choose among these four counts according to
    /// isSketching and isSketchingXYZ.
    /// </summary>
    [JavaFlags(1028)] 
    public abstract int getNonSketchingPrimitiveCount();
    [JavaFlags(1028)] 
    public abstract int getSketchingPrimitiveCount();
    [JavaFlags(1028)] 
    public abstract int getSketchingXYZPrimitiveCount();
    [JavaFlags(1028)] 
    public abstract int getNonSketchingXYZPrimitiveCount();
    [JavaFlags(1028)] 
    public abstract int getSketchingTextCount();
    [JavaFlags(1028)] 
    public abstract ContextViewer getViewer();
    [JavaFlags(1028)] 
    public abstract bool isNewAdvancedPickAvailable();
    [JavaFlags(1028)]
    public abstract void pickObjectExtended();
    [JavaFlags(1028)] 
    public abstract void setCurrentCanvasPopup(PopupMenu popupMenu);
    public abstract IEngineeringSession getParameterSession();
    /// <summary>
    /// The standard browser's command shell is cast to ClientShell in onActivate, processSaveNotes
    /// and the autosave predicate, so it must be one.
    /// </summary>
    public abstract override StandardBrowser getStandardBrowser();


    /// <summary>
    /// Stores the plugin factory and edit flag, then registers the autosave predicate. From that
    /// point the autosave context can query this browser, even before a window handle or plugin
    /// exists.
    /// </summary>
    public EngineeringBrowser(EngineeringContext context, AdapterSelector selector, Control primaryControl, Control[] contents, StandardBrowser.CreationProperties creationProps, EditorPluginFactory editorPluginFactory, bool canEdit) : base(context, selector, primaryControl, contents, creationProps)
		{
			// The predicate holds this browser so it can fall back to it when the shell has no
			// current engineering browser.
			canAutosaveCallback = new AutosavePermitPredicate(this);
			this.editorPluginFactory = editorPluginFactory;
			editable = canEdit;

			this.context = context;
			context.getAutosaveContext().addAutosavePermitCallBacks(canAutosaveCallback);
			channelSelectionRouter = new ChannelSelectionRouter(context);
		}

		/// <summary>
		/// Returns true for any parameter, null included, unless an override decides otherwise.
		/// </summary>
		public virtual bool canViewParameter(IParameter parameterToCheck)
		{
			bool isOk = true;

			return isOk;
		}

		public virtual bool checkPrimitiveCountToEnableDimensioning()
		{
// ReSharper disable ConditionIsAlwaysTrueOrFalse
			// This always returns true in CanvasClient but returns either true or false in ExplorerClient
			bool mayContinue = true;
// ReSharper restore ConditionIsAlwaysTrueOrFalse

			return mayContinue;
		}

		/// <summary>
		/// Removes the busy-body key before base disposal. If mapSessionProgress never found a key,
		/// the field is null and nothing is removed.
		/// </summary>
		public override void dispose()
		{
			if (busyBodyKey != null)
			{
				BusyBodyManager.remove(busyBodyKey);
			}

			base.dispose();
		}

		/// <summary>
		/// Called by the DesktopLongTaskExecutor
		/// </summary>
		/// <returns></returns>
		public override IBusyBodyContextObject getBusyBodyContextObject()
		{
			return busyBodyKey;
		}

		/// <summary>
		/// Null when the context has no engineering session yet; otherwise the session's root
		/// session.
		/// </summary>
		public override IReplicatingSession getCollaborationTarget()
		{
			IEngineeringSession session = context.getEngineeringSession();

			return session == null ? null : session.getRootSession();
		}

		/// <summary>
		/// Empty by default, so both hint strings are ignored unless an override uses them.
		/// </summary>
		public virtual void setRolloverHints(String CursorText, String StatusText)
		{
		}

		/// <summary>
		/// Reports the stored edit flag. canEdit() instead asks whether the active command map is
		/// the edit map, and during collaboration the two can differ.
		/// </summary>
		public virtual bool getCanEdit()
		{
			return editable;
		}

		public virtual EditorPlugin getCurrentPlugin()
		{
			return currentPlugin;
		}

		/// <summary>
		/// Default result is a single space.
		/// </summary>
		public virtual String getFileName()
		{
			String name = " ";

			return name;
		}


		public virtual bool isSelectingSketchPlane()
		{
			bool selecting = false;

			return selecting;
		}

		/// <summary>
		/// The command runs with a null argument; the browser passes nothing to it.
		/// </summary>
		public virtual void executeSketchCommand(SketchCommand command)
		{
			command.execute(null);
		}

		/// <summary>
		/// Wraps the clipboard object in a SketchPastePlugin and installs it with queryEdit set to
		/// true.
		/// </summary>
		public virtual void activateSketchPastePlugin(IBlockClipboardWorkspace clipBoardObject)
		{
			setSketchPlugin(new SketchPastePlugin(clipBoardObject), true);
		}

		public virtual bool allowHorizontalTextDimensionsOnly()
		{
			bool horizontalOnly = false;

			return horizontalOnly;
		}

		/// <summary>
		/// Turns each entry into a popup adapter at the same index. A null stays null, a String
		/// becomes one command, and a NameValuePair becomes a submenu named by the pair whose value
		/// must be an Object[] handled by wrapPopupCommands. Entries of any other type also leave
		/// null. Example: {"Copy", null, pair("View", {"Top", "Side"})} gives a Copy item, an empty
		/// slot, and a View submenu with two items.
		/// </summary>
		public virtual PopupMenu buildCanvasPopupMenu(Object[] menuItems)
		{
			MenuCommandAdapter[] commandAdapters = new MenuCommandAdapter[menuItems.Length];

			for (int i = 0; i < menuItems.Length; i++)
			{
				if (menuItems[i] == null)
				{
					commandAdapters[i] = null;
				}
				else if (menuItems[i] is String)
				{
					commandAdapters[i] = createPopupCommandAdapter((String)menuItems[i]);
				}
				else if (menuItems[i] is NameValuePair)
				{
					NameValuePair pair = (NameValuePair)menuItems[i];
					commandAdapters[i] = createPopupCommandAdapter(pair.getName(), wrapPopupCommands((Object[]) pair.getValue()));
				}
			}

			return new PopupMenu(commandAdapters);
		}

		/// <summary>
		/// Builds one PopupMenu.Connector per pair from the pair's value, which must be an
		/// Object[]; the pair names are not used here. Entries are handled as in
		/// buildCanvasPopupMenu.
		/// </summary>
		public virtual PopupMenu.Connector[] buildConnectors(NameValuePair[] pairs)
		{
			var connectors = new PopupMenu.Connector[pairs.Length];

			for (int i = 0; i < pairs.Length; i++)
			{
				Object[] items = (Object[]) pairs[i].getValue();
				var menus = new MenuCommandAdapter[items.Length];

				for (int j = 0; j < items.Length; j++)
				{
					if (items[j] != null)
					{
						if (items[j] is String)
						{
							menus[j] = createPopupCommandAdapter((String)items[j]);
						}
						else if (items[j] is NameValuePair)
						{
							NameValuePair pair = (NameValuePair)items[j];
							menus[j] = createPopupCommandAdapter(pair.getName(), wrapPopupCommands((Object[]) pair.getValue()));
						}
					}
					else
					{
						menus[j] = null;
					}
				}

				connectors[i] = new PopupMenu.Connector(menus);
			}

			return connectors;
		}

		/// <summary>
		/// Only NameValuePair entries produce top-level menus. Their contents go through
		/// wrapCommands, so plain IDs can come from adapterMap. Other entries leave null slots of
		/// the same length.
		/// </summary>
		public virtual MenuCommandAdapter[] buildMenus(Object[] nameValuePairs)
		{
			var adapters = new MenuCommandAdapter[nameValuePairs.Length];

			for (int i = 0; i < nameValuePairs.Length; i++)
			{
				if (nameValuePairs[i] is NameValuePair)
				{
					NameValuePair pair = (NameValuePair)nameValuePairs[i];
					adapters[i] = createMenuCommandAdapter(pair.getName(), wrapCommands((Object[]) pair.getValue()));
				}
			}

			return adapters;
		}

		/// <summary>
		/// Dereferences currentPlugin, so it throws a NullReferenceException if called before any
		/// editor plugin has been set.
		/// </summary>
		public virtual bool canEdit()
		{
			bool edit = currentPlugin.isEditCommandMap(getCommandMap());

			return edit;
		}

		public virtual bool canMarkupOnly()
		{
			bool markup = currentPlugin.isMarkupCommandMap(getCommandMap());

			return markup;
		}

		public override StandardChangeAlerter getChangeAlerter()
		{
			StandardChangeAlerter alerter = getEngineeringContext().getChangeAlerter();

			return alerter;
		}

		/// <summary>
		/// Null by default.
		/// </summary>
		public virtual ColorScheme getColorScheme()
		{
			ColorScheme scheme = null;

			return scheme;
		}

		/// <summary>
		/// Null when there is no viewer; otherwise the viewer's current listener, which may itself
		/// be null.
		/// </summary>
		public virtual GeometryListener getCurrentListener()
		{
			ContextViewer viewer = getViewer();
			return viewer == null ? null : viewer.getCurrentListener();
		}

		public override StandardEditAlerter getEditAlerter()
		{
			StandardEditAlerter alerter = getEngineeringContext().getEditAlerter();
			
			return alerter;
		}

		/// <summary>
		/// Example: while isSketching() is true the sketching count is returned, otherwise the
		/// non-sketching count.
		/// </summary>
		public virtual int getPrimitiveCount()
		{
			int count = isSketching() ? getSketchingPrimitiveCount() : getNonSketchingPrimitiveCount();

			return count;
		}

		public virtual int getPrimitiveXYZCount()
		{
			int count = isSketchingXYZ() ? getSketchingXYZPrimitiveCount() : getNonSketchingXYZPrimitiveCount();

			return count;
		}

		public override ImageList getToolbarIcons()
		{
			return icons;
		}

		/// <summary>
		/// Appends TOOLBARS and a backslash to the plugin's profile key prefix, so a prefix P gives
		/// P + "TOOLBARS\". Null when no plugin is set.
		/// </summary>
		public override String getToolbarProfilePrefix()
		{
			return currentPlugin == null ? null : currentPlugin.getProfileKeyPrefix() + "TOOLBARS" + '\\';
		}

		/// <summary>
		/// Same prefix with FEATURES and no trailing backslash.
		/// </summary>
		public override String getFeaturesProfilePrefix()
		{
			return currentPlugin == null ? null : currentPlugin.getProfileKeyPrefix() + "FEATURES";
		}

		/// <summary>
		/// True only when the DOF item's text is non-null and non-empty. It needs the item created
		/// in onCreateControl.
		/// </summary>
		public virtual bool hasSetStatusDOFText()
		{
			String dofText = panelItemForDOF.getText();
			return (dofText != null) ? (dofText.Length==0 ? false : true) : false;
		}

		/// <summary>
		/// Puts the panel built in onCreateControl at COORDINATES_PANEL_INDEX. The same object
		/// stays referenced in the field, so it can be removed and inserted again.
		/// </summary>
		public virtual void insertCoordinatesTextPanel()
		{
			getStatusBar().insertPanel(COORDINATES_PANEL_INDEX, coordinatesPanel);
		}

		public virtual void insertDOFTextPanel()
		{
			getStatusBar().insertPanel(DOF_PANEL_INDEX, dofPanel);
		}

		/// <summary>
		/// Sub-mode means sketching and nothing else here.
		/// </summary>
		public virtual bool isInSubMode()
		{
			bool sketching = isSketching();

			return sketching;
		}

		public virtual bool isSketchPluginAvailable(Class pluginClass)
		{
// ReSharper disable ConditionIsAlwaysTrueOrFalse
			bool available = true;
// ReSharper restore ConditionIsAlwaysTrueOrFalse

			return available;
		}

		/// <summary>
		/// Needs both a live page reference and a visible page. A page hidden without
		/// showPointPage(false) counts as not showing.
		/// </summary>
		public virtual bool isPointPageShowing()
		{
			return pointPage != null && pointPage.getVisible();
		}

		/// <summary>
		/// After base activation, makes this browser the shell's current engineering browser. The
		/// autosave predicate and processSaveNotes read that value back.
		/// </summary>
		[JavaFlags(4)]
		public override void onActivate(Event e)
		{
			base.onActivate(e);
			
			ClientShell shell = (ClientShell)getStandardBrowser().getCommandShell();
			shell.setCurrentEngineeringBrowser(this);
		}

		/// <summary>
		/// Removes the panel but keeps the field, so insertCoordinatesTextPanel can restore the
		/// same panel.
		/// </summary>
		public virtual void removeCoordinatesTextPanel()
		{
			getStatusBar().removePanel(coordinatesPanel, false);
		}

		public virtual void removeDOFTextPanel()
		{
			getStatusBar().removePanel(dofPanel, false);
		}

		/// <summary>
		/// Sometimes the render cache must be set first and does all the changes when running collaboration
		/// in order to not double cache entries that are being changed remedially.
		/// </summary>
		/// <returns></returns>
		public virtual bool renderCacheSetRemediallyFirst()
		{
			// Default is false.
			bool shouldFirstSetRenderCache = false;

			return shouldFirstSetRenderCache;
		}

		/// <summary>
		/// This is poorly named: a better name is <c>setActive</c>, which would be the functional equivalent here
		/// </summary>
		/// <param name="canEdit">The new value.  If the new value is the same as the current value,
		/// this method silently does nothing.</param>
		public virtual void setCanEdit(bool canEdit)
		{
			// see whether the desired change means anything
			if (editable != canEdit)
			{
				// Yes: record the desired change
				editable = canEdit;

                // and tell the context to update any menu items affected by this change
				checkCommandMap();

				// The following stuff was for debugging autosave performance.
				// It's fairly localized frequency-wise and thus useful
				if (canEdit && ApplicationContext.getSingleton().getLogLevel() >= 3)
				{
					// Printed only when editing is switched on and the application log level is 3
					// or more.
					java.lang.System.@out.println("[Edit Enabling Completed]... Current Time: " + new Time().formatLongTime() + "."); //$NON-NLS-1$
				}
			}
		}

		/// <summary>
		/// Each point page setter does nothing while no page exists.
		/// </summary>
		public virtual void setPointPageCartesianCoordinates(double u, double v)
		{
			if (pointPage != null)
				pointPage.setCartesianCoordinates(u, v);
		}

		public virtual void setPointPageHint(String hint)
		{
			if (pointPage != null)
				pointPage.setHint(hint);
		}

		public virtual void setPointPageMode(int mode)
		{
			if (pointPage != null)
				pointPage.setMode(mode);
		}

		public virtual void setShowDOFText(bool showDOFText)
		{
			this.showDOFText = showDOFText;
		}

		public virtual void setShowLocationText(bool showLocationText)
		{
			this.showLocationText = showLocationText;
		}

		/// <summary>
		/// Blanks the text when location display is off. In XYZ sketching the panel becomes 230 and
		/// the item 228; otherwise 110 and 108. The item always stays two units narrower than its
		/// panel.
		/// </summary>
		public virtual void setStatusLocationText(String coordinates)
		{
			coordinates = showLocationText ? coordinates : ""; //$NON-NLS-1$

			if (isSketchingXYZ())
			{
				coordinatesPanel.setWidth(COORDINATES_PANEL_WIDTH + 120);
				panelItemForCoordinates.setWidth(COORDINATES_PANEL_WIDTH + 120 - 2);
			}
			else
			{
				coordinatesPanel.setWidth(COORDINATES_PANEL_WIDTH);
				panelItemForCoordinates.setWidth(COORDINATES_PANEL_WIDTH -2);
			}

			// The text is replaced, invalidated and repainted at once only when it differs from
			// what the item shows, so repeating a value costs no redraw.
			if (!panelItemForCoordinates.getText().Equals(coordinates))
			{
				panelItemForCoordinates.setText(coordinates);
				panelItemForCoordinates.invalidate();
				panelItemForCoordinates.update();
			}
		}

		/// <summary>
		/// Blanks the text when DOF display is off. In XYZ sketching only the panel width is set to
		/// 0 and the item keeps its width; otherwise the panel is 120 and the item 118.
		/// </summary>
		public virtual void setStatusDOFText(String dof)
		{
			dof = showDOFText ? dof : ""; //$NON-NLS-1$

			if (isSketchingXYZ())
			{
				dofPanel.setWidth(0);
			}
			else
			{
				dofPanel.setWidth(DOF_PANEL_WIDTH);
				panelItemForDOF.setWidth(DOF_PANEL_WIDTH - 2);
			}

			// Same change-only redraw as the coordinates text.
			if (!panelItemForDOF.getText().Equals(dof))
			{
				panelItemForDOF.setText(dof);
				panelItemForDOF.invalidate();
				panelItemForDOF.update();
			}
		}

		public virtual bool showStatusLocationText()
		{
			return showLocationText;
		}

		/// <summary>
		/// Showing creates and shows a new PointPage only when none is visible, so a repeated call
		/// keeps the current page. Hiding closes the page's dialog if it has one and drops the
		/// reference.
		/// </summary>
		public virtual void showPointPage(bool show)
		{
			if (show)
			{
				if (!isPointPageShowing())
				{
					pointPage = new PointPage(this);
					pointPage.showPage();
				}
			}
			else if (pointPage != null)
			{
				if (pointPage.getDialog() != null)
				{
					pointPage.getDialog().close();
				}

				pointPage = null;
			}
		}

		/// <summary>
		/// Base termination runs first; then the engineering context is closed if
		/// getEngineeringContext still returns one.
		/// </summary>
		public override void terminate()
		{
			base.terminate();
			
			if (getEngineeringContext() != null)
			{
				getEngineeringContext().close();
			}
		}

		/// <summary>
		/// Public way to reapply the command map after an outside change.
		/// </summary>
		public virtual void updateCommandMap()
		{
			checkCommandMap();
		}

		public virtual EditorPlugin getCurrentEditorPlugin()
		{
			return currentPlugin;
		}

		public virtual Profile getUserProfile()
		{
			return userProfile;
		}

		/// <summary>
		/// After the base stores the temporary context, the session key is mapped again so progress
		/// goes to that context's item instead of this browser's own.
		/// </summary>
		public override void setTemporaryBusyBodyContext(IBusyBodyContextObject busyBodyContext)
		{
			base.setTemporaryBusyBodyContext(busyBodyContext);
			mapSessionProgress();
		}

		/// <summary>
		/// While collaborating, the baton holder gets the plugin's edit map and everyone else its
		/// view map, whatever editable says. Outside collaboration, editable decides. currentPlugin
		/// must already be set.
		/// </summary>
		[JavaFlags(4)]
        public virtual void checkCommandMap()
		{
			EngineeringContext context = getEngineeringContext();

			if (context.isCollaborating())
			{
				setCommandMap(context.isBatonHolder() ? currentPlugin.getEditCommandMap() : currentPlugin.getViewCommandMap());
                // Don't need to be this aggressive on the repaint but it seems to fix the 
                // collaboration problem with repeated undos not working correctly until advanced picking is done,
                // which uses the first Application.doEvents() found.  Instability hasn't shown itself since
                // enough Application.doEvents() calls have been made to make the rest of the update go faster, but
                // it's so close that this call can't hurt.
                Application.doEvents();
			}
			else
			{
				setCommandMap(editable ? currentPlugin.getEditCommandMap() : currentPlugin.getViewCommandMap());
			}
		}

		/// <summary>
		/// Only WM_NOTIFY messages whose wParam is 4242 are handled here, as HTML help
		/// notifications, and they never reach the base handler. All other messages, including
		/// other WM_NOTIFY messages, go to base.defWndProc.
		/// </summary>
		[JavaFlags(4)]
        public override void defWndProc(Message message)
		{
            switch (message.msg)
			{
				case com.ms.win32.User32.WM_NOTIFY:
				{
					if (message.wParam == 4242)
					{
						// Reads the notification structure from the pointer in lParam. Only the
						// navigation-complete code is acted on; other codes are dropped.
						var code = (HHN_NOTIFY)DllLib.ptrToStruct(Class.FromType(typeof(HHN_NOTIFY)), message.lParam);
						if (code.hdr.code == HHN_NAVCOMPLETE)
						{
							// The URL is read as an ANSI string and URL-decoded before the marker
							// is searched for.
							String searchString = com.renvonix.net.URLDecoder.decode(DllLib.ptrToStringAnsi(code.pszURL));
							if (searchString != null && searchString.Length > 0)
							{
								// The marker search ignores case, but the command ID is cut from
								// the original string and keeps its case. Example:
								// "page.htm#Command_Extrude" finds the marker at 8, and the
								// substring from 17 passes "Extrude" to onTutorialCallback.
								int position = searchString.ToLower().IndexOf("#command_");
								if (position != -1)
								{
									String commandId = searchString.Substring(position + "#command_".Length);
									onTutorialCallback(commandId);
								}
							}
						}
					}
					else
					{
						base.defWndProc(message);
					}
				}
				break;

				default:
				{
					base.defWndProc(message);
				}
				break;
			}
		}

        /// <summary>
        /// Asks the factory for the plugin that fits the current context. setEditorPlugin then
        /// decides whether menus are actually rebuilt.
        /// </summary>
        public virtual void checkEditorPlugin()
		{
			EditorPlugin plugin = editorPluginFactory.getPlugin(getEngineeringContext());
			setEditorPlugin(plugin);
		}

        /// <summary>
        /// Every registered dialog blocks autosave through permitAutosave until it is unregistered.
        /// </summary>
        public virtual void registerOpenDialog(Control dialog)
		{
			CurrentlyOpenDialogs.add(dialog);
		}

        /// <summary>
        /// A dialog that was never registered is ignored.
        /// </summary>
        public virtual void unRegisterOpenDialog(Control dialog)
		{
			if (CurrentlyOpenDialogs.contains(dialog))
			{
				CurrentlyOpenDialogs.remove(dialog);
			}

		}

		/// <summary>
		/// Returns the live map, so entries a caller adds change how wrapCommands builds later
		/// menus.
		/// </summary>
		[JavaFlags(4)]
        public virtual com.fenvovio.jgl.Map getAdapterMap()
		{
			return adapterMap;
		}

		/// <summary>
		/// Delegates to the current plugin, so a plugin must be set.
		/// </summary>
		[JavaFlags(4)]
        public override com.renvonix.utils.ProfilePrototype getProfilePrototype()
		{
			com.renvonix.utils.ProfilePrototype profile = getCurrentEditorPlugin().getProfilePrototype();

			return profile;
		}

		/// <summary>
		/// Both channel selection methods only forward to the router built in the constructor.
		/// </summary>
		[JavaFlags(20)]
		public void loadChannelSelectedObjects(ChannelOrientation channelOrientation)
		{
			channelSelectionRouter.loadSelectedObjects(channelOrientation);
		}

		/// <summary>
		/// Before the base closing logic, checks in the current version when it is a non-temporary
		/// reference that the repository provider reports as a Windows file reference. Any
		/// exception is reported and swallowed, so closing always continues to the base.
		/// </summary>
		[JavaFlags(4)]
        public override void onClosing(CancelEvent @event)
		{
			RepositoryVersionReference currentVersion = context.getCurrentVersion();

			try
			{
				if (currentVersion != null && !currentVersion.isTemporaryReference())
				{
					RepositoryIdentifier id = currentVersion.getRepositoryIdentifier();

					IEngineeringSession session = context.getEngineeringSession();

					UserContext userContext = session.getRepositoryUserContext(id);

					if (RepositoryProviderManager.getSingleton().isWindowsFileReference(userContext, currentVersion))
					{
						RepositoryContext.getSingleton().checkInItem(currentVersion, false);
					}
				}
			}
			catch (System.Exception e)
			{
				ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}

			base.onClosing(@event);
		}

		/// <summary>
		/// Before XP, toolbars are rebuilt once here, because setEditorPlugin rebuilds them only
		/// after creation on those systems. The status panels and items are then built and sized
		/// for the screen before base creation runs.
		/// </summary>
		[JavaFlags(4)]
        public override void onCreateControl()
		{
			if (!isXPOrLater)
			{
				rebuildToolbars(getUserProfile());
			}

			// Dereferences the current plugin, which must be set before control creation.
			setIcon(getCurrentEditorPlugin().getIcon());
			
			// The factor is the logical size reported for 1.0 divided by 96. Example: a reading of
			// 144 gives 1.5, so the 110-unit coordinates panel becomes 165 and its item 162.
			double dScreenResX = Graphics.createScreenGraphics().getLogicalSizeX(1.0F)/96;
			double dScreenResY = Graphics.createScreenGraphics().getLogicalSizeY(1.0F)/96;

			panelItemForCoordinates = new StatusBarItem();
			coordinatesPanel = new StatusBarPanel(COORDINATES_PANEL_ID);
            coordinatesPanel.setSize(com.ms.vjsharp.util.Utilities.doubleToInt(COORDINATES_PANEL_WIDTH * dScreenResX), com.ms.vjsharp.util.Utilities.doubleToInt(StatusBarPanel.STANDARD_HEIGHT * dScreenResY));
            panelItemForCoordinates.setSize(com.ms.vjsharp.util.Utilities.doubleToInt((COORDINATES_PANEL_WIDTH - 2) * dScreenResX), com.ms.vjsharp.util.Utilities.doubleToInt(StatusBarItem.STANDARD_HEIGHT * dScreenResY));
            coordinatesPanel.addItem(panelItemForCoordinates);

			panelItemForDOF = new StatusBarItem();
			dofPanel = new StatusBarPanel(DOF_PANEL_ID);
            dofPanel.setSize(com.ms.vjsharp.util.Utilities.doubleToInt(DOF_PANEL_WIDTH * dScreenResX), com.ms.vjsharp.util.Utilities.doubleToInt(StatusBarPanel.STANDARD_HEIGHT * dScreenResY));
            // The DOF item starts at zero width; setStatusDOFText gives it a width later.
            panelItemForDOF.setSize(com.ms.vjsharp.util.Utilities.doubleToInt(0 * dScreenResX), com.ms.vjsharp.util.Utilities.doubleToInt(StatusBarItem.STANDARD_HEIGHT * dScreenResY));
            dofPanel.addItem(panelItemForDOF);

            base.onCreateControl();
		}

		/// <summary>
		/// After the base creates the handle, the plugin is installed and menus are built. The
		/// progress item is created before mapSessionProgress, which registers it when no temporary
		/// context exists.
		/// </summary>
		[JavaFlags(4)]
        public override void onCreateHandle(Event e)
		{
			base.onCreateHandle(e);
			checkEditorPlugin();

			busyBodyItem = new StatusBarProgress(this);
			mapSessionProgress();
		}

		/// <summary>
		/// Registers one editing connector for each of the seven annotation classes. Each connector
		/// later finds the selected holder of the edited annotation and opens that annotation's
		/// page.
		/// </summary>
		[JavaFlags(4)]
        public virtual void registerAnnotation()
		{
			EngineeringContext context = getEngineeringContext();
			
			context.registerEditingConnector(Class.FromType(typeof(TextNote)), new TextNoteConnector(this));
			context.registerEditingConnector(Class.FromType(typeof(GDTAnnotation)), new GDTAnnotationConnector(this));
			context.registerEditingConnector(Class.FromType(typeof(WeldAnnotation)), new WeldAnnotationConnector(this));
			context.registerEditingConnector(Class.FromType(typeof(DatumAnnotation)), new DatumAnnotationConnector(this));
			context.registerEditingConnector(Class.FromType(typeof(DatumTargetAnnotation)), new DatumTargetConnector(this));
			context.registerEditingConnector(Class.FromType(typeof(FinishAnnotation)), new FinishAnnotationConnector(this));
			context.registerEditingConnector(Class.FromType(typeof(HoleAnnotation)), new HoleAnnotationConnector(this));
		}

		[JavaFlags(20)]
		public void selectChannelSelectedObjects(ChannelOrientation channelOrientation)
		{
			channelSelectionRouter.selectObjects(channelOrientation);
		}

		/// <summary>
		/// Adds the menus in array order; null entries go to addMenuItem unchanged.
		/// </summary>
		[JavaFlags(4)]
        public virtual void setCurrentMenu(MenuCommandAdapter[] menus)
		{
			for (int i = 0; i < menus.Length; i++)
			{
				addMenuItem(menus[i]);
			}
		}

		/// <summary>
		/// Window updates stay locked while the menu bar is replaced, and the finally block unlocks
		/// them even if building fails.
		/// </summary>
		public virtual void reBuildAddOnMenus(MenuCommandAdapter[] newMenus)
		{
			lockWindowUpdate();

			try
			{
				removeMenuBar();

				setCurrentMenu(newMenus);

			}
			finally
			{
				unlockWindowUpdate();
			}
		}

		/// <summary>
		/// This is the method called by EditorPlugin at the very end of its setPlugin method
		/// </summary>
		/// <param name="plugin"></param>
		[JavaFlags(4)]
        public virtual void setEditorPlugin(EditorPlugin plugin)
		{
			bool weCreateThisMenuOnlyOnce = false;

            // Outside collaboration, if the active command map no longer matches the edit flag
            // (for example after setCanEdit changed editable), the menus are rebuilt even when the
            // plugin type is unchanged.
            if (!context.isCollaborating() && currentPlugin != null && editable != currentPlugin.isEditCommandMap(getCommandMap()))
			{
				weCreateThisMenuOnlyOnce = true;
			}

			// A rebuild happens on the first call, on a change of plugin type, or on the edit-flag
			// mismatch above. Otherwise the new plugin object is discarded and currentPlugin stays
			// as it was.
			if (currentPlugin == null || currentPlugin.getType() != plugin.getType() || weCreateThisMenuOnlyOnce)
			{
				currentPlugin = plugin;

				lockWindowUpdate();

				try
				{
					// currentPlugin is replaced before these steps, so menus, popups, shortcuts,
					// toolbars, canvas popup and command map all come from the new plugin.
					removeMenuBar();
                    setCurrentMenu(currentPlugin.getMenus(this));
					
					// only add popups when the menu has popups to add.
					if (currentPlugin.hasExplorerPopups())
					{
						setPopupMode(currentPlugin.getPopupNameValuePairs(), currentPlugin.getPopupConnectors(this));
					}

					addShortcuts(currentPlugin.getMenuShortcuts());

					// Once the control exists, or always on XP and later, toolbars are rebuilt
					// here. Before creation on older systems, onCreateControl does it instead.
					if (getCreated() || isXPOrLater)
					{
						rebuildToolbars(getUserProfile());
					}

					setCurrentCanvasPopup(currentPlugin.getCanvasPopupMenu(this));
			
                    checkCommandMap();
					if (showAdvertisements)
					{
						setAdDiscoveryResource(plugin.getAdDiscoveryResource());
					}
				}
				finally
				{
					unlockWindowUpdate();
				}
			}
		}

		/// <summary>
		/// Pairs and connectors are matched by index, so connectors needs at least as many entries
		/// as popupPairs. A key equal to the string "null" registers a connector under a null
		/// class. Other keys are loaded as class names, and any connector already registered for
		/// that class is replaced. Names that fail to load are skipped without notice.
		/// </summary>
		[JavaFlags(4)]
        public virtual void setPopupMode(NameValuePair[] popupPairs, PopupMenu.Connector[] connectors)
		{
			// sets up the popups for each selected item.
			EngineeringContext context = getEngineeringContext();

			for (int i = 0; i < popupPairs.Length; i++)
			{
				try
				{
					String key = popupPairs[i].getName();

					if ("null".Equals(key))
					{
						context.registerPopupConnector(null, connectors[i]);
					}
					else
					{
						// If Class.forName fails, it does so before the removal, so the earlier
						// connector stays registered.
						context.removePopupConnector(Class.forName(key));
						context.registerPopupConnector(Class.forName(key), connectors[i]);
					}
				}
				catch (ClassNotFoundException)
				{
				}
			}
		}

		/// <summary>
		/// Builds main-menu adapters by index. Nulls stay null and NameValuePair entries recurse
		/// into submenus. Any other entry is first looked up in adapterMap: a UnaryFunction found
		/// there builds the adapter from the ID, otherwise the ID is cast to String. A non-String
		/// ID with no map entry throws InvalidCastException.
		/// </summary>
		[JavaFlags(4)]
        public virtual MenuCommandAdapter[] wrapCommands(Object[] commandIDs)
		{
			var adapters = new MenuCommandAdapter[commandIDs.Length];

			for (int i = 0; i < commandIDs.Length; i++)
			{
				if (commandIDs[i] == null)
				{
					adapters[i] = null;
				}
				else if (commandIDs[i] is NameValuePair)
				{
					NameValuePair pair = (NameValuePair)commandIDs[i];
                    adapters[i] = createMenuCommandAdapter(pair.getName(), wrapCommands((Object[]) pair.getValue()));
				}
				else
				{
					var function = (UnaryFunction)adapterMap.get(commandIDs[i]);

					if (function != null)
					{
						adapters[i] = (MenuCommandAdapter)function.execute(commandIDs[i]);
					}
					else
					{
						adapters[i] = createMenuCommandAdapter((String)commandIDs[i]);
					}
				}
			}

			return adapters;
		}

		/// <summary>
		/// The popup version of wrapCommands does not consult adapterMap. Entries that are neither
		/// NameValuePair nor String leave null slots.
		/// </summary>
		[JavaFlags(4)]
        public virtual MenuCommandAdapter[] wrapPopupCommands(Object[] commandIDs)
		{
			var adapters = new MenuCommandAdapter[commandIDs.Length];

			for (int i = 0; i < commandIDs.Length; i++)
			{
				if (commandIDs[i] == null)
				{
					adapters[i] = null;
				}
				else if (commandIDs[i] is NameValuePair)
				{
					NameValuePair pair = (NameValuePair)commandIDs[i];
					adapters[i] = createPopupCommandAdapter(pair.getName(), wrapPopupCommands((Object[]) pair.getValue()));
				}
				else if (commandIDs[i] is String)
				{
					adapters[i] = createPopupCommandAdapter((String)commandIDs[i]);
				}
			}

			return adapters;
		}

		/// <summary>
		/// Returns early if the context, session or key is missing, leaving any earlier busyBodyKey
		/// as it was. Otherwise it records the key and routes it either to this browser's progress
		/// item or to the item already registered for the temporary context.
		/// </summary>
		[JavaFlags(4)]
		public virtual void mapSessionProgress()
		{
			if (context == null)
			{
				return;
			}
			
			IEngineeringSession session = context.getEngineeringSession();
			if (session == null)
			{
				return;
			}
			
			IBusyBodyContextObject key = session.getBusyBodyContext(false);
			if (key == null)
			{
				return;
			}

			busyBodyKey = key;
			IBusyBodyContextObject forBrowser = getTemporaryBusyBodyContextObject();

			if (forBrowser == null)
			{
				BusyBodyManager.add(key, busyBodyItem);
			}
			else
			{
				BusyBodyManager.add(key, BusyBodyManager.get(forBrowser));
			}
		}

		[JavaFlags(4)]
        public virtual bool is2DWorkspace() {
			bool is2DWorkspace = false;

			return is2DWorkspace;
		}

		/// <summary>
		/// Handles only ObservationSummary arguments and reads only the first note, and only type
		/// 11 notes. Autosave start turns editing off and autosave end turns it back on through
		/// setCanEdit, which rebuilds the command map each time.
		/// </summary>
		public virtual void processSaveNotes(Object argument)
		{
			if (argument is ObservationSummary)
			{
				ObservationSummary summary = (ObservationSummary)argument;
				ObservationNote note = summary.getNote(0);
				ObservationAdjective noteAdjective = note.adjective;
				int noteType = note.type;

				// Deal with note reporting the time of the autosave prior to its occurring
				if (noteType == 11)
				{
					if (noteAdjective.Equals(IEngineeringSession.AUTOSAVESTART))
					{
						setCanEdit(false);
					}

					// The side-effect here turns on Edit mode (in command maps).  Turning it all the
					// way back on here might permit certain commands not intended to be enabled to become
					// enabled when dialogs to do subsequent saves occur.  Is this true?  Maybe not,
					// because of the time:enabled curve presumably.  Also, should this function be called even
					// if the autosave fails somehow?  If so, it must recognize that also and disable again.
					if (noteAdjective.Equals(IEngineeringSession.AUTOSAVEEND))
					{
						setCanEdit(true);
					}

					if (noteAdjective.Equals(IEngineeringSession.TIME_TO_SAVE)) 
					{
						// put up notification page
						ClientShell shell = (ClientShell)getStandardBrowser().getCommandShell();

						// The notify page is built for the shell's current browser, which may not
						// be this one when several browsers are open.
						EngineeringBrowser browser = shell.getCurrentEngineeringBrowser();
						SaveNotifyPage page = new SaveNotifyPage(browser, this);
						page.showPage();
					}
				}
			}
		}

		/// <summary>
		/// Refuses while any registered dialog is open, while the viewer's listener is dragging,
		/// chording or middle-dragging, or while the window is closing. Otherwise it allows the
		/// save.
		/// </summary>
		public virtual bool permitAutosave()
		{
			if (CurrentlyOpenDialogs.size() > 0)
			{
				return false;
			}

			ContextViewer viewer = getViewer();
			if (viewer != null)
			{
				GeometryListener gel = viewer.getCurrentListener();
				if (gel != null && (gel.isDragging() || gel.isChording() || gel.isMiddleDragging()))
				{
					return false;
				}
			}

			if (isClosing())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Finds the first registered dialog marked top-most and, unless it is the new dialog
		/// itself, sets it top-most again. Dialogs in the list must be StandardDialog instances or
		/// the cast throws.
		/// </summary>
		public virtual void rearrageDialogs(StandardDialog newDialog)
		{
			StandardDialog topMostDialog = null;
			ForwardIterator i = CurrentlyOpenDialogs.start();
			while (!i.atEnd())
			{
				var tempDialog = (StandardDialog) i.nextElement();
				if (tempDialog.isTopMostDialog())
				{
					topMostDialog = tempDialog;
					break;
				}	
			}
			if (topMostDialog != null && topMostDialog != newDialog)
			{
				topMostDialog.setTopMost(true);
			}

		}

		private delegate void ImportInvoker(String fileName);

        /// <summary>
        /// Registered with the autosave context. It asks the shell's current engineering browser
        /// and falls back to the browser it was built for only when the shell reports none, so the
        /// active window decides for every browser.
        /// </summary>
        [JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")] 
        [JavaFlags(32)] 
        [Inner]
        public class AutosavePermitPredicate : UnaryPredicate
        {
          private EngineeringBrowser browser;

          public AutosavePermitPredicate(EngineeringBrowser browser)
          {
              this.browser = browser;
          }

          /// <summary>
          /// The argument is ignored; the answer depends only on browser state.
          /// </summary>
          public virtual bool execute(Object argument)
          {
              ClientShell shell = (ClientShell) browser.getStandardBrowser().getCommandShell();
              EngineeringBrowser currentBrowser = shell.getCurrentEngineeringBrowser();

              // currentBrowser may be null on shutdown.
              return currentBrowser?.permitAutosave() ?? browser.permitAutosave();
          }
        }

		/// <summary>
		/// Given the annotation being edited, scans the current selection for the first
		/// IAnnotationHolder whose annotation equals it. That holder is set up in the text note
		/// mediator, the mediator is activated as the annotation plugin, and the text note page
		/// opens. If nothing matches, nothing happens.
		/// </summary>
		[JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")] 
        [JavaFlags(32)] 
        [Inner]
        public class TextNoteConnector : IRouteConnector
        {
          private EngineeringBrowser browser;

          public TextNoteConnector(EngineeringBrowser browser)
          {
              this.browser = browser;
          }

          public virtual void execute(Object instance, Object argument)
          {
              AnnotationMediator medi = browser.getEngineeringContext().getTextNoteMediator();
              Sequence testSequence = browser.getEngineeringContext().getCurrentSelectedElements();
              Object tester = null;
              ForwardIterator iter = testSequence.start();
              while (!iter.atEnd())
              {
                tester = iter.nextElement();
                if (tester is IAnnotationHolder && ((IAnnotationHolder) tester).getAnnotation().Equals(instance))
                {
                  medi.setupForModification((IAnnotationHolder) tester);
                  browser.activateAnnotationPlugin(medi);
                  TextNotePage.show(browser);
                  break;
                }
              }
          }
        }

        /// <summary>
        /// Same lookup as TextNoteConnector, using the GDT mediator and page.
        /// </summary>
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")] 
        [JavaFlags(32)] 
        [Inner]
        public class GDTAnnotationConnector : IRouteConnector
        {
          private EngineeringBrowser browser;

          public GDTAnnotationConnector(EngineeringBrowser browser)
          {
              this.browser = browser;
          }

          public virtual void execute(Object instance, Object argument)
          {
              AnnotationMediator medi = browser.getEngineeringContext().getAnnotationGDTMediator();
              Sequence testSequence = browser.getEngineeringContext().getCurrentSelectedElements();
              Object tester = null;
              ForwardIterator iter = testSequence.start();
              while (!iter.atEnd())
              {
                tester = iter.nextElement();
                if (tester is IAnnotationHolder && ((IAnnotationHolder) tester).getAnnotation().Equals(instance))
                {
                  medi.setupForModification((IAnnotationHolder) tester);
                  browser.activateAnnotationPlugin(medi);
                  AnnotationGDTPage.show(browser);
                  break;
                }
              }
          }
        }

        /// <summary>
        /// Same lookup, using the weld mediator and page.
        /// </summary>
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")] 
        [JavaFlags(32)] 
        [Inner]
        public class WeldAnnotationConnector : IRouteConnector
        {
          private EngineeringBrowser browser;

          public WeldAnnotationConnector(EngineeringBrowser browser)
          {
              this.browser = browser;
          }

          public virtual void execute(Object instance, Object argument)
          {
              AnnotationMediator medi = browser.getEngineeringContext().getAnnotationWeldMediator();
              Sequence testSequence = browser.getEngineeringContext().getCurrentSelectedElements();
              Object tester = null;
              ForwardIterator iter = testSequence.start();
              while (!iter.atEnd())
              {
                tester = iter.nextElement();
                if (tester is IAnnotationHolder && ((IAnnotationHolder) tester).getAnnotation().Equals(instance))
                {
                  medi.setupForModification((IAnnotationHolder) tester);
                  browser.activateAnnotationPlugin(medi);
                  AnnotationWeldPage.show(browser);
                  break;
                }
              }
          }
        }

        /// <summary>
        /// Same lookup, using the datum mediator and datum annotation page.
        /// </summary>
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")] 
        [JavaFlags(32)] 
        [Inner]
        public class DatumAnnotationConnector : IRouteConnector
        {
          private EngineeringBrowser browser;

          public DatumAnnotationConnector(EngineeringBrowser browser)
          {
              this.browser = browser;
          }

          public virtual void execute(Object instance, Object argument)
          {
              DatumMediator medi = browser.getEngineeringContext().getDatumMediator();
              Sequence testSequence = browser.getEngineeringContext().getCurrentSelectedElements();
              Object tester = null;
              ForwardIterator iter = testSequence.start();
              while (!iter.atEnd())
              {
                tester = iter.nextElement();
                if (tester is IAnnotationHolder && ((IAnnotationHolder) tester).getAnnotation().Equals(instance))
                {
                    medi.setupForModification((IAnnotationHolder)tester);
                    browser.activateAnnotationPlugin(medi);
                  DatumAnnotationPage.show(browser);
                  break;
                }
              }
          }
        }

        /// <summary>
        /// Same lookup, using the datum target mediator and page.
        /// </summary>
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")] 
        [JavaFlags(32)] 
        [Inner]
        public class DatumTargetConnector : IRouteConnector
        {
          private EngineeringBrowser browser;

          public DatumTargetConnector(EngineeringBrowser browser)
          {
              this.browser = browser;
          }

          public virtual void execute(Object instance, Object argument)
          {
              AnnotationMediator medi = browser.getEngineeringContext().getDatumTargetMediator();
              Sequence testSequence = browser.getEngineeringContext().getCurrentSelectedElements();
              Object tester = null;
              ForwardIterator iter = testSequence.start();
              while (!iter.atEnd())
              {
                tester = iter.nextElement();
                if (tester is IAnnotationHolder && ((IAnnotationHolder) tester).getAnnotation().Equals(instance))
                {
                  medi.setupForModification((IAnnotationHolder) tester);
                  browser.activateAnnotationPlugin(medi);
                  DatumTargetPage.show(browser);
                  break;
                }
              }
          }
        }

        /// <summary>
        /// Same lookup, using the finish mediator and page.
        /// </summary>
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")] 
        [JavaFlags(32)] 
        [Inner]
        public class FinishAnnotationConnector : IRouteConnector
        {
          private EngineeringBrowser browser;

          public FinishAnnotationConnector(EngineeringBrowser browser)
          {
              this.browser = browser;
          }

          public virtual void execute(Object instance, Object argument)
          {
              AnnotationMediator medi = browser.getEngineeringContext().getAnnotationFinishMediator();
              Sequence testSequence = browser.getEngineeringContext().getCurrentSelectedElements();
              Object tester = null;
              ForwardIterator iter = testSequence.start();
              while (!iter.atEnd())
              {
                tester = iter.nextElement();
                if (tester is IAnnotationHolder && ((IAnnotationHolder) tester).getAnnotation().Equals(instance))
                {
                  medi.setupForModification((IAnnotationHolder) tester);
                  browser.activateAnnotationPlugin(medi);
                  AnnotationFinishPage.show(browser);
                  break;
                }
              }
          }
        }

        /// <summary>
        /// Same lookup, with one added step before the mediator is set up: a hole annotation
        /// without a design part is refreshed first through the drawing session.
        /// </summary>
        [JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")] 
        [JavaFlags(32)] 
        [Inner]
        public class HoleAnnotationConnector : IRouteConnector
        {
          private EngineeringBrowser browser;

          public HoleAnnotationConnector(EngineeringBrowser browser)
          {
              this.browser = browser;
          }

          public virtual void execute(Object instance, Object argument)
          {
              HoleCalloutMediator medi = browser.getEngineeringContext().getHoleCalloutMediator();
              Sequence testSequence = browser.getEngineeringContext().getCurrentSelectedElements();
              Object tester = null;
              ForwardIterator iter = testSequence.start();
              while (!iter.atEnd())
              {
                tester = iter.nextElement();
                if (tester is IAnnotationHolder && ((IAnnotationHolder) tester).getAnnotation().Equals(instance))
                {
                  Annotation annot = ((IAnnotationHolder) tester).getAnnotation();
                  // Only a missing design part triggers the update. It casts the holder's owner to
                  // IDrawingView and the session to IDrawingSession, and either cast throws if the
                  // object is of another type.
                  if (((HoleAnnotation) annot).getDesignPart() == null)
                  {
                    IDrawingView view = (IDrawingView) (((IAnnotationHolder)tester).getOwner());
                    IDrawingSession ds = (IDrawingSession) browser.getEngineeringContext().getEngineeringSession();
                            ds.updateHoleAnnotations((IAnnotationHolder) tester, view);
                  }
                  medi.setupForModification((IAnnotationHolder) tester);
                  browser.activateAnnotationPlugin(medi);
                  HoleCalloutPage.show(browser);
                  break;
                }
              }
          }
        }
    }
}
