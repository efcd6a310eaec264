/*
 * Provides DesignEditor's nested helpers that connect menus, tree routes and design-change
 * notifications back to the editor. Menu adapters read per-resource shortcuts from the user
 * profile and build their commands from the editor's command map. Some adapters also rewrite their
 * menu text from the current selection or from whether the command is available. Route connectors
 * turn a route's argument into showing a page, or into activating, selecting or editing a design
 * item. The rebroadcaster receives each design change, switches the cursor around surface updates,
 * and otherwise walks every observation note to zoom, refresh commands, report inclusions, follow
 * collaborative sketch modes and show at most one error dialog per event.
 */
namespace com.renvonix.design.app {
  using System;
  using System.ComponentModel;
  using System.Resources;
  using System.Security;
  using Microsoft.Win32;
  using vjcor = com.ms.vjsharp.cor;

  public partial class DesignEditor : com.renvonix.design.ui.DesignBrowser, com.renvonix.design.app.IDesignSceneOwner {
    /// <summary>
    /// Returns true as soon as any observation note in a design event has type 7. A non-event
    /// argument, or an event with no such note, gives false. The rebroadcaster checks this first
    /// and shows the wait cursor when it is true.
    /// </summary>
    private bool  hasStartSurfaceUpdateNote(Object argument) {
      if (argument is IDesignEvent) {
        IDesignEvent designEvent = (IDesignEvent)argument;
        com.fenvovio.jgl.Sequence notes = designEvent.getObservations().getAllNotes();
        // The loop has no update clause because nextElement both returns the current note and
        // moves the iterator on.
        for (com.fenvovio.jgl.ForwardIterator i = notes.start(); !i.atEnd(); ) {
          com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote)i.nextElement();
          if (note.type == 7)
            return true;
        } // for end
      } // if
      return false;
    } 
    
