namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	/// <summary>
	/// Event that removes a folder from the folder tree and, when the folder is recycled, from the
	/// item list as well.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/repository/client/IFolderViewerEvent;com/renvonix/repository/client/IItemViewerEvent;")]
	public class RemoveFolderEvent : IFolderViewerEvent, IItemViewerEvent
	{
		public RemoveFolderEvent(FolderThumbnail folder)
		{
			this.folder = folder;
		}
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				// Throws, and is then reported, if folder is null.
				folderViewer.removeFolder(folder.getReference());
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.getSingleton().getProblemReporter().report(throwable);
			}
		}

		#endregion

		#region " com.renvonix.repository.client.IItemViewerEvent "

		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			try
			{
				//considering that this usually occurs in response to a drag operation where
				//the client is responsible for persisting the actions on the server, this code
				//expects that the folder has already been removed from the server - during a 
				//drag operation, therefore, we only need to update the user interface
				if (this.folder is RecycledFolderThumbnail)
				{
					itemViewer.removeRecycledFolder((RecycledFolderThumbnail) folder);
				}
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.getSingleton().getProblemReporter().report(throwable);
			}
		}

		#endregion

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		private FolderThumbnail folder;
	} //end of class RemoveFolderEvent
} //end of namespace com.renvonix.repository.client
