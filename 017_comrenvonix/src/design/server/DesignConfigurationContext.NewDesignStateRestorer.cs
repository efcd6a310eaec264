/*
 * Undoes and redoes onNewDesignState. That method suppressed the new state in configurations with
 * lock bit 1 set, and marked other clean configurations dirty, except the active one. It also
 * added the state to the change recorder of every part configuration other than the active one,
 * saving the suppressed flag it used. restore replays these three lists in that order, then flips
 * the flag.
 */
using System;

using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;

using Array = com.fenvovio.jgl.Array;
using Boolean = java.lang.Boolean;

namespace com.renvonix.design.server
{
	public abstract partial class DesignConfigurationContext
	{
		/// <summary>
		/// Flips suppression, dirty flags and recorder entries of the new state each time it runs.
		/// Undo removes the state's recorder entry, and redo puts that entry back with
		/// restoreDesignState.
		/// </summary>
		public class NewDesignStateRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array recorderList;
			public readonly Array dirtyList;
			/// <summary>
			/// Recorder position of the new state, read once when the state was created and never
			/// recomputed.
			/// </summary>
			public readonly int newStateIndex;
			public readonly Array suppressedList;
			public readonly DesignState state;
			
			public override void restore()
			{
				bool bl = true;
				ForwardIterator iter = this.suppressedList.start();
				while (!iter.atEnd())
				{
					DesignConfiguration config = (DesignConfiguration) iter.get();
					// Undo clears the suppression set at creation, and redo sets it again.
					config.setSuppression(this.state, !this.undo);
					iter.advance();
				}
				iter = this.dirtyList.start();
				while (!iter.atEnd())
				{
					DesignConfiguration config = (DesignConfiguration) iter.get();
					// Listed configurations were clean before, so undo makes them clean.
					config.setDirty(!this.undo);
					iter.advance();
				}
				iter = this.recorderList.start();
				while (iter.hasMoreElements())
				{
					Pair pair = (Pair) iter.get();
					DesignPartConfiguration partConfiguration = (DesignPartConfiguration) pair.first;
					// The flag passed to addDesignState at creation: true where lock bit 1 is set,
					// false otherwise.
					bool suppressedState = ((Boolean) pair.second).booleanValue();
					if (this.undo)
						partConfiguration.getDesignChangeRecorder().removeDesignState(this.newStateIndex);
					else
						partConfiguration.getDesignChangeRecorder().restoreDesignState(this.newStateIndex, suppressedState);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ bl;
			}
			
			public NewDesignStateRestorer(DesignConfigurationContext context, Array suppressedList, DesignState state, Array dirtyList, Array recorderList, int newStateIndex)
			{
				this.context = context;
				this.suppressedList = suppressedList;
				this.state = state;
				this.dirtyList = dirtyList;
				this.recorderList = recorderList;
				this.newStateIndex = newStateIndex;
				this.undo = true;
			}
		}
	}
}
