/*
 * Reverses and reapplies the clean-up that onDelete does in every configuration when an item is
 * deleted: parameter overrides, change recorder entries, suppression, hidden flags, inclusion
 * flexibility, color properties, inclusion overrides, current section views and exploded views.
 * onDelete fills one list per kind of setting with the configurations it changed and their old
 * values. restore replays each list, putting the old values back when undo is true and clearing
 * them again when it is false, then flips the flag. A parameter item uses only the dependency
 * list, and any other item uses every list but that one.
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
		public class DeleteRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first restore call undoes the deletion.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			/// <summary>
			/// Each entry pairs a configuration with ((color, edge color), (reflectivity, property
			/// bits)); each color value is null when it was not overridden.
			/// </summary>
			public readonly Array colorList;
			public readonly Array inclusionSectionList;
			/// <summary>
			/// Part configurations whose current state was the deleted state, so undo must make it
			/// current again.
			/// </summary>
			public readonly Array activeCurrentStateList;
			public readonly Array flexibilityList;
			public readonly Array visibilityList;
			public readonly bool isParameter;
			public readonly object item;
			/// <summary>
			/// Pairs of configuration and the parameter expression it had overridden.
			/// </summary>
			public readonly Array dependencyList;
			public readonly Array inclusionList;
			/// <summary>
			/// Pairs of part configuration and a boxed flag saying whether the deleted state was
			/// suppressed there; the active configuration is never listed.
			/// </summary>
			public readonly Array recorderList;
			/// <summary>
			/// Position of the deleted state from findStateIndex, or -1 when the item is not a
			/// design state.
			/// </summary>
			public readonly int deletedItemIndex;
			public readonly Array explodedViewList;
			public readonly Array currentSectionViewList;
			public readonly Array suppressedList;
			
			public override void restore()
			{
				bool bl = true;
				// A parameter only needs its per-configuration expressions back, so every other
				// list is skipped.
				if (this.isParameter)
				{
					ForwardIterator iter = this.dependencyList.start();
					while (!iter.atEnd())
					{
						Pair pair = (Pair) iter.get();
						DesignConfiguration config = (DesignConfiguration) pair.first;
						Object expression = pair.second;
						// Redo removes the override again, as onDelete did.
						if (this.undo)
							config.setParameterExpression((IParameter) this.item, expression);
						else
							config.removeParameterOverride((IParameter) this.item);
						iter.advance();
					}
				}
				else
				{
					ForwardIterator iter = this.recorderList.start();
					while (!iter.atEnd())
					{
						Pair pair = (Pair) iter.get();
						DesignPartConfiguration partConfiguration = (DesignPartConfiguration) pair.first;
						bool suppressedState = ((Boolean) pair.second).booleanValue();
						// Undo puts the recorder entry back at its old index with its old
						// suppression, then makes the state current again where it had been.
						if (this.undo)
						{
							// The entry is restored before setCurrentState so the state is back in
							// the recorder when it is selected.
							partConfiguration.getDesignChangeRecorder().restoreDesignState(this.deletedItemIndex, suppressedState);
							if (this.activeCurrentStateList.contains(partConfiguration))
								partConfiguration.setCurrentState((DesignState) this.item);
						}
						else
						{
							DesignPartConfiguration.DesignChangeRecorder recorder = partConfiguration.getDesignChangeRecorder();
							// Redo repeats onDelete's steps in the same order, moving the current
							// state off the item before its recorder entry is removed.
							if (this.activeCurrentStateList.contains(partConfiguration))
							{
								// If the recorder entry at this index has topology state, the
								// current state is cleared to null; otherwise it falls back to the
								// item's previous state.
								bool previousStateIsTopologyState = recorder.designStateHasTopologyState(this.deletedItemIndex);
								if (previousStateIsTopologyState)
								{
									partConfiguration.setCurrentState(null);
								}
								else
								{
									DesignState previousState = (DesignState) ((DesignState) this.item).getPrevious();
									partConfiguration.setCurrentState(previousState);
								}
							}
							// Removal comes after the check above, because
							// designStateHasTopologyState reads the entry at this index.
							recorder.removeDesignState(this.deletedItemIndex);
						}
						iter.advance();
					}
					// onDelete unsuppressed the item in these, so undo suppresses it again (true)
					// and redo clears it (false).
					iter = this.suppressedList.start();
					while (!iter.atEnd())
					{
						DesignConfiguration currentConfig = (DesignConfiguration) iter.get();
						currentConfig.setSuppression(this.item, this.undo);
						iter.advance();
					}
					// onDelete made the item visible here, so the argument is inverted: undo hides
					// it (false) and redo shows it (true).
					iter = this.visibilityList.start();
					while (!iter.atEnd())
					{
						DesignConfiguration currentConfig = (DesignConfiguration) iter.get();
						currentConfig.setVisibility(this.item, !this.undo);
						iter.advance();
					}
					// Flexibility was switched off on delete, so undo turns it back on.
					iter = this.flexibilityList.start();
					while (!iter.atEnd())
					{
						DesignAssemblyConfiguration currentConfig = (DesignAssemblyConfiguration) iter.get();
						currentConfig.setInclusionFlexibility((DesignInclusion) this.item, this.undo);
						iter.advance();
					}
					iter = this.colorList.start();
					while (!iter.atEnd())
					{
						Pair pair = (Pair) iter.get();
						DesignConfiguration config = (DesignConfiguration) pair.first;
						Pair pairInner = (Pair) pair.second;
						Pair primaryValuesInner = (Pair) pairInner.first;
						Pair secondaryValuesInner = (Pair) pairInner.second;
						Integer color = (Integer) primaryValuesInner.first;
						Integer edgeColor = (Integer) primaryValuesInner.second;
						Integer reflectivity = (Integer) secondaryValuesInner.first;
						Integer bitVals = (Integer) secondaryValuesInner.second;
						// Undo rebuilds all five properties, decoding the two flags from the saved
						// bits; each flag is false when no bits were saved.
						if (this.undo)
							config.setColorProperties(this.item, color, edgeColor, reflectivity,
													  bitVals != null ? new Boolean(DesignConfiguration.isHideFeatureColorsBitSet(bitVals.intValue())) : new Boolean(false),
													  bitVals != null ? new Boolean(DesignConfiguration.isUsePartColorBitSet(bitVals.intValue())) : new Boolean(false));
						else
							config.removeColorProperties(this.item);
						iter.advance();
					}
					iter = this.inclusionSectionList.start();
					while (!iter.atEnd())
					{
						Pair pair = (Pair) iter.get();
						DesignConfiguration config = (DesignConfiguration) pair.first;
						Pair pairInner = (Pair) pair.second;
						// Each entry holds the data saved by getInclusionOverrideConfigData, which
						// is reapplied as it stands.
						if (this.undo)
							config.setInclusionConfiguration((DesignInclusion) this.item, pairInner);
						else
							config.removeInclusionOverride((IDesignInclusion) this.item);
						iter.advance();
					}
					// Filled only for pattern matings: each entry names one inclusion of the
					// pattern and its saved override.
					iter = this.inclusionList.start();
					while (!iter.atEnd())
					{
						Pair pair = (Pair) iter.get();
						DesignConfiguration config = (DesignConfiguration) pair.first;
						Pair pairInner = (Pair) pair.second;
						DesignInclusion targetInclusion = (DesignInclusion) pairInner.first;
						Pair originalValInner = (Pair) pairInner.second;
						if (this.undo)
							config.setInclusionConfiguration(targetInclusion, originalValInner);
						else
							config.removeInclusionOverride(targetInclusion);
						iter.advance();
					}
					// Undo makes the deleted section view current again, and redo clears it to
					// null.
					iter = this.currentSectionViewList.start();
					while (iter.hasMoreElements())
					{
						DesignConfiguration currentConfig = (DesignConfiguration) iter.get();
						currentConfig.setCurrentSectionView(this.undo ? (DesignSectionView) this.item : null, true);
						iter.advance();
					}
					// Undo puts the deleted exploded view back, and redo clears it.
					iter = this.explodedViewList.start();
					while (iter.hasMoreElements())
					{
						DesignAssemblyConfiguration currentConfig = (DesignAssemblyConfiguration) iter.get();
						currentConfig.setAssemblyExplodedView(this.undo ? (AssemblyExplodedView) this.item : null);
						iter.advance();
					}
				}
				this.undo = this.undo ^ bl;
			}
			
			/// <summary>
			/// The lists are kept as passed, without copying, and undo starts true.
			/// </summary>
			public DeleteRestorer(DesignConfigurationContext context, bool isParameter, Array dependencyList, object item, Array recorderList, int deletedItemIndex, Array activeCurrentStateList, Array suppressedList, Array visibilityList, Array flexibilityList, Array colorList, Array inclusionSectionList, Array inclusionList, Array currentSectionViewList, Array explodedViewList)
			{
				this.context = context;
				this.isParameter = isParameter;
				this.dependencyList = dependencyList;
				this.item = item;
				this.recorderList = recorderList;
				this.deletedItemIndex = deletedItemIndex;
				this.activeCurrentStateList = activeCurrentStateList;
				this.suppressedList = suppressedList;
				this.visibilityList = visibilityList;
				this.flexibilityList = flexibilityList;
				this.colorList = colorList;
				this.inclusionSectionList = inclusionSectionList;
				this.inclusionList = inclusionList;
				this.currentSectionViewList = currentSectionViewList;
				this.explodedViewList = explodedViewList;
				this.undo = true;
			}
		}
	}
}
