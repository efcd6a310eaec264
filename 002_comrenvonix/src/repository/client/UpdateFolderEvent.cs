namespace com.renvonix.repository.client
{
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
	using Throwable = java.lang.Throwable;
	using System;
	
	/// <summary>
	/// Simple event which when executed, will update a given folder in the database
	/// </summary>
	public class UpdateFolderEvent:IFolderViewerEvent, IItemViewerEvent
	{
		private System.String parentReference;
		private FolderThumbnail copiedFolder;
		
		/// <summary>
		/// Constructor for UpdateFolderEvent
		/// </summary>
		/// <param name="parentReference">The reference to the parent folder</param>
		/// <param name="copiedFolder">The updated folder</param>
		public UpdateFolderEvent(System.String parentReference, FolderThumbnail copiedFolder)
		{
			this.parentReference = parentReference;
			this.copiedFolder = copiedFolder;
		}
		
		/// <summary>
		/// Method of IFolderEvent interface.  Will cause a folder in the repository to be updated.
		/// </summary>
		/// <param name="folderViewer">The FolderViewer to use in this operation</param>
		/// <exception cref="RepositoryException">Something bad happend while communicating to the server</exception>
		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				// The selection is saved first because removing and re-adding the folder can drop
				// it, and it is restored afterwards.
				System.String selectedFolder = folderViewer.getSelectedFolderReference();
				// Removing the old node before adding the copy keeps the tree from holding the
				// same reference twice.
				folderViewer.removeFolder(copiedFolder.getReference());
				folderViewer.addCopiedFolder(parentReference, copiedFolder);
				if (selectedFolder != null)
				{
					folderViewer.setSelectedFolder(selectedFolder);
				}
			}
			catch (System.Exception e)
			{
				Throwable t;
				// Failures are reported rather than thrown, so one failing event does not stop the
				// rest of the event dispatch.
				ApplicationContext.getSingleton().getProblemReporter().report(t = ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <summary> the execute method of the interface
		/// 
		/// </summary>
		/// <param name="itemViewer">an IRepositoryItemViewer object
		/// </param>
		/// <exception cref="RepositoryException">if something bad happend while communicating to the server
		/// </exception>
		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			// update the folder that this item viewer
			// is using to display items
			try
			{
				// Only viewers that are currently showing this folder are refreshed; others ignore
				// the event.
				if (itemViewer.getCurrentFolderReference().Equals(copiedFolder.getReference()))
				{
					itemViewer.updateCurrentFolder(copiedFolder);
				}
			}
			catch (System.Exception e)
			{
				Throwable t;
				ApplicationContext.getSingleton().getProblemReporter().report(t = ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <returns> a string representation of the object.
		/// </returns>
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// <summary> Clones the object.
		/// 
		/// </summary>
		/// <returns> A clone of this instance.
		/// </returns>
		/// <exception cref="java.lang.CloneNotSupportedException">if the object's class does not support cloning.
		/// </exception>
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
