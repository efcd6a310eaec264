using System;

using com.renvonix.admin;
using com.renvonix.client;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.repository.client;
using com.renvonix.repository.ui;
using com.renvonix.ui;
using com.renvonix.utils;

using com.fenvovio.jgl;
using com.ms.vjsharp.lang;

namespace com.renvonix.repository.app {
public abstract partial class RepositoryCommandFactory {
    public partial class ShowConstituentsCommand : com.renvonix.ui.MenuCommand {
        /// <summary>
        /// Shows the constituents page for the selected item, or for the selected version when the
        /// version list has focus. A missing selection becomes a user-facing error, which is routed
        /// to the problem reporter like any other failure.
        /// </summary>
        public override void execute() {
            com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
            try {
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                if (browser.isFocusOnItem()) {
                    ItemThumbnail item = browser.getSelectedItem();
                    if (item == null) {
                        throw new RepositoryUserException("DLG_RepositoryCommandFactory_1298", true);
                    }
                    ConstituentsPage itemPage = new ConstituentsPage(ClientContext.getSingleton().getUserContext(), item);
                    itemPage.showPage(browser);
                }
                else if (browser.isFocusOnVersion()) {
                    HistoryThumbnail version = browser.getSelectedVersion();
                    if (version == null) {
                        throw new RepositoryUserException("DLG_RepositoryCommandFactory_1298", true);
                    }
                    ConstituentsPage versionPage = new ConstituentsPage(ClientContext.getSingleton().getUserContext(), version);
                    versionPage.showPage(browser);
                }
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(problem);
                }
            finally { browser.setCursor(previousCursor); }
        }

        /// <summary>
        /// Enabled only for exactly one selected item. In the version list, the version must also
        /// be a full VersionThumbnail and not some other history entry.
        /// </summary>
        public override bool isAvailable() {
            if (browser.isFocusOnItem()) {
                ItemThumbnail[] items = browser.getSelectedItems();
                return items.Length == 1;
            }
            else if (browser.isFocusOnVersion()) {
                ItemThumbnail[] items = browser.getSelectedItems();
                if (items.Length == 1) {
                    HistoryThumbnail version = browser.getSelectedVersion();
                    return version is VersionThumbnail;
                }
            }
            return false;
        }

        public override com.renvonix.utils.Alerter getAlerter() {
            return browser.getAlerter();
        }

        public ShowConstituentsCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

    /// <summary>
    /// Opens the properties dialog for whichever panel has focus: folder, item or version.
    /// </summary>
    public class ShowPropertiesCommand : com.renvonix.ui.MenuCommand {
        public readonly RepositoryBrowser browser;

        public override void execute() {
            com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
            try {
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                if (browser.isFocusOnFolder()) {
                    FolderThumbnail folder = browser.getSelectedFolder();
                    FolderPropertiesPage folderPage = new FolderPropertiesPage(folder);
                    StandardDialog dialog = new StandardDialog(browser, folderPage, 1);
                    dialog.showDialog();
                }
                else if (browser.isFocusOnItem()) {
                    ItemThumbnail item = browser.getSelectedItem();
                    showPropertiesForItemThumbnail(item, browser, false);
                }
                else if (browser.isFocusOnVersion()) {
                    ItemThumbnail item = browser.getSelectedItem();
                    // This cast relies on isAvailable having already required a VersionThumbnail,
                    // so run it only while the command is enabled.
                    VersionThumbnail version = (VersionThumbnail)browser.getSelectedVersion();
                    showPropertiesForVersionThumbnail(item, version, browser, false);
                }
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.report(problem);
                }
            finally { browser.setCursor(previousCursor); }
        }

        public override bool isAvailable() {
            if (browser.isFocusOnFolder()) {
                FolderThumbnail folder = browser.getSelectedFolder();
                // The recycle bin folder never offers a properties dialog.
                return folder != null && !folder.isRecycleBin();
            }
            else if (browser.isFocusOnItem()) {
                ItemThumbnail[] items = browser.getSelectedItems();
                return items.Length == 1;
            }
            else if (browser.isFocusOnVersion()) {
                ItemThumbnail[] items = browser.getSelectedItems();
                if (items.Length == 1) {
                    HistoryThumbnail version = browser.getSelectedVersion();
                    return version is VersionThumbnail;
                }
            }
            return false;
        }

