/*
 * Represents a request to rename a folder as an event object that can be run later. The
 * constructor keeps the folder reference and the new name, and execute passes both to whichever
 * folder viewer it is given. Any exception from the viewer is wrapped as a Java throwable and sent
 * to the application's problem reporter instead of propagating.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.utils;

namespace com.renvonix.repository.client
{
	[JavaInterfaces("1;com/renvonix/repository/client/IFolderViewerEvent;")]
	public class RenameFolderEvent : IFolderViewerEvent
	{
		private String folderReference;
		private String newFolderName;

		public RenameFolderEvent(String folderReference, String newFolderName)
		{
			this.folderReference = folderReference;
			this.newFolderName = newFolderName;
		}

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			// The caller never sees a failure from the viewer; it is only reported.
			try
			{
				folderViewer.renameFolder(folderReference, newFolderName);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.getSingleton().getProblemReporter().report(problem);
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone() 
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString() 
		{
			return ObjectImpl.jloToString(this);
		}

	}
}
