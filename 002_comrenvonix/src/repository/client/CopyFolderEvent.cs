/*
 * Carries a copied folder and the reference of the parent it was copied under, and applies that
 * copy to either kind of viewer. A folder viewer receives it through addCopiedFolder, while an
 * item viewer adds the folder thumbnail as an item under the same parent. In both paths any
 * exception is wrapped and given to the problem reporter rather than thrown to the caller.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/repository/client/IFolderViewerEvent;com/renvonix/repository/client/IItemViewerEvent;")]
	public class CopyFolderEvent : IFolderViewerEvent, IItemViewerEvent
	{
		public CopyFolderEvent(System.String parentReference, FolderThumbnail copiedFolder)
		{
			this.parentReference = parentReference;
			this.copiedFolder = copiedFolder;
		}
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				folderViewer.addCopiedFolder(parentReference, copiedFolder);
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
				// Unlike AddFolderEvent, the folder is added to the item viewer whatever kind of
				// thumbnail it is; there is no recycled-folder check.
				itemViewer.addItem(parentReference, copiedFolder);
			}
			catch (System.Exception exception)
			{
				java.lang.Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				ApplicationContext.getSingleton().getProblemReporter().report(throwable);
			}
		}

		#endregion

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
[JavaFlags(4227077)]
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
		private System.String parentReference;
		private FolderThumbnail copiedFolder;
	} //end of class CopyFolderEvent
} //end of namespace com.renvonix.repository.client