        public ShowPropertiesCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

    /// <summary>
    /// Applies the edited description, number and custom fields of one item when its properties
    /// dialog is confirmed. All changes go to the repository as one batch of name/value pairs.
    /// </summary>
    public class ItemPropertiesHandler : com.renvonix.ui.DialogResultHandler {
        public readonly RepositoryBrowser browser;
        public readonly RepositoryItemPropertiesPage page;
        public readonly HashMap originalCustomProperties;
        public readonly ItemThumbnail item;
        public readonly bool readOnly;

        public override void onOk() {
            // A read-only dialog still gets an OK callback. Returning early here keeps it from
            // writing anything.
            if (readOnly) {
                return;
            }

            try {
                // The cursor is set to wait but not restored in this handler. Whatever restores it
                // lies outside this method.
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                SList changes = new SList();
                if (page.hasDescriptionChanged()) {
                    String description = page.getDescription();
                    changes.add(new Pair("description", description));
                }
                if (page.hasNumberChanged()) {
                    String number = page.getNumber();
                    changes.add(new Pair("number", number));
                }
                if (page.haveCustomPropertiesChanged()) {
                    HashMap customProperties = page.getCustomProperties();
                    if (customProperties != null) {
                        // Names in the original map that are absent from the edited map get an
                        // empty string, so clearing or dropping a field is sent as an explicit
                        // blank value rather than being left unchanged on the server.
                        for (HashMapIterator original = originalCustomProperties.begin(); !original.atEnd(); original.advance()) {
                            String name = (String)original.key();
                            HashMapIterator found = null;
                            found = customProperties.find(name);
                            // A failed lookup can come back either as null or as an iterator
                            // already at the end, so both count as "not present".
                            if (found == null || found.atEnd()) {
                                customProperties.add(name, StringImpl.createString(""));
                            }
                        }
                        // Every custom property is sent, changed or not, each under a
                        // "Custom_Property_" key. Example: a field "Material" goes as
                        // "Custom_Property_Material".
                        for (HashMapIterator property = customProperties.begin(); !property.atEnd(); property.advance()) {
                            String name = (String)property.key();
                            System.String key = "Custom_Property_" + name;
                            changes.add(new Pair(key, property.value()));
                        }
                    }
                }
                // The repository is only called when at least one field changed. Pressing OK with
                // no edits makes no call.
                if (changes.size() > 0) {
                    UserContext userContext = ClientContext.getSingleton().getUserContext();
                    RepositoryContext repositoryContext = RepositoryContext.getSingleton();
                    RepositoryReference reference = item.getRepositoryReference();
                    RepositoryIdentifier identifier = reference.getRepositoryIdentifier();
                    IRepository repository = repositoryContext.getRepository(identifier);
                    // The repository returns the refreshed item, and that object is what gets
                    // pushed into the shared context so other views see the new values.
                    ItemThumbnail updated = repository.setItemProperties(userContext, reference, changes);
                    repositoryContext.updateItem(updated);
                }
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.report(problem);
                }
        }

        public ItemPropertiesHandler(bool readOnly, RepositoryBrowser browser, RepositoryItemPropertiesPage page, HashMap originalCustomProperties, ItemThumbnail item) {
            this.readOnly = readOnly;
            this.browser = browser;
            this.page = page;
            this.originalCustomProperties = originalCustomProperties;
            this.item = item;
        }
    }

    /// <summary>
    /// Applies an edited version comment when the version properties dialog is confirmed. Only the
    /// comment is ever written.
    /// </summary>
    public class VersionPropertiesHandler : com.renvonix.ui.DialogResultHandler {
        public readonly RepositoryBrowser browser;
        public readonly RepositoryVersionPropertiesPage page;
        public readonly VersionThumbnail version;
        public readonly bool readOnly;

