/*
 * Carries a folder thumbnail to add under a parent reference and applies it to whichever viewer
 * executes it. A folder viewer always receives the folder. An item viewer receives it only when it
 * is a recycled folder thumbnail. In both paths an exception raised by the viewer is wrapped and
 * handed to the application's problem reporter instead of being thrown to the caller of execute.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/repository/client/IFolderViewerEvent;com/renvonix/repository/client/IItemViewerEvent;")]
	public class AddFolderEvent : IFolderViewerEvent, IItemViewerEvent
	{
		/// <summary>
		/// Both values are stored as given, with no null check, and are used only when one of the
		/// execute methods runs.
		/// </summary>
		public AddFolderEvent(System.String parentReference, FolderThumbnail folderToAdd)
		{
			this.folderToAdd = folderToAdd;
			this.parentReference = parentReference;
		}
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				folderViewer.addFolder(parentReference, folderToAdd);
			}
			catch (System.Exception exception)
			{
				// Wrapping turns the caught exception into a throwable that the problem reporter
				// accepts, so a viewer error is reported rather than propagated.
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
				// Only recycled folder thumbnails reach the item viewer; a regular folder leaves
				// the item list unchanged.
				if (this.folderToAdd is RecycledFolderThumbnail)
				{
					itemViewer.addItem(parentReference, folderToAdd);
				}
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
		private FolderThumbnail folderToAdd;
		private System.String parentReference;
	} //end of class AddFolderEvent
} //end of namespace com.renvonix.repository.client
