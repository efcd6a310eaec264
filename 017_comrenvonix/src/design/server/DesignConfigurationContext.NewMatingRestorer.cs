/*
 * Undoes and redoes onNewMating for one mating. The lists hold configurations where the mating was
 * suppressed, configurations marked dirty, pattern inclusions suppressed as out of range or
 * virtual, and pattern inclusions given the seed's configuration id. restore toggles the first
 * three by the undo flag, applies the ids again, then flips the flag.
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
using Integer = java.lang.Integer;

namespace com.renvonix.design.server
{
	public abstract partial class DesignConfigurationContext
	{
		public class NewMatingRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array dirtyList;
			public readonly Array inclusionList;
			/// <summary>
			/// Pairs of configuration and pattern inclusion that onNewMating suppressed, either
			/// because it lies outside that configuration's pattern size or because lock bit 2 is
			/// set.
			/// </summary>
			public readonly Array virtualList;
			public readonly Mating mating;
			public readonly Array suppressedList;
			
			public override void restore()
			{
				bool bl = true;
				ForwardIterator iter = this.suppressedList.start();
				while (!iter.atEnd())
				{
					DesignConfiguration config = (DesignConfiguration) iter.get();
					// Undo clears the mating's suppression, and redo sets it.
					config.setSuppression(this.mating, !this.undo);
					iter.advance();
				}
				iter = this.dirtyList.start();
				while (!iter.atEnd())
				{
					DesignConfiguration config = (DesignConfiguration) iter.get();
					config.setDirty(!this.undo);
					iter.advance();
				}
				iter = this.virtualList.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					DesignInclusion elementClosure = (DesignInclusion) pair.second;
					// Undo unsuppresses these pattern inclusions, and redo suppresses them again.
					config.setSuppression(elementClosure, !this.undo);
					iter.advance();
				}
				iter = this.inclusionList.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					Pair pairInner = (Pair) pair.second;
					DesignInclusion elementClosure = (DesignInclusion) pairInner.first;
					// The saved id is the one onNewMating set, not an earlier one, and the undo
					// flag is not read here, so undo and redo apply the same id.
					Integer availability = (Integer) pairInner.second;
					config.setInclusionConfiguration(elementClosure, availability);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ bl;
			}
			
			public NewMatingRestorer(DesignConfigurationContext context, Array suppressedList, Mating mating, Array dirtyList, Array virtualList, Array inclusionList)
			{
				this.context = context;
				this.suppressedList = suppressedList;
				this.mating = mating;
				this.dirtyList = dirtyList;
				this.virtualList = virtualList;
				this.inclusionList = inclusionList;
				this.undo = true;
			}
		}
	}
}
