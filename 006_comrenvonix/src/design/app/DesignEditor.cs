/*
 * Runs one design-editing browser window: a scene viewer as the main control and a feature tree
 * docked beside it, both registered as viewers of the shared design context. One field holds
 * whichever sketching listener is current: a hole, 2D sketch or 3D sketch listener. The create
 * methods swap that listener, refresh commands and set the sketch toolbar, and the status queries
 * compare it with the viewer's current listener. Menus are built by the base class and then have
 * add-on entries spliced in. Closing first restores the default listener, then resets the
 * session's inclusion path and notifies a related version browser.
 */
namespace com.renvonix.design.app {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using com;
    using com.renvonix.addon.client;
    using com.renvonix.addon.app;
    using com.renvonix.admin;
    using com.renvonix.app;
    using com.renvonix.client;
    using com.renvonix.design.app.sketchXYZ;
    using com.renvonix.design.client;
    using com.renvonix.design.client.sketchXYZ;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.engineering;
    using com.renvonix.engineering.app;
    using com.renvonix.engineering.client;
    using com.renvonix.engineering.ui;
    using com.renvonix.tutorial.client;
    using com.renvonix.ui;
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.util;
    using com.ms.win32;
    using com.ms.wfc.core;
    using com.ms.wfc.ui;
    using Microsoft.CSharp;

public partial class DesignEditor : com.renvonix.design.ui.DesignBrowser, com.renvonix.design.app.IDesignSceneOwner {
    
    /// <summary>
    /// Shared by every editor in the process. getExportDirectory fills it on first use and then
    /// keeps returning the cached value.
    /// </summary>
    private static string exportDirectory;
    
    /// <summary>
    /// Holds the menus from the base class without add-on entries, so rebuildAddOnMenus can run
    /// again without duplicating them.
    /// </summary>
    [JavaFlags(0)]
    public com.renvonix.ui.MenuCommandAdapter[] editorMenuArray;
    
    private com.renvonix.ui.PopupMenu canvasPopup;
    /// <summary>
    /// Holds a HoleListener, SketchListener or SketchXYZListener, or null. Each create method
    /// replaces it only when it holds a different kind, so one instance is reused across repeated
    /// calls.
    /// </summary>
    private com.renvonix.engineering.ui.ISketchListener sketchListener;
    private AssemblyExplodedViewListener assemblyExplodedViewListener;
    private CustomOrientationPage orientationPage;
    private CustomRotationPointsPage rotationPage;
    private com.renvonix.engineering.app.SelectionFilterPage selectionFilterPage;
    private com.renvonix.design.ui.DesignSceneViewer activeViewer;
    private com.renvonix.design.ui.DesignExplorer features;
    private com.renvonix.ui.StandardBrowser standardBrowser;
    
    private com.renvonix.design.ui.DesignBrowser.ViewerRebroadcaster viewerRebroadcaster;
    private bool dialogDocked;
    private bool hasBaton;
    private bool pendingZoomToFit;
    private int defaultCollaborationStatusTextForegroundColor;
    private int defaultCollaborationStatusTextBackgroundColor;
    private string defaultCollaborationStatusText;
    /// <summary>
    /// Set only by the constructor that takes hasDesignLoaded; the other constructors leave it
    /// false.
    /// </summary>
    private bool designLoaded;
    private com.renvonix.ui.StandardDialog currentlyOpenedModalDialog;
    private bool sketchXYZActive;
    /// <summary>The sketch toolbar mode last applied: true for the 3D sketch toolbar.</summary>
    private bool sketchXYZToolbarApplied;
    /// <summary>
    /// Evaluated once, when the class is initialised, through the OS adapter singleton.
    /// </summary>
    private static readonly bool isWin9x = com.renvonix.os.OSAdapter.getSingleton().isWindows9x();

    /// <summary>
    /// Creates a fresh scene viewer and feature tree; designLoaded stays false.
    /// </summary>
    public DesignEditor(com.renvonix.design.client.DesignContext context, com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory, bool tryToSaveOnExit, bool canEdit, com.renvonix.ui.StandardBrowser.CreationProperties creationProps)
                : this(context, new com.renvonix.design.ui.DesignSceneViewer(), new com.renvonix.design.ui.DesignExplorer(), editorPluginFactory, tryToSaveOnExit, canEdit, creationProps) {
    }

    /// <summary>
    /// The flag is assigned after the chained constructor has finished, including buildAll and the
    /// rebroadcaster setup.
    /// </summary>
    public DesignEditor(com.renvonix.design.client.DesignContext context, com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory, bool tryToSaveOnExit, bool canEdit, bool hasDesignLoaded, com.renvonix.ui.StandardBrowser.CreationProperties creationProps)
                : this(context, new com.renvonix.design.ui.DesignSceneViewer(), new com.renvonix.design.ui.DesignExplorer(), editorPluginFactory, tryToSaveOnExit, canEdit, creationProps) {
        this.designLoaded = hasDesignLoaded;
    }
    
