/*
 * Builds an abstract main window that joins a central SplitViewer, top and right rebars of
 * toolbars, a menu bar and a status bar, with the split viewer wrapped in an AdvertisingDecorator.
 * The left pane of the split holds docked "explorer" controls; the right pane holds the primary
 * control, or a nested SplitViewer when a bottom dock is added. Toolbars are rebuilt from the user
 * profile by addToolBars, which assigns band indices, creates button adapters and writes layout
 * changes back, and ToolbarProfileObserver reruns the rebuild when the profile's toolbar list
 * changes. Keyboard shortcuts, closing with its optional save and cancel, and the showing and
 * hiding of owned forms are also handled here, along with cleanup in onClosed and dispose.
 */
using com.renvonix.executive.locale;
using com.renvonix.net;
using com.renvonix.os;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.lang;
using java.util;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Container = com.fenvovio.jgl.Container;
using HashMap = com.fenvovio.jgl.HashMap;
using HashSet = com.fenvovio.jgl.HashSet;

namespace com.renvonix.ui
{
    [JavaInterfaces("1;com/renvonix/ui/INonLocalizable;")]
    public abstract partial class StandardBrowser : StandardForm, INonLocalizable
    {
        /// <summary>
        /// Optional saved window settings handed to the constructor. Every field is boxed and
        /// starts as null, so a getter can report "not given" and the browser then falls back to
        /// its defaults.
        /// </summary>
        public class CreationProperties
        {
            /// <summary>
            /// Null means unset. Width and height are always set together, and so are the two
            /// location values, so the Point getters see both halves or neither.
            /// </summary>
            private Integer width;
            private Integer height;
            private Integer locationX;
            private Integer locationY;
            private Boolean isMaximized;
            private Boolean isExplorerVisible;
            private Integer mainSplitSplit;
            public CreationProperties()
            {
                this.width = null;
                this.height = null;
                this.locationX = null;
                this.locationY = null;
                this.isMaximized = null;
                this.isExplorerVisible = null;
                this.mainSplitSplit = null;
            }
            /// <summary>
            /// Presets only the main split position. Every other setting stays null, so the browser
            /// computes the size and location and leaves the explorer visibility at its default.
            /// </summary>
            public CreationProperties(int targetSplit)
            {
                this.width = null;
                this.height = null;
                this.locationX = null;
                this.locationY = null;
                this.isMaximized = null;
                this.isExplorerVisible = null;
                this.mainSplitSplit = null;
                this.mainSplitSplit = new Integer(targetSplit);
            }
            /// <summary>
            /// After this call getSize returns a Point, and initForm uses it instead of sizing the
            /// window from the screen work area.
            /// </summary>
            public virtual void setSize(int targetWidth, int targetHeight)
            {
                this.width = new Integer(targetWidth);
                this.height = new Integer(targetHeight);
            }
            /// <summary>
            /// After this call getLocation is non-null, and initForm places the window at this
            /// point with start position 0 instead of start position 2.
            /// </summary>
            public virtual void setLocation(int targetLocationX, int targetLocationY)
            {
                this.locationX = new Integer(targetLocationX);
                this.locationY = new Integer(targetLocationY);
            }
            public virtual void setIsMaximized(bool targetVal)
            {
                this.isMaximized = new Boolean(targetVal);
            }
            public virtual void setMainSplitSplit(int targetSplit)
            {
                this.mainSplitSplit = new Integer(targetSplit);
            }
            public virtual void setIsExplorerVisible(bool targetVal)
            {
                this.isExplorerVisible = new Boolean(targetVal);
            }
            /// <summary>
            /// Returns a Point only when both width and height were set and null otherwise. For
            /// example, after setSize(1024, 768) it returns (1024, 768), while a fresh instance
            /// returns null.
            /// </summary>
            public virtual Point getSize()
            {
                Point result;
                if (this.width != null & this.height != null)
                {
                    result = new Point(this.width.intValue(), this.height.intValue());
                }
                else
                {
                    result = null;
                }
                return result;
            }
            /// <summary>
            /// Same pattern as getSize, for the window's top-left corner: both coordinates or null.
            /// </summary>
            public virtual Point getLocation()
            {
                Point result;
                if (this.locationX != null & this.locationY != null)
                {
                    result = new Point(this.locationX.intValue(), this.locationY.intValue());
                }
                else
                {
                    result = null;
                }
                return result;
            }
            /// <summary>
            /// Null when setIsMaximized was never called, so callers can tell "not saved" apart
            /// from false.
            /// </summary>
            public virtual Boolean getIsMaximized()
            {
                return this.isMaximized;
            }
            /// <summary>
            /// The constructor applies this through showLeftDockingBar only when it is non-null.
            /// Otherwise the docking bar keeps its initial showing state.
            /// </summary>
            public virtual Boolean getIsExplorerVisible()
            {
                return this.isExplorerVisible;
            }
            /// <summary>
            /// The constructor passes a non-null value to mainSplit.setSplit. When this is null,
            /// the split is set to 0.
            /// </summary>
            public virtual Integer getMainSplitSplit()
            {
                return this.mainSplitSplit;
            }
        }
        /// <summary>
        /// Public profile key names for the browser's saved size, position, maximized state, split
        /// width and explorer visibility.
        /// </summary>
        public const string BROWSER_WIDTH_KEY = "Browser Width";
        public const string BROWSER_HEIGHT_KEY = "Browser Height";
        public const string BROWSER_LOCATION_X_KEY = "Browser Location X";
        public const string BROWSER_LOCATION_Y_KEY = "Browser Location Y";
        public const string BROWSER_IS_MAXIMIZED_KEY = "Browser Is Maximized";
        public const string BROWSER_SPLIT_WIDTH = "Browser Split Width";
        public const string BROWSER_EXPLORER_IS_VISIBLE = "Browser Explorer Is Visible";
        /// <summary>
        /// Registered on the user profile in onCreateHandle and deregistered in onClosed. It
        /// rebuilds the toolbars when the toolbar list key or the custom toolbar ID list changes.
        /// </summary>
        private Observer toolbarProfileObserver;
        /// <summary>
        /// Band index that means "not placed". It is stored for hidden toolbars and for duplicate
        /// indices, and addToolBarInternal replaces it with the next free index on the toolbar's
        /// dock.
        /// </summary>
        public static int TOOLBAR_INDEX_UNDEFINED = -1;
        private static float DPI_NORMAL_FONT;
        [JavaFlags(20)]
        public readonly bool showAdvertisements;
        private Control activeControl;
        private bool closeCancelAllowed;
        private bool closing;
        private CommandMap commandMap;
        private Point dockingPreference;
        private HelpProvider helpProvider;
        private bool dirty;
        private bool leftDockingBarShowing;
        /// <summary>
        /// The controls that make up the left docking area, in tab order. Each is a HandlePanel
        /// wrapper or a SplitViewer, and setupLeftControls turns this list into the explorer side
        /// of mainSplit.
        /// </summary>
        private Array leftControls;
        private int nextFocusHandle;
        /// <summary>
        /// Snapshot taken when setOwnedFormsVisibility hides the owned forms. Each array slot
        /// records whether that form was visible, and both arrays are cleared again when the forms
        /// are restored.
        /// </summary>
        private Form[] ownedForms;
        private bool[] ownedFormsVisibility;
        /// <summary>
        /// A bottom-dock request made before the window handle exists is parked in these fields.
        /// The paint handler is attached, and the first paint replays the request.
        /// </summary>
        private PaintEventHandler paintHandler;
        private double queuedPrefHeight;
        private Control queuedControl;
        /// <summary>
        /// Set when repaintToolbars is called while the window is iconic. defWndProc then runs the
        /// repaint once the restoring system command arrives.
        /// </summary>
        private bool queuedToolbarUpdate;
        /// <summary>
        /// Geometry of the right rebar captured by defWndProc on one system command and put back
        /// after another. Null means nothing is captured.
        /// </summary>
        private Point rightRebarLocation;
        private Point rightRebarSize;
        private Alerter selectionAlerter;
        private Alerter connectionStatusChangeAlerter;
        private AdapterSelector selector;
        /// <summary>
        /// Maps boxed key data to the MenuCommandAdapter that processCmdKey runs for it. It is
        /// filled by addShortcut and addShortcuts.
        /// </summary>
        private HashMap table;
        /// <summary>
        /// Command ID to adapter for every plain button created on the toolbars. onClosing removes
        /// each of them.
        /// </summary>
        private HashMap toolbarButtons;
        /// <summary>
        /// Flyout name to its BUDDY_BUTTON adapter. onClosing walks these to remove the buddy, the
        /// sub-adapters and the popup toolbar adapters.
        /// </summary>
        private HashMap buddyButtons;
        /// <summary>
        /// Unique toolbar ID to Toolbar for every toolbar built by newToolbarBand. customToolbars
        /// holds the subset that comes from custom toolbar definitions.
        /// </summary>
        private LinearMap toolbars;
        private LinearMap customToolbars;
        private bool tryToSave;
        private bool showStatusText;
        /// <summary>
        /// Rebar bands kept sorted by ascending band index through BandPredicate. addToolBars
        /// refills them, and setupRebars loads them into the two rebars in that order.
        /// </summary>
        private OrderedSet topBands;
        private OrderedSet rightBands;
        private IBusyBodyContextObject busyBodyKey;
        private StatusBarProgress busyBodyItem;
        private BinaryPredicate bandIndexSortPredicate;
        /// <summary>
        /// Band indices already taken by visible toolbars on each dock. They are sorted descending
        /// by bandIndexSortPredicate, so start() yields the highest index.
        /// </summary>
        private OrderedSet topVisibleToolbarBandIndicies;
        private OrderedSet rightVisibleToolbarBandIndicies;
        private PopupMenu toolBarPopupMenu;
        /// <summary>
        /// Window handle of a tutorial window. When it is non-zero, onClosed sends message 16 to
        /// it.
        /// </summary>
        private int tutorialWindowHandle;
        private StandardForm commandShell;
        private IBusyBodyContextObject temporaryBusyBody;
        /// <summary>
        /// The central splitter. Its explorer is the left docking area, and its contents is the
        /// primary control, or a nested SplitViewer when a bottom dock is present.
        /// </summary>
        private SplitViewer mainSplit;
        private MenuBar menu;
        private Rebar topRebar;
        private Rebar rightRebar;
        /// <summary>
        /// Set by the right rebar's height-change event and consumed by the next onResize, which
        /// nudges the rebar's size.
        /// </summary>
        private bool rightRebarHeightWasChanged;
        private StandardStatusBar statusBar;
        private AdvertisingDecorator advertDecorator;
        /// <summary>
        /// After updateAvailableCustomToolbarCommandIds runs, this maps each localized feature name
        /// to its array of command IDs.
        /// </summary>
        private HashMap features;
        /// <summary>
        /// Union of the command IDs offered by all features. A command outside this set is created
        /// disabled on custom toolbars and in flyout lists.
        /// </summary>
        private HashSet allAvailableCustomToolbarCommandIDs;
        [JavaFlags(1028)]
        public abstract ProfilePrototype getProfilePrototype();
        [DllImport("uxtheme", EntryPoint = "SetWindowTheme", CharSet = CharSet.Ansi)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(33034)]
        private static extern int SetWindowThemeNative([In] int hwnd, [In] string lpname1, [In] string lpname2);
        /// <summary>
        /// Uses a new default AdapterSelector and otherwise behaves like the four-argument
        /// constructor.
        /// </summary>
        public StandardBrowser(Control primaryControl, Control[] leftControls, StandardBrowser.CreationProperties creationProps) : this(new AdapterSelector(), primaryControl, leftControls, creationProps)
        {
        }
        /// <summary>
        /// Creates every collection and child control first, so that initForm, setLeftControls and
        /// the split settings below find them. The order matters: the font is set before initForm
        /// lays out the form, the command map exists before any toolbar is built, and the left
        /// controls are installed before the split position and explorer visibility are applied.
        /// </summary>
        public StandardBrowser(AdapterSelector selector, Control primaryControl, Control[] leftControls, StandardBrowser.CreationProperties creationProps)
        {
            this.toolbarProfileObserver = new StandardBrowser.ToolbarProfileObserver(this);
            this.showAdvertisements = false;
            this.closeCancelAllowed = true;
            this.closing = false;
            this.helpProvider = new HelpProvider();
            this.dirty = false;
            this.leftDockingBarShowing = true;
            this.leftControls = new Array(1);
            this.queuedToolbarUpdate = false;
            this.rightRebarLocation = null;
            this.rightRebarSize = null;
            this.selectionAlerter = new Alerter();
            this.connectionStatusChangeAlerter = new Alerter();
            this.table = new HashMap();
            this.toolbarButtons = new HashMap();
            this.buddyButtons = new HashMap();
            this.toolbars = new LinearMap();
            this.customToolbars = new LinearMap();
            this.showStatusText = true;
            this.topBands = new OrderedSet(new StandardBrowser.BandPredicate(this));
            this.rightBands = new OrderedSet(new StandardBrowser.BandPredicate(this));
            this.bandIndexSortPredicate = new StandardBrowser.BandIndexDescendingPredicate(this);
            this.topVisibleToolbarBandIndicies = new OrderedSet(this.bandIndexSortPredicate, false);
            this.rightVisibleToolbarBandIndicies = new OrderedSet(this.bandIndexSortPredicate, false);
            this.commandShell = null;
            this.temporaryBusyBody = null;
            this.mainSplit = new SplitViewer();
            this.menu = new MenuBar();
            this.topRebar = new Rebar();
            this.rightRebar = new Rebar();
            this.rightRebarHeightWasChanged = false;
            this.statusBar = new StandardStatusBar(this);
            this.advertDecorator = new AdvertisingDecorator();
            this.features = new HashMap();
            this.allAvailableCustomToolbarCommandIDs = new HashSet();
            // Toolbar colours follow system setting changes through repaintToolbars. dispose
            // detaches a handler naming the same method.
            Application.addOnSettingChange(new EventHandler(this, "repaintToolbars"));
            this.selector = selector;
            this.busyBodyKey = new StandardBrowser.StandardBrowserBusyBodyContextObject(this);
            this.setFont(StyleSheet.getSingleton().getStandardFont());
            // initForm places and sizes the window and attaches the rebars, the status bar and the
            // decorated split. It receives creationProps directly, so a null value means every
            // default.
            this.initForm(creationProps);
            this.commandMap = new CommandMap();
            this.setLeftControls(leftControls);
            this.mainSplit.setContents(primaryControl);
            // A saved split position is used when one is given. Otherwise the split starts at 0.
            if (creationProps != null && creationProps.getMainSplitSplit() != null)
            {
                this.mainSplit.setSplit(creationProps.getMainSplitSplit().intValue());
            }
            else
            {
                this.mainSplit.setSplit(0);
            }
            // Only an explicit saved value changes the explorer visibility. Without one,
            // leftDockingBarShowing stays true as initialized above.
            if (creationProps != null && creationProps.getIsExplorerVisible() != null)
            {
                this.showLeftDockingBar(creationProps.getIsExplorerVisible().booleanValue());
            }
            ApplicationContext.getSingleton();
            // The help file is looked up in the application's home directory and is named
            // renvonix.chm.
            this.helpProvider.setHelpFile(new StringBuffer().append(ApplicationContext.getHomeDirectoryPath()).append("\\renvonix.chm").ToString());
        }
        /// <summary>
        /// Picks the localized window title from the client's edition flags, testing them in a
        /// fixed order where the first match wins. A paid EDU client that is also Pro gets
        /// APP_TITLE_PROFESSIONAL_EDU. An Xpress trial is tested before Pro, Basic, Classic,
        /// Expert, Xpress and XpressPlus. A client with none of these flags, or with no initialized
        /// ClientContext, gets plain APP_TITLE.
        /// </summary>
        public static string getProductTitle()
        {
            string result;
            if (com.renvonix.client.ClientContext.isClassInitialized())
            {
                com.renvonix.client.ClientContext singleton = com.renvonix.client.ClientContext.getSingleton();
                if (singleton.isFreeEDU())
                {
                    result = LString.getLocalizedString("APP_TITLE_EDU");
                }
                else if (singleton.isPaidEDU())
                {
                    if (singleton.isPro())
                    {
                        result = LString.getLocalizedString("APP_TITLE_PROFESSIONAL_EDU");
                    }
                    else if (singleton.isExpert())
                    {
                        result = LString.getLocalizedString("APP_TITLE_EXPERT_EDU");
                    }
                    else
                    {
                        result = LString.getLocalizedString("APP_TITLE_STANDARD_EDU");
                    }
                }
                else if (singleton.isXpressTrial())
                {
                    result = LString.getLocalizedString("APP_TITLE_XPRESS_TRIAL");
                }
                else if (singleton.isPro())
                {
                    result = LString.getLocalizedString("APP_TITLE_PROFESSIONAL");
                }
                else if (singleton.isBasic())
                {
                    result = LString.getLocalizedString("APP_TITLE_BASIC");
                }
                else if (singleton.isClassic())
                {
                    result = LString.getLocalizedString("APP_TITLE_CLASSIC");
                }
                else if (singleton.isExpert())
                {
                    result = LString.getLocalizedString("APP_TITLE_EXPERT");
                }
                else if (singleton.isXpress())
                {
                    result = LString.getLocalizedString("APP_TITLE_XPRESS");
                }
                else if (singleton.isXpressPlus())
                {
                    result = LString.getLocalizedString("APP_TITLE_XPRESSPLUS");
                }
                else
                {
                    result = LString.getLocalizedString("APP_TITLE");
                }
            }
            else
            {
                result = LString.getLocalizedString("APP_TITLE");
            }
            return result;
        }
        /// <summary>
        /// Cancel callbacks are held by the status bar, and removeOnCancelCallback reverses this
        /// call.
        /// </summary>
        public virtual void addOnCancelCallback(BinaryFunction function)
        {
            this.statusBar.addOnCancelCallback(function);
        }
        /// <summary>
        /// Here going offline never needs any work and is always reported as done. Subclasses
        /// override it to do more.
        /// </summary>
        public override bool goOffline(bool allowCancel)
        {
            return true;
        }
        public virtual AdapterSelector getAdapterSelector()
        {
            return this.selector;
        }
        public virtual StandardForm getCommandShell()
        {
            return this.commandShell;
        }
        public virtual void setCommandShell(StandardForm commandShell)
        {
            this.commandShell = commandShell;
        }
        /// <summary>
        /// The height proportion 0.0 is only a placeholder. Because a followed control index is
        /// given, the private overload sizes the dock from the control's own height instead.
        /// </summary>
        public virtual void addBottomDockingNode(Control controlToDock, int followedControlIndex)
        {
            this.addBottomDockingNode(controlToDock, 0.0, followedControlIndex);
        }
        /// <summary>
        /// Passes CONTROL_INDEX_NONE, so the dock height comes from heightProportion, clamped to
        /// between 0.125 and 0.75 of the splitter.
        /// </summary>
        public virtual void addBottomDockingNode(Control controlToDock, double heightProportion)
        {
            this.addBottomDockingNode(controlToDock, heightProportion, SplitViewer.CONTROL_INDEX_NONE);
        }
        public virtual void addLeftDockingNode(Control controlToDock)
        {
            this.addLeftDockingNode(controlToDock, false);
        }
        /// <summary>
        /// A plain control is wrapped in a HandlePanel, while SplitViewer and HandlePanel
        /// instances, which this class builds itself, are stored as they are. setupLeftControls
        /// then rebuilds the explorer, and showLeftControl selects the new tab. showLeftControl
        /// also matches a HandlePanel's content, so the raw control is enough to find the tab.
        /// </summary>
        public virtual void addLeftDockingNode(Control controlToDock, bool addtoFront)
        {
            Control control;
            if (controlToDock is SplitViewer || controlToDock is HandlePanel)
            {
                control = controlToDock;
            }
            else
            {
                control = new HandlePanel(controlToDock);
            }
            if (addtoFront)
            {
                this.leftControls.pushFront(control);
            }
            else
            {
                this.leftControls.add(control);
            }
            this.setupLeftControls();
            this.showLeftControl(controlToDock);
        }
        /// <summary>
        /// processCmdKey later looks the adapter up by the same boxed key data. getShortcut does
        /// the reverse lookup.
        /// </summary>
        public virtual void addShortcut(int shortcut, MenuCommandAdapter adapter)
        {
            this.table.put(new Integer(shortcut), adapter);
        }
        public virtual bool allowCloseCancel()
        {
            return this.closeCancelAllowed;
        }
        public virtual bool isClosing()
        {
            return this.closing;
        }
        public virtual void setIsClosing(bool isClosing)
        {
            this.closing = isClosing;
        }
        public virtual bool canSelectAll()
        {
            return false;
        }
        public virtual void clearDirty()
        {
            this.dirty = false;
        }
        public virtual void clearHint()
        {
            this.getStatusBar().clearHint();
        }
        /// <summary>
        /// Sets the flag that onClosing reads only for the length of this close. The finally block
        /// restores true even if close throws, so later user-started closes can be cancelled again.
        /// </summary>
        public virtual void close(bool allowCloseCancel)
        {
            this.closeCancelAllowed = allowCloseCancel;
            try
            {
                this.close();
            }
            finally
            {
                this.closeCancelAllowed = true;
            }
        }
        /// <summary>
        /// Searches the whole tree of each left docking entry with isChild, comparing references.
        /// The result is true when the control is an entry itself or nested anywhere inside one.
        /// </summary>
        public virtual bool containsInLeftDocking(Control controlToCheck)
        {
            ForwardIterator i = this.leftControls.start();
            Control control;
            while (i.hasMoreElements())
            {
                control = (Control)i.nextElement();
                if (this.isChild(control, controlToCheck))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Releases what the constructor and onCreateHandle registered: the setting-change handler,
        /// the busy-body entry, every toolbar and the popup menu. Each toolbar is disposed in its
        /// own try, so an exception from one does not stop the rest or the base dispose.
        /// </summary>
        public override void dispose()
        {
            this.setIcon(null);
            Application.removeOnSettingChange(new EventHandler(this, "repaintToolbars"));
            if (this.busyBodyKey != null)
            {
                BusyBodyManager.remove(this.busyBodyKey);
            }
            Enumeration enumeration = this.toolbars.getValues().elements();
            while (enumeration.hasMoreElements())
            {
                Toolbar toolbar = (Toolbar)enumeration.nextElement();
                if (toolbar != null)
                {
                    try
                    {
                        toolbar.dispose();
                    }
                    catch (System.Exception e)
                    {
                        Throwable cause = ThrowableWrapper.wrapThrowable(e);
                    }
                }
            }
            if (this.toolBarPopupMenu != null)
            {
                this.toolBarPopupMenu.dispose();
            }
            base.dispose();
        }
        public virtual StatusBarPanel getAnimationPanel()
        {
            return this.statusBar.getAnimationPanel();
        }
        /// <summary>
        /// A bottom dock exists when the contents is a nested SplitViewer. Its contents is then the
        /// HandlePanel that addBottomDockingNode created, and that panel's size is returned. With
        /// no bottom dock the result is a new, default Point.
        /// </summary>
        public virtual Point getBottomDockingBarSize()
        {
            Point result;
            if (this.mainSplit.getContents() is SplitViewer)
            {
                result = ((SplitViewer)this.mainSplit.getContents()).getContents().getSize();
            }
            else
            {
                result = new Point();
            }
            return result;
        }
        public virtual IBusyBodyContextObject getBusyBodyContextObject()
        {
            return this.busyBodyKey;
        }
        public virtual Alerter getConnectionStatusChangeAlerter()
        {
            return this.connectionStatusChangeAlerter;
        }
        public virtual object getSelectedObject()
        {
            return null;
        }
        public virtual Point getSplitterSize()
        {
            return this.mainSplit.getSize();
        }
        /// <summary>
        /// False when no explorer is installed, for example after setupLeftControls found the left
        /// control list empty.
        /// </summary>
        public virtual bool getExplorerVisible()
        {
            return (this.mainSplit.getExplorer() != null) && this.mainSplit.getExplorer().getVisible();
        }
        public virtual CommandMap getCommandMap()
        {
            return this.commandMap;
        }
        public virtual Point getContentsSize()
        {
            return this.mainSplit.getContentsSize();
        }
        public virtual Control getContents()
        {
            return this.mainSplit.getContents();
        }
        public virtual StandardChangeAlerter getChangeAlerter()
        {
            return null;
        }
        public virtual StandardEditAlerter getEditAlerter()
        {
            return null;
        }
        public virtual HelpProvider getHelpProvider()
        {
            return this.helpProvider;
        }
        public virtual MenuBar getMenuBar()
        {
            return this.menu;
        }
        public virtual StandardStatusBar getStatusBar()
        {
            return this.statusBar;
        }
        public virtual string getProfilePrefix()
        {
            return "";
        }
        public virtual ProgressPanel getProgressPanel()
        {
            // The cast assumes that the status bar's progress hint panel is a ProgressPanel.
            return (ProgressPanel)this.statusBar.getProgressHintPanel();
        }
        public virtual Alerter getSelectionAlerter()
        {
            return this.selectionAlerter;
        }
        /// <summary>
        /// Reverse lookup in the shortcut table: it takes the first key whose value is this
        /// adapter, and returns 0 when the adapter has no shortcut.
        /// </summary>
        public virtual int getShortcut(MenuCommandAdapter adapter)
        {
            Enumeration enumeration = this.table.keys(adapter);
            int result;
            if (enumeration.hasMoreElements())
            {
                result = ((Integer)enumeration.nextElement()).intValue();
            }
            else
            {
                result = 0;
            }
            return result;
        }
        public virtual IBusyBodyContextObject getTemporaryBusyBodyContextObject()
        {
            return this.temporaryBusyBody;
        }
        public virtual string getTitle()
        {
            return this.getText();
        }
        public virtual string getTutorialFileName()
        {
            return null;
        }
        public virtual int getTutorialWindowHandle()
        {
            return this.tutorialWindowHandle;
        }
        /// <summary>
        /// The display name is first mapped to a unique ID through a freshly built name map, and
        /// that ID is then looked up in toolbars. A null or unknown name yields null.
        /// </summary>
        public virtual Toolbar getToolbar(string toolbarName)
        {
            Toolbar result;
            if (toolbarName == null)
            {
                result = null;
            }
            else
            {
                string uniqueIdForToolbarName = this.getUniqueIdForToolbarName(toolbarName);
                if (uniqueIdForToolbarName != null)
                {
                    result = (Toolbar)this.toolbars.get(uniqueIdForToolbarName);
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }
        public virtual LinearMap getToolbars()
        {
            return this.toolbars;
        }
        /// <summary>
        /// Built anew from the toolbars on every call, keyed by each toolbar's current text. That
        /// text is the localized resource string for a standard toolbar and the "Toolbar Name"
        /// value for a custom one.
        /// </summary>
        public virtual HashMap getToolbarNameToUniqueIdMap()
        {
            HashMap hashMap = new HashMap();
            ForwardIterator i = this.toolbars.getValues().start();
            while (i.hasMoreElements())
            {
                Toolbar toolbar = (Toolbar)i.get();
                string toolbarName = toolbar.getText();
                string uniqueToolbarID = toolbar.getUniqueToolbarID();
                hashMap.add(toolbarName, uniqueToolbarID);
                i.advance();
            }
            return hashMap;
        }
        /// <summary>
        /// Reverse of getToolbarNameToUniqueIdMap, also rebuilt on every call from the toolbars'
        /// current text and IDs.
        /// </summary>
        public virtual HashMap getToolbarUniqueIdToNameMap()
        {
            HashMap hashMap = new HashMap();
            ForwardIterator i = this.toolbars.getValues().start();
            while (i.hasMoreElements())
            {
                Toolbar toolbar = (Toolbar)i.get();
                string toolbarName = toolbar.getText();
                string uniqueToolbarID = toolbar.getUniqueToolbarID();
                hashMap.add(uniqueToolbarID, toolbarName);
                i.advance();
            }
            return hashMap;
        }
        /// <summary>
        /// Rebuilds the whole name map on every call, so each lookup costs one pass over all
        /// toolbars.
        /// </summary>
        public virtual string getUniqueIdForToolbarName(string toolbarName)
        {
            HashMap toolbarNameToUniqueIdMap = this.getToolbarNameToUniqueIdMap();
            return (string)toolbarNameToUniqueIdMap.get(toolbarName);
        }
        public virtual LinearMap getCustomToolbars()
        {
            return this.customToolbars;
        }
        public virtual string getToolbarProfilePrefix()
        {
            return "";
        }
        public virtual string getFeaturesProfilePrefix()
        {
            return "";
        }
        public virtual ImageList getToolbarIcons()
        {
            return null;
        }
        public virtual bool getTryToSave()
        {
            return this.tryToSave;
        }
        public virtual bool isLeftDockingBarShowing()
        {
            return this.leftDockingBarShowing;
        }
        public virtual bool isDirty()
        {
            return this.dirty;
        }
        /// <summary>
        /// Takes the unique toolbar ID, which is the key of toolbars, not the display name.
        /// </summary>
        public virtual bool isToolbarShowing(string toolbarID)
        {
            return ((Control)this.toolbars.get(toolbarID)).getVisible();
        }
        public virtual void onTutorialCallback(string command)
        {
        }
        /// <summary>
        /// Builds the toolbars with the default prefix first, then recreates the right-click popup.
        /// The popup lists the toolbars that exist at that moment, so the order matters.
        /// </summary>
        public virtual void rebuildToolbars(Profile profile)
        {
            this.addToolBars(profile, this.getToolbarIcons());
            this.initializeToolbarPopup();
        }
        /// <summary>
        /// Re-running setCommandMap with the current map makes every toolbar adapter, including
        /// flyout buddies and popup adapters, refresh against it.
        /// </summary>
        public virtual void refreshCommandMap()
        {
            this.setCommandMap(this.getCommandMap());
        }
        public virtual void refreshTitle()
        {
        }
        public virtual void removeOnCancelCallback(BinaryFunction function)
        {
            this.statusBar.removeOnCancelCallback(function);
        }
        /// <summary>
        /// When a bottom dock exists, the nested viewer's explorer (the earlier contents) is moved
        /// back into mainSplit and the nested viewer is disposed. mainSplit stays hidden during the
        /// swap and window updates stay locked until the finally block.
        /// </summary>
        public virtual void removeBottomDockingNode(Control controlToRemove)
        {
            this.lockWindowUpdate();
            try
            {
                Control contents = this.getContents();
                if (contents is SplitViewer)
                {
                    SplitViewer splitViewer = (SplitViewer)contents;
                    ((Control)this.mainSplit).hide();
                    this.mainSplit.setContents(splitViewer.getExplorer());
                    ((Control)this.mainSplit).show();
                    this.disposeSplitViewer(splitViewer, null);
                }
            }
            finally
            {
                this.unlockWindowUpdate();
            }
        }
        /// <summary>
        /// Requires both that the docking bar is shown and that the control sits somewhere in the
        /// explorer tree. Which tab is currently selected is not checked.
        /// </summary>
        public virtual bool isLeftDockedControlVisible(Control controlToCheck)
        {
            bool result;
            if (this.isLeftDockingBarShowing() && this.isChild(this.mainSplit.getExplorer(), controlToCheck))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Indices follow the order of leftControls, which tabifyControls preserves for the tab
        /// pages. With a tabbed explorer one page is hidden or shown. With a single docked control
        /// the whole docking bar is toggled instead. An index outside the list does nothing.
        /// </summary>
        public virtual void setLeftDockingNodeVisible(int nodeIndex, bool visible)
        {
            if (nodeIndex >= 0 && nodeIndex < this.leftControls.size())
            {
                Control explorer = this.mainSplit.getExplorer();
                if (explorer is TabControl)
                {
                    TabControl tabControl = (TabControl)explorer;
                    TabPage tabPage = tabControl.getTabs()[nodeIndex];
                    tabPage.setVisible(visible);
                }
                else
                {
                    this.showLeftDockingBar(visible);
                }
            }
        }
        /// <summary>
        /// Matches the entries as stored, which are the HandlePanel wrappers for controls that were
        /// added unwrapped. The explorer is rebuilt after the removal.
        /// </summary>
        public virtual Control removeLeftDockingNode(Control controlToRemove)
        {
            int index = this.leftControls.indexOf(controlToRemove);
            Control result = (Control)this.leftControls.remove(index);
            this.setupLeftControls();
            return result;
        }
        public virtual void removeMenuBar()
        {
            this.menu.removeAll();
        }
        public virtual bool returnToEditingPart()
        {
            return false;
        }
        public virtual bool saveContents(bool allowCloseCancel)
        {
            return false;
        }
        public virtual void selectAll()
        {
        }
        /// <summary>
        /// Installs the new map, then refreshes every toolbar button's adapter so it picks its
        /// command from the map. A flyout's BUDDY_BUTTON adapter has sub-adapters. For it, the
        /// partner adapter, its sub-adapters and the separate popup toolbar adapters are refreshed
        /// and the alerters are re-attached, and the buddy adapter itself is refreshed again last.
        /// </summary>
        public virtual void setCommandMap(CommandMap commandMap)
        {
            this.commandMap = commandMap;
            ForwardIterator i = this.toolbars.start();
            while (i.hasMoreElements())
            {
                Pair pair = (Pair)i.nextElement();
                Toolbar toolbar = (Toolbar)pair.second;
                ForwardIterator buttonIterator = toolbar.getButtons().start();
                while (buttonIterator.hasMoreElements())
                {
                    ToolButton toolButton = (ToolButton)buttonIterator.nextElement();
                    ToolbarCommandAdapter toolbarCommandAdapter = toolButton.getAdapter();
                    if (toolbarCommandAdapter != null)
                    {
                        toolbarCommandAdapter.refresh();
                        if (toolbarCommandAdapter.getSubAdapters() != null)
                        {
                            ToolbarCommandAdapter buddyAdapter = toolbarCommandAdapter.getBuddyAdapter();
                            ToolbarCommandAdapter[] subAdapters = toolbarCommandAdapter.getSubAdapters();
                            buddyAdapter.refresh();
                            for (int j = 0; j < subAdapters.Length; j++)
                            {
                                if (subAdapters[j] != null)
                                {
                                    subAdapters[j].refresh();
                                }
                            }
                            // The popup toolbar holds its own adapters, a second set built by
                            // wrapCommands over the same IDs, so they are refreshed separately
                            // from the sub-adapters.
                            ToolbarCommandAdapter[] adapters = ((ToolButtonBuddy)toolbarCommandAdapter.getButton()).getPopupToolbarHolder().getPopupToolbar().getAdapters();
                            for (int k = 0; k < adapters.Length; k++)
                            {
                                if (adapters[k] != null)
                                {
                                    adapters[k].refresh();
                                }
                            }
                            ((ToolButtonBuddy)toolbarCommandAdapter.getButton()).setUpAlerters();
                            toolbarCommandAdapter.refresh();
                        }
                    }
                }
            }
        }
        public virtual void setAdDiscoveryResource(string discoveryResource)
        {
            this.advertDecorator.setAdDiscoveryResource(discoveryResource);
        }
        public virtual void setAdPosition(bool bottomPosition)
        {
            this.advertDecorator.setAdPosition(bottomPosition);
        }
        public virtual void setAdURL(string url)
        {
            this.advertDecorator.setAdURL(url);
        }
        public virtual void setDefaultHint(string defaultHint)
        {
            this.getStatusBar().setDefaultHint(defaultHint);
        }
        public virtual void setDirty(bool isDirty)
        {
            this.dirty = isDirty;
        }
        public virtual void setHint(string hint)
        {
            // When showStatusText is false, the hint is replaced by an empty string rather than
            // left unchanged.
            this.getStatusBar().setHint(this.showStatusText ? hint : "");
        }
        /// <summary>
        /// Replaces the whole left docking list. Unlike addLeftDockingNode, every control here is
        /// wrapped in a new HandlePanel, whatever its type. An empty array leaves no explorer.
        /// </summary>
        public virtual void setLeftControls(Control[] newLeftControls)
        {
            this.leftControls.clear();
            for (int i = 0; i < newLeftControls.Length; i++)
            {
                this.leftControls.add(new HandlePanel(newLeftControls[i]));
            }
            this.setupLeftControls();
        }
        public virtual void setNextFocus(int handle)
        {
            this.nextFocusHandle = handle;
        }
        public virtual void setOpenAdLinksInNewWindow(bool openLinksInNewWindow)
        {
            this.advertDecorator.setOpenLinksInNewWindow(openLinksInNewWindow);
        }
        public virtual void setShowStatusText(bool showStatusText)
        {
            this.showStatusText = showStatusText;
        }
        public virtual void setTemporaryBusyBodyContext(IBusyBodyContextObject tempObject)
        {
            this.temporaryBusyBody = tempObject;
        }
        /// <summary>
        /// The parent, when there is one, gets the same text, so a browser hosted inside another
        /// window shows its title there too.
        /// </summary>
        public virtual void setTitle(string title)
        {
            this.setText(title);
            Control parent = this.getParent();
            if (parent != null)
            {
                parent.setText(title);
            }
        }
        public virtual void setTryToSave(bool tryToSave)
        {
            this.tryToSave = tryToSave;
        }
        public virtual void setTutorialWindowHandle(int tutorialWindowHandle)
        {
            this.tutorialWindowHandle = tutorialWindowHandle;
        }
        /// <summary>
        /// Only a tabbed explorer has anything to select. Each tab whose first control is the given
        /// control, or a HandlePanel holding it, gets selected, so the last match wins.
        /// </summary>
        public virtual void showLeftControl(Control controlToShow)
        {
            Control explorer = this.mainSplit.getExplorer();
            if (explorer is TabControl)
            {
                TabControl tabControl = (TabControl)explorer;
                TabPage[] tabs = tabControl.getTabs();
                for (int i = 0; i < tabs.Length; i++)
                {
                    Control control = tabs[i].getControl(0);
                    if (control == controlToShow || (control is HandlePanel && ((HandlePanel)control).getContent() == controlToShow))
                    {
                        tabControl.setSelectedIndex(i);
                    }
                }
            }
        }
        /// <summary>
        /// The assignment inside the call records the new state and passes it on, so
        /// isLeftDockingBarShowing agrees with the splitter. Layout is suspended around the change.
        /// </summary>
        public virtual void showLeftDockingBar(bool show)
        {
            this.suspendLayout();
            this.mainSplit.showExplorer(this.leftDockingBarShowing = show);
            this.resumeLayout();
        }
        /// <summary>
        /// Does not touch the toolbar directly. It writes visible, an undefined band index and a
        /// band break into the toolbar's profile entry, then rewrites the parent key (the prefix up
        /// to its last backslash) and notes the changes. For a prefix "A\B\", the key "A\B" is
        /// rewritten. That equals the key ToolbarProfileObserver watches, whose rebuild applies the
        /// new visibility. Without an initialized ClientContext nothing happens.
        /// </summary>
        public virtual void showToolbar(string toolbarID, bool showToolbar)
        {
            Toolbar toolbar = (Toolbar)this.toolbars.get(toolbarID);
            string profileKey = new StringBuffer().append(this.getToolbarProfilePrefix()).append(toolbarID).ToString();
            if (com.renvonix.client.ClientContext.isClassInitialized())
            {
                Profile userProfile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
                Profile toolbarProfile = (Profile)userProfile.getValue(profileKey);
                toolbarProfile.setValue("visible", new Boolean(showToolbar));
                toolbarProfile.setValue("band index", StandardBrowser.TOOLBAR_INDEX_UNDEFINED);
                toolbarProfile.setValue("bandbreak", true);
                userProfile.setValue(profileKey, toolbarProfile);
                string toolbarProfilePrefix = this.getToolbarProfilePrefix();
                int lastSeparatorIndex = StringImpl.lastIndexOf(toolbarProfilePrefix, '\\');
                if (lastSeparatorIndex != -1)
                {
                    toolbarProfilePrefix = StringImpl.substring(toolbarProfilePrefix, 0, lastSeparatorIndex);
                    userProfile.setValue(toolbarProfilePrefix, userProfile.getValue(toolbarProfilePrefix));
                    userProfile.noteChanges();
                }
            }
        }
        /// <summary>
        /// Owned forms are hidden or restored only when the visibility really changes, and before
        /// the base call.
        /// </summary>
        public override void setVisible(bool visible)
        {
            if (visible != this.getVisible())
            {
                this.setOwnedFormsVisibility(visible);
            }
            base.setVisible(visible);
        }
        public virtual void terminate()
        {
        }
        /// <summary>
        /// Skipped when the Orb mode is 2 or no ClientContext exists. Otherwise the status bar
        /// switches to the current online state before the alerter tells listeners.
        /// </summary>
        public virtual void noteConnectionStatusChange()
        {
            if (Orb.getSingleton().getMode() != 2 && com.renvonix.client.ClientContext.isClassInitialized())
            {
                if (com.renvonix.client.ClientContext.getSingleton().isOnline())
                {
                    this.statusBar.switchToOnline();
                }
                else
                {
                    this.statusBar.switchToOffline();
                }
                this.connectionStatusChangeAlerter.noteChanges();
            }
        }
        /// <summary>
        /// principalControl must be the entry as stored in leftControls. It is taken out, detached
        /// from its parent and paired with a new HandlePanel around control in a two-way
        /// SplitViewer at split -50. The split keeps the principal's text, which becomes its tab
        /// label, and is put back first in the list.
        /// </summary>
        [JavaFlags(4)]
        public virtual void addLeftDockingBarSplitContent(Control principalControl, Control control)
        {
            int index = this.leftControls.indexOf(principalControl);
            Control removedControl = (Control)this.leftControls.remove(index);
            removedControl.setParent(null);
            Array controlsToSplit = new Array();
            controlsToSplit.add(removedControl);
            controlsToSplit.add(new HandlePanel(control));
            Control control2 = this.splitControls(controlsToSplit);
            control2.setText(principalControl.getText());
            this.addLeftDockingNode(control2, true);
        }
        [JavaFlags(4)]
        public virtual void addMenuItem(MenuCommandAdapter adapter)
        {
            this.menu.addAdapter(adapter);
        }
        /// <summary>
        /// The buttons of a toolbar (command IDs, a NameValuePair for a flyout, null for a divider): a
        /// standard toolbar's from the browser's profile prototype under its name, a custom toolbar's
        /// from its definition; null when there is none.
        /// </summary>
        private object[] getPrototypeToolbarButtons(string standardToolbarNameResourceID, string customToolbarID, Profile customToolbarDefinitionsProfile)
        {
            Profile toolbarProfile;
            if (customToolbarID != null)
            {
                // A missing definitions profile, or a custom ID with no definition, gives a null
                // profile and so a null button list.
                toolbarProfile = customToolbarDefinitionsProfile == null ? null : (Profile)customToolbarDefinitionsProfile.getValue(customToolbarID);
            }
            else
            {
                toolbarProfile = (Profile)this.getProfilePrototype().getValue(new StringBuffer().append(this.getToolbarProfilePrefix()).append(standardToolbarNameResourceID).ToString());
            }
            // A profile without a "buttons" value also yields null. getToolbarAdapters then
            // returns null, and the toolbar is not built.
            return toolbarProfile == null ? null : (object[])toolbarProfile.getValue("buttons");
        }
        /// <summary>
        /// Turns the prototype button list into adapters in the same order. A command ID becomes
        /// one adapter. A NameValuePair becomes the named adapter plus a BUDDY_BUTTON adapter with
        /// a popup toolbar of its listed commands. A null becomes a divider. Adapters whose command
        /// reports not required are left out. For example, ["A", null, ("B", ["C","D"])] gives [A,
        /// null, B, buddy] when all are required.
        /// </summary>
        [JavaFlags(4)]
        public virtual ToolbarCommandAdapter[] getToolbarAdapters(string standardToolbarNameResourceID, string customToolbarID, Profile customToolbarDefinitionsProfile, int dockingValue, ImageList images)
        {
            Sequence sequence = new Array();
            object[] prototypeButtons = this.getPrototypeToolbarButtons(standardToolbarNameResourceID, customToolbarID, customToolbarDefinitionsProfile);
            ToolbarCommandAdapter[] result;
            if (prototypeButtons == null)
            {
                result = null;
            }
            else
            {
                for (int i = 0; i < prototypeButtons.Length; i++)
                {
                    if (prototypeButtons[i] != null)
                    {
                        if (prototypeButtons[i] is string)
                        {
                            string commandID = (string)prototypeButtons[i];
                            bool createDisabled = false;
                            if (customToolbarID != null && commandID != null)
                            {
                                // On a custom toolbar, a command that no enabled feature offers is
                                // created disabled. On standard toolbars createDisabled stays false.
                                createDisabled = (this.allAvailableCustomToolbarCommandIDs.get(commandID) == null);
                            }
                            ToolbarCommandAdapter toolbarCommandAdapter = new StandardBrowser.BrowserToolbarCommandAdapter(this, commandID, null, images, createDisabled);
                            if (this.isRequired(toolbarCommandAdapter))
                            {
                                // Only plain buttons go into toolbarButtons. The flyout's adapters
                                // are tracked through buddyButtons instead.
                                this.toolbarButtons.add(commandID, toolbarCommandAdapter);
                                sequence.add(toolbarCommandAdapter);
                            }
                        }
                        else if (prototypeButtons[i] is NameValuePair)
                        {
                            NameValuePair nameValuePair = (NameValuePair)prototypeButtons[i];
                            string name = nameValuePair.getName();
                            bool createPairDisabled = false;
                            if (customToolbarID != null && name != null)
                            {
                                createPairDisabled = (this.allAvailableCustomToolbarCommandIDs.get(name) == null);
                            }
                            ToolbarCommandAdapter toolbarCommandAdapter2 = new StandardBrowser.BrowserToolbarCommandAdapter(this, name, null, images, createPairDisabled);
                            if (this.isRequired(toolbarCommandAdapter2))
                            {
                                sequence.add(toolbarCommandAdapter2);
                            }
                            // wrapCommands is called twice, so the buddy's sub-adapters and the
                            // popup toolbar's adapters are two separate sets over the same IDs.
                            // setCommandMap and onClosing therefore handle both sets.
                            StandardBrowser.BrowserToolbarCommandAdapter browserToolbarCommandAdapter = new StandardBrowser.BrowserToolbarCommandAdapter(this, "BUDDY_BUTTON", this.wrapCommands((object[])nameValuePair.getValue(), images, customToolbarID != null), images, false);
                            this.buddyButtons.add(nameValuePair.getName(), browserToolbarCommandAdapter);
                            ToolButtonBuddy button = (ToolButtonBuddy)browserToolbarCommandAdapter.getButton();
                            PopupToolbar popupToolbar = new PopupToolbar(this, button, this.wrapCommands((object[])nameValuePair.getValue(), images, customToolbarID != null));
                            // A flyout on a top-docked toolbar (dock 1, the top rebar's value)
                            // gets dock 4, the right rebar's value. Any other dock gives 1.
                            popupToolbar.setDock((dockingValue == 1) ? 4 : 1);
                            popupToolbar.addOnButtonRollover(new ToolbarCommandAdapterEventHandler(this, "onButtonRollover"));
                            popupToolbar.addOnButtonRollOff(new ToolbarCommandAdapterEventHandler(this, "onButtonRollOff"));
                            popupToolbar.addOnMouseEnter(new EventHandler(this, "onToolbarMouseEnter"));
                            popupToolbar.addOnMouseLeave(new EventHandler(this, "onToolbarMouseLeave"));
                            PopupToolbarHolder popupToolbarHolder = new PopupToolbarHolder(popupToolbar);
                            ((ToolButtonBuddy)browserToolbarCommandAdapter.getButton()).setPopupToolbarHolder(popupToolbarHolder);
                            if (this.isRequired(browserToolbarCommandAdapter))
                            {
                                sequence.add(browserToolbarCommandAdapter);
                            }
                            // The named button and its buddy point at each other, and every
                            // sub-adapter points back at the buddy.
                            toolbarCommandAdapter2.setBuddyAdapter(browserToolbarCommandAdapter);
                            browserToolbarCommandAdapter.setBuddyAdapter(toolbarCommandAdapter2);
                            ToolbarCommandAdapter[] subAdapters = browserToolbarCommandAdapter.getSubAdapters();
                            for (int j = 0; j < subAdapters.Length; j++)
                            {
                                if (subAdapters[j] != null)
                                {
                                    subAdapters[j].setBuddyAdapter(browserToolbarCommandAdapter);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Nulls are kept, so dividers stay in their positions in the returned
                        // array.
                        sequence.add(null);
                    }
                }
                // Copies the sequence into an array in order. The array's length counts dividers
                // and kept adapters only.
                ToolbarCommandAdapter[] toolbarAdapters = new ToolbarCommandAdapter[sequence.size()];
                int adapterIndex = 0;
                ForwardIterator adapterIterator = sequence.start();
                while (adapterIterator.hasMoreElements())
                {
                    toolbarAdapters[adapterIndex] = (ToolbarCommandAdapter)adapterIterator.nextElement();
                    adapterIndex++;
                }
                result = toolbarAdapters;
            }
            return result;
        }
        /// <summary>
        /// Null IDs stay null slots. Every other ID becomes an adapter that is disabled when the ID
        /// is not in allAvailableCustomToolbarCommandIDs.
        /// </summary>
        private StandardBrowser.BrowserToolbarCommandAdapter[] wrapCommands(object[] commandIDs, ImageList images, bool isCustomToolbar)
        {
            StandardBrowser.BrowserToolbarCommandAdapter[] commandAdapters = new StandardBrowser.BrowserToolbarCommandAdapter[commandIDs.Length];
            for (int i = 0; i < commandIDs.Length; i++)
            {
                string commandID = (string)commandIDs[i];
                if (commandID == null)
                {
                    commandAdapters[i] = null;
                }
                else
                {
                    bool isDisabled = this.allAvailableCustomToolbarCommandIDs.get(commandID) == null;
                    commandAdapters[i] = new StandardBrowser.BrowserToolbarCommandAdapter(this, commandID, null, images, isDisabled);
                }
            }
            return commandAdapters;
        }
        public virtual HashMap getFeatures()
        {
            return this.features;
        }
        public virtual HashSet getAllAvailableCustomToolbarCommands()
        {
            return this.allAvailableCustomToolbarCommandIDs;
        }
        /// <summary>
        /// Reads the raw features map stored under the features prefix, which maps feature names to
        /// command ID arrays. It rebuilds the available-ID set as the union of all arrays and
        /// re-keys the map by localized feature name. A missing map leaves both empty. addToolBars
        /// calls this before creating any adapter, because the disabled flags depend on the set.
        /// </summary>
        private void updateAvailableCustomToolbarCommandIds(Profile userProfile)
        {
            this.features = (HashMap)userProfile.getValue(this.getFeaturesProfilePrefix());
            this.allAvailableCustomToolbarCommandIDs.clear();
            HashMap hashMap = new HashMap();
            if (this.features != null)
            {
                Enumeration enumeration = this.features.keys();
                while (enumeration.hasMoreElements())
                {
                    string featureName = (string)enumeration.nextElement();
                    string[] array = (string[])this.features.get(featureName);
                    string localizedString = LString.getLocalizedString(featureName);
                    hashMap.add(localizedString, array);
                    for (int i = 0; i < array.Length; i++)
                    {
                        this.allAvailableCustomToolbarCommandIDs.add(array[i]);
                    }
                }
            }
            this.features = hashMap;
        }
        [JavaFlags(4)]
        public virtual Sequence addToolBars(Profile userProfile, ImageList images)
        {
            // Uses the subclass's toolbar profile prefix.
            return this.addToolBars(userProfile, this.getToolbarProfilePrefix(), images);
        }
        /// <summary>
        /// Rebuilds all toolbars from the profile and returns the new Toolbar objects in build
        /// order. Old toolbars are disposed and every registry is cleared. A first pass reserves
        /// existing band indices and a second pass builds the listed toolbars. Custom toolbars not
        /// yet listed are then appended hidden. If the list changed, the cleaned list is written
        /// back.
        /// </summary>
        [JavaFlags(4)]
        public virtual Sequence addToolBars(Profile userProfile, string toolbarProfilePrefix, ImageList images)
        {
            // Window updates stay locked until the finally block, so the teardown and rebuild
            // paint once.
            this.lockWindowUpdate();
            try
            {
                Sequence sequence = new Array();
                this.topBands.clear();
                this.rightBands.clear();
                ForwardIterator i = this.toolbars.start();
                while (i.hasMoreElements())
                {
                    Pair pair = (Pair)i.nextElement();
                    Toolbar toolbar = (Toolbar)pair.second;
                    toolbar.dispose();
                }
                this.toolbars.clear();
                this.customToolbars.clear();
                this.toolbarButtons.clear();
                // Must run before any adapter is created, because the disabled state of custom
                // toolbar buttons depends on the set it fills.
                this.updateAvailableCustomToolbarCommandIds(userProfile);
                Array toolbarEntries = new Array();
                bool toolbarListChanged = false;
                string[] toolbarNames = (string[])userProfile.getValue(new StringBuffer().append(toolbarProfilePrefix).append("toolbars").ToString());
                Profile customToolbarDefinitionsProfile = (Profile)userProfile.getValue("Custom Toolbar Definitions");
                this.topVisibleToolbarBandIndicies.clear();
                this.rightVisibleToolbarBandIndicies.clear();
                // First pass: every visible toolbar with a defined band index claims it in its
                // dock's set, and hidden toolbars get the undefined index. When add returns
                // non-null the index was already taken on that dock, and the later toolbar is
                // reset to undefined so it gets a fresh index. For example, two top toolbars at
                // index 2 leave the first at 2, and the second is placed after the highest index.
                for (int j = 0; j < toolbarNames.Length; j++)
                {
                    string toolbarName = toolbarNames[j];
                    if (toolbarName != null)
                    {
                        Profile profile = (Profile)userProfile.getValue(new StringBuffer().append(toolbarProfilePrefix).append(toolbarName).ToString());
                        bool toolbarVisible = Boolean.TRUE.Equals(profile.getValue("visible"));
                        if (!toolbarVisible)
                        {
                            profile.setValue("band index", StandardBrowser.TOOLBAR_INDEX_UNDEFINED);
                        }
                        else
                        {
                            int bandIndex = ((Integer)profile.getValue("band index")).intValue();
                            if (bandIndex != StandardBrowser.TOOLBAR_INDEX_UNDEFINED)
                            {
                                int dockPosition = ((Integer)profile.getValue("dock")).intValue();
                                if (dockPosition == 1)
                                {
                                    if (this.topVisibleToolbarBandIndicies.add(new Integer(bandIndex)) != null)
                                    {
                                        profile.setValue("band index", StandardBrowser.TOOLBAR_INDEX_UNDEFINED);
                                    }
                                }
                                else
                                {
                                    if (this.rightVisibleToolbarBandIndicies.add(new Integer(bandIndex)) != null)
                                    {
                                        profile.setValue("band index", StandardBrowser.TOOLBAR_INDEX_UNDEFINED);
                                    }
                                }
                            }
                        }
                    }
                }
                // Second pass: a toolbar whose profile has no "Toolbar ID" is standard and is
                // built from the prototype under its list name. Otherwise it is custom and is
                // built from its definition.
                for (int j = 0; j < toolbarNames.Length; j++)
                {
                    string toolbarName = toolbarNames[j];
                    if (toolbarName != null)
                    {
                        Profile profile = (Profile)userProfile.getValue(new StringBuffer().append(toolbarProfilePrefix).append(toolbarName).ToString());
                        int dockPosition = ((Integer)profile.getValue("dock")).intValue();
                        bool toolbarVisible = Boolean.TRUE.Equals(profile.getValue("visible"));
                        string toolbarId = (string)profile.getValue("Toolbar ID");
                        bool isStandardToolbar = toolbarId == null;
                        string standardToolbarName = null;
                        if (isStandardToolbar)
                        {
                            standardToolbarName = toolbarName;
                        }
                        Toolbar value = this.addToolBarInternal(profile, standardToolbarName, toolbarId, customToolbarDefinitionsProfile, dockPosition, toolbarVisible, images);
                        if (value != null)
                        {
                            sequence.add(value);
                            // The key is the standard toolbar name or the custom ID, the same key
                            // under which the rewritten list stores the profile.
                            toolbarEntries.add(new Pair(standardToolbarName ?? toolbarId, profile));
                        }
                        else
                        {
                            // A toolbar that could not be built, because it had no prototype
                            // buttons, sets toolbarListChanged so the saved toolbar list is rewritten
                            // without it.
                            toolbarListChanged = true;
                        }
                    }
                }
                // Custom toolbars defined in the profile but missing from the toolbar list are
                // built hidden from a shallow copy of their definition, and the list is marked
                // changed so that it is saved with them.
                string[] customToolbarIds = (string[])userProfile.getValue(new StringBuffer().append("Custom Toolbar Definitions").append('\\').append("Toolbar IDS").ToString());
                if (customToolbarIds != null)
                {
                    for (int k = 0; k < customToolbarIds.Length; k++)
                    {
                        string customToolbarId = customToolbarIds[k];
                        if (customToolbarId == null)
                        {
                            ApplicationContext.getSingleton();
                            com.renvonix.utils.ApplicationContext.log("Null custom toolbar name found in user profile");
                        }
                        else
                        {
                            if (this.customToolbars.get(customToolbarId) == null)
                            {
                                Profile profile = (Profile)customToolbarDefinitionsProfile.getValue(customToolbarId);
                                profile = (Profile)profile.MemberwiseClone();
                                int dockPosition = ((Integer)profile.getValue("dock")).intValue();
                                bool toolbarVisible = false;
                                Toolbar value = this.addToolBarInternal(profile, null, customToolbarId, customToolbarDefinitionsProfile, dockPosition, toolbarVisible, images);
                                sequence.add(value);
                                toolbarEntries.add(new Pair(customToolbarId, profile));
                                toolbarListChanged = true;
                            }
                        }
                    }
                }
                // A rebar is shown only when at least one visible toolbar gave it a band.
                this.topRebar.setVisible(this.topBands.size() > 0);
                this.rightRebar.setVisible(this.rightBands.size() > 0);
                // Writes a new profile holding each kept toolbar's profile under its key, plus a
                // "toolbars" array of the keys in build order. It is stored under the prefix minus
                // its last character, so a prefix "T\" stores under "T".
                if (toolbarListChanged)
                {
                    Profile profile2 = new Profile();
                    string[] toolbarKeys = new string[toolbarEntries.size()];
                    int keyIndex = 0;
                    Enumeration enumeration = toolbarEntries.elements();
                    while (enumeration.hasMoreElements())
                    {
                        Pair pair2 = (Pair)enumeration.nextElement();
                        string toolbarKey = (string)pair2.first;
                        Profile profile = (Profile)pair2.second;
                        profile2.setValue(toolbarKey, profile);
                        toolbarKeys[keyIndex] = toolbarKey;
                        keyIndex++;
                    }
                    profile2.setValue("toolbars", toolbarKeys);
                    string toolbarListKey = StringImpl.substring(toolbarProfilePrefix, 0, StringImpl.length(toolbarProfilePrefix) - 1);
                    userProfile.setValue(toolbarListKey, profile2);
                }
                // Bands go into the rebars in ascending index order before subclasses hear about
                // the change.
                this.setupRebars();
                this.onToolbarsChanged();
                return sequence;
            }
            finally
            {
                // On Windows Vista or later the split position is raised by one after every
                // rebuild, and the finally block does this even when the rebuild throws.
                if (OSAdapter.getSingleton().windowsVistaOrLater())
                {
                    this.mainSplit.setSplit(this.mainSplit.getSplit() + 1);
                }
                this.unlockWindowUpdate();
            }
        }
        /// <summary>
        /// Returns null when the toolbar has no prototype buttons. A standard toolbar takes its
        /// text from the localized resource and uses the resource name as ID. A custom toolbar
        /// takes its text from the definition's "Toolbar Name" and uses the custom ID. A visible
        /// toolbar with an undefined index gets the highest used index on its dock plus one, or 0
        /// when none is used. For example, top indices {3, 1} give 4.
        /// </summary>
        private Toolbar addToolBarInternal(Profile toolbarProfile, string standardToolbarNameResourceID, string customToolbarID, Profile customToolbarDefinitionsProfile, int dockingValue, bool isVisible, ImageList images)
        {
            ToolbarCommandAdapter[] toolbarAdapters = this.getToolbarAdapters(standardToolbarNameResourceID, customToolbarID, customToolbarDefinitionsProfile, dockingValue, images);
            bool isCustomToolbar;
            if (customToolbarID == null)
            {
                isCustomToolbar = false;
            }
            else
            {
                isCustomToolbar = true;
            }
            bool isCustom = isCustomToolbar;
            Toolbar result;
            if (toolbarAdapters == null)
            {
                result = null;
            }
            else
            {
                Toolbar toolbar = new Toolbar(this, toolbarAdapters);
                if (!isCustom)
                {
                    toolbar.setText(LString.getLocalizedString(standardToolbarNameResourceID));
                    toolbar.setUniqueToolbarID(standardToolbarNameResourceID);
                }
                else
                {
                    Profile profile = (Profile)customToolbarDefinitionsProfile.getValue(customToolbarID);
                    string toolbarName = (string)profile.getValue("Toolbar Name");
                    toolbar.setText(toolbarName);
                    toolbar.setUniqueToolbarID(customToolbarID);
                }
                toolbar.setTabStop(false);
                toolbar.setVisible(isVisible);
                toolbar.setDock(dockingValue);
                toolbar.addOnMouseUp(new MouseEventHandler(this, "onToolbarRightClick"));
                // The saved band width. Without one, the band is 200 wide.
                object value = toolbarProfile.getValue("width");
                Integer bandIndex = (Integer)toolbarProfile.getValue("band index");
                if (isVisible && bandIndex.intValue() == StandardBrowser.TOOLBAR_INDEX_UNDEFINED)
                {
                    if (toolbar.getDock() == 1)
                    {
                        if (this.topVisibleToolbarBandIndicies.isEmpty())
                        {
                            bandIndex = new Integer(0);
                        }
                        else
                        {
                            int highestTopBandIndex = ((Integer)this.topVisibleToolbarBandIndicies.start().get()).intValue();
                            bandIndex = new Integer(highestTopBandIndex + 1);
                        }
                        // Recording the new index makes the next unplaced toolbar on this dock go
                        // after it.
                        this.topVisibleToolbarBandIndicies.add(bandIndex);
                    }
                    else
                    {
                        if (this.rightVisibleToolbarBandIndicies.isEmpty())
                        {
                            bandIndex = new Integer(0);
                        }
                        else
                        {
                            int highestRightBandIndex = ((Integer)this.rightVisibleToolbarBandIndicies.start().get()).intValue();
                            bandIndex = new Integer(highestRightBandIndex + 1);
                        }
                        this.rightVisibleToolbarBandIndicies.add(bandIndex);
                    }
                }
                RebarBand rebarBand = this.newToolbarBand(toolbar, Boolean.TRUE.Equals(toolbarProfile.getValue("bandbreak")), (value != null) ? ((Integer)value).intValue() : 200, bandIndex.intValue(), isCustom);
                // newToolbarBand returns null for hidden toolbars. They are still registered in
                // toolbars, but they get no band.
                if (rebarBand != null)
                {
                    if (toolbar.getDock() == 1)
                    {
                        this.topBands.add(rebarBand);
                    }
                    else
                    {
                        this.rightBands.add(rebarBand);
                    }
                }
                result = toolbar;
            }
            return result;
        }
        public virtual void addOverlay(StandardOverlay Overlay)
        {
            this.mainSplit.addOverlayToContents(Overlay);
        }
        public virtual void removeOverlay(StandardOverlay Overlay)
        {
            this.mainSplit.removeOverlayFromContents(Overlay);
        }
        /// <summary>
        /// A null adapter, or one without a command, counts as required and is kept. A disabled
        /// BrowserToolbarCommandAdapter has a null command, so it always stays on the toolbar. Only
        /// a command that reports isRequired false removes its button.
        /// </summary>
        private bool isRequired(ToolbarCommandAdapter adapter)
        {
            bool result;
            if (adapter == null)
            {
                result = true;
            }
            else
            {
                MenuCommand command = adapter.getCommand();
                if (command == null)
                {
                    result = true;
                }
                else
                {
                    result = command.isRequired();
                }
            }
            return result;
        }
        /// <summary>
        /// Handles message 274 by its wParam. With 61536 the CLOSE_WINDOW command from the command
        /// map runs instead of the default handling, and the base call is used only when no such
        /// command exists. With 61472 the right rebar's geometry is saved. With 61728 or 61488 that
        /// geometry is restored and any queued toolbar repaint runs. All values other than 61536
        /// still reach the base handler afterwards.
        /// </summary>
        [JavaFlags(4)]
        public override void defWndProc(Message message)
        {
            if (message.msg == 274)
            {
                int wParam = message.wParam;
                if (wParam == 61536)
                {
                    MenuCommand command = this.getCommandMap().getCommand(this, "CLOSE_WINDOW");
                    if (command != null)
                    {
                        command.execute();
                    }
                    else
                    {
                        base.defWndProc(message);
                    }
                }
                else
                {
                    if (wParam == 61472)
                    {
                        if (this.rightRebarLocation == null)
                        {
                            this.rightRebarLocation = new Point();
                        }
                        // The Point created just above is replaced here by the rebar's current
                        // location. The same holds for the size below.
                        this.rightRebarLocation = this.rightRebar.getLocation();
                        if (this.rightRebarSize == null)
                        {
                            this.rightRebarSize = new Point();
                        }
                        this.rightRebarSize = this.rightRebar.getSize();
                    }
                    else
                    {
                        if (wParam == 61728 || wParam == 61488)
                        {
                            this.lockWindowUpdate();
                            try
                            {
                                if (this.rightRebarLocation != null)
                                {
                                    this.rightRebar.setLocation(this.rightRebarLocation);
                                }
                                if (this.rightRebarSize != null)
                                {
                                    this.rightRebar.setSize(this.rightRebarSize);
                                }
                                // The saved geometry is cleared, so the next restore without a new
                                // capture leaves the rebar alone.
                                this.rightRebarLocation = null;
                                this.rightRebarSize = null;
                                if (this.queuedToolbarUpdate)
                                {
                                    this.repaintToolbars(null, null);
                                }
                                this.queuedToolbarUpdate = false;
                            }
                            finally
                            {
                                this.unlockWindowUpdate();
                            }
                        }
                    }
                    base.defWndProc(message);
                }
            }
            else
            {
                base.defWndProc(message);
            }
        }
        [JavaFlags(4)]
        public virtual bool disablePopupToolbarCommand()
        {
            return false;
        }
        [JavaFlags(4)]
        public override CreateParams getCreateParams()
        {
            CreateParams createParams = base.getCreateParams();
            // Adds the fixed style bits 13565952 to whatever the base form requests.
            createParams.style |= 13565952;
            return createParams;
        }
        public virtual SplitViewer getMainSplit()
        {
            return this.mainSplit;
        }
        public virtual int getMainSplitSplit()
        {
            return this.mainSplit.getSplit();
        }
        public virtual void setMainSplitSplit(int targetVal)
        {
            this.mainSplit.setSplit(targetVal);
        }
        [JavaFlags(4)]
        public virtual MenuBar getMenubar()
        {
            return this.menu;
        }
        /// <summary>
        /// When cancelling is not allowed, closing goes straight to the base. Otherwise
        /// returnToEditingPart can cancel first, then saveContents can cancel when tryToSave is
        /// set. Only an uncancelled close removes every toolbar adapter and calls the base.
        /// </summary>
        [JavaFlags(4)]
        public override void onClosing(CancelEvent @event)
        {
            if (!this.closeCancelAllowed)
            {
                base.onClosing(@event);
            }
            else
            {
                @event.cancel = this.returnToEditingPart();
                if (!@event.cancel)
                {
                    @event.cancel = (this.tryToSave && this.saveContents(this.closeCancelAllowed));
                }
                if (!@event.cancel)
                {
                    // Plain button adapters come first. Flyouts are handled next, because their
                    // buddy, sub-adapters and popup adapters live outside toolbarButtons.
                    ForwardIterator i = this.toolbarButtons.start();
                    while (i.hasMoreElements())
                    {
                        Pair pair = (Pair)i.nextElement();
                        ToolbarCommandAdapter toolbarCommandAdapter = (ToolbarCommandAdapter)pair.second;
                        toolbarCommandAdapter.remove();
                    }
                    ForwardIterator buddyButtonIterator = this.buddyButtons.start();
                    while (!buddyButtonIterator.atEnd())
                    {
                        Pair pair = (Pair)buddyButtonIterator.nextElement();
                        ToolbarCommandAdapter toolbarCommandAdapter = (ToolbarCommandAdapter)pair.second;
                        ToolbarCommandAdapter buddyAdapter = toolbarCommandAdapter.getBuddyAdapter();
                        ToolbarCommandAdapter[] subAdapters = toolbarCommandAdapter.getSubAdapters();
                        buddyAdapter.remove();
                        for (int j = 0; j < subAdapters.Length; j++)
                        {
                            if (subAdapters[j] != null)
                            {
                                subAdapters[j].remove();
                            }
                        }
                        ToolbarCommandAdapter[] adapters = ((ToolButtonBuddy)toolbarCommandAdapter.getButton()).getPopupToolbarHolder().getPopupToolbar().getAdapters();
                        for (int k = 0; k < adapters.Length; k++)
                        {
                            if (adapters[k] != null)
                            {
                                adapters[k].remove();
                            }
                        }
                        toolbarCommandAdapter.remove();
                        ((ToolButtonBuddy)toolbarCommandAdapter.getButton()).remove();
                    }
                    base.onClosing(@event);
                }
            }
        }
        /// <summary>
        /// The tutorial window, if any, is sent message 16 first. The profile observer is detached
        /// before dispose, and the subclass's terminate runs last.
        /// </summary>
        [JavaFlags(4)]
        public override void onClosed(Event @event)
        {
            if (this.tutorialWindowHandle != 0)
            {
                User32.SendMessage(this.tutorialWindowHandle, 16, 0, 0);
            }
            base.onClosed(@event);
            if (com.renvonix.client.ClientContext.isClassInitialized())
            {
                com.renvonix.client.ClientContext.getSingleton().getUserProfile().deleteObserver(this.toolbarProfileObserver);
            }
            this.dispose();
            this.terminate();
        }
        /// <summary>
        /// Scales the font's average width and height back to 96 DPI (rounding by adding 0.5), the
        /// base size that auto-scaling compares with, as the program's dialogs do.
        /// </summary>
        private void setScalingFactor()
        {
            Graphics g = createGraphics();
            float dotsPerX = 96f / com.ms.win32.Gdi32.GetDeviceCaps(g.getHandle(), 88 /* LOGPIXELSX */);
            float dotsPerY = 96f / com.ms.win32.Gdi32.GetDeviceCaps(g.getHandle(), 90 /* LOGPIXELSY */);
            int width = com.ms.vjsharp.util.Utilities.doubleToInt(dotsPerX * g.getFont().getFontMetrics().averageWidth + 0.5);
            int height = com.ms.vjsharp.util.Utilities.doubleToInt(dotsPerY * g.getFont().getFontMetrics().height + 0.5);
            setAutoScaleBaseSize(new Point(width, height));
            g.dispose();
        }
        /// <summary>
        /// Runs after the base creates the handle, because the scaling factor needs a device
        /// context. It registers the status bar progress item under busyBodyKey, which dispose
        /// removes, attaches the profile observer and shows the current connection state.
        /// </summary>
        [JavaFlags(4)]
        public override void onCreateHandle(Event e)
        {
            base.onCreateHandle(e);
            this.setScalingFactor();
            this.busyBodyItem = new StatusBarProgress(this);
            BusyBodyManager.add(this.busyBodyKey, this.busyBodyItem);
            if (com.renvonix.client.ClientContext.isClassInitialized())
            {
                com.renvonix.client.ClientContext.getSingleton().getUserProfile().addObserver(this.toolbarProfileObserver);
            }
            this.noteConnectionStatusChange();
        }
        /// <summary>
        /// A size of (0, 0) hides the owned forms and any other size restores them. After a right
        /// rebar height change, the rebar is made one unit wider and then set back, so it gets two
        /// size changes.
        /// </summary>
        [JavaFlags(4)]
        public override void onResize(Event @event)
        {
            base.onResize(@event);
            this.setOwnedFormsVisibility(!this.getSize().Equals(new Point(0, 0)));
            if (this.rightRebarHeightWasChanged && this.rightRebar.getVisible())
            {
                this.rightRebarHeightWasChanged = false;
                Point size = this.rightRebar.getSize();
                size.x++;
                this.rightRebar.setSize(size);
                size.x--;
                this.rightRebar.setSize(size);
            }
        }
        /// <summary>
        /// Passes empty strings for both theme names to both rebars on Windows XP or later. The
        /// rebars call this again when their handles are created.
        /// </summary>
        [JavaFlags(4)]
        public virtual void setWindowThemeToClassic(object source, Event @event)
        {
            if (OSAdapter.getSingleton().windowsXPOrLater())
            {
                StandardBrowser.SetWindowTheme(this.topRebar.getHandle(), "", "");
                StandardBrowser.SetWindowTheme(this.rightRebar.getHandle(), "", "");
            }
        }
        /// <summary>
        /// Shows the hovered button's tooltip text in the status bar. onToolbarMouseLeave clears
        /// it.
        /// </summary>
        [JavaFlags(4)]
        public virtual void onToolbarButtonRollover(ToolbarCommandAdapter adapter)
        {
            this.statusBar.setHint(adapter.getTooltipHintText());
        }
        [JavaFlags(4)]
        public virtual void onToolbarButtonRollOff(ToolbarCommandAdapter adapter)
        {
        }
        [JavaFlags(4)]
        public virtual void onToolbarMouseEnter(object sender, Event @event)
        {
        }
        [JavaFlags(4)]
        public virtual void onToolbarMouseLeave(object sender, Event @event)
        {
            this.statusBar.clearHint();
        }
        [JavaFlags(4)]
        public virtual void onToolbarsChanged()
        {
        }
        /// <summary>
        /// A key in the shortcut table is updated and run only when its command exists and is
        /// available. The result is true only when it ran. A known key whose command is unavailable
        /// returns false without reaching the base. Unknown keys go to the base handler.
        /// </summary>
        [JavaFlags(4)]
        public override bool processCmdKey(MSG message, int keyData)
        {
            MenuCommandAdapter menuCommandAdapter = (MenuCommandAdapter)this.table.get(new Integer(keyData));
            bool result;
            if (menuCommandAdapter != null)
            {
                menuCommandAdapter.update();
                MenuCommand command = menuCommandAdapter.getCommand();
                if (command != null && command.isAvailable())
                {
                    command.execute();
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = base.processCmdKey(message, keyData);
            }
            return result;
        }
        /// <summary>
        /// Looks for a split entry whose explorer is principalControl and whose contents is
        /// controlToRemove. That split is taken out and disposed with both controls kept, so they
        /// are detached but not disposed. The principal is then put back first in the left list.
        /// </summary>
        [JavaFlags(4)]
        public virtual void removeLeftDockingBarSplitContent(Control principalControl, Control controlToRemove)
        {
            ForwardIterator i = this.leftControls.start();
            while (i.hasMoreElements())
            {
                Control control = (Control)i.nextElement();
                if (control is SplitViewer)
                {
                    SplitViewer splitViewer = (SplitViewer)control;
                    Control explorer = splitViewer.getExplorer();
                    Control contents = splitViewer.getContents();
                    if (explorer.Equals(principalControl) && contents.Equals(controlToRemove))
                    {
                        this.leftControls.remove(splitViewer);
                        Sequence sequence = new Array();
                        sequence.add(explorer);
                        sequence.add(contents);
                        this.disposeSplitViewerOrHandlePanel(splitViewer, sequence);
                        this.addLeftDockingNode(explorer, true);
                    }
                }
            }
        }
        /// <summary>
        /// When the window is not minimized, each rebar with a handle has its bands removed,
        /// recoloured with the style sheet's toolbar colour and added back. When minimized, the
        /// update is queued for defWndProc. The form and splitter background colours are updated in
        /// both cases.
        /// </summary>
        [JavaFlags(4)]
        public virtual void repaintToolbars(object source, Event @event)
        {
            if (!User32.IsIconic(this.getHandle()))
            {
                RebarBand[] bands = this.topRebar.getBands();
                RebarBand[] bands2 = this.rightRebar.getBands();
                if (this.topRebar.getHandleCreated())
                {
                    this.topRebar.removeAllBands();
                    for (int i = 0; i < bands.Length; i++)
                    {
                        bands[i].setBackColor(StyleSheet.getSingleton().getToolbarColor());
                        bands[i].getChildControl().setBackColor(StyleSheet.getSingleton().getToolbarColor());
                    }
                    this.topRebar.setBands(bands);
                }
                if (this.rightRebar.getHandleCreated())
                {
                    this.rightRebar.removeAllBands();
                    for (int j = 0; j < bands2.Length; j++)
                    {
                        bands2[j].setBackColor(StyleSheet.getSingleton().getToolbarColor());
                        bands2[j].getChildControl().setBackColor(StyleSheet.getSingleton().getToolbarColor());
                    }
                    this.rightRebar.setBands(bands2);
                }
                bands = null;
                bands2 = null;
            }
            else
            {
                this.queuedToolbarUpdate = true;
            }
            this.setBackColor(StyleSheet.getSingleton().getControlBackgroundColor());
            this.mainSplit.setBackColor(StyleSheet.getSingleton().getControlBackgroundColor());
        }
        /// <summary>
        /// The table is cleared first, so a null or empty profile leaves no shortcuts. Each key of
        /// the profile is a command ID whose value is the Integer key data.
        /// </summary>
        [JavaFlags(4)]
        public virtual void addShortcuts(Profile currentProfileShortcuts)
        {
            this.table.clear();
            if (currentProfileShortcuts != null)
            {
                Enumeration keys = currentProfileShortcuts.getKeys();
                if (keys != null)
                {
                    while (keys.hasMoreElements())
                    {
                        string commandID = (string)keys.nextElement();
                        MenuCommandAdapter adapter = new StandardBrowser.CommonMenuCommandAdapter(this, commandID);
                        this.addShortcut(((Integer)currentProfileShortcuts.getValue(commandID)).intValue(), adapter);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the native call's result. If the uxtheme library cannot be loaded, it returns 0.
        /// </summary>
        [DebuggerHidden]
        [PInvokeHelperName("SetWindowTheme<PInvokeHelper>uxtheme")]
        [JavaFlags(266)]
        private static int SetWindowTheme(int hwnd, string lpname1, string lpname2)
        {
            try
            {
                return StandardBrowser.SetWindowThemeNative(hwnd, lpname1, lpname2);
            }
            catch (System.DllNotFoundException)
            {
                // No uxtheme (Mono): windows have no visual style to switch off.
                return 0;
            }
        }
        /// <summary>
        /// Before the handle exists, the request is parked and replayed by onPaint, and only the
        /// latest request is kept. Afterwards the height fraction, either the given proportion or
        /// the control height divided by the splitter height, is clamped to between 0.125 and 0.75.
        /// The split is (1 − fraction) × −100. For example, 0.3 gives −70, and 0.05 is clamped to
        /// 0.125, giving −87.5 before doubleToInt.
        /// </summary>
        private void addBottomDockingNode(Control controlToDock, double heightProportion, int followedControlIndex)
        {
            if (!this.getHandleCreated())
            {
                if (this.paintHandler == null)
                {
                    this.paintHandler = new PaintEventHandler(this, "onPaint");
                }
                this.queuedPrefHeight = heightProportion;
                this.queuedControl = controlToDock;
                this.addOnPaint(this.paintHandler);
            }
            else
            {
                this.lockWindowUpdate();
                try
                {
                    ((Control)this.mainSplit).hide();
                    bool useHeightProportion = followedControlIndex == SplitViewer.CONTROL_INDEX_NONE;
                    double splitterHeight = (double)this.getSplitterSize().y;
                    // With a followed control of height 150 in a 600-high splitter the fraction is
                    // 0.25, which gives a split of −75 and a followed height of 150.
                    double heightFraction = useHeightProportion ? heightProportion : (controlToDock.getHeight() / splitterHeight);
                    double clampedFraction = 0.0;
                    double minFraction = 0.125;
                    double maxFraction = 0.75;
                    if (heightFraction < minFraction)
                    {
                        clampedFraction = minFraction;
                    }
                    else
                    {
                        if (heightFraction > maxFraction)
                        {
                            clampedFraction = maxFraction;
                        }
                        else
                        {
                            clampedFraction = heightFraction;
                        }
                    }
                    // The current contents becomes the nested viewer's explorer and the docked
                    // control its contents. removeBottomDockingNode relies on this when it puts
                    // the explorer back.
                    SplitViewer splitViewer = new SplitViewer(this.getContents(), new HandlePanel(controlToDock), Utilities.doubleToInt((1.0 - clampedFraction) * -100.0), 1);
                    splitViewer.setUseHeightProportion(useHeightProportion);
                    splitViewer.setFollowControl(followedControlIndex);
                    if (!useHeightProportion)
                    {
                        splitViewer.setFollowedHeight(Utilities.doubleToInt(splitterHeight * clampedFraction));
                    }
                    this.mainSplit.setContents(splitViewer);
                    this.mainSplit.show();
                }
                finally
                {
                    this.unlockWindowUpdate();
                }
            }
        }
        /// <summary>
        /// Walks the layout wrappers (SplitViewer, TabControl, HandlePanel) and disposes them,
        /// innermost first. A control found in savedControls, compared by reference, is left alone
        /// together with its whole subtree. Controls of other types are not disposed.
        /// </summary>
        private void disposeSplitViewerOrHandlePanel(Control control, Sequence savedControls)
        {
            if (control != null)
            {
                if (savedControls != null)
                {
                    Enumeration enumeration = savedControls.elements();
                    while (enumeration.hasMoreElements())
                    {
                        object savedControl = enumeration.nextElement();
                        if (control == savedControl)
                        {
                            return;
                        }
                    }
                }
                if (control is SplitViewer)
                {
                    this.disposeSplitViewer((SplitViewer)control, savedControls);
                }
                else
                {
                    if (control is TabControl)
                    {
                        this.disposeTabControl((TabControl)control, savedControls);
                    }
                    else
                    {
                        if (control is HandlePanel)
                        {
                            this.disposeHandlePanel((HandlePanel)control, savedControls);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Children are handled first, then detached from the viewer, so disposing the viewer does
        /// not reach controls that were kept.
        /// </summary>
        private void disposeSplitViewer(SplitViewer splitViewer, Sequence savedControls)
        {
            if (splitViewer != null)
            {
                this.disposeSplitViewerOrHandlePanel(splitViewer.getExplorer(), savedControls);
                this.disposeSplitViewerOrHandlePanel(splitViewer.getContents(), savedControls);
                splitViewer.setExplorer(null);
                splitViewer.setContents(null);
                splitViewer.dispose();
            }
        }
        /// <summary>
        /// Only the first control of each tab page is visited, because tabifyControls puts exactly
        /// one control on each page.
        /// </summary>
        private void disposeTabControl(TabControl tabControl, Sequence savedControls)
        {
            if (tabControl != null)
            {
                TabPage[] tabs = tabControl.getTabs();
                for (int i = 0; i < tabs.Length; i++)
                {
                    Control control = tabs[i].getControl(0);
                    if (control != null)
                    {
                        this.disposeSplitViewerOrHandlePanel(control, savedControls);
                        tabs[i].remove(control);
                    }
                }
                tabControl.dispose();
            }
        }
        private void disposeHandlePanel(HandlePanel handlePanel, Sequence savedControls)
        {
            if (handlePanel != null)
            {
                this.disposeSplitViewerOrHandlePanel(handlePanel.getContent(), savedControls);
                handlePanel.setContents(null);
                handlePanel.dispose();
            }
        }
        /// <summary>
        /// Lists the toolbars by display name, sorted ascending, one toggle item each. Custom
        /// toolbars have no resource ID, so their name serves as the item's resource. A divider and
        /// the SELECT_TOOLBARS and CUSTOM_TOOLBARS items, whose commands come from the command map,
        /// follow. With two toolbars the array holds 5 entries. The previous popup is disposed.
        /// </summary>
        private void initializeToolbarPopup()
        {
            HashMap toolbarNameToUniqueIdMap = this.getToolbarNameToUniqueIdMap();
            Sequence sequence = new Array();
            Enumeration enumeration = toolbarNameToUniqueIdMap.keys();
            while (enumeration.hasMoreElements())
            {
                sequence.pushBack(enumeration.nextElement());
            }
            Sorting.sort(sequence, new StandardBrowser.ToolbarNamePredicate(this));
            MenuCommandAdapter[] menuAdapters = new MenuCommandAdapter[sequence.size() + 3];
            int itemIndex;
            for (itemIndex = 0; itemIndex < sequence.size(); itemIndex++)
            {
                string toolbarName = (string)sequence.at(itemIndex);
                string uniqueToolbarId = (string)toolbarNameToUniqueIdMap.get(toolbarName);
                bool isCustom = this.customToolbars.get(uniqueToolbarId) != null;
                string toolbarNameResourceId = null;
                if (!isCustom)
                {
                    toolbarNameResourceId = uniqueToolbarId;
                }
                menuAdapters[itemIndex] = new StandardBrowser.ToggleToolbarCommandAdapter(this, toolbarNameResourceId, uniqueToolbarId, toolbarName, false);
            }
            menuAdapters[itemIndex++] = null;
            menuAdapters[itemIndex++] = new StandardBrowser.ToggleToolbarCommandAdapter(this, "SELECT_TOOLBARS", "SELECT_TOOLBARS", "SELECT_TOOLBARS", true);
            menuAdapters[itemIndex] = new StandardBrowser.ToggleToolbarCommandAdapter(this, "CUSTOM_TOOLBARS", "CUSTOM_TOOLBARS", "CUSTOM_TOOLBARS", true);
            if (this.toolBarPopupMenu != null)
            {
                this.toolBarPopupMenu.dispose();
                this.toolBarPopupMenu = null;
            }
            this.toolBarPopupMenu = new PopupMenu(menuAdapters);
        }
        /// <summary>
        /// Depth-first search by reference. A control counts as its own child.
        /// </summary>
        private bool isChild(Control parent, Control childToFind)
        {
            bool result;
            if (parent == childToFind)
            {
                result = true;
            }
            else
            {
                Control[] controls = parent.getControls();
                for (int i = 0; i < controls.Length; i++)
                {
                    if (this.isChild(controls[i], childToFind))
                    {
                        result = true;
                        return result;
                    }
                }
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Only visible toolbars get a band. The toolbar sits in a Panel 16 wider than the toolbar
        /// along the band's length, with width and height swapped for non-top docks. The panel's
        /// text is the toolbar ID, which onRebarLayoutChanged reads back. Every toolbar, shown or
        /// not, gets the hover handlers and is registered in toolbars.
        /// </summary>
        private RebarBand newToolbarBand(Toolbar toolbar, bool newLine, int width, int index, bool custom)
        {
            RebarBand rebarBand = null;
            if (toolbar.getVisible())
            {
                rebarBand = new RebarBand();
                rebarBand.setVisible(true);
                Panel panel = new Panel();
                panel.setBackColor(StyleSheet.getSingleton().getToolbarColor());
                rebarBand.setBackColor(StyleSheet.getSingleton().getToolbarColor());
                panel.setControls(new Control[]
				{
					toolbar
				});
                int minChildWidth;
                if (toolbar.getDock() == 1)
                {
                    panel.setSize(toolbar.getWidth() + 16, toolbar.getHeight());
                    minChildWidth = toolbar.getWidth();
                }
                else
                {
                    panel.setSize(toolbar.getHeight() + 16, toolbar.getWidth());
                    minChildWidth = toolbar.getHeight();
                }
                panel.setText(toolbar.getUniqueToolbarID());
                rebarBand.setChildControl(panel);
                rebarBand.setWidth(width);
                rebarBand.setMinChildWidth(minChildWidth);
                rebarBand.setBandBreak(newLine);
                rebarBand.setIndex(index);
                panel.setDock(toolbar.getDock());
                panel.addOnMouseUp(new MouseEventHandler(this, "onToolbarRightClick"));
            }
            toolbar.addOnButtonRollover(new ToolbarCommandAdapterEventHandler(this, "onButtonRollover"));
            toolbar.addOnButtonRollOff(new ToolbarCommandAdapterEventHandler(this, "onButtonRollOff"));
            toolbar.addOnMouseEnter(new EventHandler(this, "onToolbarMouseEnter"));
            toolbar.addOnMouseLeave(new EventHandler(this, "onToolbarMouseLeave"));
            this.toolbars.add(toolbar.getUniqueToolbarID(), toolbar);
            if (custom)
            {
                this.customToolbars.add(toolbar.getUniqueToolbarID(), toolbar);
            }
            return rebarBand;
        }
        private void onButtonRollOff(object sender, ToolbarCommandAdapterEvent @event)
        {
            this.onToolbarButtonRollOff(@event.adapter);
        }
        private void onButtonRollover(object sender, ToolbarCommandAdapterEvent @event)
        {
            this.onToolbarButtonRollover(@event.adapter);
        }
        /// <summary>
        /// Mouse button value 2097152 on a toolbar, a panel or a rebar opens the toolbar popup at
        /// the cursor, in the sender's coordinates, unless a subclass disables it.
        /// </summary>
        private void onToolbarRightClick(object sender, MouseEvent @event)
        {
            if (!this.disablePopupToolbarCommand() && @event.button == 2097152 && this.toolBarPopupMenu != null)
            {
                this.toolBarPopupMenu.show((Control)sender, ((Control)sender).pointToClient(Control.getMousePosition()));
            }
        }
        /// <summary>
        /// A one-shot handler that removes itself first. By now the handle exists, so the replayed
        /// call takes the immediate branch, through the proportion overload with no followed
        /// control.
        /// </summary>
        private void onPaint(object sender, PaintEvent e)
        {
            this.removeOnPaint(this.paintHandler);
            this.paintHandler = null;
            if (this.queuedControl != null)
            {
                this.addBottomDockingNode(this.queuedControl, this.queuedPrefHeight);
            }
            this.queuedControl = null;
        }
        private void onRightRebarHeightChange(object sender, Event @event)
        {
            this.rightRebarHeightWasChanged = true;
        }
        /// <summary>
        /// For each band of the rebar that changed, the panel's text gives the toolbar ID and so
        /// the profile key. Width, band break and index are written into that profile entry and
        /// stored back. Bands without a profile entry are skipped.
        /// </summary>
        private void onRebarLayoutChanged(object sender, Event @event)
        {
            Rebar rebar = (Rebar)sender;
            RebarBand[] bands = rebar.getBands();
            if (com.renvonix.client.ClientContext.isClassInitialized())
            {
                Profile userProfile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
                for (int i = 0; i < bands.Length; i++)
                {
                    string toolbarKey = bands[i].getChildControl().getText();
                    Toolbar toolbar = (Toolbar)this.toolbars.get(toolbarKey);
                    string profileKey = new StringBuffer().append(this.getToolbarProfilePrefix()).append(toolbarKey).ToString();
                    Profile profile = (Profile)userProfile.getValue(profileKey);
                    if (profile != null)
                    {
                        int index = bands[i].getIndex();
                        int width = bands[i].getWidth();
                        bool bandBreak = bands[i].getBandBreak();
                        profile.setValue("width", new Integer(width));
                        profile.setValue("bandbreak", new Boolean(bandBreak));
                        profile.setValue("band index", new Integer(index));
                        userProfile.setValue(profileKey, profile);
                    }
                }
            }
        }
        /// <summary>
        /// Hiding snapshots each owned form's visibility and hides every form that has a handle.
        /// Showing restores only forms with handles that are currently hidden, each to its saved
        /// state, then drops the snapshot. A show with no snapshot does nothing.
        /// </summary>
        private void setOwnedFormsVisibility(bool visible)
        {
            int i;
            if (!visible)
            {
                this.ownedForms = this.getOwnedForms();
                this.ownedFormsVisibility = new bool[this.ownedForms.Length];
                for (i = 0; i < this.ownedForms.Length; i++)
                {
                    this.ownedFormsVisibility[i] = this.ownedForms[i].getVisible();
                    if (this.ownedForms[i].getHandleCreated())
                    {
                        this.ownedForms[i].setVisible(false);
                    }
                }
            }
            else
            {
                if (this.ownedForms != null)
                {
                    for (i = 0; i < this.ownedForms.Length; i++)
                    {
                        if (this.ownedForms[i].getHandleCreated() && !this.ownedForms[i].getVisible())
                        {
                            this.ownedForms[i].setVisible(this.ownedFormsVisibility[i]);
                        }
                    }
                    this.ownedForms = null;
                    this.ownedFormsVisibility = null;
                }
            }
        }
        /// <summary>
        /// The old explorer's wrappers are disposed, but entries still in leftControls are kept. An
        /// empty list hides and removes the explorer. Otherwise each entry is detached from its old
        /// parent before tabifyControls reparents it. The bar is shown when the flag is set or more
        /// than one control is docked.
        /// </summary>
        private void setupLeftControls()
        {
            Control explorer = this.mainSplit.getExplorer();
            this.disposeSplitViewerOrHandlePanel(explorer, this.leftControls);
            if (this.leftControls.size() == 0)
            {
                this.mainSplit.showExplorer(false);
                this.mainSplit.setExplorer(null);
            }
            else
            {
                ForwardIterator i = this.leftControls.start();
                while (i.hasMoreElements())
                {
                    ((Control)i.nextElement()).setParent(null);
                }
                ((Control)this.mainSplit).hide();
                this.mainSplit.setExplorer(this.tabifyControls(this.leftControls));
                if (this.leftDockingBarShowing || this.leftControls.size() > 1)
                {
                    this.showLeftDockingBar(true);
                }
                ((Control)this.mainSplit).show();
            }
        }
        /// <summary>
        /// Both rebars are emptied and then refilled from the sorted band sets, so their band order
        /// follows the band indices.
        /// </summary>
        private void setupRebars()
        {
            this.topRebar.removeAllBands();
            this.rightRebar.removeAllBands();
            this.addBands(this.topRebar, this.topBands);
            this.addBands(this.rightRebar, this.rightBands);
        }
        private void addBands(Rebar rebar, OrderedSet bands)
        {
            ForwardIterator i = bands.start();
            while (i.hasMoreElements())
            {
                rebar.addBand((RebarBand)i.nextElement());
            }
        }
        /// <summary>
        /// One control is returned as it is, and two become a SplitViewer at −50. For more, the
        /// first control is split against the recursive split of the rest, at −100 / n in integer
        /// division. For example, three controls give −33 outside and −50 inside. The sequence is
        /// copied before removal, so the caller's list stays intact.
        /// </summary>
        private Control splitControls(Sequence controls)
        {
            int controlCount = controls.size();
            Control result;
            switch (controlCount)
            {
                case 1:
                    result = (Control)controls.at(0);
                    break;
                case 2:
                    result = new SplitViewer((Control)controls.at(0), (Control)controls.at(1), -50, 1);
                    break;
                default:
                    {
                        Sequence controls2 = (Sequence)controls.MemberwiseClone();
                        Control control = (Control)controls.front();
                        controls2.remove(control);
                        result = new SplitViewer(control, this.splitControls(controls2), -100 / controls.size(), 1);
                        break;
                    }
            }
            return result;
        }
        /// <summary>
        /// One control is used directly with no tabs. Several become a FlatTabControl with one page
        /// per control, in order, each labelled with its control's text and filled by it with dock
        /// 5.
        /// </summary>
        private Control tabifyControls(Sequence controls)
        {
            int controlCount = controls.size();
            Control result;
            if (controlCount == 1)
            {
                result = (Control)controls.front();
            }
            else
            {
                TabPage[] tabPages = new TabPage[controlCount];
                Enumeration enumeration = controls.elements();
                for (int i = 0; i < controlCount; i++)
                {
                    Control control = (Control)enumeration.nextElement();
                    tabPages[i] = new TabPage();
                    control.setDock(5);
                    control.setVisible(true);
                    tabPages[i].setNewControls(new Control[]
					{
						control
					});
                    tabPages[i].setText(control.getText());
                }
                TabControl tabControl = new FlatTabControl();
                tabControl.setAlignment(1);
                tabControl.setTabs(tabPages);
                result = tabControl;
            }
            return result;
        }
        /// <summary>
        /// Sets up the fixed layout: mainSplit with dock 5, the top rebar with dock 1, the right
        /// rebar with dock 4 in orientation 1, and the status bar with dock 2. Both rebars stay
        /// hidden until addToolBars gives them bands. A saved location uses start position 0, and
        /// without one start position 2 is used.
        /// </summary>
        private void initForm(StandardBrowser.CreationProperties creationProps)
        {
            this.setBackColor(StyleSheet.getSingleton().getControlBackgroundColor());
            this.setMenu(this.menu);
            ((Control)this.mainSplit).setDock(5);
            ((Control)this.mainSplit).setVisible(true);
            ((Control)this.mainSplit).setLocation(new Point(0, 30));
            ((Control)this.mainSplit).setSize(new Point(300, 270));
            ((Control)this.mainSplit).setTabIndex(2);
            ((Control)this.mainSplit).setText("");
            ((Control)this.mainSplit).setBackColor(StyleSheet.getSingleton().getControlBackgroundColor());
            this.topRebar.setLocation(new Point(9, 25));
            this.topRebar.setDock(1);
            this.topRebar.setSize(new Point(22, 22));
            this.topRebar.setVisible(false);
            this.topRebar.addOnLayoutChange(new EventHandler(this, "onRebarLayoutChanged"));
            this.topRebar.addOnCreateHandle(new EventHandler(this, "setWindowThemeToClassic"));
            this.topRebar.addOnMouseUp(new MouseEventHandler(this, "onToolbarRightClick"));
            this.rightRebar.setLocation(new Point(90, 125));
            this.rightRebar.setDock(4);
            this.rightRebar.setOrientation(1);
            this.rightRebar.setSize(new Point(22, 22));
            this.rightRebar.setVisible(false);
            this.rightRebar.addOnLayoutChange(new EventHandler(this, "onRebarLayoutChanged"));
            this.rightRebar.addOnHeightChange(new EventHandler(this, "onRightRebarHeightChange"));
            this.rightRebar.addOnCreateHandle(new EventHandler(this, "setWindowThemeToClassic"));
            this.rightRebar.addOnMouseUp(new MouseEventHandler(this, "onToolbarRightClick"));
            // The decorator wraps mainSplit, and it is this wrapper, not the splitter, that is
            // added to the form below.
            this.advertDecorator.setContents(this.mainSplit);
            this.statusBar.setVisible(true);
            this.statusBar.setDock(2);
            if (OSAdapter.getSingleton().windowsXPOrLater())
            {
                StandardBrowser.SetWindowTheme(this.topRebar.getHandle(), "", "");
                StandardBrowser.SetWindowTheme(this.rightRebar.getHandle(), "", "");
            }
            this.advertDecorator.setContents(this.mainSplit);
            this.setNewControls(new Control[]
			{
				this.advertDecorator,
				this.topRebar,
				this.rightRebar,
				this.statusBar
			});
            this.setShowInTaskbar(true);
            if (creationProps != null && creationProps.getLocation() != null)
            {
                Point location = creationProps.getLocation();
                this.setStartPosition(0);
                this.setLocation(location.x, location.y);
            }
            else
            {
                this.setStartPosition(2);
            }
            if (creationProps != null && creationProps.getSize() != null)
            {
                Point size = creationProps.getSize();
                double savedScalingX = (double)GraphicsHelper.getLogicalScalingX();
                double savedScalingY = (double)GraphicsHelper.getLogicalScalingY();
                // When the logical scaling is more than 0.01 away from 1 on either axis,
                // auto-scaling is switched off, so the size is applied as given.
                if (System.Math.Abs(1.0 - savedScalingX) > 0.01 || System.Math.Abs(1.0 - savedScalingY) > 0.01)
                {
                    this.setAutoScale(false);
                }
                this.setSize(size.x, size.y);
            }
            else
            {
                // Without a saved size, elements 2 and 3 of the array filled by
                // SystemParametersInfo(48) serve as width and height. Below an aspect ratio of 1.3
                // both are taken at 85%. Otherwise the height is 85% and the width is four thirds
                // of that. For example, 1920×1040 gives 884 high and 1179 wide, and 1280×1024
                // gives 1088×870.
                int[] workArea = new int[4];
                User32.SystemParametersInfo(48, 0, workArea, 0);
                int workAreaWidth = workArea[2];
                int workAreaHeight = workArea[3];
                int windowWidth = 0;
                int windowHeight = 0;
                double aspectRatio = 1.0 * workAreaWidth / (1.0 * workAreaHeight);
                if (aspectRatio < 1.3)
                {
                    windowWidth = (int)java.lang.Math.round(workAreaWidth * 0.85);
                    windowHeight = (int)java.lang.Math.round(workAreaHeight * 0.85);
                }
                else
                {
                    windowHeight = (int)java.lang.Math.round(workAreaHeight * 0.85);
                    windowWidth = (int)java.lang.Math.round(windowHeight * 4.0 / 3.0);
                }
                // If either side falls short, both are reset to 800×600. For example, 1024×700
                // gives 793×595, which becomes 800×600.
                if (windowHeight < 600 || windowWidth < 800)
                {
                    windowHeight = 600;
                    windowWidth = 800;
                }
                double scalingX = (double)GraphicsHelper.getLogicalScalingX();
                double scalingY = (double)GraphicsHelper.getLogicalScalingY();
                if (System.Math.Abs(1.0 - scalingX) > 0.01 || System.Math.Abs(1.0 - scalingY) > 0.01)
                {
                    this.setAutoScale(false);
                }
                this.setSize(windowWidth, windowHeight);
            }
        }
        [JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;"), JavaFlags(34), Inner]
        private sealed class BandPredicate : BinaryPredicate
        {
            [JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private StandardBrowser browser;
            public bool execute(object first, object second)
            {
                return ((RebarBand)first).getIndex() < ((RebarBand)second).getIndex();
            }
            [JavaFlags(2)]
            public BandPredicate(StandardBrowser browser)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
            }
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        [JavaFlags(34), Inner]
        private sealed class CommonMenuCommandAdapter : MenuCommandAdapter
        {
            private int shortcut;
            [JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private StandardBrowser browser;
            [JavaFlags(0)]
            public CommonMenuCommandAdapter(StandardBrowser browser, string resourceID) : this(browser, resourceID, null)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
            }
            [JavaFlags(0)]
            public CommonMenuCommandAdapter(StandardBrowser browser, string resourceID, MenuCommandAdapter[] subAdapters)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
                this.initialize(resourceID, subAdapters);
            }
            [JavaFlags(4)]
            public override int getShortcut(string resourceID)
            {
                return this.shortcut;
            }
            [JavaFlags(4)]
            public override MenuCommand newCommand(string resourceID)
            {
                return this.browser.getCommandMap().getCommand(this.browser, resourceID);
            }
        }
        [JavaFlags(34), Inner]
        private sealed class ToggleToolbarCommandAdapter : MenuCommandAdapter
        {
            private bool getFromCommandMap;
            private string toolbarID;
            [JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private StandardBrowser browser;
            [JavaFlags(0)]
            public ToggleToolbarCommandAdapter(StandardBrowser browser, string toolbarNameResourceIdOrCommandId, string targetToolbarID, string toolbarName, bool getFromCommandMap)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
                this.getFromCommandMap = false;
                this.getFromCommandMap = getFromCommandMap;
                this.toolbarID = targetToolbarID;
                this.initialize((toolbarNameResourceIdOrCommandId == null) ? toolbarName : toolbarNameResourceIdOrCommandId, null);
            }
            [JavaFlags(4)]
            public override int getShortcut(string resourceID)
            {
                return 0;
            }
            /// <summary>
            /// Falls back to the resource ID itself when no localized string exists, which is how a
            /// custom toolbar's own name appears.
            /// </summary>
            [JavaFlags(4)]
            public string getMenuText(string resourceID)
            {
                string localizedString = LString.getLocalizedString(resourceID);
                return (localizedString != null) ? localizedString : resourceID;
            }
            [JavaFlags(4)]
            public override MenuCommand newCommand(string resourceID)
            {
                return this.getFromCommandMap ? this.browser.getCommandMap().getCommand(this.browser, resourceID) : new ToggleToolbarCommand(this.toolbarID, this.browser);
            }
        }
        [JavaFlags(36), Inner]
        public class BrowserToolbarCommandAdapter : ToolbarCommandAdapter
        {
            private ImageList images;
            private StandardBrowser.BrowserToolbarCommandAdapter[] subAdapters;
            [JavaFlags(0)]
            public bool isDisabled;
            [JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private StandardBrowser browser;
            [JavaFlags(0)]
            public BrowserToolbarCommandAdapter(StandardBrowser browser, string resourceID, StandardBrowser.BrowserToolbarCommandAdapter[] subAdapters, ImageList images, bool targetDisable)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
                this.isDisabled = false;
                this.images = images;
                this.subAdapters = subAdapters;
                this.isDisabled = targetDisable;
                this.initialize(resourceID, subAdapters);
            }
            /// <summary>
            /// The icon of the button in the browser's image list: the localized integer named by
            /// the resource ID with "_ICON" (as the toolbar customizing page finds it); 0 when there
            /// is none.
            /// </summary>
            public override int getImageIndex(string resourceID)
            {
                try
                {
                    return LInteger.getLocalizedInteger(resourceID.EndsWith("_ICON") ? resourceID : resourceID + "_ICON");
                }
                catch (System.Exception)
                {
                    ApplicationContext.log("Could not find " + resourceID + "_ICON");
                    return 0;
                }
            }

            [JavaFlags(4)]
            public override Image getImage(string resourceID)
            {
                Image result;
                if (this.subAdapters == null)
                {
                    result = this.images.getIcon(base.getImageIndex());
                }
                else
                {
                    result = LImage.getLocalizedImage("BUDDY_BUTTON_IMAGE");
                }
                return result;
            }
            [JavaFlags(4)]
            public override MenuCommand newCommand(string resourceID)
            {
                MenuCommand result;
                if (this.subAdapters != null)
                {
                    result = new PopupToolbarCommand(this);
                }
                else
                {
                    if (this.isDisabled)
                    {
                        result = null;
                    }
                    else
                    {
                        result = this.browser.getCommandMap().getCommand(this.browser, resourceID);
                    }
                }
                return result;
            }
        }
        [JavaInterfaces("1;com/renvonix/utils/IBusyBodyContextObject;"), Inner, JavaFlags(34)]
        private sealed class StandardBrowserBusyBodyContextObject : IBusyBodyContextObject
        {
            [JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private StandardBrowser browser;
            [JavaFlags(2)]
            public StandardBrowserBusyBodyContextObject(StandardBrowser browser)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
            }
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        [JavaInterfaces("1;java/util/Observer;"), Inner, JavaFlags(32)]
        public class ToolbarProfileObserver : Observer
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private StandardBrowser browser;
            public virtual void update(Observable sender, object argument)
            {
                if (argument is NameValuePair)
                {
                    if (com.renvonix.client.ClientContext.isClassInitialized())
                    {
                        bool toolbarsRebuilt = false;
                        Profile userProfile = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
                        string toolbarProfilePrefix = this.browser.getToolbarProfilePrefix();
                        if (toolbarProfilePrefix != null && StringImpl.length(toolbarProfilePrefix) > 0)
                        {
                            string toolbarListKey = StringImpl.substring(toolbarProfilePrefix, 0, StringImpl.length(toolbarProfilePrefix) - 1);
                            if (StringImpl.equalsIgnoreCase(((NameValuePair)argument).getName(), toolbarListKey))
                            {
                                this.browser.rebuildToolbars(userProfile);
                                toolbarsRebuilt = true;
                            }
                        }
                        if (!toolbarsRebuilt)
                        {
                            string customToolbarIdsKey = new StringBuffer().append("Custom Toolbar Definitions").append('\\').append("Toolbar IDS").ToString();
                            if (StringImpl.equalsIgnoreCase(((NameValuePair)argument).getName(), customToolbarIdsKey))
                            {
                                this.browser.rebuildToolbars(userProfile);
                            }
                        }
                    }
                }
            }
            public ToolbarProfileObserver(StandardBrowser browser)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
            }
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        [Inner, JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;"), JavaFlags(32)]
        public class BandIndexDescendingPredicate : BinaryPredicate
        {
            [JavaFlags(32770), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private StandardBrowser browser;
            public virtual bool execute(object first, object second)
            {
                int firstIndex = ((Integer)first).intValue();
                int secondIndex = ((Integer)second).intValue();
                return firstIndex > secondIndex;
            }
            public BandIndexDescendingPredicate(StandardBrowser browser)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
            }
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        [Inner, JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;"), JavaFlags(32)]
        public class ToolbarNamePredicate : BinaryPredicate
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private StandardBrowser browser;
            public virtual bool execute(object first, object second)
            {
                return StringImpl.compareTo((string)first, (string)second) < 0;
            }
            public ToolbarNamePredicate(StandardBrowser browser)
            {
                this.browser = browser;
                if (browser == null)
                {
                    ObjectImpl.getClass(browser);
                }
            }
            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public new virtual object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}
