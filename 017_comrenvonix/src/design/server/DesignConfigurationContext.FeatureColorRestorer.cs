/*
 * Undoes and redoes a feature color change from onFeatureColorChanging. Each saved entry pairs a
 * configuration and target with a four-item array: use-part-color flag, face color, edge color and
 * reflectivity. restore applies either those saved values or the new ones. When undoing to a flag
 * of false, it also removes overrides that were absent before. It then rebuilds the feature color
 * table once for each configuration it touched, and flips the undo flag.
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
using Enumeration = java.util.Enumeration;

namespace com.renvonix.design.server
{
	public abstract partial class DesignConfigurationContext
	{
		public class FeatureColorRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first restore undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Integer newEdgeColor;
			public readonly Integer newFaceColor;
			public readonly Integer newReflectivity;
			public readonly Boolean newUsePartColor;
			/// <summary>
			/// Array order is 0 use-part-color flag, 1 face color, 2 edge color, 3 reflectivity;
			/// onFeatureColorChanging stores false for a missing flag, so index 0 is never null.
			/// </summary>
			public readonly Array undoValues;
			
			public override void restore()
			{
				bool y = true;
				// Holds each touched configuration once, so its table is rebuilt once even when
				// several targets share it.
				HashSet cleanUpCacheIds = new HashSet();
				ForwardIterator iter = this.undoValues.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					cleanUpCacheIds.add(config);
					Pair pairInner = (Pair) pair.second;
					Object belongsTo = pairInner.first;
					Array previousValsHolder = (Array) pairInner.second;
					Boolean previousPartColorVal = (Boolean) (this.undo ? previousValsHolder.at(0) : this.newUsePartColor);
					Integer prevLocalColor = (Integer) (this.undo ? previousValsHolder.at(1) : this.newFaceColor);
					Integer prevLocalEdgeColor = (Integer) (this.undo ? previousValsHolder.at(2) : this.newEdgeColor);
					Integer prevLocalReflectivityVal = (Integer) (this.undo ? previousValsHolder.at(3) : this.newReflectivity);
					config.setColorProperties(belongsTo,
											  prevLocalColor, prevLocalEdgeColor, prevLocalReflectivityVal, null,
											  previousPartColorVal);
					// Runs only on undo, and the && keeps booleanValue from being called on the
					// redo value. With a restored flag of false, each saved null marks an override
					// that did not exist. For example, saved [false, 5, null, null] keeps face
					// color 5 and removes the edge color and reflectivity overrides.
					if (this.undo && previousPartColorVal.booleanValue() != y)
					{
						// need to clean out the values stored in the configuration
						if (prevLocalColor == null)
							config.removeColorOverride(belongsTo, true);
						if (prevLocalEdgeColor == null)
							config.removeEdgeColorOverride(belongsTo, true);
						if (prevLocalReflectivityVal == null)
							config.removeReflectivityOverride(belongsTo, true);
					}
					iter.advance();
				}
				// Tables are rebuilt after all entries are written, so each one sees the final
				// values.
				Enumeration cacheUpdateIter = cleanUpCacheIds.elements();
				while (cacheUpdateIter.hasMoreElements())
				{
					DesignConfiguration config = (DesignConfiguration) cacheUpdateIter.nextElement();
					((DesignPart) this.context.owner).updateFeatureColorTable(config.getId());
				}
				// Flips the flag so the next call redoes.
				this.undo = this.undo ^ y;
			}
			
			public FeatureColorRestorer(DesignConfigurationContext context, Array undoValues, Boolean newUsePartColor, Integer newFaceColor, Integer newEdgeColor, Integer newReflectivity)
			{
				this.context = context;
				this.undoValues = undoValues;
				this.newUsePartColor = newUsePartColor;
				this.newFaceColor = newFaceColor;
				this.newEdgeColor = newEdgeColor;
				this.newReflectivity = newReflectivity;
				this.undo = true;
			}
		}
	}
}
