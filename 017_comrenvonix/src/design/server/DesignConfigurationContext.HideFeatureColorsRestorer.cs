/*
 * Undoes and redoes a hide-feature-colors change from onHideFeatureColorsChanging, whose saved
 * entries pair each configuration with a target and the flag it had before. Each restore call sets
 * the flag back or forward for every entry, then flips the undo flag.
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
		public class HideFeatureColorsRestorer : Restorer
		{
			/// <summary>
			/// True before the first call, which undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Boolean hideFeatureColors;
			public readonly Array undoValues;
			
			public override void restore()
			{
				bool p = true;
				ForwardIterator iter = this.undoValues.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					Pair pairInner = (Pair) pair.second;
					Object belongsTo = pairInner.first;
					// Never null, because onHideFeatureColorsChanging boxes it from
					// isHideFeatureColorsBitSet; that is why there is no remove branch here,
					// unlike the color restorers.
					Boolean previousHideVal = (Boolean) pairInner.second;
					Boolean newVal = this.undo ? previousHideVal : this.hideFeatureColors;
					config.setColorProperties(belongsTo, null, null, null, newVal, null);
					iter.advance();
				}
				// Flips the flag so calls alternate.
				this.undo = this.undo ^ p;
			}
			
			public HideFeatureColorsRestorer(DesignConfigurationContext context, Array undoValues, Boolean hideFeatureColors)
			{
				this.context = context;
				this.undoValues = undoValues;
				this.hideFeatureColors = hideFeatureColors;
				this.undo = true;
			}
		}
	}
}
