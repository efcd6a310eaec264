/*
 * Holds one reference and, when executed by an item viewer, asks it to remove all items for that
 * reference. Exceptions from the viewer are wrapped and reported through the problem reporter, not
 * rethrown.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/client/IItemViewerEvent;")]
	public class RemoveAllItemsEvent : IItemViewerEvent
	{
		public RemoveAllItemsEvent(System.String reference)
		{
			this.reference = reference;
		}
		#region " com.renvonix.repository.client.IItemViewerEvent "

		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			try
			{
				// The reference is passed as given; this event has no folder viewer path, so the
				// folder tree is left unchanged.
				itemViewer.removeAllItems(reference);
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
		private System.String reference;
	} //end of class RemoveAllItemsEvent
} //end of namespace com.renvonix.repository.client
