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
	public class UpdateRootFolderEvent:IFolderViewerEvent
	{
		private FolderThumbnail rootFolder;
		
		/// <summary>
		/// Constructor for UpdateRootFolderEvent
		/// </summary>
		/// <param name="rootFolder">The new  root folder</param>
		public UpdateRootFolderEvent(FolderThumbnail rootFolder)
		{
			this.rootFolder = rootFolder;
		}
		
		/// <summary>
		/// Method of IFolderEvent interface.  Will cause a folder in the repository to be updated.
		/// </summary>
		/// <param name="folderViewer">The RepositoryFolderViewer to use in this operation</param>
		/// <exception cref="RepositoryException">Something bad happend while communicating to the server</exception>
		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				// Same remove-then-add order as UpdateFolderEvent, with the earlier selection
				// restored at the end.
				System.String selectedFolder = folderViewer.getSelectedFolderReference();
				folderViewer.removeFolder(rootFolder.getReference());
				folderViewer.addRootFolder(rootFolder);
				if (selectedFolder != null)
				{
					folderViewer.setSelectedFolder(selectedFolder);
				}
			}
			catch (System.Exception e)
			{
				Throwable t;
				// This reports through the static ApplicationContext.report, not through the
				// singleton problem reporter used by the other events.
				ApplicationContext.report(t = ThrowableWrapper.wrapThrowable(e));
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
