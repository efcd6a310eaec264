/*
 * Holds an item thumbnail and the reference of its parent, and when executed asks an item viewer
 * to add that item under that parent. Exceptions from the viewer are wrapped and sent to the
 * application's problem reporter rather than propagating out of execute.
 */
namespace com.renvonix.repository.client
{
	using System;
	using com.renvonix.utils;
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.cor;

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/repository/client/IItemViewerEvent;")]
	public class AddItemEvent : IItemViewerEvent
	{
		public AddItemEvent(System.String parentReference, ItemThumbnail itemToAdd)
		{
			this.parentReference = parentReference;
			this.itemToAdd = itemToAdd;
		}
		#region " com.renvonix.repository.client.IItemViewerEvent "

		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			try
			{
				// The viewer receives exactly the two values given to the constructor; neither is
				// checked for null here.
				itemViewer.addItem(parentReference, itemToAdd);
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
		private System.String parentReference;
		private ItemThumbnail itemToAdd;
	} //end of class AddItemEvent
} //end of namespace com.renvonix.repository.client
