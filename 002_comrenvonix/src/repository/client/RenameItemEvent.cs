/*
 * Represents a request to rename an item as an event object that can be run later. The constructor
 * keeps the item thumbnail and the new name, and execute passes both to whichever item viewer it
 * is given. Any exception from the viewer is wrapped as a Java throwable and sent to the
 * application's problem reporter rather than thrown.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.renvonix.utils;

namespace com.renvonix.repository.client
{
	[JavaInterfaces("1;com/renvonix/repository/client/IItemViewerEvent;")]
	public class RenameItemEvent : IItemViewerEvent
	{
		private ItemThumbnail itemToRename;
		private String newItemName;
	
		public RenameItemEvent(ItemThumbnail itemToRename, String newItemName)
		{
			this.itemToRename = itemToRename;
			this.newItemName = newItemName;
		}

		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			// The caller never sees a failure from the viewer; it is only reported.
			try
			{
				itemViewer.renameItem(itemToRename, newItemName);
			}
			catch (System.Exception ex)
			{
				java.lang.Throwable problem = ThrowableWrapper.wrapThrowable(ex);
				ApplicationContext.getSingleton().getProblemReporter().report(problem);
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
