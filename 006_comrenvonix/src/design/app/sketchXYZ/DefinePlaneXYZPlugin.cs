using System;

using com.renvonix.ui;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.design.client;
using com.renvonix.design.client.sketchXYZ;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.app;
namespace com.renvonix.design.app.sketchXYZ
{
	/// <summary>
	/// DefinePlaneXYZPlugin handles mouse events and provides mediator pane for 
	/// XYZ definition of a reference plane from various geometry sources.
	/// </summary>
	public class DefinePlaneXYZPlugin : StackedXYZPlugin
	{
		private DefinePlaneXYZMediator mediator;
		private MediatorObserver helper;

		// Prevents lasso dragging, since we do not need it
		public   DefinePlaneXYZPlugin()
		{
			enableLassoDragging(false);
		} // DefinePlaneXYZPlugin

		/// <summary>
		/// Cancel the definiton of this plane
		/// </summary>
		public virtual void  cancel()
		{
			mediator.cancel();
		} // cancel

		/// <summary>
		/// Returns the plane definition mediator (currently inactive, if the plugin has been cancelled)
		/// </summary>
		public virtual Mediator getMediator()
		{
			return mediator;
		} // getMediator

		/// <summary>
		/// Returns a filter to be used to select objects from the scene.  Filter is based on
		/// YappPrimitive interface
		/// </summary>
		public override  int getSelectionFilter()
		{
			// This is the selection filter bit mask, which is passed through unchanged.
			return 990888370;
		} // getSelectionFilter
		
		/// <summary>
		/// Override this method to disable Select All
		/// </summary>
		public override  bool isSelectAllAllowed()
		{
			return false;
		} // isSelectAllAllowed

		public override  void  initialize(SketchXYZListener listener)
		{
			// Carry out generic initializations
			base.initialize(listener, "ACTION_DefinePlanePlugin");

			// Construct and initialize the mediator
			initMediator();
		} // initialize

		public override  void  initHints()
		{
			SketchXYZListener listener = this.getListener();
			if (listener == null)
				return ;
			listener.addHintString(DefinePlaneXYZMediator.PICK_PLANE, LString.getLocalizedString("DLG_DefinePlanePlugin_PICK_PLANE"));
			listener.addHintString(DefinePlaneXYZMediator.PICK_AXIS, LString.getLocalizedString("DLG_DefinePlanePlugin_PICK_AXIS"));
			listener.addHintString(DefinePlaneXYZMediator.PICK_ORIGIN, LString.getLocalizedString("DLG_DefinePlanePlugin_PICK_ORIGIN"));
			// The pick-plane hint is shown first, because picking starts with the plane.
			listener.updateHint(DefinePlaneXYZMediator.PICK_PLANE);
		} // initHints

		public override  bool isDirectCoordinateEntryAllowed()
		{
			bool result;
			// Typed coordinates are allowed only when the plugin this one returns to is a
			// FigurePrimitivePlugin.
			if (this.getBasePlugin() is FigurePrimitivePlugin)
				result = true;
			else
				result = false;
			return result;
		} // isDirectCoordinateEntryAllowed

		/// <summary>
		/// Defined so that we can specify precomputed objects
		/// </summary>
		#region Methods
		public override  void  postInitialize()
		{
			SketchXYZContext context = this.getContext();
			Selection precomputedSelection = null;
			if (context != null)
				precomputedSelection = context.getPrimitiveSelection();
			// A selection made before the plugin started, if the context has one, is handed to the
			// observer straight away, so objects picked in advance fill the mediator. With no
			// context, null is passed.
			helper.updateMediatorObserver(mediator, precomputedSelection); // make sure we are up to date
		} // postInitialize

		// Previews remain on screen after termination
		public override  bool  clearPreviewOnTerminate()
		{
			return false;
		} // clearPreviewOnTerminate
		
		public override  void  terminate()
		{
			// The observer is detached before cancelling. Otherwise cancel would notify this
			// observer with an inactive mediator, and it would call setPlugin while termination is
			// already in progress.
			if (helper != null)
				mediator.deleteObserver(helper);
			mediator.cancel();
			base.terminate();
		} // terminate

		/// <summary>
		/// Redirect the call to the mediator
		/// </summary>
		public override  void  setCurrentInterestArea(InterestArea currentInterestArea)
		{
			mediator.setCurrentInterestArea(currentInterestArea);
		} // setCurrentInterestArea

		/// <summary>
		/// Obtains the plane definition mediator from the context, activates it and sets up
		/// a MediatorObserver for it. In the observer's update() method, the pick mode and the
		/// preview of the plane are refreshed.
		/// </summary>
		private void  initMediator()
		{
			// The mediator is shared through the context with DefinePlaneXYZPage, so changes made
			// in the dialog and picks made in the scene update the same state.
			mediator = getContext().getDefinePlaneXYZMediator();
			// Setup observer helper to watch for user input
			mediator.activate();
			helper = new Helper(this, mediator);
		} // initMediator

		private void  updatePreview()
		{
			// get preview of protoplane and frame for ccs.
			PlaneXYZ finalPlane = mediator.getFinalPlane();
			// The CCS transform and the working plane change only when the mediator can produce a
			// final plane. Otherwise the last preview stays in place, and clearPreviewOnTerminate
			// keeps it after termination too.
			if (finalPlane != null && this.getContext() != null)
			{
				this.getContext().getCCS().setTransform(finalPlane.asTransform());
				this.getContext().setWorkingPlane(finalPlane);
			}
		} // updatePreview
		#endregion Methods

		/// <summary>
		/// Inner Helper Class.
		/// Used to pass changes & updates from the mediator back to this class.
		/// </summary>
		public class Helper : MediatorObserver
		{
			private DefinePlaneXYZPlugin enclosing;

			/// <summary>
			/// Just store the original info
			/// </summary>
			public Helper(DefinePlaneXYZPlugin enclosing, Mediator dummy0) : base(dummy0)
			{
				InitBlock(enclosing);
			}

			private void InitBlock(DefinePlaneXYZPlugin enclosing)
			{
				this.enclosing = enclosing;
			}

			/// <summary>
			/// Returns to the base plugin once the mediator is no longer active, otherwise
			/// updates the pick mode and the preview.
			/// </summary>
			public override void  updateMediatorObserver(Mediator mediator, Object argument)
			{
				// Once the mediator is inactive, control goes back to the base plugin. This is
				// skipped if the listener is already gone.
				if (!mediator.isActive())
				{
					if (enclosing.getListener() != null)
						enclosing.getListener().setPlugin(enclosing.getBasePlugin());
				}
				else
				{
					// Activate picking according to mediator's state
					enclosing.setPickStartMode(enclosing.mediator.getPlane() == null);
					enclosing.updatePreview();
				}
			} // updateMediatorObserver
		} // Helper
	} // DefinePlaneXYZPlugin
} // namespace com.renvonix.design.app.sketchXYZ
