/*
 * Stateless event whose execute methods are the preparation counterparts of RefreshEvent: a folder
 * viewer saves its expanded nodes list and an item viewer runs beforeRefresh.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/repository/client/IFolderViewerEvent;com/renvonix/repository/client/IItemViewerEvent;")]
	public class RefreshWarningEvent : IFolderViewerEvent, IItemViewerEvent
	{
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			// No try/catch here, so exceptions from either viewer propagate to whoever executes
			// the event.
			folderViewer.saveExpandedNodesList();
		}

		#endregion

		#region " com.renvonix.repository.client.IItemViewerEvent "

		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			itemViewer.beforeRefresh();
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
	} //end of class RefreshWarningEvent
} //end of namespace com.renvonix.repository.client
