/*
 * Describes moving a folder, named by its reference, under a target parent with a new folder name,
 * and replays that move on a folder viewer. It implements only the folder viewer event, so item
 * viewers receive nothing from it. Viewer exceptions are wrapped and reported through the problem
 * reporter.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/client/IFolderViewerEvent;")]
	public class MoveFolderEvent : IFolderViewerEvent
	{
		public MoveFolderEvent(System.String folderToMoveReference, System.String targetParentReference, System.String newFolderName)
		{
			this.folderToMoveReference = folderToMoveReference;
			this.targetParentReference = targetParentReference;
			this.newFolderName = newFolderName;
		}
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				// The three strings are passed in constructor order: folder to move, target
				// parent, new name.
				folderViewer.moveFolder(folderToMoveReference, targetParentReference, newFolderName);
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
		private System.String folderToMoveReference;
		private System.String targetParentReference;
		private System.String newFolderName;
	} //end of class MoveFolderEvent
} //end of namespace com.renvonix.repository.client
