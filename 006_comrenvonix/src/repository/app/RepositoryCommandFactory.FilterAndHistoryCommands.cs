/*
 * Supplies the repository browser's menu commands for restoring a repository or recycled entries,
 * toggling a bit-mask filter, viewing notes, redo, refresh, rename and rolling an item back to an
 * earlier version. Each command keeps the browser it was built with. It reads that browser's
 * focus, selection, filter mask or change context in isAvailable, isActive or getMenuText, and
 * acts on the same browser in execute. Most execute methods save the current cursor, show the wait
 * cursor and put the saved cursor back in a finally block, so the cursor is restored even when the
 * action fails. Exceptions in execute and in dialog onOk handlers are wrapped and sent to the
 * application's problem reporter instead of reaching the caller. Rename and rollback only show a
 * dialog in execute and do the work later in a handler's onOk, while restoring recycled entries is
 * recorded as a change in the browser's change context.
 */
using com.renvonix.repository.ui;
using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.addon;
using com.renvonix.repository.client;
using com.renvonix.repository.app;
using com.renvonix.client;
using com.renvonix.admin;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using Thumbnail = com.renvonix.repository.Thumbnail;

namespace com.renvonix.repository.app
{
public abstract partial class RepositoryCommandFactory
{
  public partial class RestoreRepositoryCommand : MenuCommand
  {
    /// <summary>
    /// Shows the restore-repository dialog, passing the one page object as both page arguments;
    /// unlike the commands below it does not switch to the wait cursor.
    /// </summary>
    public override void execute() {
      try {
        RestoreRepositoryPage restoreRepositoryPage = new RestoreRepositoryPage();
        StandardDialog standardDialog = new StandardDialog(browser, restoreRepositoryPage, restoreRepositoryPage);
        standardDialog.showDialog();
      }
      catch (System.Exception exception) {
        // wrapThrowable turns the .NET exception into the throwable form the problem reporter
        // accepts; every catch block in this file uses the same pattern.
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
    }

    public override Alerter getAlerter() {
      return browser.getAlerter();
    }

    /// <summary>
    /// Offered whatever the browser's focus or selection.
    /// </summary>
    public override bool isAvailable() {
      return true;
    }

    public RestoreRepositoryCommand(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Returns the browser to FULL_MASK, the value every filter toggle below treats as "no filter".
  /// </summary>
  public class FilterOffCommand : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      // Saved before the try so the finally block can restore exactly this cursor after the wait
      // cursor.
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        this.browser.setFilterMask(FULL_MASK);
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    /// <summary>
    /// Checked only while the mask equals FULL_MASK, so it shows unchecked as soon as any toggle
    /// narrows the filter.
    /// </summary>
    public override bool isActive() {
      bool bl;
      int n = this.browser.getFilterMask();
      if (n == FULL_MASK) {
        bl = true;
      } else {
        bl = false;
      }
      return bl;
    }

    /// <summary>
    /// Filter commands are offered only when a folder is selected and it is not the recycle bin;
    /// with no selected folder the result is false.
    /// </summary>
    public override bool isAvailable() {
      FolderThumbnail folderThumbnail = this.browser.getSelectedFolder();
      bool bl;
      if (folderThumbnail != null) {
        bl = !folderThumbnail.isRecycleBin();
      } else {
        bl = false;
      }
      return bl;
    }

    public FilterOffCommand(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Toggles the 64 bit of the filter mask; the 2, 4, 8 and 32 commands in this file follow the
  /// same three-case rule with their own bit.
  /// </summary>
  public class FilterToggle64Command : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        int n = this.browser.getFilterMask();
        // From FULL_MASK the first toggle shows only this bit. If 64 is the only bit left, turning
        // it off goes back to FULL_MASK instead of 0. Otherwise the bit is flipped: mask 10 (2|8)
        // becomes 10 ^ 64 = 74, and 74 toggles back to 10.
        if (n == FULL_MASK) {
          this.browser.setFilterMask(64);
        } else if (n == 64) {
          this.browser.setFilterMask(FULL_MASK);
        } else {
          this.browser.setFilterMask(n ^ 64);
        }
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public override bool isActive() {
      bool bl;
      int n = this.browser.getFilterMask();
      // The FULL_MASK test keeps every toggle unchecked while the filter is off, even if FULL_MASK
      // itself has bit 64 set.
      if ((n & 64) > 0 && n != FULL_MASK) {
        bl = true;
      } else {
        bl = false;
      }
      return bl;
    }

    public override bool isAvailable() {
      FolderThumbnail folderThumbnail = this.browser.getSelectedFolder();
      bool bl;
      if (folderThumbnail != null) {
        bl = !folderThumbnail.isRecycleBin();
      } else {
        bl = false;
      }
      return bl;
    }

    public FilterToggle64Command(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Same toggle rule as the 64 command, applied to bit 2.
  /// </summary>
  public class FilterToggle2Command : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        int n = this.browser.getFilterMask();
        // Example: mask 4 becomes 4 ^ 2 = 6 and then 6 ^ 2 = 4 again; a mask of exactly 2 returns
        // to FULL_MASK.
        if (n == FULL_MASK) {
          this.browser.setFilterMask(2);
        } else if (n == 2) {
          this.browser.setFilterMask(FULL_MASK);
        } else {
          this.browser.setFilterMask(n ^ 2);
        }
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public override bool isActive() {
      bool bl;
      int n = this.browser.getFilterMask();
      // Example: mask 6 reports checked, mask 4 does not, and FULL_MASK never does.
      if ((n & 2) > 0 && n != FULL_MASK) {
        bl = true;
      } else {
        bl = false;
      }
      return bl;
    }

    public override bool isAvailable() {
      FolderThumbnail folderThumbnail = this.browser.getSelectedFolder();
      bool bl;
      if (folderThumbnail != null) {
        bl = !folderThumbnail.isRecycleBin();
      } else {
        bl = false;
      }
      return bl;
    }

    public FilterToggle2Command(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Same toggle rule applied to bit 4.
  /// </summary>
  public class FilterToggle4Command : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        int n = this.browser.getFilterMask();
        // Example: mask 2 becomes 2 ^ 4 = 6; a mask of exactly 4 returns to FULL_MASK rather than
        // 0.
        if (n == FULL_MASK) {
          this.browser.setFilterMask(4);
        } else if (n == 4) {
          this.browser.setFilterMask(FULL_MASK);
        } else {
          this.browser.setFilterMask(n ^ 4);
        }
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public override bool isActive() {
      bool bl;
      int n = this.browser.getFilterMask();
      if ((n & 4) > 0 && n != FULL_MASK) {
        bl = true;
      } else {
        bl = false;
      }
      return bl;
    }

    public override bool isAvailable() {
      FolderThumbnail folderThumbnail = this.browser.getSelectedFolder();
      bool bl;
      if (folderThumbnail != null) {
        bl = !folderThumbnail.isRecycleBin();
      } else {
        bl = false;
      }
      return bl;
    }

    public FilterToggle4Command(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Same toggle rule applied to bit 8.
  /// </summary>
  public class FilterToggle8Command : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        int n = this.browser.getFilterMask();
        // Example: mask 34 (2|32) becomes 42 and then back to 34; a mask of exactly 8 returns to
        // FULL_MASK.
        if (n == FULL_MASK) {
          this.browser.setFilterMask(8);
        } else if (n == 8) {
          this.browser.setFilterMask(FULL_MASK);
        } else {
          this.browser.setFilterMask(n ^ 8);
        }
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public override bool isActive() {
      bool bl;
      int n = this.browser.getFilterMask();
      if ((n & 8) > 0 && n != FULL_MASK) {
        bl = true;
      } else {
        bl = false;
      }
      return bl;
    }

    public override bool isAvailable() {
      FolderThumbnail folderThumbnail = this.browser.getSelectedFolder();
      bool bl;
      if (folderThumbnail != null) {
        bl = !folderThumbnail.isRecycleBin();
      } else {
        bl = false;
      }
      return bl;
    }

    public FilterToggle8Command(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Opens the notes of the single selected item.
  /// </summary>
  public class ViewNotesCommand : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        ItemThumbnail itemThumbnail = this.browser.getSelectedItem();
        // With no selected item, a user exception is thrown and caught just below, so the message
        // goes through the problem reporter.
        if (itemThumbnail != null) {
          RepositoryCommandFactory.doViewNotes(itemThumbnail, this.browser.getCurrentRepository(), this.browser, false);
        } else {
          throw new RepositoryUserException("DLG_RepositoryCommandFactory_1280", true);
        }
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public override Alerter getAlerter() {
      return this.browser.getAlerter();
    }

    /// <summary>
    /// Offered only when focus is on the item list and exactly one item is selected; a null
    /// selection or two or more items give false.
    /// </summary>
    public override bool isAvailable() {
      ItemThumbnail[] arritemThumbnail;
      bool bl;
      if (this.browser.isFocusOnItem()) {
        arritemThumbnail = this.browser.getSelectedItems();
        int n = arritemThumbnail != null && arritemThumbnail.Length == 1 ? 1 : 0;
        bl = n != 0;
      } else {
        bl = false;
      }
      return bl;
    }

    public ViewNotesCommand(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Same toggle rule applied to bit 32.
  /// </summary>
  public class FilterToggle32Command : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        int n = this.browser.getFilterMask();
        // Example: mask 8 becomes 8 ^ 32 = 40; a mask of exactly 32 returns to FULL_MASK.
        if (n == FULL_MASK) {
          this.browser.setFilterMask(32);
        } else if (n == 32) {
          this.browser.setFilterMask(FULL_MASK);
        } else {
          this.browser.setFilterMask(n ^ 32);
        }
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public override bool isActive() {
      bool bl;
      int n = this.browser.getFilterMask();
      if ((n & 32) > 0 && n != FULL_MASK) {
        bl = true;
      } else {
        bl = false;
      }
      return bl;
    }

    public override bool isAvailable() {
      FolderThumbnail folderThumbnail = this.browser.getSelectedFolder();
      bool bl;
      if (folderThumbnail != null) {
        bl = !folderThumbnail.isRecycleBin();
      } else {
        bl = false;
      }
      return bl;
    }

    public FilterToggle32Command(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Re-applies the latest undone change held in the browser's change context.
  /// </summary>
  public class RedoCommand : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        this.browser.getChangeContext().redo();
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    /// <summary>
    /// The change context is returned as the alerter, so redo messages come from the same object
    /// that holds the undo and redo history.
    /// </summary>
    public override Alerter getAlerter() {
      return this.browser.getChangeContext();
    }

    public override string getMenuText() {
      ChangeContext changeContext = this.browser.getChangeContext();
      // Uses the redo text of the pending change when one exists, otherwise a fixed localized
      // label.
      return changeContext.canRedo() ? changeContext.getCurrentRedo().getRedoText() : LString.getLocalizedString("DLG_RepositoryCommandFactory_1281");
    }

    public override bool isAvailable() {
      ChangeContext changeContext = this.browser.getChangeContext();
      return changeContext.canRedo();
    }

    public RedoCommand(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Reloads the shared repository context. isAvailable is not overridden here, so availability
  /// comes from MenuCommand.
  /// </summary>
  public class RefreshCommand : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        RepositoryContext.getSingleton().refresh();
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public RefreshCommand(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Renames whatever has focus: a repository, a folder or an item.
  /// </summary>
  public class RenameCommand : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        // Focus is tested in order: repository, then folder, then item. If none has focus, execute
        // does nothing.
        if (this.browser.isFocusOnRepository()) {
          string reference = this.browser.getSelectedFolderReference();
          // The repository identifier is taken by parsing the selected folder's reference string.
          ReferenceParser referenceParser = new ReferenceParser(reference);
          RepositoryIdentifier repositoryIdentifier = referenceParser.getRepositoryIdentifier();
          RenameRepositoryPage renameRepositoryPage = new RenameRepositoryPage(repositoryIdentifier);
          StandardDialog standardDialog = new StandardDialog(this.browser, renameRepositoryPage, renameRepositoryPage, 67);
          // The page is given its dialog before the dialog is shown, so the page can work with it
          // while open.
          renameRepositoryPage.setDialog(standardDialog);
          // The rename happens later, in RenameRepositoryHandler.onOk, only if the user confirms.
          standardDialog.showDialog(this.browser, new RenameRepositoryHandler(this, renameRepositoryPage, repositoryIdentifier));
        } else if (this.browser.isFocusOnFolder()) {
          this.browser.renameSelectedFolder();
        } else if (this.browser.isFocusOnItem()) {
          ItemThumbnail itemThumbnail = this.browser.getSelectedItem();
          // A missing selection becomes a user exception that is reported by the catch below.
          if (itemThumbnail == null) {
            throw new RepositoryUserException("DLG_RepositoryCommandFactory_1286", true);
          }
          SingleEditPage singleEditPage = new SingleEditPage(LString.getLocalizedString("DLG_RepositoryCommandFactory_1284"), itemThumbnail.getName());
          singleEditPage.setText(LString.getLocalizedString("Rename_Item"));
          StandardDialog standardDialog = new StandardDialog(this.browser, singleEditPage, 67);
          // checkOk runs before the dialog opens; the edit field starts with the item's current
          // name.
          standardDialog.checkOk();
          standardDialog.showDialog(this.browser, new RenameItemHandler(this, singleEditPage, itemThumbnail));
        }
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public override Alerter getAlerter() {
      return this.browser.getAlerter();
    }

    /// <summary>
    /// Repository rename needs ownership of the repository; folder rename excludes the recycle bin
    /// and the root folder; item rename needs exactly one selected item.
    /// </summary>
    public override bool isAvailable() {
      try {
        FolderThumbnail folderThumbnail;
        RepositoryIdentifier repositoryIdentifier;
        if (this.browser.isFocusOnRepository()) {
          folderThumbnail = this.browser.getSelectedFolder();
          repositoryIdentifier = folderThumbnail.getRepositoryIdentifier();
          return RepositoryContext.getSingleton().isOwner(repositoryIdentifier);
        }
        if (this.browser.isFocusOnFolder()) {
          folderThumbnail = this.browser.getSelectedFolder();
          if (folderThumbnail != null) {
            int n = !folderThumbnail.isRecycleBin() && !folderThumbnail.isRootFolder() ? 1 : 0;
            return n != 0;
          }
        } else if (this.browser.isFocusOnItem()) {
          ItemThumbnail[] arritemThumbnail = this.browser.getSelectedItems();
          return arritemThumbnail.Length == 1;
        }
      }
      catch (RepositoryException) {
      }
      return false;
    }

    public RenameCommand(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }

    /// <summary>
    /// Handles OK on the rename-repository dialog using the identifier captured when the dialog
    /// opened.
    /// </summary>
    public class RenameRepositoryHandler : DialogResultHandler
    {
      private RenameCommand owner;
      public readonly RepositoryIdentifier repositoryIdentifier;
      public readonly RenameRepositoryPage renameRepositoryPage;

      public override void onOk() {
        try {
          owner.browser.setCursor(Cursor.WAIT);
          string newName = renameRepositoryPage.getNewName();
          ReferenceParser.isNameValid(newName);
          // Nothing is sent when the entered name equals the current one.
          if (!newName.Equals(repositoryIdentifier.name)) {
            IRepository iRepository = owner.browser.getCurrentRepository();
            // The new identifier keeps the old guid and v3Name and changes only the name.
            RepositoryIdentifier newIdentifier = new RepositoryIdentifier(repositoryIdentifier.guid, renameRepositoryPage.getNewName(), repositoryIdentifier.v3Name);
            iRepository.renameRepository(ClientContext.getSingleton().getUserContext(), newIdentifier);
          }
        }
        catch (System.Exception exception) {
          ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
        }
      }

      public RenameRepositoryHandler(RenameCommand command, RenameRepositoryPage page, RepositoryIdentifier identifier) {
        this.owner = command;
        this.renameRepositoryPage = page;
        this.repositoryIdentifier = identifier;
      }
    }

    /// <summary>
    /// Handles OK on the rename-item dialog for the item captured when the dialog opened.
    /// </summary>
    public class RenameItemHandler : DialogResultHandler
    {
      private RenameCommand owner;
      public readonly SingleEditPage singleEditPage;
      public readonly ItemThumbnail itemThumbnail;

      public override void onOk() {
        owner.browser.setCursor(Cursor.WAIT);
        try {
          IRepository iRepository = owner.browser.getCurrentRepository();
          string newName = singleEditPage.getEditText();
          // Receives the browser ID and change context along with the item, the new name and the
          // current repository.
          SharedRepositoryCommand.renameItem(owner.browser.getBrowserID(), itemThumbnail, newName, iRepository, owner.browser.getChangeContext());
        }
        catch (System.Exception exception) {
          ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
        }
      }

      public RenameItemHandler(RenameCommand command, SingleEditPage page, ItemThumbnail item) {
        this.owner = command;
        this.singleEditPage = page;
        this.itemThumbnail = item;
      }
    }
  }

  /// <summary>
  /// Restores the selected recycle-bin entries as one recorded change.
  /// </summary>
  public class RestoreRecycledCommand : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        try {
          this.browser.setCursor(Cursor.WAIT);
          Thumbnail[] arrthumbnail = this.browser.getSelectedRecycledItems();
          // With nothing selected, a user exception is raised and reported.
          if (arrthumbnail.Length == 0) {
            throw new RepositoryUserException("DLG_RepositoryCommandFactory_1287", true);
          }
          IRepository iRepository = this.browser.getCurrentRepository();
          // The name in the change texts is a generic localized word unless exactly one entry is
          // selected, in which case it is that entry's original name.
          string name = LString.getLocalizedString("DLG_RepositoryCommandFactory_1256");
          if (arrthumbnail.Length == 1) {
            name = arrthumbnail[0] is RecycledFolderThumbnail ? ((RecycledFolderThumbnail)arrthumbnail[0]).getOriginalName() : ((RecycledItemThumbnail)arrthumbnail[0]).getOriginalName();
          }
          SList sList = new SList();
          SList sList2 = new SList();
          // Folders and other entries are split into two lists. Every non-folder entry must be a
          // RecycledItemThumbnail, or the cast below fails and the error is reported.
          for (int n6 = 0; n6 < arrthumbnail.Length; ++n6) {
            Thumbnail thumbnail = arrthumbnail[n6];
            if (thumbnail is RecycledFolderThumbnail) {
              sList2.add(thumbnail);
              continue;
            }
            sList.add(thumbnail);
          }
          // Each list is emptied front to back, so the arrays keep the selection order. Example:
          // selection [item A, folder F, item B] gives item references [A, B] and folder
          // references [F].
          int n = sList.size();
          RepositoryReference[] arrrepositoryReference = new RepositoryReference[n];
          for (int n4 = 0; n4 < n; n4++) {
            RecycledItemThumbnail recycledItemThumbnail = (RecycledItemThumbnail)sList.popFront();
            arrrepositoryReference[n4] = recycledItemThumbnail.getRepositoryReference();
          }
          n = sList2.size();
          string[] arrstring = new string[n];
          for (int n7 = 0; n7 < n; n7++) {
            RecycledFolderThumbnail recycledFolderThumbnail = (RecycledFolderThumbnail)sList2.popFront();
            arrstring[n7] = recycledFolderThumbnail.getReference();
          }
          // The two localized strings are both formatted with the same name; the change item
          // receives the item references, the folder references and the repository.
          RestoreChangeItem restoreChangeItem = new RestoreChangeItem(this.browser.getBrowserID(), LString.getLocalizedString("DLG_RepositoryCommandFactory_1288", name), LString.getLocalizedString("DLG_RepositoryCommandFactory_1289", name), arrrepositoryReference, arrstring, iRepository);
          ChangeContext changeContext = this.browser.getChangeContext();
          // Recording the restore in the change context makes it part of the history that
          // RedoCommand reads.
          changeContext.recordChange(restoreChangeItem);
        }
        catch (System.Exception exception) {
          ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
        }
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    /// <summary>
    /// Offered only when focus is on the recycle bin and at least one recycled entry is selected.
    /// </summary>
    public override bool isAvailable() {
      Thumbnail[] arrthumbnail;
      bool bl = this.browser.isFocusOnRecycleBin();
      if (bl) {
        arrthumbnail = this.browser.getSelectedRecycledItems();
        return arrthumbnail.Length > 0;
      }
      return false;
    }

    public RestoreRecycledCommand(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }
  }

  /// <summary>
  /// Rolls the selected item back to the selected version after the user confirms.
  /// </summary>
  public class RollbackCommand : MenuCommand
  {
    public readonly RepositoryBrowser browser;

    public override void execute() {
      Cursor cursor = this.browser.getCursor();
      try {
        this.browser.setCursor(Cursor.WAIT);
        HistoryThumbnail historyThumbnail = this.browser.getSelectedVersion();
        // With no selected version, a user exception is raised and reported.
        if (historyThumbnail == null) {
          throw new RepositoryUserException("DLG_RepositoryCommandFactory_1290", true);
        }
        // The version number is inserted into the confirmation text; the dialog's OK and Cancel
        // buttons get their own localized captions.
        int n = historyThumbnail.getVersionID();
        string confirmationText = LString.getLocalizedString("DLG_RepositoryCommandFactory_1291", new java.lang.Integer(n));
        string label = LString.getLocalizedString("DLG_RepositoryCommandFactory_1292");
        SingleLabelPage singleLabelPage = new SingleLabelPage(label);
        singleLabelPage.setText(confirmationText);
        singleLabelPage.setHelpID("Rollback_Confirm");
        StandardDialog standardDialog = new StandardDialog(this.browser, singleLabelPage);
        standardDialog.setOKButtonText(LString.getLocalizedString("DLG_Common_6"));
        standardDialog.setCancelButtonText(LString.getLocalizedString("DLG_Common_7"));
        // The rollback itself runs in RollbackHandler.onOk, only if the user confirms.
        standardDialog.showDialog(this.browser, new RollbackHandler(this, historyThumbnail));
      }
      catch (System.Exception exception) {
        ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
      }
      finally {
        this.browser.setCursor(cursor);
      }
    }

    public override Alerter getAlerter() {
      return this.browser.getAlerter();
    }

    /// <summary>
    /// Offered only when focus is on the version list, an item and a version are both selected, the
    /// version is not a label, and it differs from the current version. Example: with current
    /// version 5, selecting 5 gives false and selecting 3 gives true.
    /// </summary>
    public override bool isAvailable() {
      if (this.browser.isFocusOnVersion()) {
        HistoryThumbnail historyThumbnail;
        ItemThumbnail itemThumbnail = this.browser.getSelectedItem();
        if (itemThumbnail != null) {
          int n = itemThumbnail.getCurrentVersionID();
          historyThumbnail = this.browser.getSelectedVersion();
          if (historyThumbnail == null || historyThumbnail is LabelThumbnail || historyThumbnail.getVersionID() == n) {
            return false;
          }
          return true;
        }
      }
      return false;
    }

    public RollbackCommand(RepositoryBrowser repositoryBrowser) {
      this.browser = repositoryBrowser;
    }

    /// <summary>
    /// Handles OK on the rollback confirmation using the version captured when the dialog opened.
    /// </summary>
    public class RollbackHandler : DialogResultHandler
    {
      private RollbackCommand owner;
      public readonly HistoryThumbnail historyThumbnail;

      public override void onOk() {
        try {
          IRepository iRepository = owner.browser.getCurrentRepository();
          RepositoryVersionReference repositoryVersionReference = historyThumbnail.getRepositoryReference();
          UserContext userContext = ClientContext.getSingleton().getUserContext();
          // After the rollback, the item's history is fetched again and passed to the shared
          // repository context, so views show the new current version.
          iRepository.rollbackItem(userContext, repositoryVersionReference, historyThumbnail.getVersionID());
          ItemThumbnail itemThumbnail = iRepository.getHistory(userContext, repositoryVersionReference);
          RepositoryContext.getSingleton().updateItem(itemThumbnail);
        }
        catch (System.Exception exception) {
          ApplicationContext.getSingleton().getProblemReporter().report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception));
        }
      }

      public RollbackHandler(RollbackCommand command, HistoryThumbnail version) {
        this.owner = command;
        this.historyThumbnail = version;
      }
    }
  }

  public partial class ShowConstituentsCommand : MenuCommand
  {
    /// <summary>
    /// The browser this command reads its selection from and acts on.
    /// </summary>
    public readonly RepositoryBrowser browser;
  }
}
}
