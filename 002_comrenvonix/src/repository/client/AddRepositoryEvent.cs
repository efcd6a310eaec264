/*
 * Wraps a root folder thumbnail and, when a folder viewer executes it, has the viewer add that
 * folder as a new root. Failures raised by the viewer are wrapped and passed to the problem
 * reporter instead of being thrown to the caller.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/client/IFolderViewerEvent;")]
	public class AddRepositoryEvent : IFolderViewerEvent
	{
		/// <summary>
		/// The root folder is stored as given, with no null check, and is used only when execute
		/// runs.
		/// </summary>
		[JavaFlags(0)]
		public AddRepositoryEvent(FolderThumbnail rootFolder)
		{
			this.rootFolder = rootFolder;
		}
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			try
			{
				folderViewer.addRootFolder(rootFolder);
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
		private FolderThumbnail rootFolder;
	} //end of class AddRepositoryEvent
} //end of namespace com.renvonix.repository.client
