/*
 * Undoes and redoes onInclusionConfigurationChanging for one inclusion. Each saved entry pairs a
 * configuration with (redo data, undo data), and either side may be null. A null side means the
 * configuration has no override in that direction, so the override is removed. The flag flips
 * after each call.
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
		public class InclusionConfigurationRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array selectionHolder;
			public readonly DesignInclusion targetInclusion;
			
			public override void restore()
			{
				bool bl = true;
				ForwardIterator iter = this.selectionHolder.start();
				while (iter.hasMoreElements())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					// onInclusionConfigurationChanging stores either ((newConfigID, null), null),
					// for a configuration that took the default, or (null, saved override data),
					// for one whose override it removed.
					Pair pairs = (Pair) pair.second;
					object val = null;
					if (this.undo)
						val = pairs.second;
					else
						val = pairs.first;
					if (val != null)
					{
						Pair valPair = (Pair) val;
						Integer prevVal = (Integer) valPair.first;
						Pair prevAvailability = (Pair) valPair.second;
						// With a saved availability the whole pair is reapplied; without one only
						// the id is set, e.g. redo data (newConfigID, null) sets just newConfigID.
						if (prevAvailability != null)
						{
							config.setInclusionConfiguration(this.targetInclusion, (Pair) val);
						}
						else
						{
							config.setInclusionConfiguration(this.targetInclusion, prevVal);
						}
					}
					else
					{
						// Here no override existed in the chosen direction.
						config.removeInclusionOverride(this.targetInclusion);
					}
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ bl;
			}
			
			public InclusionConfigurationRestorer(DesignConfigurationContext context, Array selectionHolder, DesignInclusion targetInclusion)
			{
				this.context = context;
				this.selectionHolder = selectionHolder;
				this.targetInclusion = targetInclusion;
				this.undo = true;
			}
		}
	}
}
