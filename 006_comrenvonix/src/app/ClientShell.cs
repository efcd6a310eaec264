/*
 * Acts as the application's command shell: it tracks every open browser window, opens editors for
 * repository items and new items, and coordinates closing and shutdown. Opening follows one path:
 * a public launch method starts progress reporting and hands the job to a ThreadWorker, whose
 * onRun runs on a new thread; the finished worker goes through update to the update thread broker,
 * or waits in queuedUpdates until the window handle exists, and onUpdate then builds and shows the
 * browser. Repository workspaces are routed by their secureObjectType through launchVehicles to a
 * design, drawing or BOM launcher. Code on other threads reaches shell methods through three
 * invoker delegates bound by method name, and shutdown waits for COM calls counted by
 * setIsInComCall.
 */
namespace com.renvonix.app {
    
    
    public abstract partial class ClientShell : com.renvonix.ui.PlacedStandardBrowser {
        
        /// <summary>
        /// Delegate bound by name to createDesignVersionMap(session). setDesignVersionMap calls it
        /// through the shell's invoke with a one-element argument array rather than calling the
        /// method directly, and reads the result back as a java.lang.Boolean.
        /// </summary>
        private readonly ClientShell.VersionStatusInvoker versionStatusInvoker;
        
        /// <summary>
        /// Bound by name to displayErrorMessages; callers hand it a two-element array holding the
        /// parent browser and the sequence of message pairs to list.
        /// </summary>
        internal readonly ClientShell.DisplayMessagesInvoker displayMessagesInvoker;
        
        /// <summary>
        /// Bound by name to launchEditor(string[], bool); openFiles boxes the flag as
        /// java.lang.Boolean and OpenFileInvoker.dynamicInvokeHelper unboxes it again before the
        /// call.
        /// </summary>
        private readonly ClientShell.OpenFileInvoker openFileInvoker;
        
        /// <summary>
        /// Profile keys under which a last-used item's RepositoryReference can be stored;
        /// getLastObject reads a key like these and resolves the reference to its current version.
        /// </summary>
        public const string LAST_PART_KEY = "LastPart";
        
        public const string LAST_ASSEMBLY_KEY = "LastAssembly";
        
        public const string LAST_DRAWING_KEY = "LastDrawing";
        
        /// <summary>
        /// Maps a secure object type code, boxed as java.lang.Integer, to the BinaryFunction that
        /// opens a workspace of that kind. initializeInstance registers 2 for designs, 4 for
        /// drawings and 64 for BOMs; the workspace overload of launchEditor looks the code up here
        /// and throws a localized exception when no entry exists.
        /// </summary>
        private com.fenvovio.jgl.HashMap launchVehicles;
        
        /// <summary>
        /// Every browser the shell tracks, created as a Deque. addBrowser keeps entries unique,
        /// onBrowserClosed and the close paths remove them, and getCurrentBrowser reports the front
        /// element. Loops that may close browsers walk a MemberwiseClone of it or the sequence
        /// getBrowsers returns, not this field.
        /// </summary>
        private com.fenvovio.jgl.Sequence browsers;
        
        /// <summary>
        /// Set once isReadyForShutDown begins; from then on each COM call that ends signals the
        /// notifier so the waiting shutdown can check the counter again.
        /// </summary>
        private bool inBrowserShutdown;
        
        /// <summary>
        /// Number of COM calls in progress, raised and lowered by setIsInComCall under the instance
        /// lock; isReadyForShutDown waits while it is above zero.
        /// </summary>
        private int comCallCounter;
        
        /// <summary>
        /// Event source shared by setIsInComCall, which signals it during shutdown, and
        /// isReadyForShutDown, which waits on it with a marker.
        /// </summary>
        private com.renvonix.utils.EventNotifier notifier;
        
        /// <summary>
        /// Broker that runs UpdateDispatcher objects asynchronously for update; assigned in the
        /// constructor after initializeInstance has run.
        /// </summary>
        private readonly com.renvonix.utils.IThreadBroker updateThreadBroker;
        
        /// <summary>
        /// Finished workers and their exceptions that reached update while the shell had no window
        /// handle; onCreateHandle replays them in order and onDestroyHandle discards them.
        /// </summary>
        private com.fenvovio.jgl.SList queuedUpdates;
        
        /// <summary>
        /// Multicast handler raised at the end of every showBrowser call, whether the browser was
        /// new or already open; changed only through addOnBrowserCreated and
        /// removeOnBrowserCreated.
        /// </summary>
        private com.ms.wfc.core.EventHandler browserCreatedHandler;
        
        /// <summary>
        /// Counters behind default names for new items. Each starts at 1; a name request formats
        /// the current value and then increments it, so the first new assembly is numbered 1 and
        /// leaves the counter at 2. When a name is cancelled a worker or a decrement method steps
        /// the counter back. The part counter is shared by new design parts and catalog feature
        /// parts.
        /// </summary>
        private int nextNewAssemblyNumber;
        
        private int nextNewBOMNumber;
        
        private int nextNewDrawingNumber;
        
        private int nextNewPartNumber;
        
        private int nextNewExplodedViewNumber;
        
        private int nextNewSMPartNumber;
        
        /// <summary>
        /// Attached to each browser the shell creates or adopts, so that closing the browser calls
        /// onBrowserClosed and drops it from browsers.
        /// </summary>
        private com.ms.wfc.core.EventHandler browserClosedHandler;
        
        /// <summary>
        /// Source of editor plugins and profile prototypes, set first thing in initializeInstance;
        /// getEditorPluginFactory and initializeDesignProfile depend on that having run.
        /// </summary>
        private ApplicationModuleContext moduleContext;
        
        /// <summary>
        /// Outcome of onDragEnter's check of the first dropped path; onDragOver keeps refusing the
        /// drop while it is false.
        /// </summary>
        private bool validClipboardFormatFound;
        
        /// <summary>
        /// Last browser given to setCurrentEngineeringBrowser; getCurrentEngineeringBrowser returns
        /// it only while it is still in browsers.
        /// </summary>
        private com.renvonix.engineering.app.EngineeringBrowser currentEngineeringBrowser;
        
        /// <summary>
        /// Sets up the collections, the name counters at 1 and the invoker delegates before calling
        /// initializeInstance, because that call fills launchVehicles and must find it created. An
        /// exception from initializeInstance is reported and construction continues with whatever
        /// it had set, so the shell can exist without some launchers registered.
        /// </summary>
        public ClientShell() : 
                base() {
            ClientShell _this = this;
            // Each invoker is bound by method name; renaming createDesignVersionMap, launchEditor
            // or displayErrorMessages, or changing their signatures, breaks the binding in the
            // nested createDelegateHelper at run time rather than at compile time.
            this.versionStatusInvoker = new ClientShell.VersionStatusInvoker(this, "createDesignVersionMap");
            this.openFileInvoker = new ClientShell.OpenFileInvoker(this, "launchEditor");
            this.displayMessagesInvoker = new ClientShell.DisplayMessagesInvoker(this, "displayErrorMessages");
            this.launchVehicles = new com.fenvovio.jgl.HashMap();
            this.browsers = new com.fenvovio.jgl.Deque();
            this.inBrowserShutdown = false;
            this.comCallCounter = 0;
            this.notifier = new com.renvonix.utils.EventNotifier();
            this.queuedUpdates = new com.fenvovio.jgl.SList();
            this.nextNewAssemblyNumber = 1;
            this.nextNewBOMNumber = 1;
            this.nextNewDrawingNumber = 1;
            this.nextNewPartNumber = 1;
            this.nextNewExplodedViewNumber = 1;
            this.nextNewSMPartNumber = 1;
            this.browserClosedHandler = new com.ms.wfc.core.EventHandler(this, "onBrowserClosed");
            this.currentEngineeringBrowser = null;
            try {
                _this.initializeInstance();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, true);
            }
            this.updateThreadBroker = new com.renvonix.ui.UIThreadBroker();
            // Enables dropping files onto the shell; onDragEnter, onDragOver and onDragDrop decide
            // what is accepted and open it.
            base.setAllowDrop(true);
        }
        
        /// <summary>
        /// True only for codes 2, 4 and 64, the codes initializeInstance registers launchers for
        /// and the callback overload of launchEditor switches on; any other value, including 0,
        /// gives false.
        /// </summary>
        public static bool isViewableSecureObjectType(int secureObjectType) {
            int i = secureObjectType;
            bool viewable;
            switch (i) {
                case 2:
                    viewable = true;
                    break;
                case 4:
                    viewable = true;
                    break;
                case 64:
                    viewable = true;
                    break;
                default:
                    viewable = false;
                    break;
            }
            return viewable; 
        }
        
