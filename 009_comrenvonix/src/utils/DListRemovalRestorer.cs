/*
 * Removes an object from a list when built and puts it back at its old position on restore. If the
 * object was absent, restore does nothing.
 */
namespace com.renvonix.utils
{
	public class DListRemovalRestorer
		: com.renvonix.utils.Restorer
	{
		private com.fenvovio.jgl.DList collection;
		private object target;
		private int index;
		public DListRemovalRestorer(com.fenvovio.jgl.DList collection, object target)
		{
			// The collection must not be null here. The index found before removal is the position
			// restore reinserts at.
			if ((index = collection.indexOf(target)) >= 0)
			{
				this.collection = collection;
				this.target = target;
				collection.remove(target);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4)]
		public virtual object getTarget()
		{
			return target;
		}
		
		public override void restore()
		{
			if (collection != null)
			{
				collection.insert(index, target);
				// Clearing the fields makes restore work only once.
				collection = null;
				target = null;
			}
		}
	}
}