    /// <summary>
    /// The scene viewer is the browser's primary control and the feature tree its left-docked
    /// one; both are told of this browser and watch its context, then the command adapters and
    /// the editing connectors are built.
    /// </summary>
    public DesignEditor(com.renvonix.design.client.DesignContext context, com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.ui.DesignExplorer features, com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory, bool tryToSaveOnExit, bool canEdit, com.renvonix.ui.StandardBrowser.CreationProperties creationProps)
                : base(context, viewer.getControl(), new com.ms.wfc.ui.Control[] { features.getControl() }, creationProps, editorPluginFactory, canEdit) {
        // activeViewer must be set before buildAll, because other members read it through
        // getActiveSceneViewer.
        this.activeViewer = viewer;
        this.features = features;
        viewer.setBrowser(this);
        features.setBrowser(this);
        this.addViewer(viewer);
        this.addViewer(features);
        this.buildAll();
        // The editor's watcher of its context: hands design events to its viewers and switches plugins and exploded-view mode.
        this.viewerRebroadcaster = new DesignObserverRebroadcaster(this, context);
    }
    
    /// <summary>
    /// Synchronized on the type, so concurrent calls run one at a time. The runner is handed to a
    /// pool thread named "Design Editor Browser", and the browser is built there rather than on the
    /// caller's thread.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static void createThreadedBrowser(com.renvonix.app.ClientShell shell, com.renvonix.design.client.DesignContext context, bool tryToSaveOnExit, bool canEdit, com.renvonix.admin.PublishingPolicy policy) {
        com.renvonix.design.app.DesignEditor.DesignEditorRunner designEditorRunner = new com.renvonix.design.app.DesignEditor.DesignEditorRunner(shell, context, tryToSaveOnExit, canEdit, policy);
        com.renvonix.utils.ApplicationContext.getSingleton().getThreadPool().assignThreadTo(designEditorRunner, "Design Editor Browser");
    }
    
    public override bool allowHorizontalTextDimensionsOnly() {
        return true;
    }
    
    public override bool allowTextColor() {
        return false;
    }
    
    public virtual bool areArrowsVisible() {
        // True only when the viewer has a scene builder and that builder reports arrows visible.
        // With no builder the result is false.
        return (((this.activeViewer.getSceneBuilder() != null) && this.activeViewer.getSceneBuilder().areArrowsVisible())? 1 : 0) != 0;
    }
    
    /// <summary>
    /// During a 2D sketch, the active plugin must allow select-all and the context must have a
    /// session with a definition. A 3D sketch needs a session with a sketch instead. Outside both
    /// modes select-all is always allowed.
    /// </summary>
    public override bool canSelectAll() {
        if (this.isSketching()) {
            if (!this.getBlockListener().getActivePlugin().isSelectAllAllowed()) {
                return false;
            }
            com.renvonix.engineering.client.BlockDefinitionContext blockDefinitionContext = this.getBlockListener().getContext();
            return ((!(blockDefinitionContext == null) && !(blockDefinitionContext.getSession() == null)) && !(blockDefinitionContext.getSession().getDefinition() == null)? 1 : 0) != 0;
        }
        if (this.isSketchingXYZ()) {
            if (!this.getSketchXYZListener().getActivePlugin().isSelectAllAllowed()) {
                return false;
            }
            com.renvonix.design.client.sketchXYZ.SketchXYZContext sketchXYZContext = this.getSketchXYZListener().getContext();
            return ((!(sketchXYZContext == null) && !(sketchXYZContext.getSession() == null)) && !(sketchXYZContext.getSession().getSketch() == null)? 1 : 0) != 0;
        }
        return true;
    }
    
    /// <summary>
    /// Clears the session's flag as well as the browser's. isDirty recomputes the browser flag from
    /// the session's undo state.
    /// </summary>
    public override void clearDirty() {
        base.clearDirty();
            this.getCurrentSession().clearDirty();
    }
    
    /// <summary>
    /// Any 2D or 3D sketch listener is replaced by a new HoleListener. An existing HoleListener is
    /// reused, and queryEdit is then ignored. The toolbar is switched to 2D mode on every call.
    /// Unlike the sketch variants, this does not refresh the command map.
    /// </summary>
    public virtual com.renvonix.design.app.HoleListener createHoleListener(bool queryEdit) {
        com.renvonix.design.app.DesignEditor designEditor = this;
        if (!(this.sketchListener is com.renvonix.design.app.HoleListener)) {
            this.sketchListener = new com.renvonix.design.app.HoleListener(designEditor, new com.renvonix.design.app.HoleContext(designEditor.getContext(), queryEdit));
        }
        designEditor.updateSketchToolbar(false);
        return ((com.renvonix.design.app.HoleListener)(this.sketchListener));
    }
    
