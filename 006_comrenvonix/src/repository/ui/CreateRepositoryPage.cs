/*
 * A modal page for choosing a folder for a repository and, unless hidden, entering its name. The
 * constructor builds the controls and lays them out. It routes name-edit, tree-selection and
 * path-edit events into updateControls, which toggles the folder buttons and asks the helper to
 * re-check OK. On OK, the inner PageHelper copies the trimmed name and folder into fields that
 * getRepositoryName and getPath then return.
 */
namespace com.renvonix.repository.ui
{
   using com.renvonix.executive.locale;
   using com.renvonix.ui;
   using com.renvonix.utils;
   using com.renvonix.repository.client;
   using com.ms.wfc.ui;
   using com.ms.wfc.core;

   public class CreateRepositoryPage: StandardPage
   {
      /// <summary>
      /// nameFlag takes one of these values; NAME_INVISIBLE is the only one the shown code tests,
      /// to hide the name controls and drop the name requirement for OK.
      /// </summary>
      public const int NAME_WRITEABLE = 0x01;
      public const int NAME_READ_ONLY = 0x02;
      public const int NAME_INVISIBLE = 0x03;
      private StandardDialog dialog;
      private DirectoryPage directoryPage;
      private PageHelper helper;
      /// <summary>
      /// repositoryName and path stay null until processOk succeeds, so the getters return null
      /// after Cancel or before the dialog closes.
      /// </summary>
      private string repositoryName;
      private string path;
      private readonly int nameFlag;
      private FlatButton deleteFolderButton;
      private FlatButton newFolderButton;
      private FlatEdit repositoryNameEdit;
      private FlatLabel repositoryNameLabel;

      /// <summary>
      /// Defaults the flag to 1, NAME_WRITEABLE.
      /// </summary>
      public CreateRepositoryPage(string name):this(name, 1)
      {
      }

      public CreateRepositoryPage(string name, int flag):base()
      {
         this.directoryPage = new DirectoryPage();
         this.deleteFolderButton = new FlatButton();
         this.newFolderButton = new FlatButton();
         this.repositoryNameEdit = new FlatEdit();
         this.repositoryNameLabel = new FlatLabel();
         setLocalizationMode(2);
         this.nameFlag = flag;
         // setPath only seeds the directory page; the path field itself is set later, in
         // processOk.
         setPath(RepositoryContext.getSingleton().getDefaultRepositoriesLocation());
         // A supplied name is pre-filled and locked whatever the flag is; a null name leaves the
         // edit empty and editable.
         if (name != null) {
            this.repositoryNameEdit.setText(name);
            this.repositoryNameEdit.setReadOnly(true);
         }
         // The helper must exist before updateControls runs, because updateControls calls
         // helper.checkDialogOk.
         this.helper = new PageHelperAnonInnerClass(this, this, null);
         updateControls(null, null);
         initForm(this.nameFlag);
         setLayout((this.nameFlag != NAME_INVISIBLE) ? 0 : 1);
      }

      public virtual System.Int32 displayPage()
      {
         return this.displayPage(null);
      }

      public virtual System.Int32 displayPage(Form owner)
      {
         return PageHelper.showPageInModalDialog(owner, this, this.helper, null);
      }

      public virtual System.String getPath()
      {
         return this.path;
      }

      public virtual System.String getRepositoryName()
      {
         return this.repositoryName;
      }

      public virtual void  setPath(System.String path)
      {
         this.directoryPage.setPath(path);
      }

      public virtual void  setStandardDialog(StandardDialog dialog)
      {
         this.dialog = dialog;
      }

      public virtual void  onAfterTreeLabelEdit(System.Object source, NodeLabelEditEvent e)
      {
      }

      public virtual void  onBeforeTreeLabelEdit(System.Object source, NodeLabelEditEvent e)
      {
      }

      public virtual void  onDirectoryTreeAfterSelect(System.Object source, TreeViewEvent event_Renamed)
      {
         updateControls(null, null);
      }

