/*
 * Undoes and redoes an edge color change from onEdgeColorChanging, which saves, for each
 * configuration without lock bit 1024 and each target, the edge color it had before. restore walks
 * those entries and then flips the undo flag, so successive calls alternate between the old colors
 * and the new one.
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
		public class EdgeColorRestorer : Restorer
		{
			/// <summary>
			/// True until the first restore runs, so that call puts the previous edge colors back.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Integer newEdgeColor;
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
					Integer previousEdgeColor = (Integer) pairInner.second;
					// Undo takes each entry's own saved value, while redo applies the single new
					// edge color to every entry.
					Integer newColor = this.undo ? previousEdgeColor : this.newEdgeColor;
					// A null value is never set: the edge color override is removed instead, and
					// only the edge color argument of setColorProperties is filled.
					if (newColor != null)
						config.setColorProperties(belongsTo, null, newColor, null, null, null);
					else
						config.removeEdgeColorOverride(belongsTo);
					iter.advance();
				}
				this.undo = this.undo ^ bl;
			}
			
			public EdgeColorRestorer(DesignConfigurationContext context, Array undoValues, Integer newEdgeColor)
			{
				this.context = context;
				this.undoValues = undoValues;
				this.newEdgeColor = newEdgeColor;
				this.undo = true;
			}
		}
	}
}