        /// <summary>
        /// Works as a toggle for the debug browser of one peer. An existing one, found with
        /// DebugBrowserForPeer, is hidden if visible and otherwise made visible and brought
        /// forward. With none, a new one is built under progress reporting, wired to the closed
        /// handler and this shell, shown and then added. Exceptions are reported, not thrown.
        /// </summary>
        public virtual void activateDebugBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, string subtitle, com.renvonix.net.PeerEndPoint peerEndPoint) {
            com.renvonix.ui.DebugBrowser b;
            try {
                b = ((com.renvonix.ui.DebugBrowser)(com.fenvovio.jgl.algorithms.Finding.detect(this.browsers, new ClientShell.DebugBrowserForPeer(this, peerEndPoint))));
                if ((b != null)) {
                    if (b.getVisible()) {
                        b.setVisible(false);
                    }
                    else {
                        b.setVisible(true);
                        this.showBrowser(b);
                    }
                }
                else {
                    // Three progress steps weighted 75, 5 and 20, which add up to 100; two consume
                    // calls follow, one after construction and one after showing, and stop ends
                    // the run.
                    int[] steps = new int[] {
                            75,
                            5,
                            20};
                    com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                    com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATING_BROWSER"));
                    b = new com.renvonix.ui.DebugBrowser(subtitle, peerEndPoint);
                    com.renvonix.utils.BusyBodyManager.consume(busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_INITIALIZI_BROWSER"));
                    b.addOnClosed(this.browserClosedHandler);
                    b.setCommandShell(this);
                    com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_OPENING_BROWSER"));
                    this.showBrowser(b);
                    // Added only after showBrowser, so the browserCreated event raised inside
                    // showBrowser fires while this browser is not yet in the list.
                    this.addBrowser(b);
                    com.renvonix.utils.BusyBodyManager.consume(busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.stop(busyBodyContext);
                }
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception);
            }
        }
        
        /// <summary>
        /// Brings the string editor forward, or opens one (it lives in the resources assembly, found by the class name
        /// IsResourceEditor looks for).
        /// </summary>
        public virtual void activateResourceEditor() {
            // Finds the editor by its runtime class name, and forName below loads it from the same
            // string, so this class never names the editor type directly.
            com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(com.fenvovio.jgl.algorithms.Finding.detect(this.browsers, new ClientShell.IsResourceEditor(this))));
            if ((b == null)) {
                b = ((com.renvonix.ui.StandardBrowser)(java.lang.Class.forName("com.renvonix.resources.editor.StringEditor").newInstance()));
                // An editor that found no strings to edit (no English resources, or no language chosen) has built no
                // window and has not become the localizer's resource editor: it is not shown.
                if (com.renvonix.executive.locale.Localizer.getResourceEditor() != b) {
                    b.dispose();
                    return;
                }
                // Only an editor that has become the localizer's resource editor reaches this
                // point and is wired up, shown and tracked.
                b.addOnClosed(this.browserClosedHandler);
                b.setCommandShell(this);
                this.showBrowser(b);
                this.addBrowser(b);
            }
            else {
                this.showBrowser(b);
            }
        }
        
        /// <summary>
        /// Shows the version page in a standard dialog owned by the shell; nothing is added to
        /// browsers.
        /// </summary>
        public virtual void activateProductInfoViewer() {
            AppVersionPage versionPage = new AppVersionPage(this);
            com.renvonix.ui.StandardDialog dialog = new com.renvonix.ui.StandardDialog(this, versionPage, 65);
            dialog.showDialog();
        }
        
        /// <summary>
        /// An open repository browser is only brought forward. Otherwise one is built with the busy
        /// context under the same three-step progress as activateDebugBrowser, wired to the closed
        /// handler and this shell, shown and then added. Exceptions are reported rather than
        /// thrown.
        /// </summary>
        public virtual void activateRepositoryBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext) {
            com.renvonix.repository.app.RepositoryBrowser b;
            try {
                b = ((com.renvonix.repository.app.RepositoryBrowser)(com.fenvovio.jgl.algorithms.Finding.detect(this.browsers, new ClientShell.IsRepositoryBrowser(this))));
                if ((b != null)) {
                    this.showBrowser(b);
                }
                else {
                    int[] steps = new int[] {
                            75,
                            5,
                            20};
                    com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                    com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATING_BROWSER"));
                    b = new com.renvonix.repository.app.RepositoryBrowser(busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.consume(busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_INITIALIZI_BROWSER"));
                    b.addOnClosed(this.browserClosedHandler);
                    b.setCommandShell(this);
                    com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_OPENING_BROWSER"));
                    this.showBrowser(b);
                    this.addBrowser(b);
                    com.renvonix.utils.BusyBodyManager.consume(busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.stop(busyBodyContext);
                }
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception);
            }
        }
        
        /// <summary>
        /// Combines value into the multicast handler that showBrowser invokes;
        /// removeOnBrowserCreated takes it out again.
        /// </summary>
        public virtual void addOnBrowserCreated(com.ms.wfc.core.EventHandler value) {
            this.browserCreatedHandler = ((com.ms.wfc.core.EventHandler)(com.ms.lang.Delegate.combine(this.browserCreatedHandler, value)));
        }
        
        /// <summary>
        /// With allowCancel, first asks all forms whether they can go offline and returns false on
        /// a refusal without touching any browser. Then every browser except the shell is taken
        /// offline in list order; the first refusal stops the loop and returns false, leaving later
        /// browsers online. A browser whose window is gone after going offline is removed. True
        /// means all went offline.
        /// </summary>
        public virtual bool closeAllOnlineWindows(bool allowCancel) {
            if ((allowCancel && !(com.renvonix.ui.StandardForm.queryAllCanGoOffline()))) {
                return false;
            }
            // Walks the sequence from getBrowsers, not the field, so removeBrowser inside the loop
            // changes only the field.
            java.util.Enumeration it = this.getBrowsers().elements();
            for (
            ; it.hasMoreElements(); ) {
                com.renvonix.ui.StandardBrowser browser = ((com.renvonix.ui.StandardBrowser)(it.nextElement()));
                if (!(browser is ClientShell)) {
                    if (!(browser.goOffline(allowCancel))) {
                        return false;
                    }
                    if (!(browser.getCreated())) {
                        this.removeBrowser(browser);
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Pops browsers from a clone in list order and closes each one other than the shell.
        /// closeBrowser returns true when a browser stays open, so the first browser that declines
        /// to close stops the whole run and later ones stay open; closed ones are removed inside
        /// closeBrowser.
        /// </summary>
        public virtual void closeAllWindows() {
            com.fenvovio.jgl.Sequence browserCopy = ((com.fenvovio.jgl.Sequence)(this.browsers.MemberwiseClone()));
            for (
            ; !(browserCopy.isEmpty()); 
            ) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(browserCopy.popFront()));
                if ((!(b is ClientShell) 
                            && this.closeBrowser(b))) {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Closes with cancelling allowed and the user's maximize option respected; the result
        /// follows the full overload.
        /// </summary>
        public virtual bool closeBrowser(com.renvonix.ui.StandardBrowser editor) {
            return this.closeBrowser(editor, true, false);
        }
        
        /// <summary>
        /// Returns true when the browser is still created after close, meaning the close was
        /// declined, and false once it is gone, in which case it is also removed from browsers. A
        /// created browser is first shown and activated through showBrowser with the given maximize
        /// override. The wait cursor is restored in finally even when close throws.
        /// </summary>
        public virtual bool closeBrowser(com.renvonix.ui.StandardBrowser editor, bool allowCloseCancel, bool overrideMaximizeAllBrowsers) {
            if (editor.getCreated()) {
                this.showBrowser(editor, false, null, overrideMaximizeAllBrowsers);
            }
            com.ms.wfc.ui.Cursor oldCursor = this.getCursor();
            try {
                this.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                editor.close(allowCloseCancel);
            }
            finally {
                this.setCursor(oldCursor);
            }
            if (editor.getCreated()) {
                return true;
            }
            this.removeBrowser(editor);
            return false;
        }
        
        /// <summary>
        /// Steps the part counter back so the next default part name reuses the number just taken;
        /// getNextNewDesignName and getNextNewCatalogFeaturePartName both draw on this counter.
        /// </summary>
        public virtual void decrementNextNewPartNumber() {
            this.nextNewPartNumber += -1;
        }
        
        /// <summary>
        /// Steps the sheet-metal part counter back by one, as for parts.
        /// </summary>
        public virtual void decrementNextNewSMPartNumber() {
            this.nextNewSMPartNumber += -1;
        }
        
        /// <summary>
        /// Steps the assembly counter back by one so the next default assembly name reuses the
        /// number.
        /// </summary>
        public virtual void decrementNextNewAssemblyNumber() {
            this.nextNewAssemblyNumber += -1;
        }
        
        /// <summary>
        /// Steps the exploded-view counter back by one so the next default name reuses the number.
        /// </summary>
        public virtual void decrementNextNewExplodedViewNumber() {
            this.nextNewExplodedViewNumber += -1;
        }
        
        /// <summary>
        /// Searches only the engineering browsers among getWorkspaceBrowsers, which already limits
        /// the search to workspace editors with a created handle, and returns the first whose
        /// current version Equals rvr. When rvr is a temporary reference, a match is skipped unless
        /// its item name is the same object, compared with != on object references. Returns null
        /// when nothing matches.
        /// </summary>
        public virtual com.renvonix.ui.StandardBrowser findIfFileIsOpen(com.renvonix.repository.RepositoryVersionReference rvr) {
            java.util.Enumeration it = this.getWorkspaceBrowsers().elements();
            for (
            ; it.hasMoreElements(); ) {
                object nxt = it.nextElement();
                if ((nxt is com.renvonix.engineering.app.EngineeringBrowser)) {
                    com.renvonix.repository.RepositoryVersionReference vr = ((com.renvonix.engineering.app.EngineeringBrowser)(nxt)).getEngineeringContext().getCurrentVersion();
                    if (vr.Equals(rvr)) {
                        if ((rvr.isTemporaryReference() 
                                    && (rvr.getItemName() != ((object)(vr.getItemName()))))) {
                            continue;
                        }
                        return ((com.renvonix.ui.StandardBrowser)(nxt));
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Hands out a MemberwiseClone of the list instead of the field; the collecting methods
        /// below iterate what this returns.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getBrowsers() {
            return ((com.fenvovio.jgl.Sequence)(this.browsers.MemberwiseClone()));
        }
        
        /// <summary>
        /// Builds window creation properties from the workspace's "Browser Properties" profile.
        /// Returns null without a session, workspace or profile, or when the profile holds none of
        /// the size, location, split, maximized or explorer values. Size and location are stored as
        /// fractions of the desktop work area and scaled back to pixels here.
        /// </summary>
        private com.renvonix.ui.StandardBrowser.CreationProperties getBrowserCreationProperties(com.renvonix.engineering.IEngineeringSession session) {
            com.renvonix.ui.StandardBrowser.CreationProperties browserCreationProps = null;
            if ((session == null)) {
                return browserCreationProps;
            }
            com.renvonix.engineering.IEngineeringWorkspace ws = session.getEngineeringWorkspace();
            if ((ws == null)) {
                return browserCreationProps;
            }
            com.renvonix.utils.Profile browserProfile = null;
            browserProfile = ((com.renvonix.utils.Profile)(ws.getProperty("Browser Properties")));
            if ((browserProfile == null)) {
                return browserCreationProps;
            }
            bool widthAndHeightApplied = false;
            double width = 0;
            double height = 0;
            // Height is only read when width is a Double, and the pair counts only when both are
            // Doubles; a width stored without a height is ignored.
            object testForWidthAndHeightValues = browserProfile.getValue(BROWSER_WIDTH_KEY);
            if ((testForWidthAndHeightValues is java.lang.Double)) {
                width = ((java.lang.Double)(testForWidthAndHeightValues)).doubleValue();
                testForWidthAndHeightValues = browserProfile.getValue(BROWSER_HEIGHT_KEY);
                if ((testForWidthAndHeightValues is java.lang.Double)) {
                    height = ((java.lang.Double)(testForWidthAndHeightValues)).doubleValue();
                    widthAndHeightApplied = true;
                }
            }
            bool locationApplied = false;
            double x = 0;
            double y = 0;
            // Location follows the same rule: y is read only after a Double x, and both must be
            // Doubles.
            object testForLocationValues = browserProfile.getValue(BROWSER_LOCATION_X_KEY);
            if ((testForLocationValues is java.lang.Double)) {
                x = ((java.lang.Double)(testForLocationValues)).doubleValue();
                testForLocationValues = browserProfile.getValue(BROWSER_LOCATION_Y_KEY);
                if ((testForLocationValues is java.lang.Double)) {
                    y = ((java.lang.Double)(testForLocationValues)).doubleValue();
                    locationApplied = true;
                }
            }
            bool splitSizeApplied = false;
            int mainSplitSize = 0;
            // The split size reuses the location test variable and must be a java.lang.Integer
            // rather than a Double.
            testForLocationValues = browserProfile.getValue(BROWSER_SPLIT_WIDTH);
            if ((testForLocationValues is java.lang.Integer)) {
                mainSplitSize = ((java.lang.Integer)(testForLocationValues)).intValue();
                splitSizeApplied = true;
            }
            bool maxProfileSet = false;
            bool isMaximized = false;
            object testValue = browserProfile.getValue(BROWSER_IS_MAXIMIZED_KEY);
            if ((testValue is java.lang.Boolean)) {
                isMaximized = ((java.lang.Boolean)(testValue)).booleanValue();
                maxProfileSet = true;
            }
            bool explorerVisibleProfileSet = false;
            bool isExplorerVisible = false;
            testValue = browserProfile.getValue(BROWSER_EXPLORER_IS_VISIBLE);
            if ((testValue is java.lang.Boolean)) {
                isExplorerVisible = ((java.lang.Boolean)(testValue)).booleanValue();
                explorerVisibleProfileSet = true;
            }
            // Scaling needs the work area, fetched from SystemParametersInfo; the four ints are
            // used as left, top, width and height in the lines that follow.
            if ((locationApplied || widthAndHeightApplied)) {
                browserCreationProps = new com.renvonix.ui.StandardBrowser.CreationProperties();
                int[] workingArea = new int[4];
                com.ms.win32.User32.SystemParametersInfo(com.ms.win32.User32.SPI_GETWORKAREA, 0, workingArea, 0);
                int workingAreaLeft = workingArea[0];
                int workingAreaTop = workingArea[1];
                int workingAreaWidth = workingArea[2];
                int workingAreaHeight = workingArea[3];
                if (widthAndHeightApplied) {
                    // Fractions become pixels capped at the work area: a width of 0.5 on a
                    // 1600-pixel work area gives 800, while 1.2 gives 1920, which is cut back to
                    // 1600. Height is handled the same way.
                    int newWidth = ((int)(java.lang.Math.round((width * workingAreaWidth))));
                    newWidth = ((newWidth <= workingAreaWidth) ? newWidth : workingAreaWidth);
                    int newHeight = ((int)(java.lang.Math.round((height * workingAreaHeight))));
                    newHeight = ((newHeight <= workingAreaHeight) ? newHeight : workingAreaHeight);
                    browserCreationProps.setSize(newWidth, newHeight);
                }
                if (locationApplied) {
                    // Position is the fraction times the work area size plus its origin. With left
                    // 0 and width 1600, x 0.25 gives 400; x 1.5 gives 2400, past the right edge,
                    // so it becomes 1600 minus 32, that is 1568; a negative result is raised to
                    // the left edge. y is handled the same way against top and height.
                    int newX = ((int)(java.lang.Math.round((x * workingAreaWidth)))) + workingAreaLeft;
                    newX = ((newX <= (workingAreaWidth + workingAreaLeft)) ? newX : ((workingAreaWidth + workingAreaLeft) - 32));
                    newX = ((newX >= workingAreaLeft) ? newX : workingAreaLeft);
                    int newY = ((int)(java.lang.Math.round((y * workingAreaHeight)))) + workingAreaTop;
                    newY = ((newY <= (workingAreaHeight + workingAreaTop)) ? newY : ((workingAreaHeight + workingAreaTop) - 32));
                    newY = ((newY >= workingAreaTop) ? newY : workingAreaTop);
                    browserCreationProps.setLocation(newX, newY);
                }
            }
            // Without size or location, properties are still created when only split, maximized or
            // explorer values were found; each setter below runs only under a flag that also led
            // to creation here, so none meets a null object.
            if (((browserCreationProps == null) 
                        && ((splitSizeApplied || explorerVisibleProfileSet) 
                        || maxProfileSet))) {
                browserCreationProps = new com.renvonix.ui.StandardBrowser.CreationProperties();
            }
            if (maxProfileSet) {
                browserCreationProps.setIsMaximized(isMaximized);
            }
            if (splitSizeApplied) {
                browserCreationProps.setMainSplitSplit(mainSplitSize);
            }
            if (explorerVisibleProfileSet) {
                browserCreationProps.setIsExplorerVisible(isExplorerVisible);
            }
            return browserCreationProps;
        }
        
        /// <summary>
        /// Unlike findIfFileIsOpen, this compares each current version with inputVersion by
        /// reference (==) and walks every engineering browser in the list, whether or not its
        /// handle exists; returns null when none matches.
        /// </summary>
        public virtual com.renvonix.engineering.app.EngineeringBrowser getBrowserForVersion(com.renvonix.repository.RepositoryVersionReference inputVersion) {
            if ((this.browsers != null)) {
                // nextElement returns the element and moves the iterator on, so the loop header
                // has no advance step.
                com.fenvovio.jgl.ForwardIterator iter = this.browsers.start();
                for (
                ; !(iter.atEnd()); 
                ) {
                    com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(iter.nextElement()));
                    if ((b is com.renvonix.engineering.app.EngineeringBrowser)) {
                        com.renvonix.repository.RepositoryVersionReference vr = ((com.renvonix.engineering.app.EngineeringBrowser)(((object)(b)))).getEngineeringContext().getCurrentVersion();
                        if ((vr == inputVersion)) {
                            return ((com.renvonix.engineering.app.EngineeringBrowser)(((object)(b))));
                        }
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Copies the tracked browsers into a new Array, leaving the shell out unless
        /// includeClientShell is true.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getAllBrowsers(bool includeClientShell) {
            com.fenvovio.jgl.Sequence temp = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence theBrowsers = this.getBrowsers();
            com.fenvovio.jgl.ForwardIterator iter = theBrowsers.start();
            for (
            ; !(iter.atEnd()); iter.advance()) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(iter.get()));
                if ((!(b is ClientShell) 
                            || includeClientShell)) {
                    temp.add(b);
                }
            }
            return temp;
        }
        
        /// <summary>
        /// Collects collaboration browsers whose handle exists and whose collaboration context
        /// reports isLeader; a browser without a context is skipped.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getLeadBrowsers() {
            com.fenvovio.jgl.Sequence temp = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator iter = this.getBrowsers().start();
            for (
            ; !(iter.atEnd()); iter.advance()) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(iter.get()));
                if (((b is com.renvonix.collaboration.ui.CollaborationBrowser) 
                            && b.getHandleCreated())) {
                    com.renvonix.net.collaboration.CollaborationContext cc = ((com.renvonix.collaboration.ui.CollaborationBrowser)(b)).getCollaborationContext();
                    if (((cc != null) 
                                && cc.isLeader())) {
                        temp.add(b);
                    }
                }
            }
            return temp;
        }
        
        /// <summary>
        /// Only browsers that implement IWorkspaceEditor and have a created handle are collected;
        /// findIfFileIsOpen searches this subset.
        /// </summary>
        public virtual com.fenvovio.jgl.Sequence getWorkspaceBrowsers() {
            com.fenvovio.jgl.Sequence temp = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.Sequence theBrowsers = this.getBrowsers();
            com.fenvovio.jgl.ForwardIterator iter = theBrowsers.start();
            for (
            ; !(iter.atEnd()); iter.advance()) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(iter.get()));
                if (((b is com.renvonix.ui.IWorkspaceEditor) 
                            && b.getHandleCreated())) {
                    temp.add(b);
                }
            }
            return temp;
        }
        
        public virtual com.renvonix.ui.StandardBrowser getCurrentBrowser() {
            // The front element of browsers, or null when the list is empty.
            return ((com.renvonix.ui.StandardBrowser)((this.browsers.isEmpty() ? null : this.browsers.front())));
        }
        
        /// <summary>
        /// Checks the stored reference against the current list, so a browser that has been removed
        /// yields null even though the field still holds it.
        /// </summary>
        public virtual com.renvonix.engineering.app.EngineeringBrowser getCurrentEngineeringBrowser() {
            if ((this.currentEngineeringBrowser == null)) {
                return null;
            }
            com.fenvovio.jgl.Sequence theBrowsers = this.getBrowsers();
            com.fenvovio.jgl.ForwardIterator iter = theBrowsers.start();
            for (
            ; !(iter.atEnd()); iter.advance()) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(iter.get()));
                if (((b is com.renvonix.engineering.app.EngineeringBrowser) 
                            && (b == this.currentEngineeringBrowser))) {
                    return ((com.renvonix.engineering.app.EngineeringBrowser)(b));
                }
            }
            return null;
        }
        
        public virtual void setCurrentEngineeringBrowser(com.renvonix.engineering.app.EngineeringBrowser browser) {
            currentEngineeringBrowser = browser;
        }
        
        /// <summary>
        /// Formats the localized pattern with the BOM counter, then lets getNewName prompt; a null
        /// result means the user cancelled, and OpenNewBOM then gives the number back.
        /// </summary>
        public virtual string getNextNewBOMName() {
            string nextStr = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_1537", new java.lang.Integer(this.nextNewBOMNumber++));
            return getNewName(nextStr);
        }
        
        /// <summary>
        /// Takes a number from the part counter shared with design parts and returns the formatted
        /// name without any prompt.
        /// </summary>
        public virtual string getNextNewCatalogFeaturePartName() {
            return com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_1538", new java.lang.Integer(this.nextNewPartNumber++));
        }
        
        /// <summary>
        /// Uses the exploded-view counter; the result is null when the prompt is cancelled.
        /// </summary>
        public virtual string getNextNewExplodedViewName() {
            string nextStr = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_1539", new java.lang.Integer(this.nextNewExplodedViewNumber++));
            return getNewName(nextStr);
        }
        
        /// <summary>
        /// Loops until the user gives a name the context accepts, or cancels. Every pass takes a
        /// fresh part or assembly number, so a rejected name uses up its number: if the name built
        /// with 1 is refused, the next prompt offers 2. A cancelled prompt returns null. With
        /// prompting switched off, an invalid default keeps the loop going with higher numbers
        /// until the context accepts one.
        /// </summary>
        public virtual string getNextNewDesignName(com.renvonix.design.client.DesignContext context, bool isPart) {
            string newDesignName;
            for (
            ; true; 
            ) {
                string defStr;
                if (isPart) {
                    defStr = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_192", new java.lang.Integer(this.nextNewPartNumber++));
                }
                else {
                    defStr = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_190", new java.lang.Integer(this.nextNewAssemblyNumber++));
                }
                newDesignName = defStr;
                newDesignName = getNewName(newDesignName);
                if ((newDesignName == null)) {
                    return null;
                }
                if (context.isNewDesignNameValid(newDesignName, isPart)) {
                    return newDesignName;
                }
                // Reports the rejected name before the next pass builds a new default.
                com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_FILENAME_NOTVALID"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_FILENAME_NOTVALID_CAPTION"));
            }
        }
        
        public virtual string getNextNewSMPartName(com.renvonix.design.client.DesignContext context) {
            // Uses the sheet-metal part counter and prompts through getNewName; null means
            // cancelled.
            string nextStr = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_1536", new java.lang.Integer(this.nextNewSMPartNumber++));
            return getNewName(nextStr);
        }
        
        public virtual string getNextNewDrawingName() {
            // Uses the drawing counter; OpenEmptyDrawing calls this for the first sheet name and
            // lowers the counter itself when the name comes back null.
            string nextStr = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_188", new java.lang.Integer(this.nextNewDrawingNumber++));
            return getNewName(nextStr);
        }
        
        public virtual com.renvonix.utils.IThreadBroker getUpdateThreadBroker() {
            return this.updateThreadBroker;
        }
        
        /// <summary>
        /// True only if a debug browser is tracked and currently visible; with browsers for several
        /// peers, the first one found decides.
        /// </summary>
        public virtual bool isShowingDebugBrowser() {
            com.renvonix.ui.DebugBrowser b = ((com.renvonix.ui.DebugBrowser)(com.fenvovio.jgl.algorithms.Finding.detect(this.browsers, new ClientShell.IsDebugBrowser(this))));
            return ((b != null) 
                        && b.getVisible());
        }
        
        /// <summary>
        /// True only if the string editor is tracked and visible; the class-name test is the same
        /// one activateResourceEditor uses.
        /// </summary>
        public virtual bool isShowingResourceEditor() {
            com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(com.fenvovio.jgl.algorithms.Finding.detect(this.browsers, new ClientShell.IsResourceEditor(this))));
            return ((b != null) 
                        && b.getVisible());
        }
        
        /// <summary>
        /// Shows the open help browser at the url (null keeps its page); when none is open, one is
        /// started only if startUpIfNotRunning, at the url or else at the help's start page.
        /// </summary>
        public virtual void activateHelpBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, string url, bool startUpIfNotRunning) {
            HelpBrowser b = ((HelpBrowser)(com.fenvovio.jgl.algorithms.Finding.detect(this.browsers, new ClientShell.IsHelpBrowser(this))));
            if ((b != null)) {
                if ((url != null)) {
                    b.setURL(url);
                }
                this.showBrowser(b);
            }
            else if (startUpIfNotRunning) {
                if ((url == null)) {
                    // With no url, a newly started help browser opens whstart.htm in the
                    // application's help directory.
                    url = (com.renvonix.utils.ApplicationContext.getHelpDirectoryPath() + "\\whstart.htm");
                }
                HelpBrowser.createThreadedBrowser(this, url, busyBodyContext);
            }
        }
        
        /// <summary>
        /// True only if a browser whose class is the accounts browser is tracked and visible.
        /// </summary>
        public virtual bool isShowingAccountBrowser() {
            com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(com.fenvovio.jgl.algorithms.Finding.detect(this.browsers, new ClientShell.IsAccountsBrowser(this))));
            return ((b != null) 
                        && b.getVisible());
        }
        
        /// <summary>
        /// Synchronized on the instance, the same lock isReadyForShutDown takes when it sets the
        /// flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual bool isShuttingDown() {
            return this.inBrowserShutdown;
        }
        
        /// <summary>
        /// Starts progress with four steps weighted 10, 20, 35 and 35 before building the
        /// OpenAssemblyWithFile launcher; errors while setting up or starting it are reported with
        /// the flags true and false, like the other empty-item launchers.
        /// </summary>
        public virtual void launchAssemblyWithFile(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, string filePath, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenAssemblyWithFile launcher;
            try {
                int[] steps = new int[] {
                        10,
                        20,
                        35,
                        35};
                com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
                launcher = new ClientShell.OpenAssemblyWithFile(this, busyBodyContext, filePath);
                launcher.setCallback(callback);
                launcher.execute();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, false);
            }
        }
        
        /// <summary>
        /// Takes its busy context from editorIn, through the OpenNewBOM constructor, and starts no
        /// progress here; setup errors are reported.
        /// </summary>
        public virtual void launchBOMEditor(com.renvonix.ui.StandardBrowser editorIn, com.renvonix.admin.UserContext launchContext, com.fenvovio.jgl.UnaryPredicate callback) {
            try {
                ClientShell.OpenNewBOM launcher = new ClientShell.OpenNewBOM(this, editorIn, launchContext);
                launcher.setCallback(callback);
                launcher.execute();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, false);
            }
        }
        
        /// <summary>
        /// Same as the full overload with no callback.
        /// </summary>
        public virtual void launchBOMEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, bool canEdit) {
            this.launchBOMEditor(busyBodyContext, launchContext, version, workspace, canEdit, null);
        }
        
        /// <summary>
        /// A null callback leaves the worker's callback unset; launchWorkspace then runs it under
        /// progress.
        /// </summary>
        public virtual void launchBOMEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, bool canEdit, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenBOMWorkspace launcher = new ClientShell.OpenBOMWorkspace(this, busyBodyContext, launchContext, version, workspace, canEdit);
            if ((callback != null)) {
                launcher.setCallback(callback);
            }
            this.launchWorkspace(busyBodyContext, launcher);
        }
        
        /// <summary>
        /// Runs a workspace launcher (BOM, design or drawing) under the busy context; failures are
        /// reported.
        /// </summary>
        private void launchWorkspace(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, ClientShell.ThreadWorker launcher) {
            try {
                // Four steps weighted 10, 25, 40 and 25; the first is consumed at once.
                // ThreadWorker.execute only starts a thread, so this catch covers setup and thread
                // start, while failures during loading take the path in ThreadWorker.run and reach
                // update.
                int[] steps = new int[] {
                        10,
                        25,
                        40,
                        25};
                com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                com.renvonix.utils.BusyBodyManager.consume(busyBodyContext);
                com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
                launcher.execute();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchBOMEditorOnExistingSession(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.BOM.IBOMTableSession BOMSession, bool refreshSession, bool canEdit, bool tryToSaveOnExit, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenBOMSession launcher;
            int[] steps = new int[] {
                    10,
                    25,
                    40,
                    25};
            com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
            com.renvonix.utils.BusyBodyManager.consume(busyBodyContext);
            com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
            launcher = new ClientShell.OpenBOMSession(this, busyBodyContext, BOMSession, canEdit, tryToSaveOnExit);
            launcher.setSessionRefreshFlag(refreshSession);
            launcher.setCallback(callback);
            launcher.execute();
        }
        
        /// <summary>
        /// Reached through openFiles' invoker and from onDragDrop. A single path with a native
        /// extension opens in its editor, in view mode when the file is read-only; any other set,
        /// including several native files, is handed to ImportFileHelper.importFiles. Exceptions
        /// are reported.
        /// </summary>
        public virtual void launchEditor(string[] filePaths, bool bringToFront) {
            ClientShell _this = this;
            try {
                // At log level 3 and above each path is echoed to standard output.
                if ((com.renvonix.utils.ApplicationContext.getSingleton().getLogLevel() >= 3)) {
                    java.lang.System.@out.println("Files to open:");
                    for (int counter = 0; (counter < filePaths.Length); counter++) {
                        java.lang.System.@out.println(("   " + filePaths[counter]));
                    }
                }
                if (bringToFront) {
                    // A minimized shell is shown again asynchronously, otherwise raised; setting
                    // TopMost on and straight off lifts the window above others without leaving it
                    // topmost.
                    if (com.ms.win32.User32.IsIconic(this.getHandle())) {
                        com.ms.win32.User32.ShowWindowAsync(this.getHandle(), 9);
                    }
                    else {
                        com.ms.win32.User32.BringWindowToTop(this.getHandle());
                    }
                    this.setTopMost(true);
                    this.setTopMost(false);
                }
                // Only exactly one path whose extension maps to a native file type takes the
                // editor route.
                if (((filePaths.Length == 1) 
                            && _this.isNativeRenvonixFileType(filePaths[0]))) {
                    System.IO.FileInfo fi = new System.IO.FileInfo(filePaths[0]);
                    bool canEdit = true;
                    if (fi.IsReadOnly) {
                        canEdit = false;
                    }
                    this.launchEditor(this.getBusyBodyContextObject(), com.renvonix.client.ClientContext.getSingleton().getUserContext(), filePaths[0], canEdit, true);
                }
                else {
                    com.renvonix.engineering.app.ImportFileHelper.importFiles(this, filePaths, this.getBusyBodyContextObject());
                }
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.repository.RepositoryVersionReference version, bool editMode, bool newWindow, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell _this = this;
            try {
                com.renvonix.ui.StandardBrowser b = this.findIfFileIsOpen(version);
                if ((b != null)) {
                    // A minimized window is shown again asynchronously; otherwise it is raised to
                    // the top.
                    if (!(com.ms.win32.User32.IsIconic(b.getHandle()))) {
                        com.ms.win32.User32.BringWindowToTop(b.getHandle());
                    }
                    else {
                        com.ms.win32.User32.ShowWindowAsync(b.getHandle(), 9);
                    }
                    return;
                }
                com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(version, editMode);
                int secureObjectType = ((java.lang.Integer)(workspace.getProperties().getValue("secureObjectType"))).intValue();
                switch (secureObjectType) {
                    case 2:
                        this.launchDesignEditor(busyBodyContext, null, version, workspace, editMode, callback);
                        break;
                    case 4:
                        _this.launchDrawingBrowser(busyBodyContext, null, version, workspace, editMode, callback);
                        break;
                    case 64:
                        bool bomsEnabled = com.renvonix.client.ClientContext.getSingleton().mayUseBoms();
                        this.launchBOMEditor(busyBodyContext, null, version, workspace, (editMode && bomsEnabled), callback);
                        break;
                }
            }
            catch (com.renvonix.repository.FileLockedByOtherUserException) {
                if (editMode) {
                    // The retry passes editMode false, so a second lock error lands in this catch
                    // without recursing again.
                    this.launchEditor(busyBodyContext, version, false, newWindow, callback);
                }
            }
            catch (com.renvonix.repository.LockedByOtherUserException) {
                if (editMode) {
                    this.launchEditor(busyBodyContext, version, false, newWindow, callback);
                }
            }
            catch (com.renvonix.repository.RepositoryUserException e) {
                if ((editMode 
                            && com.ms.vjsharp.lang.StringImpl.equals("ERR_REPO_NO_PERMISSION_TO_CHECKOUT", e.getResourceID()))) {
                    this.launchEditor(busyBodyContext, version, false, newWindow, callback);
                }
                else {
                    throw;
                }
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.repository.RepositoryVersionReference version, bool editMode, bool newWindow) {
            try {
                com.renvonix.ui.StandardBrowser b = this.findIfFileIsOpen(version);
                if ((b != null)) {
                    if (!(com.ms.win32.User32.IsIconic(b.getHandle()))) {
                        com.ms.win32.User32.BringWindowToTop(b.getHandle());
                    }
                    else {
                        com.ms.win32.User32.ShowWindowAsync(b.getHandle(), 9);
                    }
                    return;
                }
                com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(version, editMode);
                this.launchEditor(busyBodyContext, null, version, workspace, editMode, newWindow);
            }
            catch (com.renvonix.repository.FileLockedByOtherUserException) {
                // The fallback fetches a fresh workspace with editing off and opens it in view
                // mode; an error from this second attempt propagates.
                com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(version, false);
                this.launchEditor(busyBodyContext, null, version, workspace, false, newWindow);
            }
            catch (com.renvonix.repository.LockedByOtherUserException) {
                com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(version, false);
                this.launchEditor(busyBodyContext, null, version, workspace, false, newWindow);
            }
            catch (com.renvonix.repository.RepositoryUserException e) {
                if ((((editMode 
                                && com.ms.vjsharp.lang.StringImpl.equals("ERR_REPO_NO_PERMISSION_TO_CHECKOUT", e.getResourceID()))) 
                            || (editMode 
                            && com.ms.vjsharp.lang.StringImpl.equals("ERR_REPO_NO_PERMISSION_TO_GET_WRITABLE_WORKSPACE", e.getResourceID())))) {
                    com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(version, false);
                    this.launchEditor(busyBodyContext, null, version, workspace, false, newWindow);
                }
                else {
                    throw;
                }
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, bool editMode, bool newWindow) {
            try {
                com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(launchContext, version, editMode);
                this.launchEditor(busyBodyContext, launchContext, version, workspace, editMode, newWindow);
            }
            catch (com.renvonix.repository.LockedByOtherUserException) {
                com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(launchContext, version, false);
                this.launchEditor(busyBodyContext, launchContext, version, workspace, false, newWindow);
            }
            catch (com.renvonix.repository.RepositoryUserException e) {
                if ((editMode 
                            && com.ms.vjsharp.lang.StringImpl.equals("ERR_REPO_NO_PERMISSION_TO_CHECKOUT", e.getResourceID()))) {
                    com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(launchContext, version, false);
                    this.launchEditor(busyBodyContext, launchContext, version, workspace, false, newWindow);
                }
                else {
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Opens a native file from the disk in its editor, at the file's current version.
        /// </summary>
        public virtual void launchEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext userContext, string filePath, bool editMode, bool newWindow) {
            com.renvonix.repository.RepositoryReference reference = com.renvonix.repository.RepositoryReference.createReferenceFromFilePath(filePath);
            // Path.GetExtension returns the extension with its dot, which is what
            // getRenvonixFileTypeFromExtension is given elsewhere too.
            reference.setItemType(com.renvonix.repository.RepositoryReference.getRenvonixFileTypeFromExtension(System.IO.Path.GetExtension(filePath)));
            com.renvonix.repository.RepositoryVersionReference version = com.renvonix.repository.client.RepositoryContext.getSingleton().getCurrentVersion(reference);
            this.launchEditor(busyBodyContext, version, editMode, newWindow);
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, bool editMode, bool newWindow) {
            com.fenvovio.jgl.BinaryFunction launchFunction = ((com.fenvovio.jgl.BinaryFunction)(this.launchVehicles.get(workspace.getProperties().getValue("secureObjectType"))));
            if ((launchFunction == null)) {
                throw new java.lang.Exception(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_153"));
            }
            object parameters = new ClientShell.ItemData(this, launchContext, version, editMode, busyBodyContext);
            launchFunction.execute(workspace, parameters);
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, bool editMode, bool newWindow) {
            this.launchEditor(busyBodyContext, null, version, workspace, editMode, newWindow);
        }
        
        public virtual void launchEmptyAssemblyBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.fenvovio.jgl.UnaryPredicate callback) {
            // Starts four progress steps weighted 10, 20, 35 and 35, then runs an
            // OpenEmptyAssembly launcher with the callback; setup failures are reported with the
            // flags true and false.
            bool createFlatAssembly = false;
            if (!(createFlatAssembly)) {
                ClientShell.OpenEmptyAssembly launcher;
                try {
                    int[] steps = new int[] {
                            10,
                            20,
                            35,
                            35};
                    com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                    com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
                    launcher = new ClientShell.OpenEmptyAssembly(this, busyBodyContext);
                    launcher.setCallback(callback);
                    launcher.execute();
                }
                catch (System.Exception e) {
                    java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    com.renvonix.utils.ApplicationContext.report(__exception, true, false);
                }
            }
        }
        
        /// <summary>
        /// Three steps weighted 10, 30 and 60. OpenEmptyDrawing consumes steps in onRun and starts
        /// a fresh four-step run in onUpdate. execute only starts the worker's thread, so the
        /// status-bar browser is raised here while the worker may still be running.
        /// </summary>
        public virtual void launchEmptyDrawingBrowser(com.renvonix.repository.RepositoryVersionReference designVersion, com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenEmptyDrawing launcher;
            try {
                int[] steps = new int[] {
                        10,
                        30,
                        60};
                com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
                launcher = new ClientShell.OpenEmptyDrawing(this, designVersion, busyBodyContext);
                launcher.setCallback(callback);
                launcher.execute();
                com.renvonix.utils.BusyBodyItem busyBodyStatus = com.renvonix.utils.BusyBodyManager.get(busyBodyContext);
                if ((busyBodyStatus is com.renvonix.ui.StatusBarProgress)) {
                    com.ms.win32.User32.BringWindowToTop(((com.renvonix.ui.StatusBarProgress)(busyBodyStatus)).getBrowser().getHandle());
                }
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, false);
            }
        }
        
        /// <summary>
        /// Four steps as for assemblies, then OpenEmptyPart with false as its third argument.
        /// </summary>
        public virtual void launchEmptyPartBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenEmptyPart launcher;
            try {
                int[] steps = new int[] {
                        10,
                        20,
                        35,
                        35};
                com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
                launcher = new ClientShell.OpenEmptyPart(this, busyBodyContext, false);
                launcher.setCallback(callback);
                launcher.execute();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, false);
            }
        }
        
        /// <summary>
        /// Same as launchEmptyPartBrowser except that OpenEmptyPart gets true as its third
        /// argument.
        /// </summary>
        public virtual void launchEmptySMPartBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenEmptyPart launcher;
            try {
                int[] steps = new int[] {
                        10,
                        20,
                        35,
                        35};
                com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
                launcher = new ClientShell.OpenEmptyPart(this, busyBodyContext, true);
                launcher.setCallback(callback);
                launcher.execute();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, false);
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchDesignEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.repository.RepositoryVersionReference version, bool canEdit) {
            this.launchDesignEditor(busyBodyContext, null, version, com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(version, canEdit), canEdit);
        }
        
        public virtual void launchDesignEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, bool canEdit) {
            this.launchDesignEditor(busyBodyContext, launchContext, version, workspace, canEdit, null);
        }

        /// <summary>
        /// Every design opened from a workspace ends here, including those routed by DesignLauncher
        /// from launchVehicles.
        /// </summary>
        public virtual void launchDesignEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, bool canEdit, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenDesignWorkspace launcher = new ClientShell.OpenDesignWorkspace(this, busyBodyContext, launchContext, version, workspace, canEdit);
            if ((callback != null)) {
                launcher.setCallback(callback);
            }
            this.launchWorkspace(busyBodyContext, launcher);
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchDesignEditorOnExistingSession(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.design.IDesignSession designSession, bool refreshSession, bool canEdit, bool tryToSaveOnExit, com.fenvovio.jgl.UnaryPredicate callback) {
            this.launchDesignEditorOnExistingSession(busyBodyContext, designSession, null, refreshSession, canEdit, tryToSaveOnExit, callback);
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchDesignEditorOnExistingSession(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.design.IDesignSession designSession, com.fenvovio.jgl.Sequence rootInclusionPath, bool refreshSession, bool canEdit, bool tryToSaveOnExit, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenDesignSession launcher;
            int[] steps = new int[] {
                    10,
                    25,
                    40,
                    25};
            com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
            com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
            launcher = new ClientShell.OpenDesignSession(this, busyBodyContext, designSession, rootInclusionPath, canEdit, tryToSaveOnExit);
            launcher.setSessionRefreshFlag(refreshSession);
            launcher.setCallback(callback);
            launcher.execute();
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        public virtual void launchDrawingEditorOnExistingSession(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.drawing.IDrawingSession drawingSession, bool refreshSession, bool canEdit, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenDrawingSession launcher;
            int[] steps = new int[] {
                    10,
                    25,
                    40,
                    25};
            com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
            com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
            launcher = new ClientShell.OpenDrawingSession(this, busyBodyContext, drawingSession, canEdit);
            launcher.setSessionRefreshFlag(refreshSession);
            launcher.setCallback(callback);
            launcher.execute();
        }
        
        /// <summary>
        /// Starts no progress here; the replay worker gets the busy context and the event player,
        /// and setup failures are reported.
        /// </summary>
        public virtual void launchPlaybackDesignBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.net.collaboration.EventPlayer player) {
            try {
                ClientShell.OpenReplayDesign launcher = new ClientShell.OpenReplayDesign(this, busyBodyContext, player);
                launcher.execute();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, false);
            }
        }
        
        public virtual void launchPlaybackDrawingBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.net.collaboration.EventPlayer player) {
            try {
                ClientShell.OpenReplayDrawing launcher = new ClientShell.OpenReplayDrawing(this, busyBodyContext, player);
                launcher.execute();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, false);
            }
        }
        
        /// <summary>
        /// Four steps weighted 10, 10, 30 and 50; OpenNewImageEditor's onRun consumes three of them
        /// around a nested per-image run and its onUpdate starts a fresh run.
        /// </summary>
        public virtual void launchNewImageEditor(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.utils.SerializableImage[] images) {
            ClientShell.OpenNewImageEditor launcher;
            try {
                int[] steps = new int[] {
                        10,
                        10,
                        30,
                        50};
                com.renvonix.utils.BusyBodyManager.start(busyBodyContext, steps);
                com.renvonix.utils.BusyBodyManager.setProgressText(busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_183"));
                launcher = new ClientShell.OpenNewImageEditor(this, busyBodyContext, images);
                launcher.execute();
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception, true, false);
            }
        }
        
        /// <summary>
        /// Packs the paths and the flag into an object array and passes it with the OpenFileInvoker
        /// to the shell's invoke, which ends in launchEditor(string[], bool); the flag is boxed as
        /// java.lang.Boolean because the invoker unboxes it from that type.
        /// </summary>
        public virtual void openFiles(string[] filePaths, bool bringToFront) {
            ClientShell _this = this;
            ClientShell.OpenFileInvoker invoker = this.openFileInvoker;
            object[] args = new object[2];
            args[0] = filePaths;
            args[1] = new java.lang.Boolean(bringToFront);
            _this.invoke(invoker, args);
        }
        
        /// <summary>
        /// Registers a browser built elsewhere: attaches the closed handler, adds it, shows it, and
        /// runs it through showBrowser for maximizing, activation and the browserCreated event.
        /// </summary>
        public virtual void postCreateNewThreadedBrowser(com.renvonix.ui.StandardBrowser browser) {
            if ((this.browserClosedHandler != null)) {
                browser.addOnClosed(this.browserClosedHandler);
            }
            this.addBrowser(browser);
            browser.show();
            this.showBrowser(browser);
        }
        
        public virtual void removeOnBrowserCreated(com.ms.wfc.core.EventHandler value) {
            this.browserCreatedHandler = ((com.ms.wfc.core.EventHandler)(com.ms.lang.Delegate.remove(this.browserCreatedHandler, value)));
        }
        
        public virtual void showBrowser(int browserIndex) {
            // browserIndex must be a valid position in browsers as held, the shell included when
            // it is in the list.
            this.showBrowser(((com.renvonix.ui.StandardBrowser)(this.browsers.at(browserIndex))));
        }
        
        public virtual void showBrowser(com.renvonix.ui.StandardBrowser browserToShow) {
            this.showBrowser(browserToShow, false);
        }
        
        public virtual void showBrowser(com.renvonix.ui.StandardBrowser browserToShow, bool showTutorial) {
            this.showBrowser(browserToShow, showTutorial, null, false);
        }
        
        public virtual void showBrowser(com.renvonix.ui.StandardBrowser browserToShow, bool showTutorial, com.renvonix.ui.StandardBrowser.CreationProperties creationProps) {
            this.showBrowser(browserToShow, showTutorial, creationProps, false);
        }
        
        /// <summary>
        /// Shows, sizes and activates a browser under a wait cursor. A browser not yet created is
        /// made visible with window updates locked and its back colour set; failures there are
        /// reported and the lock is always released. A minimized browser is restored to normal;
        /// otherwise it is maximized when the Maximize Browsers option or creationProps asks for
        /// it, and else raised without moving or resizing.
        /// </summary>
        public virtual void showBrowser(com.renvonix.ui.StandardBrowser browserToShow, bool showTutorial, com.renvonix.ui.StandardBrowser.CreationProperties creationProps, bool overrideMaximizeAllBrowsers) {
            if ((browserToShow == null)) {
                return;
            }
            bool skipLayingOut = false;
            com.ms.wfc.ui.Cursor oldCursor = this.getCursor();
            try {
                this.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                if (!(browserToShow.getCreated())) {
                    browserToShow.lockWindowUpdate();
                    try {
                        browserToShow.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getControlBackgroundColor());
                        if (!(skipLayingOut)) {
                            browserToShow.setVisible(true);
                            if ((com.renvonix.utils.ApplicationContext.getSingleton().getLogLevel() >= 3)) {
                                java.lang.System.@out.println(("[Show Browser Completed]... Current Time: " 
                                                + (new com.ms.wfc.app.Time().formatLongTime() + ".")));
                            }
                        }
                    }
                    catch (System.Exception e) {
                        java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                        com.renvonix.utils.ApplicationContext.report(__exception, true, false);
                    }
                    finally {
                        browserToShow.unlockWindowUpdate();
                    }
                }
                bool maxBrowsers = false;
                if (!(overrideMaximizeAllBrowsers)) {
                    // Profile path Display Options\Maximize Browsers; a missing or non-Boolean
                    // value, or overrideMaximizeAllBrowsers, leaves maxBrowsers false.
                    string maxBrwsOption = ("Display Options" + ('\\' + "Maximize Browsers"));
                    object maxBrowsProfSetting = com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(maxBrwsOption);
                    if ((maxBrowsProfSetting is java.lang.Boolean)) {
                        maxBrowsers = ((java.lang.Boolean)(maxBrowsProfSetting)).booleanValue();
                    }
                }
                if ((browserToShow.getWindowState() != com.ms.wfc.ui.FormWindowState.MINIMIZED)) {
                    bool localMaxBrowsers = false;
                    // getIsMaximized is a nullable Boolean; null counts as not maximized, so only
                    // an explicit true from creationProps forces maximizing.
                    if ((maxBrowsers 
                                || ((creationProps != null) 
                                && ((creationProps.getIsMaximized() != null) 
                                && creationProps.getIsMaximized().booleanValue())))) {
                        localMaxBrowsers = true;
                    }
                    if (localMaxBrowsers) {
                        browserToShow.setWindowState(com.ms.wfc.ui.FormWindowState.MAXIMIZED);
                    }
                    else {
                        // An insert-after handle of 0 with SWP_NOSIZE and SWP_NOMOVE changes only
                        // the z-order, moving the window to the top.
                        com.ms.wfc.win32.Windows.SetWindowPos(browserToShow.getHandle(), 0, 0, 0, 0, 0, (com.ms.wfc.win32.Windows.SWP_NOSIZE | com.ms.wfc.win32.Windows.SWP_NOMOVE));
                    }
                    com.ms.win32.User32.SetActiveWindow(browserToShow.getHandle());
                }
                else {
                    browserToShow.setWindowState(com.ms.wfc.ui.FormWindowState.NORMAL);
                }
            }
            finally {
                this.setCursor(oldCursor);
                // Raised even for browsers that already existed and even after an exception in the
                // try block.
                if ((this.browserCreatedHandler != null)) {
                    this.browserCreatedHandler.invoke(this, com.ms.wfc.core.Event.EMPTY);
                }
            }
        }
        
        /// <summary>
        /// With a context, any constituents that failed to load are listed through the
        /// displayMessagesInvoker with this drawing browser as the parent, then the root session's
        /// loading status and constituent change map are reset as asked. A browser without a
        /// context does nothing.
        /// </summary>
        public virtual void showFailedDrawingConstituents(com.renvonix.drawing.app.DrawingBrowser browser, bool resetLoadingStatus, bool resetConstituentChangeMap) {
            if ((browser.getContext() != null)) {
                com.fenvovio.jgl.Sequence probPartReps = browser.getContext().getSession().getRootSession().getConstituentsFailedLoading();
                if (!(probPartReps.isEmpty())) {
                    ClientShell _this = this;
                    ClientShell.DisplayMessagesInvoker dmi = this.displayMessagesInvoker;
                    object[] args = new object[2];
                    args[0] = browser;
                    args[1] = probPartReps;
                    _this.invoke(dmi, args);
                }
                if (resetLoadingStatus) {
                    browser.getContext().getSession().getRootSession().resetLoadingStatus();
                }
                if (resetConstituentChangeMap) {
                    browser.getContext().getSession().getRootSession().resetConstituentChangeMap();
                }
            }
        }
        
        /// <summary>
        /// Closes every browser in a clone of the list, the shell included if it is listed, and
        /// removes each from browsers whether or not it actually closed. Returns true when
        /// cancelling was not allowed or when the shell's handle is gone afterwards; with
        /// cancelling allowed and the handle still present it returns false.
        /// </summary>
        public virtual bool terminate(bool allowCloseCancel) {
            com.fenvovio.jgl.Sequence browserCopy = ((com.fenvovio.jgl.Sequence)(this.browsers.MemberwiseClone()));
            com.fenvovio.jgl.ForwardIterator iter = browserCopy.start();
            for (
            ; !(iter.atEnd()); iter.advance()) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(iter.get()));
                b.close(allowCloseCancel);
                this.removeBrowser(b);
            }
            return (!(allowCloseCancel) 
                        || !(this.getHandleCreated()));
        }
        
        /// <summary>
        /// Calls must pair: true before a COM call, false after. Example: with two calls running
        /// the count is 2; when one ends during shutdown the count drops to 1 and the notifier is
        /// signalled, so isReadyForShutDown wakes, sees 1 and waits again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setIsInComCall(bool isInComCall) {
            if (isInComCall) {
                this.comCallCounter += 1;
            }
            else {
                this.comCallCounter += -1;
                if (this.inBrowserShutdown) {
                    this.notifier.signalEvent();
                }
            }
        }
        
        /// <summary>
        /// Sets the shutdown flag and reads the notifier's marker together under the instance lock,
        /// the lock setIsInComCall holds. It then waits in slices of up to 3000 ms while COM calls
        /// remain; a marker of -1 ends the wait and makes the result false, which onClosing answers
        /// by terminating the process. With no calls running it returns true without waiting.
        /// </summary>
        public virtual bool isReadyForShutDown() {
            int marker;
            lock (this) {
                this.inBrowserShutdown = true;
                marker = this.notifier.getEventMarker();
            }
            for (
            ; ((this.comCallCounter > 0) 
                        && (marker != -1)); 
            ) {
                marker = this.notifier.waitForEvent(marker, 3000);
            }
            java.lang.Thread.currentThread();
            java.lang.Thread.@yield();
            return (marker != -1);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void addBrowser(com.renvonix.ui.StandardBrowser editor) {
            if (!(this.browsers.contains(editor))) {
                this.browsers.add(editor);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onClosing(com.ms.wfc.core.CancelEvent evt) {
            ClientShell _this = this;
            com.fenvovio.jgl.Sequence browserCopy = this.getBrowsers();
            com.fenvovio.jgl.ForwardIterator iter = browserCopy.start();
            for (
            ; !(iter.atEnd()); iter.advance()) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(iter.get()));
                if (!(b is ClientShell)) {
                    b.close(_this.allowCloseCancel());
                    if (b.getCreated()) {
                        evt.cancel = true;
                        return;
                    }
                    this.removeBrowser(b);
                }
            }
            // Recovery data is cleaned even when mayTerminate then refuses and the close is
            // cancelled.
            com.renvonix.repository.client.RestoreIndexHelper help = new com.renvonix.repository.client.RestoreIndexHelper(com.renvonix.client.ClientContext.getSingleton().getUserContext().getUser());
            help.cleanupRecoveryData();
            if (!(com.renvonix.client.ClientContext.getSingleton().mayTerminate())) {
                evt.cancel = true;
            }
            else if (this.isReadyForShutDown()) {
                base.onClosing(evt);
            }
            else {
                java.lang.System.@out.println("Terminating process");
                com.ms.win32.Kernel32.TerminateProcess(com.ms.win32.Kernel32.GetCurrentProcess(), 0);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onCreateHandle(com.ms.wfc.core.Event e) {
            ClientShell _this = this;
            base.onCreateHandle(e);
            com.renvonix.utils.SerializableImage.setImageProducer(new com.renvonix.ui.gdiplus.GdiPlusImageProducer());
            if ((this.queuedUpdates != null)) {
                com.fenvovio.jgl.ForwardIterator iter = this.queuedUpdates.start();
                for (
                ; !(iter.atEnd()); iter.advance()) {
                    _this.update(iter.get());
                }
                this.queuedUpdates.clear();
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDestroyHandle(com.ms.wfc.core.Event e) {
            this.queuedUpdates.clear();
            base.onDestroyHandle(e);
        }
        
        /// <summary>
        /// Receives a finished ThreadWorker, or the exception its onRun raised, on the worker's
        /// thread. Without a window handle the item waits in queuedUpdates; with one, an
        /// UpdateDispatcher for it goes to the update thread broker, which runs updateLocal for
        /// workers and reports exceptions.
        /// </summary>
        private void update(object obj) {
            if (!(this.getHandleCreated())) {
                this.queuedUpdates.add(obj);
            }
            else {
                this.updateThreadBroker.executeAsync(null, new ClientShell.UpdateDispatcher(this, obj), null, null);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void removeBrowser(com.renvonix.ui.StandardBrowser browser) {
            this.browsers.remove(browser);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void onBrowserClosed(object obj, com.ms.wfc.core.Event evt) {
            this.removeBrowser(((com.renvonix.ui.StandardBrowser)(obj)));
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDragEnter(com.ms.wfc.ui.DragEvent evt) {
            ClientShell _this = this;
            base.onDragEnter(evt);
            this.validClipboardFormatFound = false;
            if (evt.data.getDataPresent("FileDrop")) {
                object dropObject = evt.data.getData("FileDrop");
                if ((dropObject is string[])) {
                    string[] data = ((string[])(dropObject));
                    if ((data.Length > 0)) {
                        this.validClipboardFormatFound = (_this.isValidImportFileType(data[0]) 
                                    || _this.isNativeRenvonixFileType(data[0]));
                    }
                }
            }
            evt.effect = ((this.validClipboardFormatFound)
                            ? com.ms.wfc.ui.DragDropEffect.COPY : com.ms.wfc.ui.DragDropEffect.NONE);
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDragOver(com.ms.wfc.ui.DragEvent evt) {
            base.onDragOver(evt);
            if (!(this.validClipboardFormatFound)) {
                evt.effect = ms.wfc.ui.DragDropEffect.NONE;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDragDrop(com.ms.wfc.ui.DragEvent evt) {
            base.onDragDrop(evt);
            string[] formats = evt.data.getFormats();
            for (int i = 0; (i < formats.Length); i++) {
                string format = formats[i];
                if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(format, "FileDrop")) {
                    object filesobj = evt.data.getData("FileDrop");
                    if ((filesobj is string[])) {
                        this.launchEditor(((string[])(filesobj)), false);
                    }
                }
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void alertUser(string message) {
            com.renvonix.ui.FlatMessageBox.show(message, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_154"));
        }
        
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void saveEditorContents() {
            com.fenvovio.jgl.ForwardIterator it = this.browsers.start();
            for (
            ; !(it.atEnd()); it.advance()) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(it.get(0)));
                if ((b != null)) {
                    b.saveContents(false);
                }
            }
        }
        
        /// <summary>
        /// Builds a new factory on every call from the plugins the module context lists for the
        /// current user profile.
        /// </summary>
        private com.renvonix.engineering.ui.EditorPluginFactory getEditorPluginFactory() {
            com.renvonix.utils.Profile up = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
            return new com.renvonix.engineering.ui.EditorPluginFactory(this.moduleContext.getEditorPlugins(up));
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private com.renvonix.repository.RepositoryVersionReference getLastObject(string profileKey) {
            com.renvonix.utils.Profile up = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
            com.renvonix.repository.RepositoryReference lastRef = ((com.renvonix.repository.RepositoryReference)(up.getValue(profileKey)));
            if ((lastRef == null)) {
                throw new com.renvonix.utils.GeneralUserException("DLG_ClientShell_155", true);
            }
            return com.renvonix.repository.client.RepositoryContext.getSingleton().getCurrentVersion(lastRef);
        }
        
        /// <summary>
        /// Holds the client context's lock so the check and the add happen as one step for
        /// concurrent callers; the presence key decides whether the design prototype is added.
        /// Module prototypes are added on every call.
        /// </summary>
        public virtual void initializeDesignProfile() {
            com.renvonix.utils.Profile up;
            lock (com.renvonix.client.ClientContext.getSingleton()) {
                up = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
                if ((up.getValue(com.renvonix.design.app.IDesignProfileKeys.DESIGN_PROTOTYPE_PRESENT) == null)) {
                    up.addPrototype(com.renvonix.design.app.DesignProfilePrototype.getSingleton());
                }
                this.moduleContext.addProfilePrototypes(up);
            }
        }
        
        /// <summary>
        /// BOM counterpart: adds the BOM prototype once, when its presence key is missing, under
        /// the client context lock.
        /// </summary>
        public virtual void initializeBOMProfile() {
            com.renvonix.utils.Profile up;
            lock (com.renvonix.client.ClientContext.getSingleton()) {
                up = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
                if ((up.getValue(com.renvonix.BOM.app.IBOMProfileKeys.BOM_PROTOTYPE_PRESENT) == null)) {
                    up.addPrototype(com.renvonix.BOM.app.BOMProfilePrototype.getSingleton());
                }
            }
        }
        
        /// <summary>
        /// Drawing counterpart, called from the drawing workers' onRun on their own threads; the
        /// lock keeps the check and add together.
        /// </summary>
        public virtual void initializeDrawingProfile() {
            com.renvonix.utils.Profile up;
            lock (com.renvonix.client.ClientContext.getSingleton()) {
                up = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
                if ((up.getValue(com.renvonix.drawing.app.IDrawingProfileKeys.DRAWING_PROTOTYPE_PRESENT) == null)) {
                    up.addPrototype(com.renvonix.drawing.app.DrawingProfilePrototype.getSingleton());
                }
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void initializeInstance() {
            this.moduleContext = ApplicationModuleContext.getSingleton();
            this.setBackColor(com.renvonix.ui.StyleSheet.getSingleton().getControlBackgroundColor());
            this.setSize(800, 600);
            this.launchVehicles.add(new java.lang.Integer(2), new ClientShell.DesignLauncher(this));
            this.launchVehicles.add(new java.lang.Integer(4), new ClientShell.DrawingLauncher(this));
            this.launchVehicles.add(new java.lang.Integer(64), new ClientShell.BOMLauncher(this));
        }
        
        /// <summary>
        /// True when any tracked browser, the shell included, is visible.
        /// </summary>
        private bool isAnyBrowserVisible() {
            com.fenvovio.jgl.ForwardIterator iter = this.browsers.start();
            for (
            ; !(iter.atEnd()); iter.advance()) {
                com.renvonix.ui.StandardBrowser b = ((com.renvonix.ui.StandardBrowser)(iter.get()));
                if (b.getVisible()) {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Appends one Pair(null, text) per line, the shape MessageListAdapter reads. When the root
        /// session reports missing configurations, an optional seven-line corrective text with two
        /// blank lines comes first, then a heading ending in a colon, then each reported message.
        /// With none reported nothing is added.
        /// </summary>
        private static void getMissingConfigMessages(com.renvonix.engineering.IEngineeringSession session, com.fenvovio.jgl.Sequence messages, bool showCorrectiveMessage) {
            com.fenvovio.jgl.Sequence probPartReps = new com.fenvovio.jgl.Array();
            session.getRootSession().getConstituentsMissingConfigMessages(probPartReps);
            if ((probPartReps.size() > 0)) {
                if (showCorrectiveMessage) {
                    messages.add(new com.fenvovio.jgl.Pair(null, com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_1")));
                    messages.add(new com.fenvovio.jgl.Pair(null, com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_2")));
                    messages.add(new com.fenvovio.jgl.Pair(null, com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_3")));
                    messages.add(new com.fenvovio.jgl.Pair(null, ""));
                    messages.add(new com.fenvovio.jgl.Pair(null, com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_4")));
                    messages.add(new com.fenvovio.jgl.Pair(null, com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_5")));
                    messages.add(new com.fenvovio.jgl.Pair(null, com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_6")));
                    messages.add(new com.fenvovio.jgl.Pair(null, com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIG_CORRECTION_MSG_7")));
                    messages.add(new com.fenvovio.jgl.Pair(null, ""));
                }
                messages.add(new com.fenvovio.jgl.Pair(null, (com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIGS_MSG") + ":")));
            }
            com.fenvovio.jgl.ForwardIterator iter = probPartReps.start();
            for (
            ; iter.hasMoreElements(); iter.advance()) {
                string message = ((string)(iter.get()));
                messages.add(new com.fenvovio.jgl.Pair(null, message));
            }
        }
        
        /// <summary>
        /// Shows the new-item dialog prefilled with defaultName unless the profile's Display
        /// Options\Prompt For Filenames is a Boolean false; a missing or non-Boolean value means
        /// prompt. OK returns the edited name, any other result returns null, which callers treat
        /// as cancelled. Without prompting defaultName comes back unchanged.
        /// </summary>
        private static string getNewName(string defaultName) {
            string newName = defaultName;
            bool promptForFilenames = true;
            string option = ("Display Options" + ('\\' + "Prompt For Filenames"));
            object optionStatus = com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue(option);
            if ((optionStatus is java.lang.Boolean)) {
                promptForFilenames = ((java.lang.Boolean)(optionStatus)).booleanValue();
            }
            if (promptForFilenames) {
                com.renvonix.ui.NewItemPage np = new com.renvonix.ui.NewItemPage();
                np.setName(defaultName);
                if (np.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK)) {
                    newName = np.getName();
                }
                else {
                    newName = null;
                }
                if ((np != null)) {
                    np.Dispose();
                }
            }
            return newName;
        }
        
        /// <summary>
        /// Takes the text from the last dot on, dot included, and asks the repository for a file
        /// type; no dot or type 0 means not native. The search covers the whole path, so for
        /// C:\data.v2\readme the extension tested is ".v2\readme".
        /// </summary>
        private bool isNativeRenvonixFileType(string filePath) {
            int dotIndex = com.ms.vjsharp.lang.StringImpl.lastIndexOf(filePath, ".");
            string extension = ((dotIndex >= 0) ? com.ms.vjsharp.lang.StringImpl.substring(filePath, dotIndex) : null);
            if ((extension != null)) {
                int fileType = com.renvonix.repository.RepositoryReference.getRenvonixFileTypeFromExtension(extension);
                if ((fileType != 0)) {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// DWG and DXF are always accepted; SAT, IGS, 3DM, STP, STEP, STE and CGM only when the
        /// client may use 3D import and export. Comparisons ignore case.
        /// </summary>
        private bool isValidImportFileType(string filename) {
            string extension = com.ms.wfc.io.File.getExtension(filename);
            if ((com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".dwg", extension) 
                        || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".dxf", extension))) {
                return true;
            }
            else {
                return (com.renvonix.client.ClientContext.getSingleton().mayUse3DImportExport() 
                            && (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".sat", extension) 
                            || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".igs", extension) 
                            || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".3dm", extension) 
                            || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".stp", extension) 
                            || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".step", extension) 
                            || (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".ste", extension) 
                            || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(".cgm", extension))))))));
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void launchDrawingBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.repository.RepositoryVersionReference version, bool editMode) {
            ClientShell _this = this;
            _this.launchDrawingBrowser(busyBodyContext, null, version, com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(version, editMode), editMode);
        }
        
        private void launchDrawingBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, bool editMode) {
            // DrawingLauncher from launchVehicles enters here; the callback is null.
            this.launchDrawingBrowser(busyBodyContext, launchContext, version, workspace, editMode, null);
        }

        /// <summary>
        /// Every drawing opened from a workspace ends here and runs under launchWorkspace's
        /// progress steps.
        /// </summary>
        private void launchDrawingBrowser(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, com.renvonix.utils.ISerializedWorkspace workspace, bool canEdit, com.fenvovio.jgl.UnaryPredicate callback) {
            ClientShell.OpenDrawingWorkspace launcher = new ClientShell.OpenDrawingWorkspace(this, busyBodyContext, launchContext, version, workspace, canEdit);
            if ((callback != null)) {
                launcher.setCallback(callback);
            }
            this.launchWorkspace(busyBodyContext, launcher);
        }
        
        /// <summary>
        /// Resets the loading status and constituent change map afterwards.
        /// </summary>
        public virtual bool preloadRepositorySubSession(com.renvonix.repository.RepositoryVersionReference versionReference, com.renvonix.engineering.IEngineeringSession parentSession) {
            return this.preloadRepositorySubSession(versionReference, parentSession, true, true);
        }
        
        /// <summary>
        /// Looks for a child session of parentSession that has a workspace and whose current
        /// version Equals versionReference. Without one, fetches a read-only workspace, moves it
        /// local through the Orb, narrows it to a SerializedWorkspace and initializes a new empty
        /// design sub-session with it. Either session then goes through setDesignVersionMap.
        /// Exceptions are reported and give false.
        /// </summary>
        public virtual bool preloadRepositorySubSession(com.renvonix.repository.RepositoryVersionReference versionReference, com.renvonix.engineering.IEngineeringSession parentSession, bool resetLoadingStatus, bool resetConstituentChangeMap) {
            try {
                com.fenvovio.jgl.Sequence subsessions = parentSession.getChildSessions();
                com.renvonix.engineering.IEngineeringSession subSession = null;
                com.fenvovio.jgl.ForwardIterator iter = subsessions.start();
                for (
                ; !(iter.atEnd()); 
                ) {
                    com.renvonix.engineering.IEngineeringSession subs = ((com.renvonix.engineering.IEngineeringSession)(iter.nextElement()));
                    if (((subs.getEngineeringWorkspace() != null) 
                                && versionReference.Equals(subs.getCurrentVersion()))) {
                        subSession = subs;
                        break;
                    }
                }
                if ((subSession == null)) {
                    com.renvonix.utils.ISerializedWorkspace workspace = com.renvonix.repository.client.RepositoryContext.getSingleton().getSerializedWorkspace(versionReference, false);
                    com.renvonix.net.Orb.getSingleton().moveObjectLocal(workspace);
                    com.renvonix.utils.SerializedWorkspace remoteSerializedWorkspace = ((com.renvonix.utils.SerializedWorkspace)(com.renvonix.net.Orb.getSingleton().narrow(workspace)));
                    com.renvonix.design.IDesignSession newDesignSession = ((com.renvonix.design.IDesignSession)(parentSession.createEmptyDesignSubSession()));
                    newDesignSession.initializeRepositoryWorkspace(versionReference, remoteSerializedWorkspace);
                    return this.setDesignVersionMap(newDesignSession, resetLoadingStatus, resetConstituentChangeMap);
                }
                return this.setDesignVersionMap(subSession, resetLoadingStatus, resetConstituentChangeMap);
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception);
                return false;
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual bool createDesignVersionMap(com.renvonix.engineering.IEngineeringSession session) {
            return this.createDesignVersionMap(session, true);
        }
        
        /// <summary>
        /// Reads the session's design version map (each design its version references, with that
        /// design's current version) from the version's repository and keeps it on the session.
        /// With alertNewerVersions the version status page is shown when designs are missing, or
        /// outdated while the user's "Alert on Newer Version" option is on; without it, outdated
        /// designs move to their latest versions at once. Returns true when designs are still
        /// missing.
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public virtual bool createDesignVersionMap(com.renvonix.engineering.IEngineeringSession session, bool alertNewerVersions) {
            return ClientShell.createDesignVersionMap(session, this, new ClientShell.SessionVersionUpdater(this, session), alertNewerVersions);
        }
        
        /// <summary>
        /// The design version map read as above with every outdated design moved to its latest
        /// version, and nothing shown: it needs no shell (the automation API opens sessions where
        /// none is up).
        /// </summary>
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        public static void createDesignVersionMapWithLatestVersions(com.renvonix.engineering.IEngineeringSession session) {
            ClientShell.createDesignVersionMap(session, null, new ClientShell.VersionUpdater(session), false);
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
        private static bool createDesignVersionMap(com.renvonix.engineering.IEngineeringSession session, ClientShell shell, com.renvonix.repository.IVersionUpdateFunction updater, bool alertNewerVersions) {
            com.renvonix.repository.RepositoryVersionReference rootVersion = session.getCurrentVersion();
            if ((rootVersion == null)) {
                return false;
            }
            com.renvonix.admin.UserContext userContext = session.getUserContext();
            com.renvonix.repository.ConstituentMap constituentMap = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(userContext, rootVersion.getRepositoryIdentifier()).getConstituentMap(userContext, rootVersion);
            session.setConstituentMapLocal(constituentMap);
            com.renvonix.repository.client.VersionStatusMediator mediator = new com.renvonix.repository.client.VersionStatusMediator(userContext, updater, new java.lang.Integer(rootVersion.getItemType()));
            com.renvonix.repository.ui.VersionStatusPage page = new com.renvonix.repository.ui.VersionStatusPage(rootVersion, shell, mediator, constituentMap, alertNewerVersions, session.getRootSession().getObsoleteVersionSet());
            // Example: one outdated design with auto-update unchecked and nothing missing commits
            // with no dialog; one missing design shows the dialog whatever the option.
            if ((alertNewerVersions && ((page.areAnyOutdated() && mediator.isAutoUpdateChecked()) || page.areAnyNotfound()))) {
                // The handler commits and marks the session dirty on OK, and cancels the mediator
                // on Cancel.
                new com.renvonix.ui.StandardDialog(shell, page).showDialog(shell, new ClientShell.VersionStatusDialogHandler(shell, mediator, session));
            }
            else {
                mediator.commit();
            }
            return page.areAnyNotfound();
        }
        
        public virtual bool setDesignVersionMap(com.renvonix.engineering.IEngineeringSession subSession) {
            return this.setDesignVersionMap(subSession, true, true);
        }
        
        /// <summary>
        /// Runs createDesignVersionMap for subSession through the shell's invoke with the version
        /// status invoker, then calls updateAllVersions(true). Failed constituents are listed
        /// through the displayMessagesInvoker with the shell as parent, and the root session's
        /// loading status and change map are reset as asked. Returns true on success, false after
        /// reporting any exception.
        /// </summary>
        public virtual bool setDesignVersionMap(com.renvonix.engineering.IEngineeringSession subSession, bool resetLoadingStatus, bool resetConstituentChangeMap) {
            try {
                ClientShell _this = this;
                ClientShell.VersionStatusInvoker vsi = this.versionStatusInvoker;
                object[] args = new object[1];
                args[0] = subSession;
                java.lang.Boolean @bool = ((java.lang.Boolean)(_this.invoke(vsi, args)));
                subSession.updateAllVersions(true);
                com.fenvovio.jgl.Sequence probPartReps = subSession.getRootSession().getConstituentsFailedLoading();
                if (!(probPartReps.isEmpty())) {
                    ClientShell.DisplayMessagesInvoker dmi = this.displayMessagesInvoker;
                    object[] messageArgs = new object[2];
                    messageArgs[0] = this;
                    messageArgs[1] = probPartReps;
                    _this.invoke(dmi, messageArgs);
                }
                if (resetLoadingStatus) {
                    subSession.getRootSession().resetLoadingStatus();
                }
                if (resetConstituentChangeMap) {
                    subSession.getRootSession().resetConstituentChangeMap();
                }
                return true;
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                com.renvonix.utils.ApplicationContext.report(__exception);
                return false;
            }
        }
        
        /// <summary>
        /// For each root design editor, loads the new add-ons into its root session; a null or
        /// empty list does nothing.
        /// </summary>
        public virtual void updateAddOns(com.fenvovio.jgl.Array newAddOns) {
            if (((newAddOns != null) 
                        && (newAddOns.size() > 0))) {
                com.fenvovio.jgl.Sequence browserCopy = this.getBrowsers();
                com.fenvovio.jgl.ForwardIterator iter = browserCopy.start();
                for (
                ; iter.hasMoreElements(); 
                ) {
                    object currBrwsr = iter.nextElement();
                    if (((currBrwsr is com.renvonix.design.app.DesignEditor) 
                                && ((com.renvonix.design.app.DesignEditor)(currBrwsr)).isRootDesignBrowser())) {
                        com.renvonix.engineering.IEngineeringSession currentSession = ((com.renvonix.design.app.DesignEditor)(currBrwsr)).getRootSession();
                        com.renvonix.client.ClientContext.getSingleton().getAddOnContext().LoadAddOnsData(newAddOns, false, currentSession);
                    }
                }
            }
        }
        
        /// <summary>
        /// Every design editor, root or not, gets its add-on menus rebuilt from what its
        /// rebuildAddOnMenus returns.
        /// </summary>
        public virtual void rebuildAddOnMenus() {
            com.fenvovio.jgl.Sequence browserCopy = this.getBrowsers();
            com.fenvovio.jgl.ForwardIterator iter = browserCopy.start();
            for (
            ; iter.hasMoreElements(); 
            ) {
                object currBrwsr = iter.nextElement();
                if ((currBrwsr is com.renvonix.design.app.DesignEditor)) {
                    ((com.renvonix.engineering.app.EngineeringBrowser)(currBrwsr)).reBuildAddOnMenus(((com.renvonix.design.app.DesignEditor)(currBrwsr)).rebuildAddOnMenus());
                }
            }
        }
        
        /// <summary>
        /// Decides whether to show the tutorial options dialog for a step file. Each Tutorial
        /// Options value read here defaults to true and is stored as true when missing. It stops
        /// when the default-workspace case applies and the options were already seen, when the step
        /// file is open or absent, or when Show Tutorials Message or Display Tutorials is false;
        /// otherwise it marks the options seen and shows the dialog. Exceptions only print a stack
        /// trace.
        /// </summary>
        private void checkTutorialOptions(com.renvonix.utils.IBusyBodyContextObject busyBodyContext, string fileName) {
            try {
                com.renvonix.utils.Profile prof = com.renvonix.client.ClientContext.getSingleton().getUserProfile();
                java.lang.Boolean defaultWorkspaceValue = ((java.lang.Boolean)(prof.getValue(("Tutorial Options" + ('\\' + "Show Default Workspace Message")))));
                if ((defaultWorkspaceValue == null)) {
                    prof.setValue(("Tutorial Options" + ('\\' + "Show Default Workspace Message")), new java.lang.Boolean(true));
                }
                bool showTutorialDefaultMessage = ((defaultWorkspaceValue != null) ? defaultWorkspaceValue.booleanValue() : true);
                if ((showTutorialDefaultMessage 
                            && (com.renvonix.tutorial.ui.TutorialManager.getSingleton().isLaunchingDefaultWorkspace() 
                            && com.renvonix.tutorial.ui.TutorialManager.getSingleton().hasSeenOptions()))) {
                    return;
                }
                string stepFile = (com.renvonix.utils.ApplicationContext.getTutorialDirectoryPath() 
                                + (java.io.File.separator + fileName));
                if ((com.renvonix.tutorial.ui.TutorialManager.getSingleton().isTutorialOpen(stepFile) 
                            || !(new java.io.File(stepFile).exists()))) {
                    return;
                }
                com.renvonix.utils.BusyBodyItem busyBodyStatus = com.renvonix.utils.BusyBodyManager.get(busyBodyContext);
                // The dialog's parent is the browser behind a status-bar progress item when there
                // is one, else the command center.
                com.renvonix.ui.StandardBrowser parentBrowser = CommandCenter.getSingleton();
                if ((busyBodyStatus is com.renvonix.ui.StatusBarProgress)) {
                    parentBrowser = ((com.renvonix.ui.StatusBarProgress)(busyBodyStatus)).getBrowser();
                }
                java.lang.Boolean tutorialsMessageValue = ((java.lang.Boolean)(prof.getValue(("Tutorial Options" + ('\\' + "Show Tutorials Message")))));
                if ((tutorialsMessageValue == null)) {
                    prof.setValue(("Tutorial Options" + ('\\' + "Show Tutorials Message")), new java.lang.Boolean(true));
                }
                bool showTutorialStartMessage = ((tutorialsMessageValue != null) ? tutorialsMessageValue.booleanValue() : true);
                if (!(showTutorialStartMessage)) {
                    return;
                }
                java.lang.Boolean displayTutorialsValue = ((java.lang.Boolean)(prof.getValue(("Tutorial Options" + ('\\' + "Display Tutorials")))));
                if ((displayTutorialsValue == null)) {
                    prof.setValue(("Tutorial Options" + ('\\' + "Display Tutorials")), new java.lang.Boolean(true));
                }
                bool displayTutorials = ((displayTutorialsValue != null) ? displayTutorialsValue.booleanValue() : true);
                if (!(displayTutorials)) {
                    return;
                }
                com.renvonix.tutorial.ui.TutorialManager.getSingleton().setSeenOptions(true);
                new com.renvonix.ui.StandardDialog(parentBrowser, new com.renvonix.tutorial.ui.TutorialOptionsPage(), 67).showDialog(parentBrowser, null);
            }
            catch (System.Exception e) {
                java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                __exception.printStackTrace();
            }
        }
        
        /// <summary>
        /// Target of the displayMessagesInvoker: lists the message pairs in a SimpleListBoxPage
        /// owned by editor.
        /// </summary>
        private void displayErrorMessages(com.renvonix.ui.StandardBrowser editor, com.fenvovio.jgl.Sequence messages) {
            com.renvonix.design.app.SimpleListBoxPage errorPage = new com.renvonix.design.app.SimpleListBoxPage(editor, new ClientShell.MessageListAdapter(this, messages));
            errorPage.showPage();
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
        private void unlockFileItem(com.renvonix.admin.UserContext userContext, com.renvonix.repository.RepositoryVersionReference version) {
            if (version.isFileReference()) {
                com.renvonix.repository.IRepository repository = com.renvonix.repository.RepositoryProviderManager.getSingleton().getRepository(userContext, version.getRepositoryIdentifier());
                if ((repository != null)) {
                    repository.unlockItem(userContext, new com.renvonix.repository.RepositoryReference[] {
                                version}, false);
                }
            }
        }
        
        /// <summary>
        /// Sends the callback one info note built from the adjective, object and parent, wrapped in
        /// a ClientUpdateObservationSummary; without a callback nothing is built.
        /// </summary>
        private void sendClientUpdateNote(com.fenvovio.jgl.UnaryPredicate callback, com.renvonix.utils.ObservationAdjective adjective, object obj, object parent) {
            if ((callback != null)) {
                com.fenvovio.jgl.Sequence notes = new com.fenvovio.jgl.Array();
                notes.add(com.renvonix.utils.ObservationNote.newInfoNote(obj, parent, adjective));
                ClientShell.ClientUpdateObservationSummary summary = new ClientShell.ClientUpdateObservationSummary(this, notes);
                callback.execute(summary);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(50)]
        private sealed class VersionStatusInvoker : com.ms.lang.Delegate {
            
            public VersionStatusInvoker(object @object, string method) : 
                    base(@object, method, "()V") {
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/renvonix/repository/RepositoryException;")]
            public bool invoke(com.renvonix.engineering.IEngineeringSession session) {
                return ((ClientShell.VersionStatusInvoker.Callback)(this.__sysDelegate)).Invoke(session);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32769)]
            public override System.Delegate createDelegateHelper(object @object, string method) {
                System.Type t = typeof(ClientShell.VersionStatusInvoker.Callback);
                if ((method == null)) {
                    throw new java.lang.NullPointerException();
                }
                return System.Delegate.CreateDelegate(t, @object, method);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32769)]
            public override object dynamicInvokeHelper(object[] args) {
                object[] invokeArgs = new object[args.Length];
                ClientShell.VersionStatusInvoker.Callback d = ((ClientShell.VersionStatusInvoker.Callback)(this.__sysDelegate));
                invokeArgs[0] = args[0];
                return new java.lang.Boolean(((bool)(d.DynamicInvoke(invokeArgs))));
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.InnerAttribute()]
            [com.ms.vjsharp.cor.JavaFlags(32818)]
            internal delegate bool Callback(com.renvonix.engineering.IEngineeringSession session);
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(50)]
        internal sealed class DisplayMessagesInvoker : com.ms.lang.Delegate {
            
            public DisplayMessagesInvoker(object @object, string method) : 
                    base(@object, method, "()V") {
            }
            
            public void invoke(com.renvonix.ui.StandardBrowser editor, com.fenvovio.jgl.Sequence messages) {
                ((ClientShell.DisplayMessagesInvoker.Callback)(this.__sysDelegate)).Invoke(editor, messages);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32769)]
            public override System.Delegate createDelegateHelper(object @object, string method) {
                System.Type t = typeof(ClientShell.DisplayMessagesInvoker.Callback);
                if ((method == null)) {
                    throw new java.lang.NullPointerException();
                }
                return System.Delegate.CreateDelegate(t, @object, method);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32769)]
            public override object dynamicInvokeHelper(object[] args) {
                object[] invokeArgs = new object[args.Length];
                ClientShell.DisplayMessagesInvoker.Callback d = ((ClientShell.DisplayMessagesInvoker.Callback)(this.__sysDelegate));
                invokeArgs[0] = args[0];
                invokeArgs[1] = args[1];
                return d.DynamicInvoke(invokeArgs);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.InnerAttribute()]
            [com.ms.vjsharp.cor.JavaFlags(32818)]
            internal delegate void Callback(com.renvonix.ui.StandardBrowser editor, com.fenvovio.jgl.Sequence messages);
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(50)]
        private sealed class OpenFileInvoker : com.ms.lang.Delegate {
            
            public OpenFileInvoker(object @object, string method) : 
                    base(@object, method, "()V") {
            }
            
            public void invoke(string[] filePath, bool bringToFront) {
                ((ClientShell.OpenFileInvoker.Callback)(this.__sysDelegate)).Invoke(filePath, bringToFront);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32769)]
            public override System.Delegate createDelegateHelper(object @object, string method) {
                System.Type t = typeof(ClientShell.OpenFileInvoker.Callback);
                if ((method == null)) {
                    throw new java.lang.NullPointerException();
                }
                return System.Delegate.CreateDelegate(t, @object, method);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32769)]
            public override object dynamicInvokeHelper(object[] args) {
                object[] invokeArgs = new object[args.Length];
                ClientShell.OpenFileInvoker.Callback d = ((ClientShell.OpenFileInvoker.Callback)(this.__sysDelegate));
                invokeArgs[0] = args[0];
                invokeArgs[1] = ((java.lang.Boolean)(args[1])).booleanValue();
                return d.DynamicInvoke(invokeArgs);
            }
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.InnerAttribute()]
            [com.ms.vjsharp.cor.JavaFlags(32818)]
            internal delegate void Callback(string[] filePath, bool bringToFront);
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(34)]
        private class ItemData {
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.admin.UserContext launchContext;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.repository.RepositoryVersionReference version;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly bool editMode;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.utils.IBusyBodyContextObject busyBodyContext;
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public ItemData(ClientShell __outer, com.renvonix.admin.UserContext launchContext, com.renvonix.repository.RepositoryVersionReference version, bool editMode, com.renvonix.utils.IBusyBodyContextObject busyBodyContext) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.launchContext = launchContext;
                this.version = version;
                this.editMode = editMode;
                this.busyBodyContext = busyBodyContext;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Runnable;")]
        [com.ms.vjsharp.cor.JavaFlags(1058)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public abstract class ThreadWorker : com.renvonix.utils.TraceableObject, java.lang.Runnable {
            
            /// <summary>
            /// Whether the opened item may be edited; set once by the constructor.
            /// </summary>
            public readonly bool canEdit;
            
            public readonly com.renvonix.utils.IBusyBodyContextObject busyBodyContext;
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            [com.ms.vjsharp.cor.JavaFlags(1028)]
            public abstract void dispose();
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
            [com.ms.vjsharp.cor.JavaFlags(1028)]
            public abstract void onRun();
            
            [com.ms.vjsharp.cor.JavaFlags(1028)]
            public abstract void onUpdate();
            
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public  ThreadWorker(ClientShell __outer, com.renvonix.utils.IBusyBodyContextObject busyBodyContext, bool canEdit) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.canEdit = canEdit;
                this.busyBodyContext = busyBodyContext;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(17)]
            public void execute() {
                System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(this.run));
                t.Start();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(17)]
            public void run() {
                try {
                    this.onRun();
                    // Reached only when onRun finished without throwing; the worker itself is the
                    // update item.
                    this.shell.update(this);
                }
                catch (System.Exception e) {
                    java.lang.Throwable __exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    com.renvonix.utils.BusyBodyManager.terminate(this.busyBodyContext);
                    this.onException(__exception);
                    this.shell.update(__exception);
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(17)]
            public void updateLocal() {
                try {
                    this.onUpdate();
                }
                finally {
                    com.renvonix.utils.BusyBodyManager.terminate(this.busyBodyContext);
                }
                this.onComplete();
                this.dispose();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public virtual void onComplete() {
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public virtual void onException(java.lang.Throwable exception) {
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public override object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        private class OpenEmptyDrawing : ClientShell.ThreadWorker {
            
            private com.renvonix.drawing.client.DrawingContext context;
            
            private com.renvonix.repository.RepositoryVersionReference designVersion;
            
            private com.fenvovio.jgl.UnaryPredicate callback;
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            public  OpenEmptyDrawing(ClientShell __outer, com.renvonix.repository.RepositoryVersionReference designVersion, com.renvonix.utils.IBusyBodyContextObject busyBodyContext) : 
                    base(__outer, busyBodyContext, true) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.designVersion = designVersion;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void dispose() {
                this.context = null;
                this.callback = null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
            public override void onRun() {
                // Consumes a step of the run launchEmptyDrawingBrowser started.
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.setProgressText(this.busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_184"));
                this.shell.initializeDrawingProfile();
                this.context = new com.renvonix.drawing.client.DrawingContext();
                string defaultSheetName = this.shell.getNextNewDrawingName();
                // A cancelled name leaves the context without an empty drawing, which onUpdate
                // reads as no session.
                if ((defaultSheetName != null)) {
                    this.context.setEmptyDrawing(defaultSheetName, null, 1d, 1d);
                    com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void onUpdate() {
                // No session means the name was cancelled: the number taken in onRun is given back
                // and nothing is built.
                if ((this.context.getEngineeringSession() == null)) {
                    this.shell.nextNewDrawingNumber = (this.shell.nextNewDrawingNumber + -1);
                }
                else {
                    // A fresh run of four steps weighted 20, 40, 30 and 10 for building the
                    // editor.
                    int[] steps = new int[] {
                            20,
                            40,
                            30,
                            10};
                    com.renvonix.utils.BusyBodyManager.start(this.busyBodyContext, steps);
                    com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.setProgressText(this.busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATING_THE_EDITOR"));
                    com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory = this.shell.getEditorPluginFactory();
                    com.renvonix.drawing.app.DrawingBrowser b = new com.renvonix.drawing.app.DrawingBrowser(this.context, editorPluginFactory, true, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
                    com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.setProgressText(this.busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_INITIALIZI_THE_EDITOR"));
                    b.addOnClosed(this.shell.browserClosedHandler);
                    b.setCommandShell(this.shell);
                    com.renvonix.utils.BusyBodyItem busyBodyStatus = com.renvonix.utils.BusyBodyManager.get(this.busyBodyContext);
                    com.renvonix.ui.StandardBrowser parentBrowser = CommandCenter.getSingleton();
                    if ((busyBodyStatus is com.renvonix.ui.StatusBarProgress)) {
                        parentBrowser = ((com.renvonix.ui.StatusBarProgress)(busyBodyStatus)).getBrowser();
                    }
                    // Two consumes and a stop, then a further consume and stop, close out the
                    // progress before the modify-sheet command runs.
                    com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.stop(this.busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                    com.renvonix.utils.BusyBodyManager.stop(this.busyBodyContext);
                    com.renvonix.drawing.app.DrawingCommandFactory.ModifySheetCommand modSheetCmd = com.renvonix.drawing.app.DrawingCommandFactory.newModifySheet(b, parentBrowser);
                    modSheetCmd.execute();
                    // A kept browser is added, its context noted as changed and shown; the
                    // callback then receives the browser.
                    if ((modSheetCmd.hasModified() || modSheetCmd.isCreatingEmptyDrawing())) {
                        this.shell.addBrowser(b);
                        this.context.noteChanges();
                        this.shell.showBrowser(b);
                        if (!(modSheetCmd.isCreatingEmptyDrawing())) {
                            com.renvonix.drawing.app.DraftCommandFactory.newStandard3View(b, this.designVersion).execute();
                        }
                        if ((this.callback != null)) {
                            this.callback.execute(b);
                        }
                    }
                    else {
                        // A rejected browser is closed without saving, disposed and terminated; it
                        // was never added to browsers.
                        if ((b != null)) {
                            b.setTryToSave(false);
                            b.close(false);
                            b.dispose();
                            b.terminate();
                        }
                    }
                    // The completion note goes to the callback in both cases, with the browser as
                    // object and this worker as parent.
                    this.shell.sendClientUpdateNote(this.callback, com.renvonix.engineering.client.IClientUpdateEvent.CLIENT_UPDATE_COMPLETED, b, this);
                }
            }
            
            public virtual void setCallback(com.fenvovio.jgl.UnaryPredicate callback) {
                this.callback = callback;
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(34)]
        private partial class OpenNewBOM : ClientShell.ThreadWorker {
            
            private com.renvonix.BOM.client.BOMContext context;
            
            private com.renvonix.BOM.app.BOMEditor editor;
            
            /// <summary>
            /// Browser whose busy context this worker reports progress on.
            /// </summary>
            private com.renvonix.ui.StandardBrowser editorIn;
            
            private readonly com.renvonix.admin.UserContext launchContext;
            
            private com.fenvovio.jgl.UnaryPredicate callback;
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            public  OpenNewBOM(ClientShell __outer, com.renvonix.ui.StandardBrowser editorIn, com.renvonix.admin.UserContext launchContext) : 
                    base(__outer, editorIn.getBusyBodyContextObject(), true) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.launchContext = ((launchContext == null) 
                            ? com.renvonix.client.ClientContext.getSingleton().getUserContext() : launchContext);
                this.editorIn = editorIn;
            }
            
            public virtual void setCallback(com.fenvovio.jgl.UnaryPredicate callback) {
                this.callback = callback;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void dispose() {
                this.context = null;
                this.callback = null;
            }
            
            /// <summary>
            /// Prepares the BOM profile and a context holding a new empty BOM table session. With a
            /// null name the context gets no session, which onUpdate detects to roll back the counter.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
            public override void onRun() {
                this.shell.initializeBOMProfile();
                this.context = new com.renvonix.BOM.client.BOMContext();
                string name = this.shell.getNextNewBOMName();
                if ((name != null)) {
                    this.context.setSession(com.renvonix.client.ClientContext.getSingleton().allocateBOMTableSessionFactory().newEmptyBOMTableSession(this.launchContext, name));
                }
            }
            
            /// <summary>
            /// Creates the editor on the new table's context on the UI thread and shows it, as the
            /// other new-editor workers do; a cancelled name gives back its number.
            /// </summary>
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void onUpdate() {
                if ((this.context.getSession() == null)) {
                    this.shell.nextNewBOMNumber = (this.shell.nextNewBOMNumber + -1);
                    return;
                }
                com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory = this.shell.getEditorPluginFactory();
                this.editor = new com.renvonix.BOM.app.BOMEditor(this.context, true, editorPluginFactory, true, null);
                this.editor.addOnClosed(this.shell.browserClosedHandler);
                this.editor.setCommandShell(this.shell);
                // Added before showBrowser, so the browser is already tracked when browserCreated
                // fires.
                this.shell.addBrowser(this.editor);
                this.context.noteChanges();
                this.shell.showBrowser(this.editor);
                if ((this.callback != null)) {
                    this.callback.execute(this.editor);
                }
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(34)]
        private class OpenNewImageEditor : ClientShell.ThreadWorker {
            
            private com.renvonix.drawing.client.DrawingContext context;
            
            private com.renvonix.utils.SerializableImage[] images;
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            public  OpenNewImageEditor(ClientShell __outer, com.renvonix.utils.IBusyBodyContextObject busyBodyContext, com.renvonix.utils.SerializableImage[] images) : 
                    base(__outer, busyBodyContext, true) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.images = images;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void dispose() {
                this.context = null;
                this.images = null;
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
            public override void onRun() {
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.setProgressText(this.busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("DLG_ClientShell_184"));
                this.shell.initializeDrawingProfile();
                this.context = new com.renvonix.drawing.client.DrawingContext();
                // Only a single image names the first sheet when it is created; with several, the
                // loop below renames that sheet.
                string defaultSheetName = null;
                if (((this.images != null) 
                            && (this.images.Length == 1))) {
                    defaultSheetName = this.images[0].getName();
                }
                this.context.setEmptyDrawing(defaultSheetName, null, 1d, 1d);
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                if ((this.images != null)) {
                    com.renvonix.utils.BusyBodyManager.setProgressText(this.busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_LOADING_IMAGES"));
                    // A nested run with one step per array entry; null entries still consume their
                    // step.
                    com.renvonix.utils.BusyBodyManager.start(this.busyBodyContext, ((long)(this.images.Length)));
                    com.fenvovio.jgl.Array sortedImages = new com.fenvovio.jgl.Array(((object[])(this.images)));
                    com.fenvovio.jgl.algorithms.Sorting.sort(sortedImages, new ClientShell.OpenNewImageEditor.ImageNameOrder(this));
                    int counter = 0;
                    for (int loop = 0; (loop < sortedImages.size()); loop++) {
                        com.renvonix.utils.SerializableImage img = ((com.renvonix.utils.SerializableImage)(sortedImages.at(loop)));
                        // Example with images named b, A and c: the sort gives A, b, c; sheet one
                        // is renamed A and receives A, new sheets b and c are created and made
                        // active at indexes 1 and 2 to receive their images, and index 0 is made
                        // active again at the end.
                        if ((img != null)) {
                            counter++;
                            if ((counter == 1)) {
                                com.renvonix.drawing.IDrawingSheet sheet = this.context.getActiveDrawingSheet();
                                this.context.getSession().setName(sheet, img.getName());
                            }
                            else {
                                this.context.getSession().newEmptySheet(img.getName(), null, 0, false, new com.fenvovio.jgl.Array(), 1, 1, null, com.renvonix.client.ClientContext.getSingleton().getUserContext(), com.renvonix.geometry.ExtentUV.EMPTY_UV, false, true);
                                this.context.getSession().setActiveSheetByIndex((counter - 1));
                            }
                            this.context.getSession().addImage(img, com.renvonix.geometry.PointUV.ORIGIN_UV);
                        }
                        com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                    }
                    if ((counter > 1)) {
                        this.context.getSession().setActiveSheetByIndex(0);
                    }
                    com.renvonix.utils.BusyBodyManager.stop(this.busyBodyContext);
                }
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4)]
            public override void onUpdate() {
                int[] steps = new int[] {
                        20,
                        35,
                        35,
                        10};
                com.renvonix.utils.BusyBodyManager.start(this.busyBodyContext, steps);
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.setProgressText(this.busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_CREATING_THE_EDITOR"));
                com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory = this.shell.getEditorPluginFactory();
                com.renvonix.drawing.app.DrawingBrowser b = new com.renvonix.drawing.app.DrawingBrowser(this.context, editorPluginFactory, true, new com.renvonix.ui.StandardBrowser.CreationProperties(200));
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.setProgressText(this.busyBodyContext, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_INITIALIZI_THE_EDITOR"));
                b.addOnClosed(this.shell.browserClosedHandler);
                b.setCommandShell(this.shell);
                com.renvonix.utils.BusyBodyItem busyBodyStatus = com.renvonix.utils.BusyBodyManager.get(this.busyBodyContext);
                com.renvonix.ui.StandardBrowser parentBrowser = CommandCenter.getSingleton();
                if ((busyBodyStatus is com.renvonix.ui.StatusBarProgress)) {
                    parentBrowser = ((com.renvonix.ui.StatusBarProgress)(busyBodyStatus)).getBrowser();
                }
                this.shell.addBrowser(b);
                this.context.noteChanges();
                this.shell.showBrowser(b);
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.drawing.ui.ViewCommandFactory.newZoomToFit(b).execute();
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.stop(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.consume(this.busyBodyContext);
                com.renvonix.utils.BusyBodyManager.stop(this.busyBodyContext);
            }
            
            [com.ms.vjsharp.cor.JavaFlags(32)]
            [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")]
            [com.ms.vjsharp.cor.InnerAttribute()]
            public class ImageNameOrder : com.fenvovio.jgl.BinaryPredicate {
                
                [com.ms.vjsharp.cor.JavaFlags(32770)]
                [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
                private ClientShell.OpenNewImageEditor imageEditor;
                
                public virtual bool execute(object left, object right) {
                    if (((left is com.renvonix.utils.SerializableImage) 
                                && (right is com.renvonix.utils.SerializableImage))) {
                        return (com.ms.vjsharp.lang.StringImpl.compareTo(com.ms.vjsharp.lang.StringImpl.toUpperCase(((com.renvonix.utils.SerializableImage)(left)).getName()), com.ms.vjsharp.lang.StringImpl.toUpperCase(((com.renvonix.utils.SerializableImage)(right)).getName())) < 1);
                    }
                    else {
                        return false;
                    }
                }
                
                public  ImageNameOrder(ClientShell.OpenNewImageEditor __outer) {
                    this.imageEditor = __outer;
                    if ((__outer == null)) {
                        com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                    }
                }
                
                [com.ms.vjsharp.cor.JavaFlags(4227077)]
                [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                public virtual object MemberwiseClone() {
                    com.ms.vjsharp.lang.ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }
                
                [com.ms.vjsharp.cor.JavaFlags(4227073)]
                public override string ToString() {
                    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                }
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/engineering/client/IClientUpdateEvent;")]
        private class ClientUpdateObservationSummary : com.renvonix.utils.ObservationSummary, com.renvonix.engineering.client.IClientUpdateEvent {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            [com.ms.vjsharp.cor.JavaFlags(0)]
            public  ClientUpdateObservationSummary(ClientShell __outer, com.fenvovio.jgl.Sequence notes) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                com.fenvovio.jgl.ForwardIterator iter = notes.start();
                for (
                ; !(iter.atEnd()); 
                ) {
                    this.addNote(((com.renvonix.utils.ObservationNote)(iter.nextElement())));
                }
            }
            
            public virtual com.renvonix.utils.ObservationSummary getObservations() {
                return this;
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public new virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class DebugBrowserForPeer : com.fenvovio.jgl.UnaryPredicate {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.net.PeerEndPoint peerEndPoint;
            
            public virtual bool execute(object argument) {
                return ((argument is com.renvonix.ui.DebugBrowser) 
                            && ((com.renvonix.ui.DebugBrowser)(argument)).peerEndPoint.Equals(this.peerEndPoint));
            }
            
            public  DebugBrowserForPeer(ClientShell __outer, com.renvonix.net.PeerEndPoint peerEndPoint) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.peerEndPoint = peerEndPoint;
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class IsHelpBrowser : com.fenvovio.jgl.UnaryPredicate {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            public virtual bool execute(object argument) {
                return (argument is HelpBrowser);
            }
            
            public  IsHelpBrowser(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class IsRepositoryBrowser : com.fenvovio.jgl.UnaryPredicate {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            public virtual bool execute(object argument) {
                return (argument is com.renvonix.repository.app.RepositoryBrowser);
            }
            
            public  IsRepositoryBrowser(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class IsStringEditor : com.fenvovio.jgl.UnaryPredicate {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            public virtual bool execute(object argument) {
                return com.ms.vjsharp.lang.StringImpl.equals(com.ms.vjsharp.lang.ObjectImpl.getClass(argument).getName(), "com.renvonix.resources.editor.StringEditor");
            }
            
            public  IsStringEditor(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class IsDebugBrowser : com.fenvovio.jgl.UnaryPredicate {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            public virtual bool execute(object argument) {
                return (argument is com.renvonix.ui.DebugBrowser);
            }
            
            public  IsDebugBrowser(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class IsResourceEditor : com.fenvovio.jgl.UnaryPredicate {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            public virtual bool execute(object argument) {
                return com.ms.vjsharp.lang.StringImpl.equals(com.ms.vjsharp.lang.ObjectImpl.getClass(argument).getName(), "com.renvonix.resources.editor.StringEditor");
            }
            
            public  IsResourceEditor(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
        public class IsAccountsBrowser : com.fenvovio.jgl.UnaryPredicate {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            public virtual bool execute(object argument) {
                return com.ms.vjsharp.lang.StringImpl.equals(com.ms.vjsharp.lang.ObjectImpl.getClass(argument).getName(), "com.renvonix.admin.account.ui.AccountsBrowser");
            }
            
            public  IsAccountsBrowser(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        public class DesignLauncher : com.fenvovio.jgl.BinaryFunction {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            public virtual object execute(object first, object second) {
                ClientShell.ItemData data = ((ClientShell.ItemData)(second));
                this.shell.launchDesignEditor(data.busyBodyContext, data.launchContext, data.version, ((com.renvonix.utils.ISerializedWorkspace)(first)), data.editMode);
                return null;
            }
            
            public  DesignLauncher(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        public class DrawingLauncher : com.fenvovio.jgl.BinaryFunction {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            public virtual object execute(object first, object second) {
                ClientShell.ItemData data = ((ClientShell.ItemData)(second));
                this.shell.launchDrawingBrowser(data.busyBodyContext, data.launchContext, data.version, ((com.renvonix.utils.ISerializedWorkspace)(first)), data.editMode);
                return null;
            }
            
            public  DrawingLauncher(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        public class BOMLauncher : com.fenvovio.jgl.BinaryFunction {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            public virtual object execute(object first, object second) {
                ClientShell.ItemData data = ((ClientShell.ItemData)(second));
                bool bomsEnabled = com.renvonix.client.ClientContext.getSingleton().mayUseBoms();
                this.shell.launchBOMEditor(data.busyBodyContext, data.launchContext, data.version, ((com.renvonix.utils.ISerializedWorkspace)(first)), (data.editMode && bomsEnabled));
                return null;
            }
            
            public  BOMLauncher(ClientShell __outer) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryFunction;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class UpdateDispatcher : com.fenvovio.jgl.BinaryFunction {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly object item;
            
            public virtual object execute(object argument1, object argument2) {
                if ((this.item is ClientShell.ThreadWorker)) {
                    ((ClientShell.ThreadWorker)(this.item)).updateLocal();
                }
                else {
                    if (((this.item is java.lang.Throwable) 
                                && !((this.item is com.renvonix.utils.UserCanceledOperationException)))) {
                        com.renvonix.utils.ApplicationContext.report(((java.lang.Throwable)(this.item)));
                    }
                }
                return null;
            }
            
            public  UpdateDispatcher(ClientShell __outer, object obj) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.item = obj;
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IVersionUpdateFunction;")]
        public class SessionVersionUpdater : com.renvonix.repository.IVersionUpdateFunction {
            
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ClientShell shell;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.engineering.IEngineeringSession session;
            
            public virtual void execute(com.renvonix.repository.RepositoryVersionReference parentRvr, com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion) {
                this.session.registerNewVersionToBeLoaded(parentRvr, oldVersion, newVersion, false);
            }
            
            public virtual void executeDefaultUpdate(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion) {
                this.session.registerNewVersionToBeLoaded(parentReference, oldVersion, newVersion, true);
            }
            
            public virtual void executeForConstituentChange(com.renvonix.repository.RepositoryVersionReference parentRvr, com.renvonix.repository.RepositoryVersionReference childRvr) {
                this.session.registerConstituentChange(parentRvr, childRvr);
            }
            
            public  SessionVersionUpdater(ClientShell __outer, com.renvonix.engineering.IEngineeringSession session) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.session = session;
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class VersionStatusDialogHandler : com.renvonix.ui.DialogResultHandler {
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.repository.client.VersionStatusMediator mediator;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.engineering.IEngineeringSession session;
            
            public override void onOk() {
                this.mediator.commit();
                this.session.makeDirty();
            }
            
            public override void onCancel() {
                this.mediator.cancel();
            }

            public VersionStatusDialogHandler(ClientShell __outer, com.renvonix.repository.client.VersionStatusMediator mediator, com.renvonix.engineering.IEngineeringSession session) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.mediator = mediator;
                this.session = session;
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute()]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/IVersionUpdateFunction;")]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class VersionUpdater : com.renvonix.repository.IVersionUpdateFunction {
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.renvonix.engineering.IEngineeringSession session;
            
            public virtual void execute(com.renvonix.repository.RepositoryVersionReference parentRvr, com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion) {
                this.session.registerNewVersionToBeLoaded(parentRvr, oldVersion, newVersion, false);
            }
            
            public virtual void executeDefaultUpdate(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion) {
                this.session.registerNewVersionToBeLoaded(parentReference, oldVersion, newVersion, true);
            }
            
            public virtual void executeForConstituentChange(com.renvonix.repository.RepositoryVersionReference parentRvr, com.renvonix.repository.RepositoryVersionReference childRvr) {
                this.session.registerConstituentChange(parentRvr, childRvr);
            }
            
            public  VersionUpdater(com.renvonix.engineering.IEngineeringSession session) {
                this.session = session;
            }
            
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/ui/IPropertyAdapter;")]
        [com.ms.vjsharp.cor.InnerAttribute()]
        public class MessageListAdapter : com.renvonix.ui.IPropertyAdapter {
            
            private string titleString;
            
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            private ClientShell shell;
            
            [com.ms.vjsharp.cor.JavaFlags(16)]
            public readonly com.fenvovio.jgl.Sequence messages;
            
            public virtual com.renvonix.utils.ErrorState[] getErrors() {
                return null;
            }
            
            /// <summary>
            /// Each Pair's second value becomes one line: a MessageHelper gives a key and argument,
            /// a string is itself the key, and a Throwable is logged and gives no line. The key's
            /// translation is used when one exists, else the key itself, followed directly by the
            /// argument or, without one, a single space. A helper with key K and argument 3 yields
            /// K's translation followed by 3.
            /// </summary>
            public virtual string[] getProperties() {
                string[] propertyStrings = new string[this.messages.size()];
                int counter = 0;
                com.fenvovio.jgl.ForwardIterator iter = this.messages.start();
                for (
                ; !(iter.atEnd()); 
                ) {
                    string messageKey = null;
                    string argument = null;
                    object message = ((com.fenvovio.jgl.Pair)(iter.nextElement())).second;
                    if ((message is com.renvonix.utils.MessageHelper)) {
                        com.renvonix.utils.MessageHelper helper = ((com.renvonix.utils.MessageHelper)(message));
                        messageKey = helper.getLocalizableStringKey();
                        argument = helper.getArgument();
                    }
                    else {
                        if ((message is java.lang.Throwable)) {
                            com.renvonix.utils.ApplicationContext.logException(((java.lang.Throwable)(message)));
                        }
                        else {
                            messageKey = ((string)(message));
                        }
                    }
                    if (!(message is java.lang.Throwable)) {
                        string localizedKey = com.renvonix.executive.locale.LString.getLocalizedString(messageKey);
                        propertyStrings[counter++] = ((localizedKey == null ? messageKey : localizedKey) 
                                    + ((argument == null ? " " : argument)));
                    }
                }
                return propertyStrings;
            }
            
            public virtual object getSource() {
                return null;
            }
            
            public virtual string getText() {
                return this.titleString;
            }
            
            /// <summary>
            /// Keeps the sequence as given; lines are rebuilt on every getProperties call.
            /// </summary>
            public  MessageListAdapter(ClientShell __outer, com.fenvovio.jgl.Sequence errors) {
                this.shell = __outer;
                if ((__outer == null)) {
                    com.ms.vjsharp.lang.ObjectImpl.getClass(__outer);
                }
                this.messages = errors;
                this.titleString = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_MESSAGES");
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227077)]
            [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            
            [com.ms.vjsharp.cor.JavaFlags(4227073)]
            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
    }
}
