namespace com.renvonix.repository.client
{
	using ApplicationContext = com.renvonix.utils.ApplicationContext;
	using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
	using ThrowableWrapper = com.ms.vjsharp.lang.ThrowableWrapper;
	using Throwable = java.lang.Throwable;
	using System;
	
	/// <summary>
	/// Simple event which when executed, will update a given item in the database
	/// </summary>
	public class UpdateItemEvent:IItemViewerEvent
	{
		private ItemThumbnail updatedItem;
		
		/// <summary>
		/// Constructor for UpdateItemEvent
		/// </summary>
		/// <param name="updatedItem">The newly updated item with updated data</param>
		public UpdateItemEvent(ItemThumbnail updatedItem)
		{
			this.updatedItem = updatedItem;
		}
		
		/// <summary>
		/// Method of IItemViewerEvent interface.  Will cause a item in the repository to be updated.
		/// </summary>
		/// <param name="itemViewer">The RepositoryItemViewer to use in this operation</param>
		public virtual void  execute(IRepositoryItemViewer itemViewer)
		{
			try
			{
				// Any failure is sent to the problem reporter, and the viewer is left as it was
				// before the update.
				itemViewer.updateItem(updatedItem);
			}
			catch (System.Exception e)
			{
				Throwable t;
				ApplicationContext.getSingleton().getProblemReporter().report(t = ThrowableWrapper.wrapThrowable(e));
			}
		}
		
		/// <returns> a string representation of the object.
		/// </returns>
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		
		/// <summary> Clones the object.
		/// 
		/// </summary>
		/// <returns> A clone of this instance.
		/// </returns>
		/// <exception cref="java.lang.CloneNotSupportedException">if the object's class does not support cloning.
		/// </exception>
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
