/*
 * Undoes and redoes onUsePartColorChanging. That method saves, per configuration and target, a
 * four-item array: the old use-part-color flag, face color, edge color and reflectivity. restore
 * always writes the three saved color values and switches only the flag between the saved and the
 * new value. It then flips the undo flag.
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
using Integer = java.lang.Integer;

namespace com.renvonix.design.server
{
	public abstract partial class DesignConfigurationContext
	{
		public class UsePartColorRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Boolean usePartColor;
			public readonly Array undoValues;
			
			public override void restore()
			{
				bool t = true;
				ForwardIterator iter = this.undoValues.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					Pair pairInner = (Pair) pair.second;
					Object belongsTo = pairInner.first;
					Array previousValsHolder = (Array) pairInner.second;
					// Same order as built in onUsePartColorChanging: 0 flag, 1 face color, 2 edge
					// color, 3 reflectivity.
					Boolean previousPartColorVal = (Boolean) previousValsHolder.at(0);
					Integer prevLocalColor = (Integer) previousValsHolder.at(1);
					Integer prevLocalEdgeColor = (Integer) previousValsHolder.at(2);
					Integer prevLocalReflectivityVal = (Integer) previousValsHolder.at(3);
					Boolean newPartColorVal = this.undo ? previousPartColorVal : this.usePartColor;
					// The saved colors are passed on both undo and redo, so redo also writes the
					// values from before the change.
					config.setColorProperties(belongsTo,
											  prevLocalColor, prevLocalEdgeColor, prevLocalReflectivityVal, null,
											  newPartColorVal);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ t;
			}
			
			public UsePartColorRestorer(DesignConfigurationContext context, Array undoValues, Boolean usePartColor)
			{
				this.context = context;
				this.undoValues = undoValues;
				this.usePartColor = usePartColor;
				this.undo = true;
			}
		}
	}
}
