/*
 * Removes a repository from a folder viewer by removing its root folder, identified by reference.
 * Viewer exceptions are wrapped and handed to the problem reporter.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/client/IFolderViewerEvent;")]
	public class RemoveRepositoryEvent : IFolderViewerEvent
	{
		[JavaFlags(0)]
		public RemoveRepositoryEvent(System.String rootFolderReference)
		{
			this.rootFolderReference = rootFolderReference;
		}
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				// A repository root goes through the same removeFolder call used for ordinary
				// folders; only the reference string is needed, not a thumbnail.
				folderViewer.removeFolder(rootFolderReference);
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
		private System.String rootFolderReference;
	} //end of class RemoveRepositoryEvent
} //end of namespace com.renvonix.repository.client
