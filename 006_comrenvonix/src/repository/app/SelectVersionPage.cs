/*
 * Shows a repository folder tree and an item list side by side in a modal StandardDialog so the
 * user can pick a version. The page acts as the dialog's observer: clicks, version clicks and
 * folder refreshes in the item list re-run the OK check, which passes only while a version is
 * selected. OK, or the item list's OnClickClick event, fetches the selected item's history and
 * keeps its current version; the latter also closes the dialog with result 1. showModal must run
 * before these handlers, since they use the dialog it creates.
 */
#pragma warning disable 109

using java.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.repository.app
{
	[JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public class SelectVersionPage : com.renvonix.ui.StandardPage, com.renvonix.ui.IDialogObserver
	{

		private com.ms.wfc.ui.Form owner;

		private com.renvonix.ui.StandardDialog dialog;

		private VersionThumbnail versionThumbnail;

		[JavaFlags(0)]
		public com.ms.wfc.core.Container components;

		private com.renvonix.repository.ui.RepositoryFolderViewer folderViewer;

		private com.renvonix.repository.ui.RepositoryItemViewer itemViewer;

		[JavaFlags(0)]
		public com.renvonix.ui.SplitViewer mainSplitter;

		public SelectVersionPage(com.ms.wfc.ui.Form owner)
		{
			this.components = new com.ms.wfc.core.Container();
			this.folderViewer = new com.renvonix.repository.ui.RepositoryFolderViewer();
			this.itemViewer = new com.renvonix.repository.ui.RepositoryItemViewer();
			base.setLocalizationMode(2);
			this.owner = owner;
			this.initForm();
			base.setLayout(0);
			this.setHelpID("Select_Item");
			this.folderViewer.setLabelEdit(false);
			this.folderViewer.showReadOnlyRepositories(false);
			this.itemViewer.setLabelEdit(false);
			this.itemViewer.setFilterMask(6);
			this.itemViewer.showProperties(false);
			this.itemViewer.setShowVersionHistoryStatus(true);
			this.itemViewer.setShowHistoryVisible(false);
			this.itemViewer.setFolderViewer(this.folderViewer);
			this.itemViewer.addOnClickClick(new com.ms.wfc.core.EventHandler(this.onDoubleClick));
			// One handler serves three item-list events, so any selection change or folder reload
			// re-evaluates whether OK can be enabled.
			com.ms.wfc.core.EventHandler eventHandler = new com.ms.wfc.core.EventHandler(this.onClickForItems);
			this.itemViewer.addOnVersionClick(eventHandler);
			this.itemViewer.addOnClick(eventHandler);
			this.itemViewer.addOnFolderItemRefresh(eventHandler);
			this.folderViewer.refresh();
		}

		public virtual bool canEnableOk(com.renvonix.ui.StandardDialog dialog)
		{
			return this.itemViewer.getSelectedVersion() != null;
		}

		/// <summary>
		/// Always accepts, because storeSelectedVersion reports its own failures rather than
		/// keeping the dialog open.
		/// </summary>
		public virtual bool processOk(com.renvonix.ui.StandardDialog dialog)
		{
			this.storeSelectedVersion();
			return true;
		}

		public virtual void processCancel(com.renvonix.ui.StandardDialog dialog)
		{
		}

		/// <summary>
		/// Reads the item list's current selection, not the versionThumbnail kept by
		/// storeSelectedVersion; canEnableOk guarantees a version was selected when OK was enabled.
		/// </summary>
		public virtual RepositoryVersionReference getSelectedVersionReference()
		{
			return this.itemViewer.getSelectedVersion().getRepositoryReference();
		}

		public virtual void setFilterMask(int filterMask)
		{
			this.itemViewer.setFilterMask(filterMask);
		}

		public virtual int showModal()
		{
			this.dialog = new com.renvonix.ui.StandardDialog(this.owner, this);
			return this.dialog.showDialog();
		}

		private void onClickForItems(object sender, com.ms.wfc.core.Event @event)
		{
			this.dialog.checkOk();
		}

		private void onDoubleClick(object sender, com.ms.wfc.core.Event @event)
		{
			this.storeSelectedVersion();
			this.dialog.setDialogResult(1);
		}

		/// <summary>
		/// Looks up the selected item's history in the folder viewer's current repository and keeps
		/// that history's current version. Any exception goes to the problem reporter instead of
		/// propagating. The cursor saved beforehand is restored in finally whether or not the
		/// lookup succeeds.
		/// </summary>
		private void storeSelectedVersion()
		{
			com.ms.wfc.ui.Cursor cursor = this.getCursor();
			try
			{
				this.setCursor(com.ms.wfc.ui.Cursor.WAIT);
				IRepository currentRepository = this.folderViewer.getCurrentRepository();
				ItemThumbnail selectedItem = this.itemViewer.getSelectedItem();
				com.renvonix.admin.UserContext userContext = com.renvonix.client.ClientContext.getSingleton().getUserContext();
				selectedItem = currentRepository.getHistory(userContext, selectedItem.getRepositoryReference());
				this.versionThumbnail = selectedItem.getCurrentVersion();
			}
			catch (System.Exception exception)
			{
				Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(throwable);
			}
			finally
			{
				this.setCursor(cursor);
			}
		}

		private void initForm()
		{
			this.setSize(new com.ms.wfc.ui.Point(550, 350));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Select_Item"));
			this.folderViewer.setTabIndex(0);
			this.folderViewer.setText("");
			this.folderViewer.setBorderStyle(1);
			this.itemViewer.setTabIndex(1);
			this.itemViewer.setText("");
			this.itemViewer.setBorderStyle(1);
			this.mainSplitter = new com.renvonix.ui.SplitViewer(this.folderViewer, this.itemViewer, -30, 0);
			this.setNewControls(new com.ms.wfc.ui.Control[] { this.mainSplitter });
		}
	}
}
