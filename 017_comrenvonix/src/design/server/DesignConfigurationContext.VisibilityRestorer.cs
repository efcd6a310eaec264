/*
 * Undoes and redoes onVisibilityChanging, whose entries pair a configuration with (object,
 * visibility before the change). Only objects whose visibility actually changed are recorded, so
 * redo sets the saved value inverted. The flag flips after each call.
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
		public class VisibilityRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array selectionList;
			
			public override void restore()
			{
				bool i = true;
				ForwardIterator iter = this.selectionList.start();
				while (!iter.atEnd())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					Pair pairInner = (Pair) pair.second;
					Object targetObject = pairInner.first;
					// E.g. saved true (it was visible): undo shows the object, and redo hides it
					// with true ^ true = false.
					bool itemVisibility = ((Boolean) pairInner.second).booleanValue();
					if (this.undo)
						config.setVisibility(targetObject, itemVisibility);
					else
						config.setVisibility(targetObject, itemVisibility ^ i);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ i;
			}
			
			public VisibilityRestorer(DesignConfigurationContext context, Array selectionList)
			{
				this.context = context;
				this.selectionList = selectionList;
				this.undo = true;
			}
		}
	}
}
