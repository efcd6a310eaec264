/*
 * Builds two export flows for a design editor. ExportCatalogFeaturePage lists the design states
 * the catalog-feature mediator will export, and on OK builds an exported session, asks where to
 * save it through one of several save dialogs, and commits it through a SaveWorkspaceMediator.
 * ExportFileCommand asks for a file and format in a system save dialog, checks that the geometry
 * suits the format and that the file can be written, then writes through ExportFileMediator or
 * takes a view snapshot. The save-dialog pages are created lazily and cached in fields that
 * saveFeatures clears afterwards.
 */
namespace com.renvonix.design.app {

/// <summary>
/// Page shown inside a standard dialog through its FeaturePageHelper; the helper's OK handler
/// drives saveFeatures.
/// </summary>
public class ExportCatalogFeaturePage : com.renvonix.ui.StandardPage
{
  private com.renvonix.design.client.ExportCatalogFeatureMediator mediator;
  /// <summary>
  /// Built afresh by each saveFeatures call and read by every lazy page getter, so those getters
  /// are only valid while a save is in progress.
  /// </summary>
  private com.renvonix.engineering.client.SaveWorkspaceMediator saveWorkspaceMediator;
  private com.renvonix.ui.PageHelper helper;
  private DesignEditor owner;
  private com.renvonix.engineering.IEngineeringSession session;
  /// <summary>
  /// These dialog and page fields are caches filled on first use by the get* methods; saveFeatures
  /// nulls most of them so the next save binds new pages to its new mediator.
  /// </summary>
  public com.renvonix.ui.StandardDialog saveDialog;
  public com.renvonix.repository.app.SaveAsFilePropertiesPage saveAsFilePropertiesPage;
  public com.renvonix.repository.app.SaveAsFilePage saveAsFilePage;
  public com.renvonix.engineering.app.SaveAsTreePage saveAsTreePage;
  public com.renvonix.repository.app.SaveAsPage saveAsPage;
  public com.renvonix.repository.app.SaveAsPropertiesPage saveAsPropertiesPage;
  public com.renvonix.engineering.app.SaveFilePage savePg;
  public com.ms.wfc.core.Container components = new com.ms.wfc.core.Container();
  public com.renvonix.ui.FlatGroupBox featuresGroupBox = new com.renvonix.ui.FlatGroupBox();
  public com.renvonix.ui.IconListBox featuresListBox = new com.renvonix.ui.IconListBox();
  /// <summary>
  /// The owner must be stored before initMediator, which reads the mediator from the owner's
  /// context; initUIScheme needs featuresListBox, which exists from field initialisation.
  /// </summary>
  public ExportCatalogFeaturePage(DesignEditor owner) {
    setLocalizationMode(2);
    this.owner = owner;
    initForm();
    initUIScheme();
    initMediator();
    setLayout(0);
  }
  private void initMediator() {
    mediator = owner.getContext().getExportCatalogFeatureMediator();
    mediator.setBaseCatalogFeatureName(com.renvonix.executive.locale.LString.getLocalizedString("DLG_EXPORT_CATFEAT_BASE_FEATURE"));
    // The page is passed both as the page the helper calls back into and as the control it shows.
    helper = new FeaturePageHelper(this, this, mediator);
  }
  /// <summary>
  /// Builds an exported session named by the shell's next catalog-feature part name, wires an
  /// export mediator into a new save mediator, shows the save dialog and commits when it returns 1.
  /// It returns the initial value 2 in every path shown; any exception is reported rather than
  /// thrown.
  /// </summary>
  private int saveFeatures() {
    int result = 2;
    com.renvonix.ui.StandardBrowser browser = owner.getStandardBrowser();
    com.ms.wfc.ui.Cursor oldCursor = browser.getCursor();
    try {
      string partName = ((com.renvonix.app.ClientShell)owner.getCommandShell()).getNextNewCatalogFeaturePartName();
      IDesignSession exportedSession = mediator.getExportedSession(partName);
      com.renvonix.repository.RepositoryVersionReference version = exportedSession.getCurrentVersion();
      com.renvonix.engineering.client.ExportFileMediator exportMediator = new com.renvonix.engineering.client.ExportFileMediator(exportedSession);
      saveWorkspaceMediator = new com.renvonix.engineering.client.SaveWorkspaceMediator(exportedSession, version, true, false, 0);
      saveWorkspaceMediator.setExportFileMediator(exportMediator);
      // The choice of dialog depends on the mediator's current save target; see showSaveDialog.
      if (showSaveDialog() == 1) {
        bool saved = false;
        browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
        try {
          com.renvonix.engineering.client.EngineeringContext context = owner.getEngineeringContext();
          session = context.getEngineeringSession();
          // Observation is stopped in the finally block so it ends even when commit throws.
          session.startObserving();
          // savePreProcess returns true, so commit runs whenever the dialog returned 1.
          saved = savePreProcess();
          if (saved) {
            saveWorkspaceMediator.commit();
          }
        } finally {
          session.stopObserving();
        }
        // The mediator records a failure on the root session instead of throwing, so success is
        // read back here before the saved data is used.
        bool failed = saveWorkspaceMediator.wasExceptionSavingRootSession();
        if (!failed && saved) {
          com.renvonix.engineering.client.SaveWorkspaceData saveData = saveWorkspaceMediator.getSaveData(exportedSession);
          // Only plain file references are unlocked after the save; vault references are left as
          // they are.
          if (saveData.isFileReference() && !saveData.isVaultReference()) {
            string folder = saveData.getFolderReference();
            string name = saveData.getName();
            int itemType = saveData.getItemType();
            com.renvonix.repository.IRepository repository = saveData.getRepository();
            // Looks the saved item up again by folder, name and item type to get a reference that
            // can be checked for a lock.
            com.renvonix.repository.RepositoryReference item = repository.doesItemExist(com.renvonix.client.ClientContext.getSingleton().getUserContext(), folder, name, itemType);
            if (com.renvonix.repository.client.FileRepositoryHelper.getSingleton().isLockedNow(item)) {
              com.renvonix.repository.client.FileRepositoryHelper.getSingleton().unlockItem(item, false);
            }
          }
        } else {
          string message = saveWorkspaceMediator.getExceptionMessage();
          // With no exception text from the mediator, a generic localized error text is put into
          // the failure message.
          if (message == null) {
            message = com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_UNKNOWN_ERROR");
          }
          string failureMessage = com.renvonix.executive.locale.LString.getLocalizedString("MSG_ERROR_FAILED_SAVING", message);
          com.renvonix.ui.FlatMessageBox.show(failureMessage, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_ERROR"), 16);
        }
      }
    } catch (System.Exception ex) {
      com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex));
    } finally {
      if (saveDialog != null) {
        saveDialog.dispose();
        saveDialog = null;
      }
      if (savePg != null) {
        savePg.dispose();
        savePg = null;
      }
      com.ms.wfc.ui.Form ownerForm = new com.ms.wfc.ui.Form();
      ownerForm.setOwner(owner);
      ownerForm.dispose();
      ownerForm = null;
      // Clearing these makes the lazy getters build new pages for the next save; without it they
      // would keep the previous SaveWorkspaceMediator.
      saveAsPropertiesPage = null;
      saveAsPage = null;
      saveAsFilePage = null;
      saveAsTreePage = null;
      saveWorkspaceMediator = null;
      // The cursor is restored only when one was read at the start.
      if (oldCursor != null) {
        browser.setCursor(oldCursor);
      }
    }
    return result;
  }
  /// <summary>
  /// Creates the repository save dialog once and reuses it; it initialises the mediator before the
  /// dialog is built around the tree page.
  /// </summary>
  private com.renvonix.ui.StandardDialog getSaveDialog() {
    if (saveDialog == null) {
      com.renvonix.ui.StandardPage page = getSaveAsTreePage();
      saveWorkspaceMediator.init();
      saveDialog = new com.renvonix.ui.StandardDialog(owner, page, (com.renvonix.ui.IDialogObserver)page);
      saveDialog.setOKButtonText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_SAVE"));
      saveDialog.setBorderStyle(6);
    }
    return saveDialog;
  }
  /// <summary>
  /// The tree page combines the repository page and the file page, so both of those are created
  /// here on first use.
  /// </summary>
  private com.renvonix.engineering.app.SaveAsTreePage getSaveAsTreePage() {
    if (saveAsTreePage == null) {
      saveAsTreePage = new com.renvonix.engineering.app.SaveAsTreePage(getSaveAsPage(), getSaveAsFilePage(), saveWorkspaceMediator);
    }
    return saveAsTreePage;
  }
  /// <summary>
  /// Builds the repository save page with filters set by the design kind: a sheet metal part gets
  /// subtype mask 24, any other part 8. When the folder viewer has roots, the first root's folder
  /// becomes the mediator's default folder.
  /// </summary>
  public virtual com.renvonix.repository.app.SaveAsPage getSaveAsPage() {
    if (saveAsPage == null) {
      saveAsPage = new com.renvonix.repository.app.SaveAsPage(getSaveAsPropertiesPage());
      saveAsPage.setFilterMask(2);
      // Casts the current design to IDesignPart, so this page assumes a part is loaded.
      IDesignPart part = (IDesignPart)owner.getCurrentDesign().getDesign();
      saveAsPage.setSubtypeFilterMask(!part.isSheetMetalPart() ? 8 : 24);
      com.renvonix.repository.ui.RepositoryFolderViewer viewer = saveAsPage.getRepositoryFolderViewer();
      com.renvonix.repository.ui.GenericTreeNode[] rootNodes = viewer.getRootNodes();
      if (rootNodes.Length > 0) {
        com.renvonix.repository.FolderThumbnail folder = (com.renvonix.repository.FolderThumbnail)rootNodes[0].getObject();
        saveWorkspaceMediator.setFolderDefaults(folder.getReference());
      }
      viewer.setSaveWorkspaceMediator(saveWorkspaceMediator);
      saveAsPage.getPropertiesPage().setSaveWorkspaceDataMediator(saveWorkspaceMediator);
    }
    return saveAsPage;
  }
  /// <summary>
  /// The repository target uses the tree-page dialog; every other target goes through
  /// saveFileDialog.
  /// </summary>
  public virtual int showSaveDialog() {
    int result;
    if (saveWorkspaceMediator.getCurrentSaveTarget() == com.renvonix.engineering.client.SaveWorkspaceMediator.SAVE_TARGET_AD_REPOSITORY) {
      result = getSaveDialog().showDialog();
    } else {
      result = saveFileDialog();
    }
    return result;
  }
  /// <summary>
  /// Chooses between the system save dialog and the SaveFilePage grid. The system dialog is used
  /// only when the mediator has no sub-sessions and the Windows target applies, either as the
  /// current target for a plain save or as the default target for save-as.
  /// </summary>
  private int saveFileDialog() {
    int result = 2;
    saveWorkspaceMediator.init();
    if (saveWorkspaceMediator.getSubSessions().size() == 0) {
      if (saveWorkspaceMediator.getCurrentSaveTarget() == com.renvonix.engineering.client.SaveWorkspaceMediator.SAVE_TARGET_WINDOWS && !saveWorkspaceMediator.isSaveAs() || saveWorkspaceMediator.isSaveAs() && saveWorkspaceMediator.getDefaultSaveTarget() == com.renvonix.engineering.client.SaveWorkspaceMediator.SAVE_TARGET_WINDOWS) {
        return getStandardSaveDialog();
      }
    }
    savePg = new com.renvonix.engineering.app.SaveFilePage(saveWorkspaceMediator);
    // Saving into a vault with no default vault name shows a message and gives up with 2; an
    // unavailable vault gives up with 2 without a message.
    if (string.IsNullOrEmpty(savePg.getDefaultvaultname()) && savePg.isSaveInVault()) {
      System.Windows.Forms.MessageBox.Show(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VAULT_NOT_FOUND"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_VAULT_NOT_FOUND_TITLE"));
      savePg.dispose();
      savePg = null;
      result = 2;
    } else if (!com.renvonix.repository.VaultManager.getSingleton().isVaultAvailable(savePg.getDefaultvaultname()) && savePg.isSaveInVault()) {
      savePg.dispose();
      savePg = null;
      result = 2;
      this.bringToFront();
    } else {
      this.bringToFront();
      // The grid is filled before the page is shown modally, and the DialogResult is returned as
      // an int.
      savePg.fillGridStructure();
      result = (int)savePg.ShowDialog();
    }
    return result;
  }
  /// <summary>
  /// Shows the system save dialog filtered to the extension of the current item type. On OK it
  /// stores the chosen name and folder in the current save data and returns 1; on cancel or
  /// exception it returns 2.
  /// </summary>
  private int getStandardSaveDialog() {
    System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
    try {
      com.renvonix.engineering.client.SaveWorkspaceData saveData = saveWorkspaceMediator.getCurrentSaveData();
      saveData.getInitialRepositoryReference();
      string extension = com.renvonix.repository.RepositoryReference.getFileExtensionFromItemType(saveData.getItemType());
      // The filter is "*E|*E" for extension E, so the label and the pattern are the same text.
      dialog.Filter = "*" + extension + "|" + "*" + extension;
      dialog.FilterIndex = 1;
      dialog.RestoreDirectory = true;
      dialog.FileName = saveData.getName();
      if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && mediator != null && saveData != null) {
        System.IO.FileInfo file = new System.IO.FileInfo(dialog.FileName);
        // When the typed name contains the extension, the last extension is cut off, so the save
        // data holds a bare name such as "bracket" for "bracket" + E; a name without it is stored
        // as typed.
        if (file.Name.Contains(extension)) {
          saveWorkspaceMediator.getCurrentSaveData().setName(System.IO.Path.GetFileNameWithoutExtension(file.Name));
        } else {
          saveWorkspaceMediator.getCurrentSaveData().setName(file.Name);
        }
        // The folder is stored as a repository reference built from the chosen file's directory
        // path, in string form.
        com.renvonix.repository.RepositoryReference folderReference = com.renvonix.repository.RepositoryReference.createReferenceFromFilePath(file.Directory.FullName);
        saveWorkspaceMediator.getCurrentSaveData().setFolderReference(folderReference.ToString());
        return 1;
      }
    } catch (System.Exception ex) {
      com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(ex);
    }
    return 2;
  }
  private com.renvonix.repository.app.SaveAsFilePage getSaveAsFilePage() {
    if (saveAsFilePage == null) {
      saveAsFilePage = new com.renvonix.repository.app.SaveAsFilePage(getSaveAsFilePropertiesPage(), saveWorkspaceMediator);
    }
    return saveAsFilePage;
  }
  private com.renvonix.repository.app.SaveAsFilePropertiesPage getSaveAsFilePropertiesPage() {
    if (saveAsFilePropertiesPage == null) {
      saveAsFilePropertiesPage = new com.renvonix.repository.app.SaveAsFilePropertiesPage();
    }
    return saveAsFilePropertiesPage;
  }
  private com.renvonix.repository.app.SaveAsPropertiesPage getSaveAsPropertiesPage() {
    if (saveAsPropertiesPage == null) {
      saveAsPropertiesPage = new com.renvonix.repository.app.SaveAsPropertiesPage();
      saveAsPropertiesPage.setFileOptionsComboEnabled(false);
    }
    return saveAsPropertiesPage;
  }
  /// <summary>
  /// Always returns true, so it never stops the commit in saveFeatures.
  /// </summary>
  private bool savePreProcess() {
    return true;
  }
  /// <summary>
  /// Shows the page in a dialog, relabels OK as a save button, then runs updatePageHelper to fill
  /// the list or cancel when the mediator is inactive.
  /// </summary>
  public override void showPage() {
    com.renvonix.ui.PageHelper.showPageInDialog(owner, this, helper, 67);
    helper.getDialog().setOKButtonText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_EXPORT_CATFEAT_SAVE"));
    helper.updatePageHelper(null);
  }
  private void initUIScheme() {
    featuresListBox.setImageList(com.renvonix.executive.locale.LImageList.getLocalizedImageList("FEATURE_VIEWER_ICONS"));
  }
  /// <summary>
  /// Rebuilds the list from scratch: it empties it, then adds one adapter per exported design
  /// state, in the sequence's order.
  /// </summary>
  private void populate() {
    com.fenvovio.jgl.Sequence states = mediator.getExportedDesignStates();
    featuresListBox.removeAll();
    com.fenvovio.jgl.ForwardIterator iterator = states.start();
    while (!iterator.atEnd()) {
      featuresListBox.addItem(owner.getAdapterSelector().forceAdapter(iterator.get()));
      iterator.advance();
    }
  }
  private void initForm() {
    this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Export_Feature"));
    this.setAutoScaleBaseSize(new com.ms.wfc.ui.Point(5, 13));
    this.setClientSize(new com.ms.wfc.ui.Point(183, 43));
    featuresGroupBox.setControlID("featuresGroupBox");
    featuresGroupBox.setLocation(new com.ms.wfc.ui.Point(0, 0));
    featuresGroupBox.setSize(new com.ms.wfc.ui.Point(184, 43));
    featuresGroupBox.setTabIndex(2);
    featuresGroupBox.setTabStop(false);
    featuresGroupBox.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_EXPORT_CATFEAT_EXPORTED_FEATURE"));
    featuresListBox.setControlID("featuresListBox");
    featuresListBox.setLocation(new com.ms.wfc.ui.Point(8, 16));
    featuresListBox.setSize(new com.ms.wfc.ui.Point(167, 21));
    featuresListBox.setTabIndex(3);
    this.setNewControls(new com.ms.wfc.ui.Control[] { featuresGroupBox });
    featuresGroupBox.setNewControls(new com.ms.wfc.ui.Control[] { featuresListBox });
  }
  /// <summary>
  /// Connects the dialog to the page: it decides whether the page may open and runs the save when
  /// OK is pressed.
  /// </summary>
  public class FeaturePageHelper : com.renvonix.ui.PageHelper
  {
    private ExportCatalogFeaturePage page;
    public override void updatePageHelper(object argument) {
      // An inactive mediator cancels the dialog straight away, so populate never runs against it.
      if (!page.mediator.isActive()) {
        processCancel(getDialog());
      } else {
        page.populate();
        checkDialogOk();
      }
    }
    /// <summary>
    /// Returns true even when saveFeatures failed, since saveFeatures reports its own errors; the
    /// dialog's cursor is restored whatever the save did to it.
    /// </summary>
    public override bool processOk(com.renvonix.ui.StandardDialog dialog) {
      com.ms.wfc.ui.Cursor cursor = dialog.getCursor();
      try {
        page.saveFeatures();
      } finally {
        dialog.setCursor(cursor);
      }
      return true;
    }
    public FeaturePageHelper(ExportCatalogFeaturePage page, com.ms.wfc.ui.UserControl control, com.renvonix.utils.Mediator mediator) : base(control, mediator) {
      this.page = page;
    }
  }
}

