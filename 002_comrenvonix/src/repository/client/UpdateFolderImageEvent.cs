namespace com.renvonix.repository.client
{
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
	using Throwable = java.lang.Throwable;
	using System;
	
	/// <summary>
	/// Simple event which when executed, will update a given folder's image in the database
	/// </summary>
	public class UpdateFolderImageEvent:IFolderViewerEvent
	{
		private System.String folderReference;
		
		/// <summary>
		/// Constructor for UpdateFolderImageEvent
		/// </summary>
		/// <param name="folderReference">The repository reference of the folder who's image we want to update</param>
		public UpdateFolderImageEvent(System.String folderReference)
		{
			this.folderReference = folderReference;
		}
		
		/// <summary>
		/// Method of IFolderViewerEvent interface.  Will cause the folder in the repository to have its image updated.
		/// </summary>
		/// <param name="folderViewer">The FolderViewer to use for this operatoon</param>
		/// <exception cref="RepositoryException">Something bad happend while communicating to the server</exception>
		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				// The error is reported here and not passed on to the caller.
				folderViewer.updateTreeNodeImage(folderReference);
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
