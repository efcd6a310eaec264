/*
 * Selection plugin that drives the same mediator from the graphics view. initialize activates the
 * mediator from the context and attaches an observer. On every notification, the observer switches
 * the listener back to the default plugin if the mediator is no longer active, and otherwise
 * redraws everything. Picking is unrestricted and allows multiple items; the selection filter is
 * derived from the listener's own filter.
 */
using System;

using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.drawing;
using com.renvonix.ui;
using com.renvonix.utils;

using com.renvonix.engineering.client;

using com.renvonix.design.ui;

using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public sealed class ProjectToSketchPlugin : SelectionPlugin
	{
		private ProjectToSketchMediator mediator;
		private MediatorObserver helper;
		
		private static readonly InterestArea SELECT_ITEMS = new InterestArea("selectItems");

		public override bool getRestrictPick()
		{
			return false;
		}		

		public override int getSelectionFilter()
		{
			// ALIGNED_CS and ALIGNED_CS_CSYS are always cleared from the listener's filter. LOADS,
			// SKETCHES_2D and PERFORMED_FEATURES are added only under a DesignSceneBuilder.
			int filter = getListener().getSelectionFilter() & ~BlockListener.ALIGNED_CS & ~BlockListener.ALIGNED_CS_CSYS;
			if(getListener().getSceneBuilder() is DesignSceneBuilder)
			{
				filter |= BlockListener.LOADS | BlockListener.SKETCHES_2D | BlockListener.PERFORMED_FEATURES;
			}
			return filter;
		}
		public override bool getMultiSelect()
		{
			return true;
		}
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_ProjectToSketchPlugin");
			initMediator();
		}

		public override void initHints()
		{
			base.initHints();
			getListener().addHintString(SELECT_ITEMS, LString.getLocalizedString("DLG_ProjectToSketchPage_6"));
			getListener().updateHint(SELECT_ITEMS);
		}

		public override void postInitialize()
		{
			// Runs the observer once with a null argument so the view matches the mediator at the
			// start; an already inactive mediator switches back to the default plugin at once.
			helper.updateMediatorObserver(mediator, null);
		}

		public override void terminate()
		{
			// The observer is detached before cancel, so whatever cancel triggers no longer
			// reaches this plugin's observer.
			mediator.deleteObserver(helper);
			mediator.cancel();
			base.terminate();
		}

		public override void updateMoveLocation(System.Int32 currentX, System.Int32 currentY)
		{
			base.updateMoveLocation (currentX, currentY);
			// The hint is re-posted on every mouse move.
			getListener().updateHint(SELECT_ITEMS);
		}

		
		private void initMediator()
		{
			mediator = getContext().getProjectToSketchMediator();
			// The mediator is activated before the observer is created, so the first
			// postInitialize check finds it active.
			mediator.activate();
			helper = new MediatorObserver1(this, mediator);
		}
		public class MediatorObserver1 : MediatorObserver
		{
			public override void updateMediatorObserver(Mediator target, object argument)
			{
				if(!caller.mediator.isActive())
				{
					caller.getListener().setDefaultPlugin();
					return;
				}
				caller.getListener().updateAll();
			}

			public MediatorObserver1(ProjectToSketchPlugin caller, Mediator mediator)
				: base(mediator)
			{
				this.caller = caller;
				if (caller == null)
				{
					com.ms.vjsharp.lang.ObjectImpl.getClass(caller);
				}
			}
			private ProjectToSketchPlugin caller;
		}
	}
}