      public virtual void  onPathTextChanged(System.Object source, Event event_Renamed)
      {
         updateControls(null, null);
      }

      /// <summary>
      /// Handles three event sources: name text changes (wired by name), directory tree selection
      /// and path text changes.
      /// </summary>
      public virtual void  updateControls(System.Object sender, Event event_Renamed)
      {
         this.newFolderButton.setEnabled(this.directoryPage.shouldEnableNewFolderButton());
         this.deleteFolderButton.setEnabled(this.directoryPage.shouldEnableDeleteFolderButton());
         this.helper.checkDialogOk();
      }

      /// <summary>
      /// Normalizes the folder so it ends in a Repositories folder, e.g. "C:\Data\" becomes
      /// "C:\Data" and then "C:\Data\Repositories". The suffix check ignores case, so
      /// "C:\data\repositories" is kept as is. Only one trailing backslash is removed.
      /// </summary>
      public virtual void  updatePath(System.String path)
      {
         if (path.EndsWith("\\"))
         {
            path = path.Substring(0, (path.Length - 1) - (0));
         }
         System.String repositoriesFolder = "\\" + "Repositories";
         if (!path.ToLower().EndsWith(repositoriesFolder.ToLower()))
         {
            path = path + (repositoriesFolder);
         }
         this.directoryPage.setPath(path);
      }

      public virtual void  initForm(int flag)
      {
         // When the name is hidden, yDiff of 40 moves the directory page and buttons up by 40 and
         // cuts the client height from 360 to 320.
         int yDiff = 0;
         if (flag == NAME_INVISIBLE)
         {
            yDiff = 40;
            repositoryNameLabel.setVisible(false);
            repositoryNameEdit.setVisible(false);

         }
         setText(LString.getLocalizedString("Choose_Directory"));
         setHelpID("Choose_Directory");

         this.setBorderStyle((int) System.Windows.Forms.FormBorderStyle.FixedDialog);
         this.setClientSize(new Point(345, 360 - yDiff));
         this.setMaximizeBox(false);
         this.setMinimizeBox(false);
         this.setStartPosition((int) System.Windows.Forms.FormStartPosition.CenterScreen);


         repositoryNameLabel.setControlID("repositoryNameLabel");
         repositoryNameLabel.setSize(new Point(240, 15));
         repositoryNameLabel.setLocation(new Point(7, 5));
         repositoryNameLabel.setTabStop(false);
         repositoryNameLabel.setText(LString.getLocalizedString("RENVONIX_REPOSITORY_NAME_1"));
         repositoryNameLabel.setTextAlign(17);

         repositoryNameEdit.setControlID("repositoryNameEdit");
         repositoryNameEdit.setSize(new Point(240, 20));
         repositoryNameEdit.setLocation(new Point(7, 22));
         repositoryNameEdit.setTabIndex(0);
         repositoryNameEdit.setCaptionLabel(repositoryNameLabel);
         // The handler names its target method by string, so renaming updateControls (or any
         // handler below) silently breaks the binding.
         repositoryNameEdit.addOnTextChanged(new EventHandler(this, ""+'u'+'p'+'d'+'a'+'t'+'e'+'C'+'o'+'n'+'t'+'r'+'o'+'l'+'s'+""));

         directoryPage.setLocation(new Point(7, 40 - yDiff));
         // Keeps the folder view as wide as the name edit (240) so the buttons at x 260 sit beside
         // it.
         directoryPage.setSize(repositoryNameEdit.getWidth(), 310);
         directoryPage.createControl();
         directoryPage.setVisible(true);
         directoryPage.setTabIndex(1);
         directoryPage.addOnAfterTreeSelect(new TreeViewEventHandler(this, ""+'o'+'n'+'D'+'i'+'r'+'e'+'c'+'t'+'o'+'r'+'y'+'T'+'r'+'e'+'e'+'A'+'f'+'t'+'e'+'r'+'S'+'e'+'l'+'e'+'c'+'t'+""));
         directoryPage.addOnPathTextChanged(new EventHandler(this, ""+'o'+'n'+'P'+'a'+'t'+'h'+'T'+'e'+'x'+'t'+'C'+'h'+'a'+'n'+'g'+'e'+'d'+""));
         directoryPage.addOnBeforeTreeLabelEdit(new NodeLabelEditEventHandler(this, ""+'o'+'n'+'B'+'e'+'f'+'o'+'r'+'e'+'T'+'r'+'e'+'e'+'L'+'a'+'b'+'e'+'l'+'E'+'d'+'i'+'t'+""));
         directoryPage.addOnAfterTreeLabelEdit(new NodeLabelEditEventHandler(this, ""+'o'+'n'+'A'+'f'+'t'+'e'+'r'+'T'+'r'+'e'+'e'+'L'+'a'+'b'+'e'+'l'+'E'+'d'+'i'+'t'+""));

         newFolderButton.setControlID("newFolderButton");
         newFolderButton.setLocation(new Point(260, 90 - yDiff));
         newFolderButton.setSize(new Point(78, 22));
         newFolderButton.setTabIndex(2);
         newFolderButton.setTabStop(true);
         newFolderButton.setText(LString.getLocalizedString("DLG_NEW_FOLDER_1"));
         // The folder buttons run the directory page's own handlers; this page only enables or
         // disables them in updateControls.
         newFolderButton.addOnClick(directoryPage.getNewFolderEventHandler());

         deleteFolderButton.setControlID("deleteFolderButton");
         // Shares the new-folder button's x and sits 35 pixels below it.
         deleteFolderButton.setLocation(new Point(newFolderButton.getLocation().x, 125 - yDiff));
         deleteFolderButton.setSize(new Point(78, 22));
         deleteFolderButton.setTabIndex(3);
         deleteFolderButton.setTabStop(true);
         deleteFolderButton.setText(LString.getLocalizedString("DLG_DELETE_FOLDER"));
         deleteFolderButton.addOnClick(directoryPage.getDeleteFolderEventHandler());

         this.setNewControls(new Control[]{repositoryNameLabel, repositoryNameEdit, newFolderButton, deleteFolderButton, directoryPage});
      }

