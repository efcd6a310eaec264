/*
 * Undoes and redoes onModifyDesignState, which marks the state as modified in the change recorder
 * of every part configuration other than the active one and lists those configurations. restore
 * calls undoModifyDesignState or modifyDesignState on each listed recorder at the saved index,
 * then flips the flag.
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
		public class ModifyDesignStateRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array recorderList;
			/// <summary>
			/// Index from findStateIndex at the time of the change; restore uses it unchanged.
			/// </summary>
			public readonly int stateIndex;
			
			public override void restore()
			{
				bool bl = true;
				ForwardIterator iter = this.recorderList.start();
				while (iter.hasMoreElements())
				{
					DesignPartConfiguration configuration = (DesignPartConfiguration) iter.get();
					if (this.undo)
						configuration.getDesignChangeRecorder().undoModifyDesignState(this.stateIndex);
					else
						configuration.getDesignChangeRecorder().modifyDesignState(this.stateIndex);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ bl;
			}
			
			public ModifyDesignStateRestorer(DesignConfigurationContext context, Array recorderList, int stateIndex)
			{
				this.context = context;
				this.recorderList = recorderList;
				this.stateIndex = stateIndex;
				this.undo = true;
			}
		}
	}
}
