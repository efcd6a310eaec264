/*
 * Removes an object from a deque when built and reinserts it at its former index on restore, only
 * once. If the object wasn't present, restore does nothing.
 */
namespace com.renvonix.utils
{
	public class DequeRemovalRestorer
		: com.renvonix.utils.Restorer
	{
		private com.fenvovio.jgl.Deque collection;
		private object target;
		private int index;
		public DequeRemovalRestorer(com.fenvovio.jgl.Deque collection, object target)
		{
			if ((index = collection.indexOf(target)) >= 0)
			{
				this.collection = collection;
				this.target = target;
				collection.remove(target);
			}
		}
		
		public override void restore()
		{
			if (collection != null)
			{
				collection.insert(index, target);
				collection = null;
				target = null;
			}
		}
	}
}
