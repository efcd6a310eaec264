/*
 * Hosts a bill-of-materials table in an engineering browser window whose single view is a grid.
 * Construction hands the context, adapter selector and grid to the base browser, registers a
 * context observer that ends any cell edit, refreshes the grid and notes changes, builds a save
 * observer that retitles the window, and keeps a close observer that shuts the editor when
 * notified. The sketching, picking and annotation-target hooks do nothing or return zero, null or
 * false. saveContents wraps SaveBOMCommand in a yes/no/cancel prompt loop that repeats until the
 * contents are clean or the user stops. Menu and popup adapters resolve commands through the
 * editor's command map, and menu shortcuts are read from the user profile.
 */
namespace com.renvonix.BOM.app
{
    using java.util;
    using com.renvonix.BOM.client;

    public partial class BOMEditor : com.renvonix.engineering.app.EngineeringBrowser, IBOMProfileKeys
    {
        /// <summary>
        /// Win32 message number that defWndProc intercepts to tell the table session about a
        /// client-side change.
        /// </summary>
        private const int WM_SETTINGCHANGE = 0x001A;
        /// <summary>
        /// MB_YESNOCANCEL and MB_ICONQUESTION are combined as the FlatMessageBox flags. IDCANCEL
        /// and IDNO are the return codes saveContents tests for; any other answer is treated as yes
        /// and triggers a save.
        /// </summary>
        private const int MB_YESNOCANCEL = 0x0003;
        private const int MB_ICONQUESTION = 0x0020;
        private const int IDCANCEL = 2;
        private const int IDNO = 7;

        /// <summary>
        /// Static, so every editor in the process shares one export folder. getExportDirectory
        /// fills it lazily and setExportDirectory overwrites it.
        /// </summary>
        private static string exportDirectory;
        private BOMContext context;
        private com.renvonix.BOM.ui.BOMGrid grid;
        private com.renvonix.utils.AdapterSelector selector;
        private com.renvonix.utils.Alerter alerter;
        /// <summary>
        /// Holds the SaveObserver, which is constructed with the same context that the editor
        /// edits.
        /// </summary>
        private BOMObserver viewerRebroadcaster;
        private Observer contextObserver;
        private Observer drawingObserver;

        /// <summary>
        /// Builds a fresh AdapterSelector and a BOMGrid on the context's session, then delegates to
        /// the private constructor so the same selector and grid reach both the base browser and
        /// the fields.
        /// </summary>
        public BOMEditor(
            BOMContext context,
            bool tryToSave,
            com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory,
            bool canEdit,
            com.renvonix.ui.StandardBrowser.CreationProperties creationProps)
            : this(context, new com.renvonix.utils.AdapterSelector(), new com.renvonix.BOM.ui.BOMGrid(context.getSession()), tryToSave, editorPluginFactory, canEdit, creationProps)
        {
        }

        /// <summary>
        /// The grid is the editor's only view. The context observer refreshes the editor on context
        /// changes, the save observer retitles it after a save, and the drawing observer (which a
        /// drawing that holds the table registers) closes it with the drawing.
        /// </summary>
        private BOMEditor(
            BOMContext context,
            com.renvonix.utils.AdapterSelector selector,
            com.renvonix.BOM.ui.BOMGrid grid,
            bool tryToSave,
            com.renvonix.engineering.ui.EditorPluginFactory editorPluginFactory,
            bool canEdit,
            com.renvonix.ui.StandardBrowser.CreationProperties creationProps)
            : base(context, selector, grid, new com.ms.wfc.ui.Control[0], creationProps, editorPluginFactory, canEdit)
        {
            // The fields are assigned before buildAll runs, because buildAll and initForm read the
            // grid and the context.
            this.context = context;
            this.selector = selector;
            this.grid = grid;
            this.alerter = new com.renvonix.utils.Alerter();
            this.setTryToSave(tryToSave);
            this.contextObserver = new ContextObserver(this);
            // The context observer is the only observer this constructor registers. The drawing
            // observer is only created here and handed out through getDrawingObserver.
            context.addObserver(this.contextObserver);
            this.viewerRebroadcaster = new SaveObserver(this, context);
            this.drawingObserver = new CloseObserver(this);
            // buildAll runs last, after every field and observer is in place.
            this.buildAll(creationProps);
        }

