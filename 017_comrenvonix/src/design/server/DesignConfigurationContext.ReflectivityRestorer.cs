/*
 * Undoes and redoes onReflectivityChanging, which saves, for each configuration without lock bit
 * 1024 and each target, the reflectivity it had before. restore sets the saved value back, removes
 * the override where the saved value is null, or applies the new value again, then flips the flag.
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
		public class ReflectivityRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Integer newReflectivity;
			public readonly Array undoValues;
			
			public override void restore()
			{
				bool o = true;
				ForwardIterator iter = this.undoValues.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					Pair pairInner = (Pair) pair.second;
					Object belongsTo = pairInner.first;
					Integer previousReflectivity = (Integer) pairInner.second;
					// Undo uses each entry's own value, while redo uses the one new reflectivity
					// for every entry.
					Integer reflectivityToSet = this.undo ? previousReflectivity : this.newReflectivity;
					// A null value is not set: the reflectivity override is removed instead.
					if (reflectivityToSet != null)
						config.setColorProperties(belongsTo, null, null, reflectivityToSet, null, null);
					else
						config.removeReflectivityOverride(belongsTo);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ o;
			}
			
			public ReflectivityRestorer(DesignConfigurationContext context, Array undoValues, Integer newReflectivity)
			{
				this.context = context;
				this.undoValues = undoValues;
				this.newReflectivity = newReflectivity;
				this.undo = true;
			}
		}
	}
}