    /// <summary>
    /// If a SketchListener is already installed it is returned as is. Otherwise editSketch starts
    /// true only when exactly one element is selected and it is a 2D sketch. A null return means
    /// the user cancelled the edit prompt, and the current listener is left in place.
    /// </summary>
    public virtual com.renvonix.design.app.SketchListener createSketchListener(bool queryEdit) {
        if (!(this.sketchListener is com.renvonix.design.app.SketchListener)) {
            bool editSketch = false;
            com.renvonix.design.client.DesignContext designContext = this.getContext();
            if ((designContext.countCurrentSelectedElements() == 1) && (designContext.getCurrentFirstSelectedElement() is com.renvonix.design.IDesignSketch)) {
                editSketch = true;
            }
            else {
                editSketch = false;
            }
            // Prompting happens only when queryEdit is set and this user may edit: either not
            // collaborating, or holding the baton.
            if (queryEdit && (!designContext.isCollaborating() || designContext.isBatonHolder()) && (designContext.countCurrentSelectedElements() == 1) && (designContext.getCurrentFirstSelectedElement() is com.renvonix.design.IDesignSketch) && editSketch) {
                com.renvonix.design.IDesignSketch sketch = ((com.renvonix.design.IDesignSketch)designContext.getCurrentFirstSelectedElement());
                com.renvonix.geometry.IRemotePlaneProducerXYZ producer = sketch.getPlaneProducer();
                com.renvonix.geometry.IRemotePlaneProducerXYZ currentPlane = designContext.getCurrentPlane().getDesignPlane();
                // The prompt is reached only if the sketch's plane producer is not a design plane,
                // or is the current plane. Example: a sketch on design plane A while the current
                // plane is B skips this block, so editSketch stays true and the selected sketch is
                // edited without asking.
                if (!(producer is com.renvonix.design.IDesignPlane) || currentPlane.Equals(producer)) {
                    if (com.renvonix.design.app.EditSketchPage.shouldPromptForEdit()) {
                        com.renvonix.design.app.EditSketchPage editSketchPage = new com.renvonix.design.app.EditSketchPage(sketch.getName(), this.getNewSketchName());
                        if (editSketchPage.showDialog(this) == 1) {
                            editSketch = editSketchPage.editSelectedSketch();
                        }
                        else {
                            return null;
                        }
                    }
                    else {
                        // With prompting turned off, a new sketch is started rather than the
                        // selected one being edited.
                        editSketch = false;
                    }
                }
            }
            // The command map is refreshed after the listener type changes, so commands reflect
            // the new sketch mode.
            this.sketchListener = new com.renvonix.design.app.SketchListener(this, new com.renvonix.design.client.SketchContext(this.getContext(), editSketch));
            this.refreshCommandMap();
        }
        this.updateSketchToolbar(false);
        return ((com.renvonix.design.app.SketchListener)(this.sketchListener));
    }
    
    /// <summary>
    /// editSketch starts true whatever is selected, unlike the 2D case. It changes only through the
    /// prompt, or becomes false when prompting is off for a single selected 3D sketch. Cancelling
    /// the prompt returns null and leaves the listener unchanged.
    /// </summary>
    public virtual com.renvonix.design.app.sketchXYZ.SketchXYZListener createSketchXYZListener(bool queryEdit) {
        if (!(this.sketchListener is com.renvonix.design.app.sketchXYZ.SketchXYZListener)) {
            bool editSketch = true;
            com.renvonix.design.client.DesignContext designContext = this.getContext();
            bool isCollaborating = designContext.isCollaborating();
            if (queryEdit && (!isCollaborating || designContext.isBatonHolder()) && ((designContext.countCurrentSelectedElements() == 1) && (designContext.getCurrentFirstSelectedElement() is com.renvonix.design.sketchXYZ.IDesignSketchXYZ) && editSketch)) {
                com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch = ((com.renvonix.design.sketchXYZ.IDesignSketchXYZ)designContext.getCurrentFirstSelectedElement());
                if (com.renvonix.design.app.EditSketchPage.shouldPromptForEdit()) {
                    com.renvonix.design.app.EditSketchPage editSketchPage = new com.renvonix.design.app.EditSketchPage(sketch.getName(), this.getNewSketchXYZName());
                    if (editSketchPage.showDialog(this) == 1) {
                        editSketch = editSketchPage.editSelectedSketch();
                    }
                    else {
                        return null;
                    }
                }
                else {
                    editSketch = false;
                }
            }
            this.sketchListener = new com.renvonix.design.app.sketchXYZ.SketchXYZListener(this, new com.renvonix.design.client.sketchXYZ.SketchXYZContext(this.getContext(), editSketch));
            this.refreshCommandMap();
        }
        // Passing true selects the 3D sketch toolbar, matching sketchXYZToolbarApplied.
        this.updateSketchToolbar(true);
        return ((com.renvonix.design.app.sketchXYZ.SketchXYZListener)(this.sketchListener));
    }
    
