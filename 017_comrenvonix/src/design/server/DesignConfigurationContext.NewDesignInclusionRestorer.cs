/*
 * Undoes and redoes the setup that onNewDesignInclusion does in each configuration for a new
 * inclusion: suppression, hidden members and dirty flags. Each list holds the configurations that
 * method changed. restore reverses those settings when undo is true and applies them again
 * otherwise, then flips the flag.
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
		public class NewDesignInclusionRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array dirtyList;
			public readonly Array hiddenList;
			public readonly DesignInclusion inclusion;
			public readonly Array suppressedList;
			
			public override void restore()
			{
				bool w = true;
				ForwardIterator iter = this.suppressedList.start();
				while (!iter.atEnd())
				{
					DesignConfiguration config = (DesignConfiguration) iter.get();
					// onNewDesignInclusion suppressed the inclusion here, so undo unsuppresses it
					// (false) and redo suppresses it (true).
					config.setSuppression(this.inclusion, !this.undo);
					iter.advance();
				}
				iter = this.hiddenList.start();
				while (!iter.atEnd())
				{
					DesignConfiguration config = (DesignConfiguration) iter.get();
					// Members are read from the inclusion when restore runs, not saved with the
					// change.
					ForwardIterator hiddenObjIter = this.inclusion.getMembers().start();
					while (!hiddenObjIter.atEnd())
					{
						// nextElement moves the iterator forward, so there is no advance call;
						// undo shows the members and redo hides them.
						config.setVisibility((IVisibleServer) hiddenObjIter.nextElement(), this.undo);
					}
					iter.advance();
				}
				iter = this.dirtyList.start();
				while (!iter.atEnd())
				{
					DesignConfiguration config = (DesignConfiguration) iter.get();
					// Only configurations that were clean are listed, so undo makes them clean
					// again.
					config.setDirty(!this.undo);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ w;
			}
			
			public NewDesignInclusionRestorer(DesignConfigurationContext context, Array suppressedList, DesignInclusion inclusion, Array hiddenList, Array dirtyList)
			{
				this.context = context;
				this.suppressedList = suppressedList;
				this.inclusion = inclusion;
				this.hiddenList = hiddenList;
				this.dirtyList = dirtyList;
				this.undo = true;
			}
		}
	}
}