        /// <summary>
        /// Viewers passed in are discarded, and getViewer likewise returns null.
        /// </summary>
        public override void addViewer(com.renvonix.engineering.ui.ContextViewer viewer)
        {
        }

        public override com.renvonix.utils.AdapterSelector getAdapterSelector()
        {
            return selector;
        }

        public override com.renvonix.engineering.client.EngineeringContext getEngineeringContext()
        {
            return context;
        }

        public override com.renvonix.engineering.IEngineeringSession getParameterSession()
        {
            return context.getSession();
        }

        public override com.renvonix.ui.StandardBrowser getStandardBrowser()
        {
            return this;
        }

        public override void activateAnnotationPlugin(com.renvonix.engineering.client.AnnotationMediator annotationMediator)
        {
        }

        public override com.renvonix.engineering.client.BlockDefinitionContext getBlockDefinitionContext()
        {
            return null;
        }

        public override com.renvonix.engineering.app.BlockListener getBlockListener()
        {
            return null;
        }

        /// <summary>
        /// The collaboration target is the root of the engineering session, or null when the
        /// context has no engineering session.
        /// </summary>
        public override com.renvonix.net.collaboration.IReplicatingSession getCollaborationTarget()
        {
            com.renvonix.engineering.IEngineeringSession session = this.context.getEngineeringSession();
            return session == null ? null : session.getRootSession();
        }

        /// <summary>
        /// All primitive counts are zero, consistent with isSketching and isSketchingXYZ returning
        /// false.
        /// </summary>
        public override int getNonSketchingPrimitiveCount() { return 0; }
        public override int getSketchingPrimitiveCount() { return 0; }
        public override int getSketchingXYZPrimitiveCount() { return 0; }
        public override int getNonSketchingXYZPrimitiveCount() { return 0; }
        public override int getSketchingTextCount() { return 0; }

        public override com.renvonix.utils.IAdapter getTarget(com.renvonix.engineering.client.AnnotationMediator mediator)
        {
            return null;
        }

        public override com.renvonix.engineering.ui.ContextViewer getViewer()
        {
            return null;
        }

        public override object getWorkspaceProperty(string key)
        {
            return null;
        }

        public override bool isNewAdvancedPickAvailable()
        {
            return false;
        }

        public override bool isRequired()
        {
            return true;
        }

        public override bool isSketching()
        {
            return false;
        }

        public override bool isSketchingXYZ()
        {
            return false;
        }

        public override void pickObjectExtended()
        {
        }

        public override void setSketchPlugin(com.renvonix.engineering.ui.ISketchPlugin plugin, bool queryEdit)
        {
        }

        public override bool allowTextColor()
        {
            return true;
        }

        /// <summary>
        /// Clears the browser's own dirty flag, then the table session's flag, and only then asks
        /// the context's change alerter to check, so the check sees both flags cleared.
        /// </summary>
        public override void clearDirty()
        {
            base.clearDirty();
            this.context.getSession().clearDirty();
            this.context.getChangeAlerter().check();
        }

        public virtual BOMContext getContext()
        {
            return this.context;
        }

        /// <summary>
        /// On the first call the shared folder is set to the user's documents path. Later calls,
        /// including those from other editors, return the stored value or whatever
        /// setExportDirectory last set.
        /// </summary>
        public virtual string getExportDirectory()
        {
            if (exportDirectory == null)
            {	exportDirectory = com.renvonix.utils.ApplicationContext.getMyDocumentsDirectoryPath();
            }
            return exportDirectory;
        }

        /// <summary>
        /// The context observer is removed before the grid is disposed, so a later context change
        /// cannot refresh a disposed grid.
        /// </summary>
        public override void dispose()
        {
            this.context.deleteObserver(this.contextObserver);
            this.grid.dispose();
            base.dispose();
        }

        public virtual com.renvonix.utils.Alerter getAlerter()
        {
            return this.alerter;
        }

        public virtual Observer getDrawingObserver()
        {
            return this.drawingObserver;
        }

        public virtual IBOMTableSession getSession()
        {
            return this.context.getSession();
        }

        public override com.renvonix.utils.Alerter getSelectionAlerter()
        {
            return this.grid.getSelectionAlerter();
        }