    /// <summary>
    /// A part-instance listener that is still current is terminated before the base class tears the
    /// browser down.
    /// </summary>
    public override void dispose() {
        com.renvonix.ui.directX.GeometryListener geometryListener = this.getActiveSceneViewer().getCurrentListener();
        if (geometryListener is com.renvonix.design.app.PartInstanceListener) {
            ((com.renvonix.design.app.PartInstanceListener)(geometryListener)).terminate();
        }
        base.dispose();
    }
    
    public override com.renvonix.engineering.IEngineeringSession getParameterSession() {
        return this.getContext().getCurrentSession();
    }
    
    public override com.renvonix.engineering.ui.ContextViewer getViewer() {
        return this.getActiveSceneViewer();
    }
    
    public virtual com.renvonix.design.ui.DesignSceneViewer getActiveSceneViewer() {
        return this.activeViewer;
    }
    
    public virtual AssemblyExplodedViewListener getAssemblyExplodedViewListener() {
        return this.assemblyExplodedViewListener;
    }
    
    /// <summary>
    /// The first call reads the most recently used export folder from the command center's MRU
    /// store. If none is stored, it falls back to the My Documents path.
    /// </summary>
    public virtual string getExportDirectory() {
        if (exportDirectory == null) {
            exportDirectory = ((com.renvonix.app.CommandCenter)(object)this.getCommandShell()).getMruHelper().getValueFromOthersKey("lastExportFolderReference");
            if (exportDirectory == null) {
                exportDirectory = com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
            }
        }
        return exportDirectory;
    }
    
    public virtual com.renvonix.design.ui.DesignExplorer getFeatureViewer() {
        return this.features;
    }
    
    public override string getProfilePrefix() {
        return IDesignProfileKeys.DESIGN_PREFIX;
    }
    
    /// <summary>
    /// Side effect: calls createSketchListener without prompting, so a hole or 3D listener in the
    /// field is replaced by a SketchListener and the toolbar is set to 2D.
    /// </summary>
    public override com.renvonix.engineering.client.BlockDefinitionContext getBlockDefinitionContext() {
        com.renvonix.design.app.SketchListener slistener = this.createSketchListener(false);
        return (slistener == null)? null: slistener.getContext();
    }
    
    /// <summary>
    /// Side effect: installs a SketchXYZListener if another kind is held, and sets the 3D toolbar.
    /// </summary>
    public virtual com.renvonix.design.client.sketchXYZ.SketchXYZContext getSketchXYZContext() {
        com.renvonix.design.app.sketchXYZ.SketchXYZListener slistener = this.createSketchXYZListener(false);
        return (slistener == null)? null: slistener.getContext();
    }
    
    /// <summary>
    /// Returns null whenever the held listener is not a BlockListener, including when none is held.
    /// </summary>
    public override com.renvonix.engineering.app.BlockListener getBlockListener() {
        return (this.sketchListener is com.renvonix.engineering.app.BlockListener? ((com.renvonix.engineering.app.BlockListener)(this.sketchListener)): null);
    }
    
    public virtual com.renvonix.design.app.sketchXYZ.SketchXYZListener getSketchXYZListener() {
        return (this.sketchListener is com.renvonix.design.app.sketchXYZ.SketchXYZListener? ((com.renvonix.design.app.sketchXYZ.SketchXYZListener)(this.sketchListener)): null);
    }
    
    /// <summary>
    /// Walks back from the state in which the sketch's operation was created. Each state whose
    /// define-sketch operation has this sketch as its first sketch is skipped. The walk stops at
    /// the first part state still listed in its owning part's states. If it runs off the start of
    /// the chain, the creation state is returned.
    /// </summary>
    public static com.renvonix.design.IDesignState getRollbackDesignStateForSketch(com.renvonix.design.IDesignSketch sketch) {
        com.renvonix.design.ITopologyOperation operation = sketch.getOperation();
        com.renvonix.design.IDesignState stateWhereSketchWasCreated = operation.getState();
        com.renvonix.design.IDesignState previous = stateWhereSketchWasCreated;
        // The assignment in the loop test moves back one state per pass. The loop ends with null
        // when the chain is exhausted, and the return then falls back to the creation state.
        // Example: creation state S3, then S2 defining this sketch, then S1 a listed part state:
        // S2 is skipped and S1 is returned.
        for (; !(((previous = previous.getPrevious()) == null)); ) {
            if (previous.getOperation() is com.renvonix.design.IDefineSketchOperation) {
                com.renvonix.design.IDefineSketchOperation defineSketch = ((com.renvonix.design.IDefineSketchOperation)(previous.getOperation()));
                if (defineSketch.getSketches().front() == sketch) {
                    continue;
                }
            }
            if (previous is com.renvonix.design.IDesignPartState) {
                com.renvonix.design.IDesignPartState designState = ((com.renvonix.design.IDesignPartState)(previous));
                if (((com.renvonix.design.IDesignPart)designState.getOwner().getOwnedDesign()).getStates().contains(designState)) {
                    break;
                }
            }
        }
        return previous == null? stateWhereSketchWasCreated: previous;
    }
    
