/*
 * Tells a folder viewer to update the recycle bin's image for a given reference according to
 * whether the bin is empty. Only the folder viewer interface is implemented, and exceptions from
 * the update go to the problem reporter.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/client/IFolderViewerEvent;")]
	public class RecycleBinImageEvent : IFolderViewerEvent
	{
		public RecycleBinImageEvent(System.String recycleBinReference, System.Boolean recycleBinIsEmpty)
		{
			this.recycleBinReference = recycleBinReference;
			this.recycleBinIsEmpty = recycleBinIsEmpty;
		}
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				// The emptiness flag is fixed when the event is built and not re-read here, so the
				// viewer shows the state recorded at construction.
				folderViewer.updateRecycleBinImage(recycleBinReference, recycleBinIsEmpty);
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
		private System.Boolean recycleBinIsEmpty;
		private System.String recycleBinReference;
	} //end of class RecycleBinImageEvent
} //end of namespace com.renvonix.repository.client
