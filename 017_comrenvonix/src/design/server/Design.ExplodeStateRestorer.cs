/*
 * Undoes Design.explodeState. restore pulls the promoted child states back out of the design's
 * top-level list, lets the saved remove-restorer put the parent state back, and then attaches each
 * child to that parent again.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix;
using com.renvonix.drawing;
using com.renvonix.os;
using com.renvonix.repository;
using com.renvonix.database;
using com.renvonix.design.ops;
using com.renvonix.net;
using com.renvonix.design;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.StepPDM;
using com.renvonix.design.server.sketchXYZ;
namespace com.renvonix.design.server
{
	public abstract partial class Design
	{
		public class ExplodeStateRestorer : com.renvonix.utils.Restorer
		{
			private Design design;
			public readonly Sequence childStates;
			public readonly com.renvonix.utils.Restorer removeStateRestorer;
			public readonly DesignState parentState;

			public override void restore()
			{
				// The children are taken out before removeStateRestorer runs, so the list again
				// has the shape it had just after the parent was removed, which is the shape the
				// saved removed and current indices describe.
				ForwardIterator iterator = childStates.start();
				while (!iterator.atEnd())
				{
					DesignState state = ((DesignState)(iterator.nextElement()));
					design.removeState(state);
				}
				removeStateRestorer.restore();
				// Each child is given its own local operation through setOperation and then added
				// back under parentState, in the order childStates holds them.
				ForwardIterator iterator2 = childStates.start();
				while (!iterator2.atEnd())
				{
					DesignState state = ((DesignState)(iterator2.nextElement()));
					DesignOperation operation = state.getOperationLocal();
					state.setOperation(operation);
					parentState.addChildState(state);
				}
			}

			public ExplodeStateRestorer(Design design, Sequence childStates, com.renvonix.utils.Restorer removeStateRestorer, DesignState parentState)
			{
				this.design = design;
				this.childStates = childStates;
				this.removeStateRestorer = removeStateRestorer;
				this.parentState = parentState;
			}
		}
	}
}
