/*
 * Groups the restorers that onNewMatings gets from onNewMating, one per mating, and runs them all
 * in list order on each restore. It keeps no undo flag of its own; each child flips its own flag,
 * so the whole group alternates between undo and redo.
 */
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;

namespace com.renvonix.design.server
{
	public abstract partial class DesignConfigurationContext
	{
		public class NewMatingsRestorer : Restorer
		{
			private DesignConfigurationContext context;
			public readonly Sequence matingRestorers;
			
			public override void restore()
			{
				ForwardIterator iter = (ForwardIterator) ((Container) this.matingRestorers).start();
				while (!iter.atEnd())
				{
					// nextElement moves the iterator forward, so no advance call is needed.
					Restorer childRestorer = (Restorer) iter.nextElement();
					childRestorer.restore();
				}
			}
			
			public NewMatingsRestorer(DesignConfigurationContext context, Sequence matingRestorers)
			{
				this.context = context;
				this.matingRestorers = matingRestorers;
			}
		}
	}
}
