/*
 * Keeps the context's MateMediator active while this listener is active, with multi-selection
 * switched on. An observer falls back to the default listener once the mediator reports itself
 * inactive. Deactivation removes that observer, deactivates rather than cancels the mediator, and
 * switches multi-selection off again.
 */
namespace com.renvonix.design.app
{
	using System;

	using com.renvonix.geometry;
    using com.renvonix.utils;
	using com.renvonix.ui;

	using com.renvonix.design.client;
    using com.renvonix.design.ui;


	/// <summary>
	/// Summary description for MateDesignsListener.
	/// </summary>
	public sealed class MateDesignsListener : PartInstanceListener
	{
		public MateMediator mediator;
		private MediatorObserver helper;

		public MateDesignsListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getMateMediator())
		{
		}


		private MateDesignsListener(DesignSceneViewer viewer, MateMediator mediator) : base(viewer, "ACTION_MateDesignsListener")
		{
			this.mediator = mediator;
			activate();
		}
		
		
		public class MediatorObserver : com.renvonix.utils.MediatorObserver
		{		
			private MateDesignsListener outermost;

			public override void updateMediatorObserver(Mediator source, Object argument)
			{
				if (!outermost.mediator.isActive())
				{
					outermost.activateDefault();
				}
			}

			public MediatorObserver(MateDesignsListener outermost, Mediator dummy0) : base(dummy0)
			{
				this.outermost = outermost;
			}

		}


		public override void onActivate()
		{
			base.onActivate();

			// Enabled before the mediator is activated, and turned off again in onDeactivate.
			setMultiSelecting(true);

			helper = new MediatorObserver(this, mediator);
			mediator.activate();
		}

		public override void onDeactivate()
		{
			mediator.deleteObserver(helper);
			mediator.deactivate();
			setMultiSelecting(false);
			base.onDeactivate();
		}

		/// <summary>
		/// Keeps the current selection fixed while the user drags.
		/// </summary>
		public override bool doNotChangeSelectionWhileDragging()
		{
			return true;
		}
	}
}
