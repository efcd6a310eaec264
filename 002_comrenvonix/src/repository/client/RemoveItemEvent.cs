namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/client/IItemViewerEvent;")]
	public class RemoveItemEvent : IItemViewerEvent
	{
		/// <summary>
		/// Items are split by kind once, at construction. Later changes to the passed sequence have
		/// no effect on this event.
		/// </summary>
		public RemoveItemEvent(Sequence removedItemThumbanils)
		{
			removedRegularItemThumbnails = new com.fenvovio.jgl.Array();
			removedRecycledItemThumbnails = new com.fenvovio.jgl.Array();

			//separate regular items from recycled items
			java.util.Enumeration iter = removedItemThumbanils.elements();
			while (iter.hasMoreElements())
			{
				System.Object itemThumbnail = iter.nextElement();
				if (itemThumbnail is RecycledItemThumbnail)
				{
					removedRecycledItemThumbnails.add(itemThumbnail);
				}
				else
				{
					removedRegularItemThumbnails.add(itemThumbnail);
				}
			}
		}
		#region " com.renvonix.repository.client.IItemViewerEvent "

		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			try
			{
				//considering that this usually occurs in response to a drag operation where
				//the client is responsible for persisting the actions on the server, this code
				//expects that the folder has already been removed from the server - during a 
				//drag operation, therefore, we only need to update the user interface
				//There are two kinds of items
				//1) Items in a folder - ItemThumbnails
				//2) Recycled Items - RecycledItemThumbnails.   <- These are thumbnails that been deleted and are in the recycled bin
				if (!removedRegularItemThumbnails.isEmpty())
				{
					itemViewer.removeFolderItems(removedRegularItemThumbnails);
				}
				if (!removedRecycledItemThumbnails.isEmpty())
				{
					itemViewer.removeRecycledItems(removedRecycledItemThumbnails);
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
		private readonly com.fenvovio.jgl.Array removedRegularItemThumbnails;
		private readonly com.fenvovio.jgl.Array removedRecycledItemThumbnails;
	} //end of class RemoveItemEvent
} //end of namespace com.renvonix.repository.client