        public virtual IBOMTable getTable()
        {
            return this.context.getTable();
        }

        public virtual com.renvonix.BOM.ui.BOMGrid getGrid()
        {
            return this.grid;
        }

        public override string getTitleString()
        {
            IBOMTableSession session = this.context.getSession();
            // The base title is the workspace name, the title extension, " - " and the product
            // title. For example, a workspace "Frame" with an empty extension and product "P"
            // gives "Frame - P".
            string baseString = session.getEngineeringWorkspace().getName() + this.getTitleExtension() + " - " + com.renvonix.ui.StandardBrowser.getProductTitle();
            com.renvonix.engineering.IEngineeringSession rootSession = session.getRootSession();
            // The drawing name is used only when the root session is a drawing session. Otherwise
            // rootName is null and the base title is returned without the localized drawing
            // suffix.
            string rootName = (rootSession is com.renvonix.drawing.IDrawingSession) ? (string)((com.renvonix.drawing.IDrawingSession)rootSession).getWorkspace().getProperty("name") : null;
            return (rootName != null) ? (baseString + " " + com.renvonix.executive.locale.LString.getLocalizedString("BOM_DRAWING_TITLE_STRING", rootName)) : baseString;
        }

        public override string getTutorialFileName()
        {	return com.renvonix.tutorial.client.TutorialContext.getSingleton().getTutorialFileForWorkspace("bill of materials");
        }

        public override void onClosed(com.ms.wfc.core.Event @event)
        {
            // After the base handling, the shell's current engineering browser is cleared. The
            // cast assumes the command shell is a ClientShell and throws an InvalidCastException
            // if it is not.
            base.onClosed(@event);
            ((com.renvonix.app.ClientShell)getStandardBrowser().getCommandShell()).setCurrentEngineeringBrowser(null);
        }

