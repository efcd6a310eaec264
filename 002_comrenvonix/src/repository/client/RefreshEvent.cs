/*
 * Stateless event whose execute methods finish a refresh: a folder viewer refreshes itself and an
 * item viewer runs its afterRefresh step; counterpart of RefreshWarningEvent.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/repository/client/IFolderViewerEvent;com/renvonix/repository/client/IItemViewerEvent;")]
	public class RefreshEvent : IFolderViewerEvent, IItemViewerEvent
	{
		#region " com.renvonix.repository.client.IFolderViewerEvent "

		/// <summary>
		/// Unlike most events here, neither execute catches exceptions, so a failure in refresh or
		/// afterRefresh reaches the caller.
		/// </summary>
		public virtual void  execute(IRepositoryFolderViewer folderViewer)
		{
			folderViewer.refresh();
		}

		#endregion

		#region " com.renvonix.repository.client.IItemViewerEvent "

		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			itemViewer.afterRefresh();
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
	} //end of class RefreshEvent
} //end of namespace com.renvonix.repository.client