        public override void onOk() {
            if (readOnly) {
                return;
            }

            try {
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                if (page.hasCommentChanged()) {
                    SList changes = new SList();
                    changes.add(new Pair("Version_Comment", page.getComment()));
                    UserContext userContext = ClientContext.getSingleton().getUserContext();
                    RepositoryContext repositoryContext = RepositoryContext.getSingleton();
                    // The cast selects the version reference rather than an item reference, so the
                    // write targets this version and not its item.
                    RepositoryVersionReference reference = version.getRepositoryReference();
                    RepositoryIdentifier identifier = reference.getRepositoryIdentifier();
                    IRepository repository = repositoryContext.getRepository(identifier);
                    // Setting version properties hands back the owning item, which replaces the
                    // cached copy.
                    ItemThumbnail updated = repository.setVersionProperties(userContext, reference, changes);
                    repositoryContext.updateItem(updated);
                }
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.report(problem);
                }
        }

        public VersionPropertiesHandler(bool readOnly, RepositoryBrowser browser, RepositoryVersionPropertiesPage page, VersionThumbnail version) {
            this.readOnly = readOnly;
            this.browser = browser;
            this.page = page;
            this.version = version;
        }
    }

    public class ToggleShowPropertiesCommand : com.renvonix.ui.MenuCommand {
        public readonly RepositoryBrowser browser;

        /// <summary>
        /// Flips the properties panel. XOR with true is simply a negation of the current
        /// visibility.
        /// </summary>
        public override void execute() {
            bool toggle = true;
            com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
            try {
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                browser.showProperties(browser.isPropertiesVisible() ^ toggle);
                    getAlerter().noteChanges();
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(problem);
                }
            finally { browser.setCursor(previousCursor); }
        }

        public override bool isActive() {
            return browser.isPropertiesVisible();
        }

        public override bool isAvailable() {
            return true;
        }

        public override com.renvonix.utils.Alerter getAlerter() {
            return browser.getAlerter();
        }

        /// <summary>
        /// A stateful command is drawn with a check mark that follows isActive.
        /// </summary>
        public override bool isStateful() {
            return true;
        }

        public ToggleShowPropertiesCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

    public class AddCustomPropertiesCommand : com.renvonix.ui.MenuCommand {
        public readonly RepositoryBrowser browser;

        public override void execute() {
            try {
                RepositoryAddCustomPropertiesPage page = new RepositoryAddCustomPropertiesPage();
                StandardDialog dialog = new StandardDialog(browser, page);
                page.setDialog(dialog);
                dialog.showDialog();
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(problem);
                }
        }

        public AddCustomPropertiesCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

    public class SearchCommand : com.renvonix.ui.MenuCommand {
        public readonly RepositoryBrowser browser;

        public override void execute() {
            try {
                browser.showSearchDialog();
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(problem);
                }
        }

        public override bool isAvailable() {
            return true;
        }

        public SearchCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

    public class ShowLastSearchResultsCommand : com.renvonix.ui.MenuCommand {
        public readonly RepositoryBrowser browser;

        public override void execute() {
            RepositoryCommandFactory.doShowLastSearchResults(browser);
        }

        public override bool isAvailable() {
            return true;
        }

        public ShowLastSearchResultsCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

    public class ToggleVersionHistoryCommand : com.renvonix.ui.MenuCommand {
        public readonly RepositoryBrowser browser;

        /// <summary>
        /// Flips the version history panel in the same way as the properties toggle.
        /// </summary>
        public override void execute() {
            bool toggle = true;
            com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
            try {
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                browser.showVersionHistory(browser.isVersionHistoryVisible() ^ toggle);
                    getAlerter().noteChanges();
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(problem);
                }
            finally { browser.setCursor(previousCursor); }
        }

        public override bool isActive() {
            return browser.isVersionHistoryVisible();
        }

        public override bool isAvailable() {
            return true;
        }

