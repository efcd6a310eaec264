/*
 * Undoes and redoes onSuppressionStateChanging for one object. The selection list pairs each
 * changed configuration with its old suppression flag. The suppression list pairs part
 * configurations with the design state's recorder index. The dirty list holds configurations that
 * were clean. restore replays all three lists, then flips the flag.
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
		public class SuppressionRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array dirtyList;
			public readonly Object target;
			public readonly Array selectionList;
			public readonly Array suppressionList;
			
			public override void restore()
			{
				bool w = true;
				ForwardIterator iter = this.selectionList.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					// Only changed configurations are listed, so the new value is the old one
					// inverted: old false gives false on undo and true on redo.
					bool suppressValue = ((Boolean) pair.second).booleanValue();
					config.setSuppression(this.target, this.undo ? suppressValue : (suppressValue ^ w));
					iter.advance();
				}
				iter = this.suppressionList.start();
				// Filled only for a design state, in part configurations other than the active one
				// whose suppression changed.
				while (iter.hasMoreElements())
				{
					Pair pair = (Pair) iter.get();
					DesignPartConfiguration partConfiguration = (DesignPartConfiguration) pair.first;
					int recorderIndex = ((Integer) pair.second).intValue();
					if (this.undo)
						partConfiguration.getDesignChangeRecorder().undoSuppressDesignState(recorderIndex);
					else
						partConfiguration.getDesignChangeRecorder().suppressDesignState(recorderIndex);
					iter.advance();
				}
				iter = this.dirtyList.start();
				while (!iter.atEnd())
				{
					DesignConfiguration config = (DesignConfiguration) iter.get();
					// Undo makes the listed configurations clean, and redo makes them dirty.
					config.setDirty(!this.undo);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ w;
			}
			
			public SuppressionRestorer(DesignConfigurationContext context, Array selectionList, object target, Array suppressionList, Array dirtyList)
			{
				this.context = context;
				this.selectionList = selectionList;
				this.target = target;
				this.suppressionList = suppressionList;
				this.dirtyList = dirtyList;
				this.undo = true;
			}
		}
	}
}