/// <summary>
/// Menu command that exports the current design to a file picked in a system save dialog.
/// </summary>
public class ExportFileCommand : com.renvonix.ui.MenuCommand
{
  private DesignEditor editor;
  /// <summary>
  /// Static, so the filter chosen last is preselected the next time any instance runs.
  /// </summary>
  private static int filterIndex;
  /// <summary>
  /// Characters accepted in a workspace name besides letters and digits; names with any other
  /// character are not offered as the default file name.
  /// </summary>
  private readonly string validCharacters = "~!@#$%^&()_+=-][}{\"'; ";
  /// <summary>
  /// These fields number the dialog's filter entries from 1, in the order the filter string lists
  /// them, and getFileFormatForFilterIndex maps each to an export format code.
  /// </summary>
  private int ialibre = 1;
  private int iap203 = 2;
  private int iap214 = 3;
  private int iiges = 4;
  private int iacisR19 = 5;
  private int iacisR18 = 6;
  private int iacisR17 = 7;
  private int iacisR16 = 8;
  private int iacisR15 = 9;
  private int iacisR14 = 10;
  private int iacisR13 = 11;
  private int iacisR10 = 12;
  private int iacis70 = 13;
  private int iacis50 = 14;
  private int istl = 15;
  private int ijpg = 16;
  private int ibmp = 17;
  private int ipng = 18;
  private int itiff = 19;
  private int igif = 20;
  private com.fenvovio.jgl.Array filterStrings = new com.fenvovio.jgl.Array();
  public ExportFileCommand(DesignEditor editor) {
    this.editor = editor;
  }
  /// <summary>
  /// Asks for a file and a format in a save dialog, then writes the design in that format
  /// through the export mediator; the image formats take a snapshot of the active view. Leaving
  /// the native format needs the user's consent first.
  /// </summary>
  public override void execute() {
    // The file name offered is the workspace's "name" property, cleaned of path-reserved
    // characters, and only when every character passes validateFileNameToLocale.
    editor.getActiveSceneViewer().activateDefaultListener();
    System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
    string allFilters = ensureCorrectFilter(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExportFileCommand_473")
      + "STEP AP203 (*.stp)|*.stp|STEP AP214 (*.stp)|*.stp|IGES (*.igs)|*.igs|ACIS R19 (*.sat)|*.sat|ACIS R18 (*.sat)|*.sat|ACIS R17 (*.sat)|*.sat|ACIS R16 (*.sat)|*.sat|ACIS R15 (*.sat)|*.sat|ACIS R14 (*.sat)|*.sat|ACIS R13 (*.sat)|*.sat|ACIS R10 (*.sat)|*.sat|ACIS 7.0 (*.sat)|*.sat|ACIS 5.0 (*.sat)|*.sat|STL (*.stl)|*.stl|"
      + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_JPEG_IMAGE_FILE") + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_BITMAP_FILE_BMP")
      + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_PNG_FILE_PNG") + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_TIFF_FILE_TIFF")
      + com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_GIF_FILE_GIF"));
    // filterStrings is cleared first so repeated runs do not pile up earlier entries.
    filterStrings.clear();
    populateFilterDescriptions(allFilters);
    dialog.Filter = allFilters;
    dialog.FilterIndex = filterIndex;
    dialog.OverwritePrompt = true;
    dialog.Title = com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExportFileCommand_483");
    string name = (string)editor.getCurrentSession().getWorkspace().getProperty("name");
    if (name != null && validateFileNameToLocale(name)) {
      dialog.FileName = validateFileName(name, '_');
    }
    if (!processOK(dialog)) {
      return;
    }
    // Stores the choice before mapping it, so it is kept for the next run even if the warning
    // below is declined.
    filterIndex = dialog.FilterIndex;
    int format = getFileFormatForFilterIndex(filterIndex);
    // Any format other than code 1 needs the user's consent first.
    if (format != 1 && !userWarningAccepted()) {
      return;
    }
    string fileName = dialog.FileName;
    string ext = com.renvonix.engineering.client.ExportFileMediator.getExtensionForFormat(format);
    // Appends the format's extension when it is missing, ignoring case: "part" exported as STEP
    // becomes "part.stp", while "PART.STP" stays as it is.
    if (ext != null && !fileName.EndsWith(ext, System.StringComparison.OrdinalIgnoreCase)) {
      fileName += ext;
    }
    com.ms.wfc.ui.Cursor cursor = editor.getCursor();
    try {
      editor.setCursor(com.ms.wfc.ui.Cursor.WAIT);
      // Every filter index from ijpg upward (the five image entries) goes to the snapshot call;
      // the format code only decides the extension added above.
      if (filterIndex >= ijpg) {
        editor.getActiveSceneViewer().saveJPGSnapshot(fileName);
      } else {
        new com.renvonix.engineering.client.ExportFileMediator(editor.getContext().getEngineeringSession()).export(format, fileName);
      }
    } catch (System.Exception e) {
      com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExportFileCommand_1458"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExportFileCommand_490"), com.ms.wfc.ui.MessageBox.ICONEXCLAMATION);
      com.renvonix.utils.ApplicationContext.logException(e);
    } finally {
      editor.setCursor(cursor);
    }
  }
  /// <summary>
  /// In a collaboration browser the command is available only with a design loaded and either no
  /// collaboration context or this user as leader; in any other editor it is always available.
  /// </summary>
  public override bool isAvailable() {
    if (editor is com.renvonix.collaboration.ui.CollaborationBrowser) {
      if (editor.hasDesignLoaded()) {
        com.renvonix.net.collaboration.CollaborationContext context = editor.getCollaborationContext();
        return context == null || context.isLeader();
      }
      return false;
    }
    return true;
  }
  public static void showNoSolidBodyMessageBox() {
    com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ExportFileCommand_491"), com.renvonix.executive.locale.LString.getLocalizedString("DLG_MailboxTreeView_31"), 0);
  }
  /// <summary>
  /// IGES maps to 8 only for non-assemblies. For an assembly, index 4 matches nothing and falls
  /// through to 1, so no warning is shown and the extension for format 1 is used. Unknown indexes
  /// also give 1.
  /// </summary>
  private int getFileFormatForFilterIndex(int filterIndex) {
    if (filterIndex == ialibre) {
      return 1;
    } else if (filterIndex == iap203) {
      return 2;
    } else if (filterIndex == iap214) {
      return 3;
    } else if (!isAssembly() && filterIndex == iiges) {
      return 8;
    } else if (filterIndex == iacisR19) {
      return 36;
    } else if (filterIndex == iacisR18) {
      return 35;
    } else if (filterIndex == iacisR17) {
      return 34;
    } else if (filterIndex == iacisR16) {
      return 23;
    } else if (filterIndex == iacisR15) {
      return 22;
    } else if (filterIndex == iacisR14) {
      return 21;
    } else if (filterIndex == iacisR13) {
      return 20;
    } else if (filterIndex == iacisR10) {
      return 17;
    } else if (filterIndex == iacis70) {
      return 15;
    } else if (filterIndex == iacis50) {
      return 5;
    } else if (filterIndex == istl) {
      return 9;
    } else if (filterIndex == ijpg) {
      return 25;
    } else if (filterIndex == ibmp) {
      return 26;
    } else if (filterIndex == ipng) {
      return 27;
    } else if (filterIndex == itiff) {
      return 28;
    } else if (filterIndex == igif) {
      return 29;
    }
    return 1;
  }
  private bool isAssembly() {
    IDesign design = editor.getCurrentSession().getWorkspace().getOwnedDesign();
    return design is IDesignAssembly;
  }
  /// <summary>
  /// Probes writability by opening and closing the file. If it did not exist before, the probe file
  /// is deleted again so only the real export creates it. An I/O failure shows a message and
  /// returns false.
  /// </summary>
  private bool isFileWritable(string filename) {
    bool writable = true;
    try {
      bool existed = com.ms.wfc.io.File.exists(filename);
      com.ms.wfc.io.File file = new com.ms.wfc.io.File(filename, 4, 1073741824);
      file.close();
      if (!existed) {
        com.ms.wfc.io.File.delete(filename);
      }
    } catch (com.ms.wfc.io.WinIOException) {
      com.renvonix.ui.FlatMessageBox.show(editor, com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_UNABLE_TO_WRITE", filename), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_RENVONIX_DESIGN"), 16);
      writable = false;
    }
    return writable;
  }
  /// <summary>
  /// Reshows the dialog after each unwritable path until the user cancels, picks a writable file,
  /// or picks a format the design fails.
  /// </summary>
  private bool processOK(System.Windows.Forms.SaveFileDialog dialog) {
    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
      if (!isTypeValid(dialog)) {
        return false;
      } else if (isFileWritable(dialog.FileName)) {
        return true;
      } else {
        return processOK(dialog);
      }
    }
    return false;
  }
  /// <summary>
  /// For STEP, IGES, ACIS and STL, designs of item type 1 or 7 are treated as parts and need a
  /// solid body. ACIS and IGES also accept a part with at least one surface: with no solid but two
  /// surfaces, IGES passes and STL fails.
  /// </summary>
  public virtual bool isTypeValid(System.Windows.Forms.SaveFileDialog dialog) {
    com.renvonix.engineering.IEngineeringSession session = editor.getContext().getEngineeringSession();
    int index = dialog.FilterIndex;
    bool valid = true;
    if (isACISSATFormat(index) || isIGESFormat(index) || index == iap203 || index == istl || index == iap214) {
      int itemType = com.renvonix.repository.RepositoryReference.determineItemType(session.getEngineeringWorkspace().getProperties());
      if (itemType == 1 || itemType == 7) {
        IDesign design = ((IDesignWorkspace)session.getEngineeringWorkspace()).getOwnedDesign();
        IDesignPart part = (IDesignPart)design;
        if (!part.isSolidBodyAvailable()) {
          valid = false;
        }
        if (isACISSATFormat(index) || isIGESFormat(index)) {
          if (part.getSurfaces().size() > 0) {
            valid = true;
          }
        }
      }
    }
    // A failed check is reported as a user exception here, and processOK then returns false
    // without showing the dialog again.
    if (!valid) {
      com.renvonix.utils.GeneralUserException exception = new com.renvonix.utils.GeneralUserException("RENVONIX_THE_SAVE_OPERATION", true);
      com.renvonix.utils.ApplicationContext.report(exception);
      return false;
    }
    return true;
  }
  private bool isACISSATFormat(int formatType) {
    return formatType == iacis50 || formatType == iacis70 || formatType == iacisR10 || formatType == iacisR13 || formatType == iacisR14 || formatType == iacisR15 || formatType == iacisR16 || formatType == iacisR17 || formatType == iacisR18 || formatType == iacisR19;
  }
  private bool isIGESFormat(int formatType) {
    return formatType == iiges;
  }
  /// <summary>
  /// Splits "description|pattern|..." pairs and keeps each pattern from its first '*' onward. Trace
  /// for "A (*.x)|*.x|B|*.y": the pairs (".x", "A (*.x)") and (".y", "B") are added; the last
  /// pattern is measured to the end of the string, and the loop ends when no '|' is left.
  /// </summary>
  private void populateFilterDescriptions(string allFilters) {
    string remaining = allFilters;
    int index = remaining.IndexOf('|');
    while (index != -1) {
      string description = remaining.Substring(0, index);
      remaining = remaining.Substring(index + 1);
      index = remaining.IndexOf('|');
      if (index == -1) {
        index = remaining.Length;
      }
      // An empty pattern (two pipes in a row) skips adding and does not consume the next segment.
      if (index > 0) {
        int star = remaining.IndexOf('*');
        if (star != -1 && star < index) {
          string extension = remaining.Substring(star + 1, index - star - 1);
          extension = extension.Trim();
          if (extension.Length > 0) {
            filterStrings.add(new com.fenvovio.jgl.Pair(extension, description));
          }
        }
        if (index < remaining.Length) {
          remaining = remaining.Substring(index + 1);
        }
        index = remaining.IndexOf('|');
      }
    }
  }
  /// <summary>
  /// Shows a warning box and treats a result of 6 as consent.
  /// </summary>
  private bool userWarningAccepted() {
    return com.renvonix.ui.FlatMessageBox.show(com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_THE_MODEL_WILL"), com.renvonix.executive.locale.LString.getLocalizedString("RENVONIX_WARNING"), 52) == 6;
  }
  /// <summary>
  /// Replaces each path-reserved character with the given one, so a name such as "a/b:c" becomes
  /// "a_b_c".
  /// </summary>
  private string validateFileName(string fileName, char replacementCharacter) {
    fileName = fileName.Replace('/', replacementCharacter);
    fileName = fileName.Replace(':', replacementCharacter);
    fileName = fileName.Replace('*', replacementCharacter);
    fileName = fileName.Replace('?', replacementCharacter);
    fileName = fileName.Replace('"', replacementCharacter);
    fileName = fileName.Replace('<', replacementCharacter);
    fileName = fileName.Replace('>', replacementCharacter);
    fileName = fileName.Replace('|', replacementCharacter);
    fileName = fileName.Replace('\\', replacementCharacter);
    return fileName;
  }
  /// <summary>
  /// Checks each character against the extra list or the Win32 alphanumeric test; any single
  /// failure rejects the whole name.
  /// </summary>
  private bool validateFileNameToLocale(string fileName) {
    char[] characters = fileName.ToCharArray();
    for (int i = 0; i < characters.Length; i++) {
      if (validCharacters.IndexOf(characters[i]) == -1 && !com.ms.win32.User32.IsCharAlphaNumeric(characters[i])) {
        return false;
      }
    }
    return true;
  }
  /// <summary>
  /// Removes one trailing '|' so the filter string ends on a pattern; a string without one is
  /// returned unchanged.
  /// </summary>
  private string ensureCorrectFilter(string inputFilter) {
    string result = inputFilter;
    if (inputFilter.EndsWith("|")) {
      result = result.Substring(0, result.Length - 1);
    }
    return result;
  }
}

}
