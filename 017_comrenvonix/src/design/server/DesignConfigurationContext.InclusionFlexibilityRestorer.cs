/*
 * Undoes and redoes onModifyInclusionFlexibility. That method records only the (assembly
 * configuration, inclusion) pairs whose flexibility it actually changed to isFlexible. Since every
 * recorded pair had the opposite value before, undo sets the negation and redo sets isFlexible
 * again. The flag flips after each call.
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

namespace com.renvonix.design.server
{
	public abstract partial class DesignConfigurationContext
	{
		public class InclusionFlexibilityRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array inclusionRestorers;
			public readonly bool isFlexible;
			
			public override void restore()
			{
				bool xe = true;
				ForwardIterator iter = this.inclusionRestorers.start();
				while (iter.hasMoreElements())
				{
					Pair pair = (Pair) iter.get();
					DesignAssemblyConfiguration currentConfig = (DesignAssemblyConfiguration) pair.first;
					DesignInclusion inclusion = (DesignInclusion) pair.second;
					// isFlexible ^ true is the negation, e.g. a change to flexible (true) is
					// undone by setting false.
					if (this.undo)
						currentConfig.setInclusionFlexibility(inclusion, this.isFlexible ^ xe);
					else
						currentConfig.setInclusionFlexibility(inclusion, this.isFlexible);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ xe;
			}
			
			public InclusionFlexibilityRestorer(DesignConfigurationContext context, Array inclusionRestorers, bool isFlexible)
			{
				this.context = context;
				this.inclusionRestorers = inclusionRestorers;
				this.isFlexible = isFlexible;
				this.undo = true;
			}
		}
	}
}