      /// <summary>
      /// Adapter through which the dialog calls back into the enclosing page, and it reads the
      /// page's private fields directly.
      /// </summary>
      public class PageHelperAnonInnerClass:PageHelper
      {
         public PageHelperAnonInnerClass(CreateRepositoryPage enclosing, UserControl dummy0, Mediator dummy1):base(dummy0, dummy1)
         {
            this.__CreateRepositoryPage = enclosing;
         }

         private CreateRepositoryPage __CreateRepositoryPage;
         public override System.Boolean canEnableOk(StandardDialog dialog)
         {
            bool valid;
            // Hidden name means OK is always allowed; otherwise the name must have a non-space
            // character, so "  " keeps OK disabled.
            if (this.__CreateRepositoryPage.nameFlag == NAME_INVISIBLE) {
        	    valid = true;
            }else {
        	    valid = this.__CreateRepositoryPage.repositoryNameEdit.getText().Trim().Length > 0;
            }
            return valid;
         }
         
         public override System.Boolean processOk(StandardDialog dialog)
         {
            System.Boolean ok;
            // While a tree label edit is still open, OK is refused and focus returns to the tree,
            // so a half-typed folder name is never captured as the path.
            if (this.__CreateRepositoryPage.directoryPage.isEditing())
            {
               this.__CreateRepositoryPage.directoryPage.focus();
               ok = false;
            }
            else
            {
               // Both values are trimmed here, so callers never see surrounding spaces.
               this.__CreateRepositoryPage.repositoryName = this.__CreateRepositoryPage.repositoryNameEdit.getText().Trim();
               this.__CreateRepositoryPage.path = this.__CreateRepositoryPage.directoryPage.getPath().Trim();
               ok = true;
            }
            return ok;
         }
         
         public override void  processCancel(StandardDialog dialog)
         {
         }
         
         public override void  updatePageHelper(System.Object argument)
         {
         }
      }
   }
}
