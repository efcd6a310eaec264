/*
 * Undoes and redoes a face color change made by onColorChanging, which saves, for each
 * configuration without lock bit 1024 and each target, the color it had before the change. Each
 * restore call walks those saved entries once and then flips the undo flag, so calls alternate
 * between putting back the old colors and applying the new one again.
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
		public class ColorRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first restore undoes; it is flipped at the end of every restore.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Integer newColor;
			public readonly Array undoValues;
			
			public override void restore()
			{
				bool bl = true;
				
				ForwardIterator iter = this.undoValues.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					Pair pairInner = (Pair) pair.second;
					Object belongsTo = pairInner.first;
					Integer previousColor = (Integer) pairInner.second;
					// Undo reads each entry's own saved color, while redo uses the one shared new
					// color for every entry.
					Integer colorToSet = this.undo ? previousColor : this.newColor;
					// A null color is never passed on: the override is removed instead.
					if (colorToSet != null)
						config.setColorProperties(belongsTo, colorToSet, null, null, null, null);
					else
						config.removeColorOverride(belongsTo);
					iter.advance();
				}
				// XOR with true toggles the flag, e.g. true becomes false after an undo.
				this.undo = this.undo ^ bl;
			}
			
			public ColorRestorer(DesignConfigurationContext context, Array undoValues, Integer newColor)
			{
				this.context = context;
				this.undoValues = undoValues;
				this.newColor = newColor;
				this.undo = true;
			}
		}
	}
}
