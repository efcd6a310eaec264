/*
 * Adds an object to a list when built and, on restore, takes it back out, so one addition can be
 * undone once.
 */
namespace com.renvonix.utils
{
	public class DListAddRestorer
		: com.renvonix.utils.Restorer
	{
		private com.fenvovio.jgl.DList collection;
		private object target;
		public DListAddRestorer(com.fenvovio.jgl.DList collection, object target)
		{
			this.collection = collection;
			this.target = target;
			if (collection != null)
			{
				collection.add(target);
			}
		}
		
		public override void restore()
		{
			// If the target is no longer present, the fields are kept, and a later restore can
			// still remove it.
			if (collection != null && collection.indexOf(target) >= 0)
			{
				collection.remove(target);
				collection = null;
				target = null;
			}
		}
	}
}