    /// <summary>
    /// Same walk as the 2D overload. Here a state is skipped when its define operation's defined 3D
    /// sketch is this sketch, compared by reference.
    /// </summary>
    public static com.renvonix.design.IDesignState getRollbackDesignStateForSketch(com.renvonix.design.sketchXYZ.IDesignSketchXYZ sketch) {
        com.renvonix.design.IDesignState stateWhereSketchWasCreated = sketch.getOperation().getState();
        com.renvonix.design.IDesignState previous = stateWhereSketchWasCreated;
        for (; !(((previous = previous.getPrevious()) == null)); ) {
            if (previous.getOperation() is com.renvonix.design.IDefineSketchXYZOperation) {
                com.renvonix.design.IDefineSketchXYZOperation defineSketchXYZ = ((com.renvonix.design.IDefineSketchXYZOperation)(previous.getOperation()));
                if (defineSketchXYZ.getDefinedSketchXYZ() == sketch) {
                    continue;
                }
            }
            if (previous is com.renvonix.design.IDesignPartState) {
                com.renvonix.design.IDesignPartState designState = ((com.renvonix.design.IDesignPartState)(previous));
                if (((com.renvonix.design.IDesignPart)designState.getOwner().getOwnedDesign()).getStates().contains(designState)) {
                    break;
                }
            }
        }
        return previous == null? stateWhereSketchWasCreated: previous;
    }
    
    /// <summary>
    /// Returns null unless there is a current design and the mediator has a face instance.
    /// </summary>
    public override com.renvonix.utils.IAdapter getTarget(com.renvonix.engineering.client.AnnotationMediator mediator) {
        com.renvonix.design.client.DesignInstance currentDesignInstance = this.getCurrentDesign();
        com.renvonix.utils.IAdapter selectedFace = mediator.getFaceInstance();
        return ((currentDesignInstance != null) && (selectedFace != null)? this.getAdapterSelector().getAdapter(mediator.getFaceInstance()): null);
    }
    
    /// <summary>
    /// For a dedicated assembly with boolean info, the title is built from the boolean operator,
    /// the dedicated assembly's owner name and the parent part's owner name. Otherwise it uses the
    /// adapter text for the current design. Both forms end with the title extension, " - " and the
    /// product title.
    /// </summary>
    public override string getTitleString() {
        bool isDedicatedAssembly = true;
        if ((this.getCurrentDesign().isDedicatedAssembly() == isDedicatedAssembly)) {
            com.renvonix.design.IDesignBooleanInfoHolder booleanInfoHolder = this.getCurrentSession().getCurrentDesignBooleanInfoHolder();
            if (booleanInfoHolder != null) {
                return com.renvonix.ui.DesignBooleanEditorHelper.getDedicatedAssemblyTitleString(booleanInfoHolder.getBooleanOperator(), booleanInfoHolder.getDedicatedAssembly().getOwner().getName(), booleanInfoHolder.getParentPart().getOwner().getName()) + this.getTitleExtension() + " - " + com.renvonix.ui.StandardBrowser.getProductTitle();
            }
        }
        return this.getAdapterSelector().getAdapter(this.getCurrentDesign()) + this.getTitleExtension() + " - " + com.renvonix.ui.StandardBrowser.getProductTitle();
    }
    
    /// <summary>
    /// Same text as the plain window title, without the product suffix.
    /// </summary>
    public override string getFileName() {
        return this.getAdapterSelector().getAdapter(this.getCurrentDesign()) + this.getTitleExtension();
    }
    
    /// <summary>
    /// Sheet-metal parts map to the "sheet metal" tutorial, other parts to "part" and assemblies to
    /// "assembly". With no root design, or any other design type, the result is null.
    /// </summary>
    public override string getTutorialFileName() {
        com.renvonix.design.client.DesignInstance root = this.getContext().getRootDesign();
        if (root != null) {
            com.renvonix.design.IDesign design = root.getDesign();
            if (design is com.renvonix.design.IDesignPart) {
                if (((com.renvonix.design.IDesignPart)design).isSheetMetalPart()) {
                    return TutorialContext.getSingleton().getTutorialFileForWorkspace("sheet metal");
                }
                else {
                    return TutorialContext.getSingleton().getTutorialFileForWorkspace("part");
                }
            }
            else {
                if (design is com.renvonix.design.IDesignAssembly) {
                    return TutorialContext.getSingleton().getTutorialFileForWorkspace("assembly");
                }
            }
        }
        return null;
    }

