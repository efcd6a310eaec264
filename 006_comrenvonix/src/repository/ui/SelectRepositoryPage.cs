/*
 * Shows a tree of repositories, with read-only ones hidden, and on OK or double-click passes the
 * selected folder to the predicate given at construction, wrapped in its begin and end calls. The
 * dialog is created only in showPage, so the selection and double-click handlers that use it
 * depend on showPage having run first. Closing the dialog disposes the page.
 */
using java.lang;
using java.util;

using com.ms.vjsharp.cor;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.repository.ui
{
	[JavaInterfaces("1;com/renvonix/ui/IDialogObserver;")]
	public partial class SelectRepositoryPage : StandardPage, IDialogObserver
	{
		private Form owner;
		public Container components = new Container();
		private StandardDialog dialog;
		private RepositoryFolderViewer folderViewer = new RepositoryFolderViewer();
		/// <summary>
		/// Supplied by the caller and never replaced; it receives the folder each time OK is
		/// processed.
		/// </summary>
		private IFolderThumbnailPredicate predicate;
		
		public SelectRepositoryPage(Form owner, IFolderThumbnailPredicate predicate) : base()
		{
			setLocalizationMode(2);
			this.owner = owner;
			this.predicate = predicate;
			
			initForm();
			this.setHelpID("Select_Repository");
			
			// Runs after initForm, so the viewer's filter settings are already in place when it is
			// refreshed.
			folderViewer.refresh();
            this.setLayout(0);
		}
		
		/// <summary>OK needs a repository selected in the viewer.</summary>
		public virtual bool canEnableOk(StandardDialog dialog)
		{
			return folderViewer.getSelectedFolder() != null && folderViewer.isRepositorySelected();
		}

		/// <summary>
		/// Always returns true, even when nothing was selected and selectRepository did nothing.
		/// </summary>
		public virtual bool processOk(StandardDialog dialog)
		{
			selectRepository();
			return true;
		}

		/// <summary>Hands the selected repository's root folder to the caller's predicate.</summary>
		private void selectRepository()
		{
			FolderThumbnail folder = folderViewer.getSelectedFolder();
			if (folder != null)
			{
				predicate.beginExecution();
				try
				{
					predicate.execute(folder);
				}
				finally
				{
					// Running in finally pairs every beginExecution with an endExecution even if
					// execute throws; the exception still reaches the caller.
					predicate.endExecution();
				}
			}
		}
		
		public virtual void  processCancel(StandardDialog dialog)
		{
		}
		
		public override void  showPage()
		{
			// A new dialog is built each time the page is shown.
			dialog = new StandardDialog(owner, this);
			dialog.addOnClosing(new CancelEventHandler(this, "onDialogClosing"));
			dialog.showDialog();
		}
		
		private void  onAfterFolderSelect(System.Object sender, TreeViewEvent e)
		{
			dialog.checkOk();
		}
		
		private void  onDialogClosing(System.Object sender, CancelEvent e)
		{
			dispose();
		}
		
		private void  onDoubleClick(System.Object sender, Event e)
		{
			// Double-click does not consult canEnableOk first, so only the null check in
			// selectRepository guards this path.
			processOk(dialog);
			dialog.close();
		}
		
		private void  initForm()
		{
			// A 300x200 page with the 284x184 viewer at (8,8) leaves an 8-pixel margin on every
			// side.
			this.setSize(new Point(300, 200));
			this.setText(com.renvonix.executive.locale.LString.getLocalizedString("Select_Repository"));
			
			folderViewer.setTabIndex(0);
			folderViewer.setSize(284, 184);
			folderViewer.setLocation(8, 8);
			folderViewer.setText("");
			folderViewer.setBorderStyle(BorderStyle.FIXED_SINGLE);
			folderViewer.setLabelEdit(false);
			folderViewer.showOnlyRepositories(true);
			folderViewer.showReadOnlyRepositories(false);
			folderViewer.addOnAfterSelect(new TreeViewEventHandler(this, "onAfterFolderSelect"));
			folderViewer.addOnDoubleClick(new EventHandler(this, "onDoubleClick"));
			
			this.setNewControls(new Control[]{folderViewer});
		}
	}
}