        public override com.renvonix.utils.Alerter getAlerter() {
            return browser.getAlerter();
        }

        public override bool isStateful() {
            return true;
        }

        public ToggleVersionHistoryCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

    public class UndoCommand : com.renvonix.ui.MenuCommand {
        public readonly RepositoryBrowser browser;

        public override void execute() {
            com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
            try {
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                // The undo stack belongs to the browser's change context, so only changes recorded
                // there can be undone.
                browser.getChangeContext().undo();
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(problem);
                }
            finally { browser.setCursor(previousCursor); }
        }

        public override bool isAvailable() {
            ChangeContext changeContext = browser.getChangeContext();
            return changeContext.canUndo();
        }

        /// <summary>
        /// Uses the label of the pending undo step when there is one. Otherwise it falls back to
        /// the localized default text.
        /// </summary>
        public override String getMenuText() {
            ChangeContext changeContext = browser.getChangeContext();
            if (changeContext.canUndo()) {
                return changeContext.getCurrentUndo().getUndoText();
            }
            return LString.getLocalizedString("DLG_RepositoryCommandFactory_1300");
        }

        public override com.renvonix.utils.Alerter getAlerter() {
            // The change context itself is the alerter here, so the enabled state and label
            // refresh whenever the undo stack changes.
            return browser.getChangeContext();
        }

        public UndoCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

#if REPEAT // a second copy of CheckInCommand; the fuller one is in RepositoryCommandFactory.CheckInOutAndWhereUsedCommands.cs
    public class CheckInCommand : com.renvonix.ui.MenuCommand {
        public readonly RepositoryBrowser browser;

        public override void execute() {
            com.ms.wfc.ui.Cursor previousCursor = browser.getCursor();
            try {
                browser.setCursor(com.ms.wfc.ui.Cursor.WAIT);
                ItemThumbnail[] items = browser.getSelectedItems();
                // An empty selection is raised as a user error instead of being passed on to
                // check-in.
                if (items.Length == 0) {
                    throw new RepositoryUserException("DLG_RepositoryCommandFactory_1301", true);
                }

                RepositoryContext repositoryContext = RepositoryContext.getSingleton();
                repositoryContext.checkInItem(items, false);
            }
                catch (Exception ex) {
                    java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
                    com.renvonix.utils.ApplicationContext.report(problem);
                }
            finally { browser.setCursor(previousCursor); }
        }

        /// <summary>
        /// Enabled only when every selected item is locked by the current user. Identity is
        /// compared by reference, so an equal but distinct user object counts as a different user.
        /// No selection means disabled.
        /// </summary>
        public override bool isAvailable() {
            if (browser.isFocusOnItem()) {
                ItemThumbnail[] items = browser.getSelectedItems();
                for (int i = 0; i < items.Length; i++) {
                    if (items[i].getLockUser() == null || (System.Object)items[i].getLockUser() != (System.Object)ClientContext.getSingleton().getUserContext().getUser()) {
                        return false;
                    }
                }
                return items.Length > 0;
            }
            return false;
        }

        public override com.renvonix.utils.Alerter getAlerter() {
            return browser.getAlerter();
        }

        public CheckInCommand(RepositoryBrowser browser) {
            this.browser = browser;
        }
    }

#endif

    /// <summary>
    /// Hands the search dialog's repository choice back through a one-slot array the caller owns.
    /// On cancel the slot is set to null, so the caller can tell a cancel apart from an empty
    /// selection.
    /// </summary>
    public class SelectRepositoriesHandler : com.renvonix.ui.DialogResultHandler {
        public readonly Sequence[] selectedRepositories;
        public readonly RepositorySearchPage searchPage;

        public override void onOk() {
            selectedRepositories[0] = searchPage.getSelectedRepositories();
        }

        public override void onCancel() {
            selectedRepositories[0] = null;
        }

        public SelectRepositoriesHandler(Sequence[] selectedRepositories, RepositorySearchPage searchPage) {
            this.selectedRepositories = selectedRepositories;
            this.searchPage = searchPage;
        }
    }
}
}