    public virtual bool hasDesignLoaded() {
        return designLoaded;
    }
    
    /// <summary>
    /// Only a ClientShell command shell is searched. The result is true if another DesignEditor's
    /// engineering session has this context's root session as its root. Any other shell gives
    /// false.
    /// </summary>
    public virtual bool hasChildBrowsers() {
        com.renvonix.ui.StandardForm standardForm = this.getCommandShell();
        if (standardForm is com.renvonix.app.ClientShell) {
            com.renvonix.engineering.IEngineeringSession rootSession = this.getContext().getRootSession();
            com.fenvovio.jgl.Sequence browsers = ((com.renvonix.app.ClientShell)(object)standardForm).getBrowsers();
            com.fenvovio.jgl.ForwardIterator iterator = browsers.start();
            for (; !(iterator.atEnd()); ) {
                object browser = iterator.nextElement();
                if (browser is com.renvonix.design.app.DesignEditor && browser != this) {
                    com.renvonix.engineering.IEngineeringSession rootSession2 = ((com.renvonix.design.app.DesignEditor)(browser)).getContext().getEngineeringSession();
                    if (rootSession2.getRootSession() == rootSession) {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// The browser flag is overwritten from the session's undo state each time, so the design
    /// counts as dirty whenever an undo is available.
    /// </summary>
    public override bool isDirty() {
        this.setDirty(this.getCurrentSession().canUndo());
        return base.isDirty();
    }
    
    /// <summary>
    /// True only when the page has been created and is visible. The rotation and selection-filter
    /// checks below follow the same pattern.
    /// </summary>
    public virtual bool isOrientationDialogShowing() {
        return ((this.orientationPage != null) && (this.orientationPage.getVisible()? 1 : 0) != 0);
    }
    
    /// <summary>
    /// A browser is the root one when its context's inclusion path is null or empty.
    /// </summary>
    public virtual bool isRootDesignBrowser() {
        return !((this.getContext().getRootInclusionPath() != null) && (this.getContext().getRootInclusionPath().size() != 0));
    }
    
    public virtual bool isRotationDialogShowing() {
        return ((this.rotationPage != null) && (this.rotationPage.isVisible()? 1 : 0) != 0);
    }
    
    public virtual bool isDialogDocked() {
        return this.dialogDocked;
    }
    
    /// <summary>
    /// Checks only the kind of listener held. isSketching also requires it to be the viewer's
    /// current listener, so a retained SketchListener can report sketch mode while not actively
    /// sketching.
    /// </summary>
    public virtual bool isInSketchMode() {
        return (this.sketchListener != null && this.sketchListener is com.renvonix.design.app.SketchListener);
    }
    
    public virtual bool isInSketchXYZMode() {
        return (this.sketchListener != null && this.sketchListener is com.renvonix.design.app.sketchXYZ.SketchXYZListener);
    }
    
    /// <summary>
    /// Sub-mode covers only active 2D or 3D sketching, not a held-but-inactive listener.
    /// </summary>
    public override bool isInSubMode() {
        return ((this.isSketching() || this.isSketchingXYZ())? 1 : 0) != 0;
    }
    
    public override bool isRequired() {
        return !(this.getCurrentDesign().isAssembly());
    }
    
    public virtual bool isSelectionFilterDialogShowing() {
        return ((this.selectionFilterPage != null) && (this.selectionFilterPage.isVisible()? 1 : 0) != 0);
    }
    
    public override bool isSketching() {
        return ((this.sketchListener is com.renvonix.design.app.SketchListener) && this.getViewer().getCurrentListener() == this.sketchListener)? true : false;
    }
    
    /// <summary>
    /// True when a SketchOverlayListener is anywhere on the viewer's listener stack. It is false
    /// when there is no listener context.
    /// </summary>
    public override bool isSelectingSketchPlane() {
        com.renvonix.ui.directX.GeometryListenerContext context = this.getViewer().getListenerContext();
        return context != null ? (((context.stackContainsListener(java.lang.Class.FromType(typeof(com.renvonix.design.app.SketchOverlayListener)))) == null)? 0: 1) != 0 : false;
    }
    
    public override bool isSketchingXYZ() {
        return ((this.sketchListener is com.renvonix.design.app.sketchXYZ.SketchXYZListener) && this.getViewer().getCurrentListener() == this.sketchListener)? true : false;
    }
    
    public virtual bool isSketchXYZActive() {
        return this.sketchXYZActive;
    }
    
    /// <summary>
    /// Every plugin class is reported as available.
    /// </summary>
    public virtual bool isSketchXYZPluginAvailable(java.lang.Class pluginClass) {
        return true;
    }
    
    public virtual bool isEditingAssemblyExplodedView() {
        return ((this.getContext().getAssemblyExplodedViewSession() == null)? 0: 1) != 0;
    }
    
    /// <summary>
    /// Add-on entries are collected only for a root design in the root browser that is not a
    /// dedicated assembly. Sheet-metal parts use showInSheetMetal, other parts showInPart, and
    /// assemblies showInAssembly. Every loaded add-on is cast to DllAddOn. When nothing qualifies,
    /// editorMenuArray itself is returned.
    /// </summary>
    public virtual com.renvonix.ui.MenuCommandAdapter[] rebuildAddOnMenus() {
        com.fenvovio.jgl.Sequence menuInstanceSequence = new com.fenvovio.jgl.Array();
        com.renvonix.addon.client.AddOn[] addOns = ClientContext.getSingleton().getAddOnContext().getLoadedAddOns();
        foreach (com.renvonix.addon.client.AddOn loadedAddOn in addOns) {
            DllAddOn addOn = (DllAddOn)loadedAddOn;
            com.renvonix.addon.client.AddOn.AddOnMenuInfo menuInfo = addOn.getMenuInfo();
            bool isAddOnEnabledForSelectedPart = addOn.showInPart();
            bool isAddOnEnabledForSelectedAssembly = addOn.showInAssembly();
            bool isInSheetMetalMode = addOn.showInSheetMetal();
            com.renvonix.design.client.DesignContext designContext = this.getContext();
            com.renvonix.design.client.DesignInstance designInstance = designContext.getCurrentDesign();
            if ((menuInfo != null) && (designInstance.isRoot() && this.isRootDesignBrowser() && !(designInstance.isDedicatedAssembly()))) {
                if (designInstance is com.renvonix.design.client.PartInstance) {
                    if (((com.renvonix.design.client.PartInstance)(designInstance)).isSheetMetal()) {
                        if (isInSheetMetalMode) {
                            menuInstanceSequence.add(new com.renvonix.addon.app.AddOnMenuCommandAdapter(addOn, this, this.getContext(), menuInfo));
                        }
                    }
                    else {
                        if (isAddOnEnabledForSelectedPart) {
                            menuInstanceSequence.add(new com.renvonix.addon.app.AddOnMenuCommandAdapter(addOn, this, this.getContext(), menuInfo));
                        }
                    }
                }
                else {
                    if (designInstance is com.renvonix.design.client.AssemblyInstance) {
                        if (isAddOnEnabledForSelectedAssembly) {
                            menuInstanceSequence.add(new com.renvonix.addon.app.AddOnMenuCommandAdapter(addOn, this, this.getContext(), menuInfo));
                        }
                    }
                }
            }
        }
        {
            com.renvonix.ui.MenuCommandAdapter[] workingMenuArray;
            if (menuInstanceSequence.size() > 0) {
                int newListLength = this.editorMenuArray.Length + menuInstanceSequence.size();
                if (newListLength >= 0)
                workingMenuArray = new com.renvonix.ui.MenuCommandAdapter[newListLength];
                else
                throw new java.lang.NegativeArraySizeException();
                int offset = 0;
                // Add-on entries are inserted straight after the third-from-last base menu.
                // Example: base [A,B,C,D,E] with add-ons X,Y: at index 2, C is copied, then X and
                // Y fill 3 and 4, and D and E shift to 5 and 6, giving [A,B,C,X,Y,D,E].
                for (int tmpI = 0; tmpI < this.editorMenuArray.Length; tmpI++) {
                    workingMenuArray[tmpI + offset] = this.editorMenuArray[tmpI];
                    if (this.editorMenuArray.Length - 3 == tmpI) {
                        com.fenvovio.jgl.ForwardIterator iter = menuInstanceSequence.start();
                        for (; !(iter.atEnd()); ) {
                            offset++;
                            workingMenuArray[tmpI + offset] = ((com.renvonix.ui.MenuCommandAdapter)(iter.nextElement()));
                        }
                    }
                }
                return workingMenuArray;
            }
            else {
                return this.editorMenuArray;
            }
        }
    }
    
    /// <summary>
    /// Storing the base result first keeps editorMenuArray free of add-on entries for later
    /// rebuilds.
    /// </summary>
    public override com.renvonix.ui.MenuCommandAdapter[] buildMenus(object[] nameValuePairs) {
        this.editorMenuArray = base.buildMenus(nameValuePairs);
        return this.rebuildAddOnMenus();
    }
    
    /// <summary>
    /// The inclusion path is cleared only when no other DesignEditor, compared with Equals, uses
    /// the same current session. When collaborating, only the baton holder clears it. If the root
    /// session is nested under another root, that version's browser is told to note changes. The
    /// shell's current engineering browser is cleared after base close handling.
    /// </summary>
    public override void onClosed(com.ms.wfc.core.Event @event) {
        if (this.rotationPage != null) {
            this.rotationPage.dispose();
            this.rotationPage = null;
        }
        com.renvonix.design.IDesignSession designInstanceSession = this.getContext().getCurrentSession();
        if (designInstanceSession != null) {
            // Casts the command shell to ClientShell without a type check, as the final line of
            // the method also does.
            com.fenvovio.jgl.Sequence browsers = ((com.renvonix.app.ClientShell)(object)this.getCommandShell()).getAllBrowsers(false);
            bool isAnotherBrowserWithSameSession = false;
            if (browsers != null) {
                com.fenvovio.jgl.ForwardIterator iter = browsers.start();
                for (; !(iter.atEnd()); ) {
                    object browser = iter.nextElement();
                    if ((browser is com.renvonix.design.app.DesignEditor) && !browser.Equals(this)) {
                        com.renvonix.design.client.DesignContext otherContext = ((com.renvonix.design.app.DesignEditor)(browser)).getContext();
                        if (designInstanceSession == otherContext.getCurrentSession()) {
                            isAnotherBrowserWithSameSession = true;
                            break;
                        }
                    }
                }
            }
            if (!isAnotherBrowserWithSameSession) {
                if (this.getContext().isCollaborating()) {
                    if (this.getContext().isBatonHolder()) {
                        this.getContext().getCurrentSession().setInclusionPath(new com.fenvovio.jgl.Array());
                    }
                }
                else {
                    this.getContext().getCurrentSession().setInclusionPath(new com.fenvovio.jgl.Array());
                }
            }
        }
        com.renvonix.design.IDesignSession currentSession = this.getContext().getRootSession();
        com.renvonix.engineering.IEngineeringSession rootSessionForVersion = currentSession.getRootSession();
        if (rootSessionForVersion != currentSession) {
            com.renvonix.ui.StandardForm standardForm = this.getCommandShell();
            if (standardForm is com.renvonix.app.ClientShell) {
                com.renvonix.engineering.app.EngineeringBrowser engBrowser = ((com.renvonix.app.ClientShell)(object)standardForm).getBrowserForVersion(rootSessionForVersion.getCurrentVersion());
                if ((engBrowser != null) && (engBrowser.getEngineeringContext() != null)) {
                    engBrowser.getChangeAlerter().noteChanges();
                }
            }
        }
        base.onClosed(@event);
        ((com.renvonix.app.ClientShell)(object)this.getStandardBrowser().getCommandShell()).setCurrentEngineeringBrowser(null);
    }
    
    [JavaFlags(4)]
    public override void onClosing(com.ms.wfc.core.CancelEvent @event) {
        // The viewer returns to its default listener before closing, unless this user is
        // collaborating without the baton.
        if (!this.getContext().isCollaborating() || this.getContext().isBatonHolder()) {
            this.activeViewer.activateDefaultListener();
        }
        base.onClosing(@event);
    }
    
    /// <summary>
    /// Acts only in a design boolean context, and only for a non-collaborating user or the session
    /// leader. Collaboration also counts when a collaboration context holder with a context exists.
    /// A clean session is treated as the 7 reply and exits without committing. A 6 reply exits
    /// committing. Any other reply leaves the session open but still returns true. In every other
    /// case the closing flag is reset and false is returned.
    /// </summary>
    public override bool returnToEditingPart() {
        bool isBooleanContext = true;
        bool result = false;
        com.renvonix.design.client.DesignContext context = this.getContext();
        bool isCollaborating = context.isCollaborating();
        if (!isCollaborating && context.getCollaborationContextHolder() != null && context.getCollaborationContextHolder().getCollaborationContext() != null) {
            isCollaborating = true;
        }
        if (context.getIsDesignBooleanContext() == isBooleanContext) {
            if (!isCollaborating || (isCollaborating && context.isSessionLeader())) {
                int returnValue;
                if (this.getCurrentSession().isDirty()) {
                    string message = com.renvonix.executive.locale.LString.getLocalizedString("DLG_COMMIT_OPERATION_PROMPT");
                    int messageStyle = 35;
                    returnValue = com.renvonix.ui.FlatMessageBox.show(null, message, com.renvonix.executive.locale.LString.getLocalizedString("DLG_COMMIT_OPERATION_TITLE"), messageStyle, com.renvonix.executive.locale.LString.getLocalizedString("DLG_COMMIT_BUTTON"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_DISCARD_BUTTON"), null);
                }
                else {
                    returnValue = 7;
                }
                if (returnValue == 6) {
                    this.setIsClosing(true);
                        this.getCurrentSession().exitDedicatedAssemblySession(true, true);
                }
                else {
                    if (returnValue == 7) {
                        this.setIsClosing(true);
                            this.getCurrentSession().exitDedicatedAssemblySession(false, true);
                    }
                }
                result = true;
            }
            else {
                this.setIsClosing(false);
            }
        }
        else {
            this.setIsClosing(false);
        }
        return result;
    }
}
}