    /// <summary>
    /// Same scan as hasStartSurfaceUpdateNote, but it looks for type 8. The rebroadcaster checks it
    /// only after the type-7 check fails, and restores the default cursor when it is true.
    /// </summary>
    private bool  hasStopSurfaceUpdateNote(Object argument) {
      if (argument is IDesignEvent) {
        IDesignEvent designEvent = (IDesignEvent)argument;
        com.fenvovio.jgl.Sequence notes = designEvent.getObservations().getAllNotes();
        for (com.fenvovio.jgl.ForwardIterator i = notes.start(); !i.atEnd(); ) {
          com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote)i.nextElement();
          if (note.type == 8)
            return true;
        } // for end
      } // if
      return false;
    } 
    
    #region data_declaration
    #endregion data_declaration
    
    /// <summary>
    /// Menu adapter whose shortcut comes from the user profile under the current editor plugin's
    /// key prefix, and whose command is looked up in the editor's command map by resource ID.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x22)]
    private class DesignMenuCommandAdapter : com.renvonix.ui.MenuCommandAdapter {
      /// <summary>
      /// Stays 0 when the profile holds no value for this resource. getShortcut returns it whatever
      /// resource ID it is asked about.
      /// </summary>
      private int shortcut = 0;
      
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      #region constructors
      /// <param name="resourceID">The resource identifier to initialize this adapter</param>
      [vjcor.JavaFlags(0)]
      public DesignMenuCommandAdapter(DesignEditor b, String resourceID) : 
              this(b, resourceID, null) {
        // This body runs after the chained three-argument constructor has already stored the
        // editor and called initialize, so it only stores the same editor again.
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
      } 
      
      /// <param name="resourceID">The resource identifier to initialize this adapter</param><param name="subAdapters">An optional collection of initialized adapters to be
      /// inserted as sub-menu commands</param>
      [vjcor.JavaFlags(0)]
      public DesignMenuCommandAdapter(DesignEditor b, String resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters) {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
        // Key example: with prefix "Part." and resourceID "CMD_OPEN", the key is
        // "Part.DEFAULT_SHORTCUTS\CMD_OPEN". The doubled backslash in the literal is a single
        // character.
        System.String profileKey = b.getCurrentEditorPlugin().getProfileKeyPrefix()+"DEFAULT_SHORTCUTS"+"\\"+resourceID;
        java.lang.Integer dbShortcut = ((java.lang.Integer)(b.getUserProfile().getValue(profileKey)));
        if ((dbShortcut!=null)) {
          this.shortcut = dbShortcut.intValue(); 
        }
        // initialize runs last, so the editor and the shortcut are already set if it calls back
        // into getShortcut or newCommand.
        this.initialize(resourceID, subAdapters);
      }
      #endregion constructors
      
      #region methods
      [vjcor.JavaFlags(0x4)]
      public override int getShortcut(String resourceID) {
        return shortcut;
      } 
      
      [vjcor.JavaFlags(0x4)]
      public override com.renvonix.ui.MenuCommand newCommand(String resourceID) {
        // Passes the owning editor along with the resource ID, so the command map can bind the
        // command to this editor.
        return designEditorHidden.getCommandMap().getCommand(designEditorHidden, resourceID);
      } 
      #endregion methods
    } 
    
    /// <summary>
    /// Menu adapter that keeps its item text in step with the current selection. It registers an
    /// observer that fills the placeholder in the menu text with the selected element's name or
    /// with a generic label.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x22)]
    private class SelectionTextMenuAdapter : DesignEditor.DesignMenuCommandAdapter {
      /// <summary>
      /// Observer registered with the editor context in the constructor. It is kept here so the
      /// adapter holds a reference to it.
      /// </summary>
      [vjcor.JavaFlags(0)]
      public com.renvonix.utils.SelectionObserver observer;
      
      /// <summary>
      /// Separate from the base class's private field of the same name. The nested observer reads
      /// this one through its owner.
      /// </summary>
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      #region constructors
      public SelectionTextMenuAdapter(DesignEditor b, String resourceID) : 
              base(b, resourceID, null) {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
        // Captured once, after the base constructor has initialized the item. The observer formats
        // from this original pattern every time, so earlier rewrites of the item text never feed
        // into later ones.
        System.String fieldText = getMenuText();
        observer = new DesignEditor.SelectionTextMenuAdapter.SelectionTextObserver(this, fieldText);
                // From here on, every change to the current selection drives
                // updateSelectionObserver.
                b.getContext().addCurrentSelectionObserver(observer);
      }
      #endregion constructors
      
      /// <summary>
      /// Formats the owner's menu text from the selection, using the pattern captured when the
      /// adapter was built.
      /// </summary>
      [vjcor.InnerAttribute]
      [vjcor.JavaFlags(0x20)]
      public class SelectionTextObserver : com.renvonix.utils.SelectionObserver {
        /// <summary>
        /// Builds a label only while the owner's command exists and is available. With more than
        /// one element selected it uses a localized generic label. Otherwise it uses the text of
        /// the adapter found for the first selected element, or leaves the label empty if no
        /// adapter is found.
        /// </summary>
        public override void  updateSelectionObserver(com.renvonix.utils.Selection selection, Object argument) {
          System.String selectionText = "";
          if (owner.getCommand()!=null && owner.getCommand().isAvailable()) {
            if (selection.countSelectedElements()>1) {
              selectionText = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_SELECTION");
            } else {
              com.renvonix.utils.IAdapter myAdapter = owner.designEditorHidden.getAdapterSelector().findAdapter(selection.getFirstSelectedElement());
              if (myAdapter!=null) {
                selectionText = myAdapter.getText();
              } // if
            } // if
          } // if
          // MessageFormat takes its arguments as an array, so the label is wrapped as argument 0.
          Object[] parms = new Object[1];
          parms[0] = selectionText;
          if (owner.getCommand()!=null && owner.getCommand().isAvailable()) {
            // An available command with an empty label leaves the item text as it already is.
            if (selectionText.Length!=0) {
              java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(this.menuText);
              // A space is inserted before the first '{'. Example: pattern "Edit{0}" with label
              // "Hole 1" becomes "Edit {0}", which formats to "Edit Hole 1".
              stringBuffer.insert(this.menuText.IndexOf('{'), " ");
              owner.getMenuItem().setText(java.text.MessageFormat.format(stringBuffer.ToString(), parms));
            } // if
          } // if
          else {
            // When the command is missing or unavailable, the text is cut at the last '{'.
            // Example: "Edit{0}" becomes "Edit".
            owner.getMenuItem().setText(this.menuText.Substring(0, this.menuText.LastIndexOf('{')));
          } // if
          return ;
        } // updateSelectionObserver
        
        public SelectionTextObserver(SelectionTextMenuAdapter b, String str) {
          this.owner = b;
          if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
          this.menuText = str;
        }
        
        [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SelectionTextMenuAdapter owner;
        
        /// <summary>
        /// The pattern with its '{' placeholder, as read from the adapter when it was constructed.
        /// </summary>
        [vjcor.JavaFlags(0x10)]
        public readonly System.String menuText;
        
        /// <summary>
        /// Calls ObjectImpl.clone on this instance and then returns the shallow copy made by the
        /// base MemberwiseClone.
        /// </summary>
        [vjcor.JavaFlags(0x408005)]
        [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone() {
          com.ms.vjsharp.lang.ObjectImpl.clone(this);
          return base.MemberwiseClone();
        } 
        
        [vjcor.JavaFlags(0x408001)]
        public override System.String ToString() {
          return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        } 
      } 
    } 
    
    /// <summary>
    /// Menu adapter that, at construction, drops a trailing "..." from its item text when its
    /// command exists but is not available.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x22)]
    private class SuppressMenuAdapter : DesignEditor.DesignMenuCommandAdapter {
      /// <summary>
      /// The marker searched for ordinally in the menu text; everything from its first occurrence
      /// onward is removed.
      /// </summary>
      [vjcor.JavaFlags(0)]
      public System.String ELLIPSES = "...";
      
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      #region constructors
      public SuppressMenuAdapter(DesignEditor b, String resourceID) : 
              base(b, resourceID, null) {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
        System.String oldMenuText = getMenuText();
        // Checked only once, here. Example: an unavailable command's "Options..." becomes
        // "Options". Text without "..." is left unchanged, and a command that becomes available
        // later keeps the shortened text.
        if (getCommand()!=null && !getCommand().isAvailable()) {
          System.String disabledMenuText = oldMenuText;
          if (disabledMenuText.IndexOf(this.ELLIPSES, StringComparison.Ordinal)!=-1) {
            getMenuItem().setText(disabledMenuText.Substring(0, disabledMenuText.IndexOf(this.ELLIPSES, StringComparison.Ordinal)));
          }
        }
      }
      #endregion constructors
    } 
    
    /// <summary>
    /// Popup-menu adapter. Its text comes from getContextText, its shortcut is always 0, and its
    /// commands come from the editor's command map.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x22)]
    private class DesignPopupCommandAdapter : com.renvonix.ui.MenuCommandAdapter {
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      #region constructors
      [vjcor.JavaFlags(0)]
      public DesignPopupCommandAdapter(DesignEditor b, String resourceID) : 
              this(b, resourceID, null) {
        // As in DesignMenuCommandAdapter, this runs after the chained constructor and stores the
        // same editor again.
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
      }
      
      [vjcor.JavaFlags(0)]
      public DesignPopupCommandAdapter(DesignEditor b, String resourceID, com.renvonix.ui.MenuCommandAdapter[] subAdapters) {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
        this.initialize(resourceID, subAdapters);
      }
      #endregion constructors
      
      #region methods
      /// <summary>
      /// Popup entries show the context text instead of the regular menu text.
      /// </summary>
      public override System.String getMenuText() {
        return getContextText();
      } 
      
      [vjcor.JavaFlags(0x4)]
      public override int getShortcut(String resourceID) {
        return 0;
      } 
      
      [vjcor.JavaFlags(0x4)]
      public override com.renvonix.ui.MenuCommand newCommand(String resourceID) {
        return designEditorHidden.getCommandMap().getCommand(designEditorHidden, resourceID);
      } 
      #endregion methods
    } 
    
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x22)]
    [vjcor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
    private class OperationConnector : com.renvonix.utils.IRouteConnector {
      /// <summary>
      /// Route connector that, when the argument is TRUE, makes an operation current on a mediator
      /// and opens a page. A listener is also started first when a listener class is given.
      /// </summary>
      [vjcor.JavaFlags(0)]
      public com.renvonix.design.client.OperationMediator mediator;
      /// <summary>
      /// Must be a StandardPage type with a public constructor that takes a DesignEditor; it is
      /// built reflectively on each execute.
      /// </summary>
      [vjcor.JavaFlags(0)]
      public java.lang.Class pageClass;
      /// <summary>
      /// Optional. When it is set, it must have a public constructor that takes a
      /// DesignSceneViewer.
      /// </summary>
      [vjcor.JavaFlags(0)]
      public java.lang.Class listenerClass;
      
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      #region constructors
      [vjcor.JavaFlags(0)]
      public OperationConnector(DesignEditor b, com.renvonix.design.client.OperationMediator mediator, java.lang.Class pageClass, java.lang.Class listenerClass) {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
        this.mediator = mediator;
        this.pageClass = pageClass;
        this.listenerClass = listenerClass;
      }
      #endregion constructors
      #region methods
      /// <summary>
      /// On TRUE, puts the operation on its mediator, starts the listener class (if any) on the
      /// active viewer and shows the page class for the editor.
      /// </summary>
      public virtual void execute(object instance, object argument) {
        // Any argument other than Boolean.TRUE, including false or null, does nothing.
        if (java.lang.Boolean.TRUE.Equals(argument)) {
          mediator.setCurrentOperation((com.renvonix.design.IDesignOperation)instance);
          if (listenerClass != null) {
            // The new listener is not kept here; building it with the active viewer is the whole
            // step. This happens before the page is created and shown.
            listenerClass.getConstructor(new java.lang.Class[] { java.lang.Class.FromType(typeof(com.renvonix.design.ui.DesignSceneViewer)) }).newInstance(new object[] { designEditorHidden.activeViewer });
          }
          ((com.renvonix.ui.StandardPage)pageClass.getConstructor(new java.lang.Class[] { java.lang.Class.FromType(typeof(DesignEditor)) }).newInstance(new object[] { designEditorHidden })).showPage();
        }
      }
      
      [vjcor.JavaFlags(0x408005)]
      [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      } 
      
      [vjcor.JavaFlags(0x408001)]
      public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      } 
      #endregion methods
    } 
    
    /// <summary>
    /// Runner that builds a DesignEditor for a shell from stored context, save and edit flags.
    /// </summary>
    [vjcor.JavaFlags(0x2a)]
    private class DesignEditorRunner : com.renvonix.ui.StandardBrowserRunner {
      private com.renvonix.design.client.DesignContext context;
      private bool tryToSaveOnExit;
      private bool canEdit;
      private com.renvonix.admin.PublishingPolicy policy;
      
      #region constructors
      public DesignEditorRunner(com.renvonix.app.ClientShell shell, com.renvonix.design.client.DesignContext context, bool tryToSaveOnExit, bool canEdit, com.renvonix.admin.PublishingPolicy policy) : 
              base(shell) {
        this.context = context;
        this.tryToSaveOnExit = tryToSaveOnExit;
        this.canEdit = canEdit;
        this.policy = policy;
      }
      #endregion constructors
      
      #region methods
      public override com.renvonix.ui.StandardBrowser createBrowser() {
        // A new editor is built on each call, with a null second argument and creation properties
        // built from 160.
        com.renvonix.ui.StandardBrowser.CreationProperties creationProperties = new com.renvonix.ui.StandardBrowser.CreationProperties(160);
        com.renvonix.ui.StandardBrowser designEditorLocal = new DesignEditor(context, null, tryToSaveOnExit, canEdit, creationProperties);
        return designEditorLocal;
      } 
      
      public override void  postCreateBrowser(com.renvonix.ui.StandardBrowser browser) {
        // The base post-creation step runs first, and only after it does the context report its
        // changes, so the new browser can observe them.
        base.postCreateBrowser(browser);
                context.noteChanges();
        return ;
      } 
      #endregion methods
    } 
    
    /// <summary>
    /// Rebroadcaster that handles each design-context change for the editor before, during and
    /// after passing it to the base viewer rebroadcaster.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x20)]
    public class DesignObserverRebroadcaster : com.renvonix.design.ui.DesignBrowser.ViewerRebroadcaster {
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      public override void  updateDesignObserver(com.renvonix.design.client.DesignContext sender, Object argument) {
        {
          // Surface-update notes are handled on their own: the cursor is switched and the method
          // returns without rebroadcasting or checking other notes. When both checks would pass,
          // the type-7 check wins because it runs first.
          if (designEditorHidden.hasStartSurfaceUpdateNote(argument)) {
            designEditorHidden.setCursor(com.ms.wfc.ui.Cursor.WAIT);
            return ;
          }
          else if (designEditorHidden.hasStopSurfaceUpdateNote(argument)) {
            designEditorHidden.setCursor(com.ms.wfc.ui.Cursor.DEFAULT);
            return ;
          }
          else {
            // The plugin check, base rebroadcast, title update and save-note processing run for
            // every other argument, event or not. Only the note walk below needs an IDesignEvent.
            designEditorHidden.checkEditorPlugin();
            base.updateDesignObserver(sender, argument);
            designEditorHidden.setTitle(designEditorHidden.getTitleString());
            designEditorHidden.processSaveNotes(argument);
            if (argument is IDesignEvent) {
              GeneralOptionsMediator options = new GeneralOptionsMediator();
              // Error dialogs need the alert-on-errors option, and when collaborating, the caller
              // must hold the baton. Flatten errors and the three matched messages below are
              // handled without this flag.
              bool showErrorsDialog = options.getAlertOnErrors() && (!sender.isCollaborating() || sender.isBatonHolder());
              int inclusionCount = 0;
              IDesignEvent designEvent = (IDesignEvent)argument;
              com.fenvovio.jgl.Sequence notes = designEvent.getObservations().getAllNotes();
              // Ensures only the first error-free insert-surface note zooms, marks the design
              // loaded and refreshes commands.
              bool firstInsert = false;
              // Every dialog below checks and sets this flag, so one event shows at most one
              // properties page or message box.
              bool dialogShown = false;
              
              for (com.fenvovio.jgl.ForwardIterator i = notes.start(); !i.atEnd(); ) {
                com.renvonix.utils.ObservationNote note = (com.renvonix.utils.ObservationNote)i.nextElement();
                Object target = note.getObject();
                Object adjective = note.adjective;
                if (target is IDesignState) {
                  IDesignState designState = (IDesignState)target;
                  // Type 0 note on a design state whose operation inserts a surface and has no
                  // errors.
                  if (note.type==0 && designState.getOperation() is IInsertSurfaceOperation && !designState.hasErrors() && !firstInsert) {
                    designEditorHidden.getActiveSceneViewer().zoomToFit();
                    firstInsert = true;
                    designEditorHidden.setHasDesignLoaded();
                    designEditorHidden.refreshCommandMap();
                  } // if
                } // if
                // Only the first matching branch of this chain runs for a note. An inclusion is
                // counted and reported only for a type-0 note that matched neither type-3 case.
                if (note.type==3 && IDesignSession.CHANGECURRENTASSEMBLYEXPLODEDVIEW.Equals(adjective)) {
                  designEditorHidden.setAssemblyExplodedViewMode();
                } // if
                else if (note.type==3 && target is IDesignConfiguration) {
                  designEditorHidden.updateCommandMap(sender);
                } // if
                else if (note.type==0 && target is IDesignInclusion) {
                  inclusionCount++;
                  designEditorHidden.displayInclusionImportFileReport((IDesignInclusion)target);
                } // if
                // For collaborators without the baton, sketch-mode notes mirror the baton holder's
                // mode: begin creates a sketch listener, and end restores the viewer's default
                // listener.
                if (IDesignSession.BEGINSKETCHMODE.Equals(adjective) && sender.isCollaborating() && !sender.isBatonHolder()) {
                  IDesignSketchSession sketchSession = getContext().getCurrentSession().getCurrentSketchSession();
                  designEditorHidden.createSketchListener(false);
                }
                else if (IDesignSession.ENDSKETCHMODE.Equals(adjective) && sender.isCollaborating() && (!sender.isBatonHolder() || designEditorHidden.isInSketchMode())) {
                  designEditorHidden.getViewer().activateDefaultListener();
                  // Rebroadcasts the whole event again to the base, once for each matching
                  // end-sketch note.
                  base.updateDesignObserver(sender, argument);
                }
                else if (IDesignSession.BEGINSKETCHXYZMODE.Equals(adjective) && sender.isCollaborating() && !sender.isBatonHolder()) {
                  com.renvonix.design.sketchXYZ.ISketchXYZSession sketchXYZSession = getContext().getCurrentSession().getCurrentSketchXYZSession();
                  designEditorHidden.createSketchXYZListener(false);
                }
                else if (IDesignSession.ENDSKETCHXYZMODE.Equals(adjective) && sender.isCollaborating() && (!sender.isBatonHolder() || designEditorHidden.isInSketchXYZMode())) {
                  designEditorHidden.getViewer().activateDefaultListener();
                  base.updateDesignObserver(sender, argument);
                } // if
                // Error handling for type 0 and 1 notes. A target counts as the user's own when
                // its owner is the workspace that owns the current design.
                if ((note.type==0 || note.type==1)) {
                  IDesignWorkspace myWorkspace = getContext().getCurrentDesign().getDesign().getOwner();
                  bool myProperty = false;
                  if (target is IDesignState) {
                    IDesignState design = (IDesignState)target;
                    if (myWorkspace == design.getOwner()) {
                      myProperty = true;
                    }
                    if (design.isApplied()) {
                      if (design.hasErrors()) {
                        com.fenvovio.jgl.Sequence errorList = design.getErrors();
                        System.String errorMsg = null;
                        // errorMsg stays null when the first condition fails, and a null message
                        // matches none of the comparisons below.
                        if (errorList.maxSize()>0) {
                          errorMsg = ((com.renvonix.utils.ErrorState)errorList.at(0)).getMessage();
                        } // if
                        // Flatten errors bypass showErrorsDialog. For a non-collaborator or the
                        // baton holder, the first one opens the properties page with the extra
                        // true flag, and every such note unflattens the root session.
                        if (design.getOperation() is com.renvonix.design.SM.IFlattenOperation) {
                          if (!sender.isCollaborating() || (sender.isCollaborating() && sender.isBatonHolder())) {
                            if (!dialogShown) {
                              dialogShown = true;
                              new PropertiesPage(designEditorHidden, (com.renvonix.ui.IPropertyAdapter)designEditorHidden.getAdapterSelector().getAdapter(design), true).showPage();
                            } // if
                            getContext().getRootSession().unFlatten();
                          } // if
                        }
                        else if (System.String.CompareOrdinal(errorMsg, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_SMFLNG_PB_UNABLE_TO")) == 0 || System.String.CompareOrdinal(errorMsg, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_SMUNBEND_PB_UNABLE_TO")) == 0 || System.String.CompareOrdinal(errorMsg, com.renvonix.executive.locale.LString.getLocalizedString("SERVER_SMREBEND_PB_UNABLE_TO")) == 0) {
                          // Reached when the first error equals one of three localized server
                          // messages. The first such note shows a message box with a fixed title.
                          if (!dialogShown) {
                            dialogShown = true;
                            com.renvonix.ui.FlatMessageBox.show(errorMsg, "Self-Intersecting face found");
                          } // if
                        } 
                        else if (showErrorsDialog) {
                          // Other errors on an applied design open its properties page only if it
                          // belongs to the user's workspace and no dialog has been shown yet.
                          if (myProperty && !dialogShown) {
                            dialogShown = true;
                            new PropertiesPage(designEditorHidden, (com.renvonix.ui.IPropertyAdapter)designEditorHidden.getAdapterSelector().getAdapter(design)).showPage();
                          } // if
                        } // if
                      } // if
                    } // if
                  } 
                  else if (showErrorsDialog && target is IMating) {
                    // Mates are reached only when showErrorsDialog is true. A mate that belongs to
                    // the user's workspace and has errors opens its properties page, unless its
                    // operation is an associate-mate operation.
                    IMating mate = (IMating)target;
                    if (myWorkspace == mate.getOwner()) {
                      myProperty = true;
                    }
                    if (mate.hasErrors()) {
                      if (myProperty && !(mate.getOperation() is IAssociateMateOperation) && !dialogShown) {
                        new PropertiesPage(designEditorHidden, (com.renvonix.ui.IPropertyAdapter)designEditorHidden.getAdapterSelector().getAdapter(mate)).showPage();
                        dialogShown = true;
                      } // if
                    } // if
                  } // else if
                } // if
                // After the context of edit changes, the feature tree follows it. With a
                // sub-inclusion owner, that node is expanded and shown; without one, the tree root
                // is selected.
                if (note.type == 1 && target is com.fenvovio.jgl.Sequence && IDesignSession.CHANGECONTEXTOFEDIT.Equals(adjective)) {
                  com.renvonix.design.client.DesignInstance currentDesign = getContext().getCurrentDesign();
                  com.renvonix.design.client.InclusionInstance subInstanceLocal = currentDesign.getOwner();
                  if (subInstanceLocal != null) {
                    com.renvonix.utils.IAdapter currAdapter = designEditorHidden.getAdapterSelector().getAdapter(subInstanceLocal);
                    if (currAdapter != null && currAdapter is com.renvonix.ui.ITreeAdapter) {
                      ((com.renvonix.ui.ITreeAdapter)currAdapter).setExpanded(true);
                    }
                    designEditorHidden.getFeatureViewer().getTree().updateAdaptedRoot();
                    designEditorHidden.getFeatureViewer().locateAndShowThisDesign(subInstanceLocal);
                    // Turned off after the design has been located in the tree.
                    getContext().setSearchForDesign(false);
                  }
                  else {
                    com.renvonix.ui.AdaptedTreeNode rootNode = designEditorHidden.getFeatureViewer().getTree().getAdaptedRoot();
                    designEditorHidden.getFeatureViewer().getTree().setSelectedNode(rootNode);
                    rootNode.ensureVisible();
                  } // if
                } // if
                // Type 1 note that marks editing of a boolean assembly; the editor switches to
                // that mode for the holder.
                if (note.type == 1 && target is IDesignBooleanInfoHolder  && IDesignSession.EDITDESIGNBOOLEANASSEMBLY.Equals(adjective)) {
                  designEditorHidden.updateDesignBooleanAssemblyMode((IDesignBooleanInfoHolder)target);
                }
                // A light load still marks the design as loaded, and editing is enabled only as
                // far as the context allows.
                if (note.type == 6 && adjective.Equals(IDesignSession.LIGHTLOAD)) {
                  designEditorHidden.setHasDesignLoaded();
                  designEditorHidden.setCanEdit(getContext().canEdit());
                }
              } // for end
              // Zoom is deferred until every sub-inclusion of the root assembly has arrived in one
              // event. Example: a root assembly with 3 sub-inclusions and 3 inclusion notes sets
              // the flag; 2 notes do not.
              if (inclusionCount>0) {
                com.renvonix.design.client.DesignContext context = getContext();
                com.renvonix.design.client.DesignInstance currentDesign = context.getCurrentDesign();
                if (currentDesign is com.renvonix.design.client.AssemblyInstance && currentDesign.isRoot()) {
                  if (inclusionCount == ((com.renvonix.design.client.AssemblyInstance)currentDesign).countSubInclusions()) {
                    designEditorHidden.pendingZoomToFit = true;
                  }
                } // if
              } // if
              // The flag is an editor field, so a value set elsewhere before this event is also
              // consumed here. It is cleared after one zoom.
              if (designEditorHidden.pendingZoomToFit) {
                designEditorHidden.getActiveSceneViewer().zoomToFit();
                designEditorHidden.pendingZoomToFit = false;
              }
            } // if
            return ;
          } // if hasStopSurfaceUpdateNote
        } 
        // updateDesignObserver
      } 
      
      /// <summary>
      /// Stores the editor after the base constructor has received it along with the context.
      /// </summary>
      public DesignObserverRebroadcaster(DesignEditor b, com.renvonix.design.client.DesignContext context) : base(b, context) {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
      }
    } 
    
    /// <summary>
    /// Canvas function that turns arrows on or off in the scene builder a viewer keeps for the
    /// given canvas.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x20)]
    public class ShowArrowsCanvasFunction : com.renvonix.ui.directX.GeometryCanvasFunction {
      public override void  executeCanvas(com.renvonix.ui.directX.GeometryCanvas canvas) {
        {
          com.renvonix.design.ui.DesignSceneBuilder sceneBuilder = this.designSceneViewer.getDesignSceneBuilderForCanvas(canvas);
          sceneBuilder.showArrows(this.showArrowsOn);
          // Invalidating the canvas makes it redraw with the new arrow setting.
          canvas.invalidate();
          return ;
        } 
        // executeCanvas
      } 
      
      public ShowArrowsCanvasFunction(DesignEditor b, com.renvonix.design.ui.DesignSceneViewer c, bool e)  {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
        this.designSceneViewer = c;
        this.showArrowsOn = e;
      }
      
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      [vjcor.JavaFlags(0x10)]
      public readonly bool showArrowsOn;
      
      [vjcor.JavaFlags(0x10)]
      public readonly com.renvonix.design.ui.DesignSceneViewer designSceneViewer;
    } 
    
    /// <summary>
    /// Property adapter that presents a sequence of missing configuration names under a localized
    /// title. It has no source object and no errors.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x20)]
    [vjcor.JavaInterfaces("1;com/renvonix/ui/IPropertyAdapter;")]
    public class MissingConfigsPropertyAdapter : com.renvonix.ui.IPropertyAdapter {
      #region methods
      public virtual Object getSource() {
        return null;
      } 
      
      public virtual System.String getText() {
        return this.titleString;
      } 
      
      public virtual com.renvonix.utils.ErrorState[] getErrors() {
        return null;
      } 
      
      /// <summary>
      /// Copies each element of the sequence, cast to a string, into an array of the same size in
      /// iteration order. An empty sequence gives an empty array.
      /// </summary>
      public virtual System.String[] getProperties() {
        System.String[] properties = null;
        {
          System.String[] keys = new System.String[(this.missingConfigs.size())];
          int index = 0;
          for (com.fenvovio.jgl.ForwardIterator iter = this.missingConfigs.start(); iter.hasMoreElements(); ) {
            System.String key = (System.String)iter.get();
            keys[index] = key;
            index++;
            // Here the iterator is read with get and moved with advance, so the loop clause does
            // not advance it.
            iter.advance();
          } // for end
          properties = keys;
          return properties;
        } 
        // getProperties
      } 
      
      public MissingConfigsPropertyAdapter(DesignEditor b, com.fenvovio.jgl.Sequence c)  {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
        this.missingConfigs = c;
        // The title is read once, at construction; getText returns this stored value.
        this.titleString = com.renvonix.executive.locale.LString.getLocalizedString("DLG_MISSING_CONFIGS_MSG");
      }
      
      [vjcor.JavaFlags(0x408005)]
      [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      } 
      
      [vjcor.JavaFlags(0x408001)]
      public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      } 
      #endregion methods
      #region data_declaration_2
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      [vjcor.JavaFlags(0x10)]
      public readonly com.fenvovio.jgl.Sequence missingConfigs;
      
      private System.String titleString;
      #endregion data_declaration_2
    } 
    
    /// <summary>
    /// Route connector for part configurations. When the argument is TRUE it opens the
    /// configuration's page; when it is false it activates the configuration.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x20)]
    [vjcor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
    public class PartConfigurationConnector : com.renvonix.utils.IRouteConnector {
      public virtual void  execute(Object instance, Object argument) {
        {
          // Does nothing while the context is flattened.
          if (designEditorHidden.getContext().isFlattened()) {
            return ;
          } // if
          com.renvonix.design.client.DesignPartConfigurationInstance subInstance = (com.renvonix.design.client.DesignPartConfigurationInstance)instance;
          IDesignPartConfiguration partConfig = subInstance.getPartConfiguration();
          // The argument must be a java.lang.Boolean, because it is cast before being read.
          if (((java.lang.Boolean)argument).booleanValue()) {
            new DesignPartConfigurationPage(designEditorHidden, partConfig).showPage();
          }
          else {
            designEditorHidden.activateConfiguration(subInstance, partConfig);
          } // if
          return ;
        } 
        // execute
      } 
      
      public PartConfigurationConnector(DesignEditor b)  {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
      }
      
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      [vjcor.JavaFlags(0x408005)]
      [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      } 
      
      [vjcor.JavaFlags(0x408001)]
      public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      } 
    } 
    
    /// <summary>
    /// Route connector for assembly configurations. It follows the same rules as
    /// PartConfigurationConnector: ignored while flattened, page on TRUE, activation on false.
    /// </summary>
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x20)]
    [vjcor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
    public class AssemblyConfigurationConnector : com.renvonix.utils.IRouteConnector {
      public virtual void  execute(Object instance, Object argument) {
        {
          if (designEditorHidden.getContext().isFlattened()) {
            return ;
          } // if
          com.renvonix.design.client.DesignAssemblyConfigurationInstance subInstance = (com.renvonix.design.client.DesignAssemblyConfigurationInstance)instance;
          IDesignAssemblyConfiguration assemblyConfig = subInstance.getAssemblyConfiguration();
          if (((java.lang.Boolean)argument).booleanValue()) {
            new DesignAssemblyConfigurationPage(designEditorHidden, assemblyConfig).showPage();
          }
          else {
            designEditorHidden.activateConfiguration(subInstance, assemblyConfig);
          } // if
          return ;
        } 
        // execute
      } 
      
      public AssemblyConfigurationConnector(DesignEditor b)  {
        this.designEditorHidden = b;
        if (b==null) { com.ms.vjsharp.lang.ObjectImpl.getClass(b); }
      }
      
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      
      [vjcor.JavaFlags(0x408005)]
      [vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      public virtual Object MemberwiseClone() {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      } 
      
      [vjcor.JavaFlags(0x408001)]
      public override System.String ToString() {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      } 
    } 
    
    [vjcor.InnerAttribute]
    [vjcor.JavaFlags(0x20)]
    [vjcor.JavaInterfaces("1;com/renvonix/utils/IRouteConnector;")]
    public partial class DesignConnector : com.renvonix.utils.IRouteConnector {
      #region data_declaration_3
      /// <summary>
      /// Editor whose context changes when the connector fires.
      /// </summary>
      [vjcor.JavaFlags(0x8002)][System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      private DesignEditor designEditorHidden;
      #endregion data_declaration_3
      
      /// <summary>
      /// On TRUE, makes the design instance the design edited in place.
      /// </summary>
      public virtual void execute(object instance, object argument) {
        // Any argument other than Boolean.TRUE does nothing. The instance must be a DesignInstance
        // for the cast.
        if (java.lang.Boolean.TRUE.Equals(argument)) {
          designEditorHidden.getContext().changeCurrentContextOfEdit((com.renvonix.design.client.DesignInstance)instance, true);
        }
      }
    } 
  } 
} 