        /// <summary>
        /// Returns true when the user picks Cancel, or when a save leaves the contents dirty while
        /// the editor is not closing and close-cancel is allowed. In every other case, including
        /// nothing to save or no right to save, it returns false.
        /// </summary>
        public override bool saveContents(bool isClosing)
        {
            bool result = false;
            BOMContext context = this.getContext();
            bool isCollaborating = context.isCollaborating();
            IBOMTableSession session = context.getSession();
            // The prompt appears only if the table session or the editor itself is dirty.
            if ((session != null && session.isDirty()) || this.isDirty())
            {	if ((!isCollaborating && this.canEdit()) || (isCollaborating && context.isSessionLeader()))
                {	if (session != null)
                    {	string bomName = (string)session.getBOMTableWorkspace().getProperty("name");
                        com.renvonix.repository.RepositoryVersionReference versionRef = context.getCurrentVersion();
                        if (!versionRef.isTemporaryReference())
                        {	try
                            {
                                com.renvonix.repository.ReferenceParser parser = new com.renvonix.repository.ReferenceParser(versionRef.getItemReference());
                                bomName = parser.getItemName();
                            }
                            catch (com.renvonix.repository.RepositoryException e)
                            {	com.renvonix.utils.ApplicationContext.report(e);
                            }
                        }
                        string msgStr = com.renvonix.executive.locale.LString.getLocalizedString("DLG_DesignEditor_413", bomName);
                        int flags = MB_ICONQUESTION | MB_YESNOCANCEL;
                        int yesOrNo;
                        // Each pass shows the prompt. Cancel returns true and No returns false.
                        // Yes runs SaveBOMCommand, then exits with false if the editor and session
                        // are clean. If they are still dirty, it exits with true when not closing
                        // and cancel is allowed, and otherwise prompts again.
                        while (true)
                        {	yesOrNo = com.renvonix.ui.FlatMessageBox.show(this, msgStr, com.renvonix.executive.locale.LString.getLocalizedString("DLG_SecureObjectPolicyPage_87"), flags);
                            if (yesOrNo == IDCANCEL)
                            {	result = true;
                                break;
                            }
                            if (yesOrNo == IDNO)
                            {	break;
                            }
                            new SaveBOMCommand(this, false, false).execute();
                            bool sessionIsDirty = (session != null && session.isDirty());
                            if (!this.isDirty() && !sessionIsDirty)
                            {	break;
                            }
                            if (!isClosing && this.allowCloseCancel())
                            {	result = true;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        public override void setCommandMap(com.renvonix.ui.CommandMap commandMap)
        {
            // The command map is set first, and then the grid's edit permissions are applied from
            // canEdit.
            base.setCommandMap(commandMap);
            bool canEdit = this.canEdit();
            // With canEdit false, the presenter becomes read-only and columns can no longer be
            // resized or moved, nor rows resized.
            this.grid.getBOMPresenter().setCanEdit(canEdit);
            this.grid.setAllowColResizing(canEdit);
            this.grid.setAllowRowResizing(canEdit);
            this.grid.setAllowColMoving(canEdit);
        }

        public virtual void setExportDirectory(string path)
        {	exportDirectory = path;
        }

        public override bool allowAnnotation()
        {
            return true;
        }

        public override com.renvonix.ui.MenuCommandAdapter createMenuCommandAdapter(string resourceID)
        {	return new BOMEditorCommandAdapter(this, resourceID);
        }

        public override com.renvonix.ui.MenuCommandAdapter createMenuCommandAdapter(string resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
        {
            return new BOMEditorCommandAdapter(this, resourceID, subAdapters);
        }

        public override com.renvonix.ui.MenuCommandAdapter createPopupCommandAdapter(string resourceID)
        {
            return new BOMPopupCommandAdapter(this, resourceID);
        }

        public override com.renvonix.ui.MenuCommandAdapter createPopupCommandAdapter(string resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
        {
            return new BOMPopupCommandAdapter(this, resourceID, subAdapters);
        }

        public override void defWndProc(com.ms.wfc.app.Message message)
        {
            switch (message.msg)
            {
            case WM_SETTINGCHANGE:
            {	context.getSession().noteClientSideChange();
                base.defWndProc(message);
                break;
            }
            default:
            {	base.defWndProc(message);
                break;
            }
            }
        }

        public override void onClosing(com.ms.wfc.core.CancelEvent @event)
        {
            // Any cell edit is stopped with true before the base closing logic runs. The context
            // observer passes false instead.
            this.grid.stopEdit(true);
            base.onClosing(@event);
        }

        public override void onCreateControl()
        {
            // Changes are noted on the alerter before the base creates the control.
            this.alerter.noteChanges();
            base.onCreateControl();
        }

        public override bool processCmdKey(com.ms.win32.MSG message, int keyData)
        {
            if (this.grid != null && this.grid.getIsEditingCell()) //let any current edit session take it
            {	return false;
            }
            else
            {	return base.processCmdKey(message, keyData);
            }
        }

        public override void setCurrentCanvasPopup(com.renvonix.ui.PopupMenu popupMenu)
        {
            // Popup menus for the editor are attached to the grid, since there is no drawing
            // canvas.
            this.grid.setContextMenu(popupMenu);
        }

        private void buildAll(com.renvonix.ui.StandardBrowser.CreationProperties creationProps)
        {
            BOMEditor editor = this;
            this.setIcon((com.ms.wfc.ui.Icon)(object)com.renvonix.executive.locale.LImage.getLocalizedImage("BOMDOC"));
            editor.initForm(creationProps);
            BOMContext context = this.getContext();
            IBOMTableSession session = context.getSession();
            // isPart is true when the table belongs to a drawing session. Only a table that does
            // not belong to a drawing has its pending changes reset and its change alerter checked
            // at startup.
            bool isPart = (session.getRootSession() is com.renvonix.drawing.IDrawingSession);
            if (!isPart)
            {	session.resetChanges();
                context.getChangeAlerter().check();
            }
        }

        private void initForm(com.renvonix.ui.StandardBrowser.CreationProperties creationProps)
        {
            this.setShowInTaskbar(true);
            // Uses the size from the creation properties when one is given, and otherwise a
            // default of 600 by 450.
            if (creationProps != null && creationProps.getSize() != null)
            {	com.ms.wfc.ui.Point size = creationProps.getSize();
                this.setSize(size.x, size.y);
            }
            else
            {	this.setSize(600, 450);
            }
            // The grid is placed first in the tab order so that it takes the keyboard focus.
            this.grid.setTabIndex(0);
            this.grid.setTabStop(true);
        }

        /// <summary>
        /// Menu adapter whose shortcut is read once from the user profile when the adapter is
        /// constructed, and whose commands are looked up in the editor's command map at the moment
        /// a command is requested.
        /// </summary>
        private class BOMEditorCommandAdapter : com.renvonix.ui.MenuCommandAdapter
        {
            private int shortcut = 0;
            private BOMEditor editor;

            public override int getShortcut(string resourceID)
            {	return shortcut;
            }

            public override com.renvonix.ui.MenuCommand newCommand(string resourceID)
            {	return this.editor.getCommandMap().getCommand(this.editor, resourceID);
            }

            public BOMEditorCommandAdapter(BOMEditor b, string resourceID)
                : this(b, resourceID, null)
            {
            }

            public BOMEditorCommandAdapter(BOMEditor b, string resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
            {	editor = b;
                // Builds a key from the current editor plugin's prefix. For example, prefix "X_"
                // and resource "SAVE" give "X_DEFAULT_SHORTCUTS\SAVE".
                string profileKey = b.getCurrentEditorPlugin().getProfileKeyPrefix() + "DEFAULT_SHORTCUTS" + '\\' + resourceID;
                // If the profile has no value for the key, the shortcut stays 0. A stored value
                // that is not an Integer makes the cast throw.
                java.lang.Integer scValue = (java.lang.Integer)b.getUserProfile().getValue(profileKey);
                if (scValue != null)
                {	shortcut = scValue.intValue();
                }
                // editor and shortcut are assigned first, so any call that initialize makes back
                // into getShortcut or newCommand sees them set.
                initialize(resourceID, subAdapters);
            }
        }

        /// <summary>
        /// Popup adapter that shows the context text as its menu text, has no shortcut, and
        /// resolves commands the same way as the menu adapter.
        /// </summary>
        private class BOMPopupCommandAdapter : com.renvonix.ui.MenuCommandAdapter
        {
            private BOMEditor editor;

            public override string getMenuText()
            {	return this.getContextText();
            }

            public override int getShortcut(string resourceID)
            {	return 0; //no shortcuts in popup menus
            }

            public override com.renvonix.ui.MenuCommand newCommand(string resourceID)
            {	return this.editor.getCommandMap().getCommand(this.editor, resourceID);
            }

            public BOMPopupCommandAdapter(BOMEditor b, string resourceID)
                : this(b, resourceID, null)
            {
            }

            public BOMPopupCommandAdapter(BOMEditor b, string resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters)
            {	editor = b;
                initialize(resourceID, subAdapters);
            }
        }

        /// <summary>
        /// Ignores the sender and the argument. On any notification it stops the cell edit with
        /// false, refreshes the grid from the context, and notes changes on the editor's alerter.
        /// </summary>
        public class ContextObserver : Observer
        {
            private BOMEditor editor;

            public virtual void update(Observable sender, object argument)
            {
                this.editor.grid.stopEdit(false);
                this.editor.grid.refresh();
                this.editor.alerter.noteChanges();
            }

            public ContextObserver(BOMEditor b)
            {	editor = b;
            }
        }

        /// <summary>
        /// Unregisters itself from the notifying sender first, so a second notification cannot
        /// close the editor again. A null sender skips that step, and the editor is closed either
        /// way.
        /// </summary>
        public class CloseObserver : Observer
        {
            private BOMEditor editor;

            public virtual void update(Observable sender, object argument)
            {
                if (sender != null)
                {	sender.deleteObserver(this);
                }
                this.editor.close();
            }

            public CloseObserver(BOMEditor b)
            {	editor = b;
            }
        }

        /// <summary>
        /// After a save notification it retitles the window from getTitleString, rechecks the
        /// editor plugin, and passes the notification argument on to processSaveNotes.
        /// </summary>
        public class SaveObserver : BOMObserver
        {
            private BOMEditor editor;

            //BOMContext argument ignored here
            public override void updateBOMObserver(BOMContext sender, object argument)
            {
                this.editor.setTitle(this.editor.getTitleString());
                this.editor.checkEditorPlugin();
                this.editor.processSaveNotes(argument);
            }

            /// <summary>
            /// The context is handed to the BOMObserver base constructor, and only the editor is
            /// stored here.
            /// </summary>
            public SaveObserver(BOMEditor b, BOMContext dummy0) : base(dummy0)
            {	editor = b;
            }
        }
    }
}
