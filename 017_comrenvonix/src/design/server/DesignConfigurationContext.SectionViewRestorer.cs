/*
 * Undoes and redoes onSectionViewChanging. That method saves the earlier section view of each
 * configuration whose lock bit 2048 is clear and whose current view differed from the new one.
 * restore sets the saved view back or applies the new one again, then flips the flag.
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
		public class SectionViewRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array selectionHolder;
			public readonly DesignSectionView newSectionView;
			
			public override void restore()
			{
				bool f = true;
				ForwardIterator iter = this.selectionHolder.start();
				while (iter.hasMoreElements())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration config = (DesignConfiguration) pair.first;
					DesignSectionView restoreSectionView = (DesignSectionView) pair.second;
					// Undo gives each configuration its own earlier view, while redo gives all of
					// them the same new one.
					if (this.undo)
						config.setCurrentSectionView(restoreSectionView);
					else
						config.setCurrentSectionView(this.newSectionView);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ f;
			}
			
			public SectionViewRestorer(DesignConfigurationContext context, Array selectionHolder, DesignSectionView newSectionView)
			{
				this.context = context;
				this.selectionHolder = selectionHolder;
				this.newSectionView = newSectionView;
				this.undo = true;
			}
		}
	}
}
