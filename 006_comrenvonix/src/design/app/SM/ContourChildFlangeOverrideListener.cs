/*
 * Handles direct user input for the contour child flange override by reusing ContourFlangeListener
 * with the override mediator from the viewer's context. It activates itself on construction and
 * never shows a hot spot.
 */
namespace com.renvonix.design.app.SM {
	using com.renvonix.design.client;
	using com.renvonix.design.client.SM;
	using com.renvonix.design.ui;

	/**
	 * <code>ContourChildFlangeOverrideListener</code> supports direct user input
	 * for the ContourChildFlangeOverride operation.
	 */
	public class ContourChildFlangeOverrideListener : ContourFlangeListener {
		private ContourChildFlangeOverrideMediator mediator;

		public ContourChildFlangeOverrideListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getContourChildFlangeOverrideMediator()) {
		} //ContourChildFlangeOverrideListener

		/// <summary>
		/// The mediator is kept here as well as passed to the base, and activation follows once
		/// both hold it.
		/// </summary>
		private ContourChildFlangeOverrideListener(DesignSceneViewer viewer, ContourChildFlangeOverrideMediator mediator) : base(viewer, mediator) {
			this.mediator = mediator;
			activate();
		} //ContourChildFlangeOverrideListener

		/** @exclude */
		public override bool showHotSpot() {
			bool show = false;

			return show;
		} //showHotSpot
	} //ContourChildFlangeOverrideListener
} //com.renvonix.design.app.SM
