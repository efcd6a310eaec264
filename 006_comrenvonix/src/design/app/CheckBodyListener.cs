/*
 * Shows the topology that the CheckBodyMediator reports as a problem by selecting it in the design
 * view while the listener is active. Activation saves the scene builder's highlight color and
 * swaps in one from the color scheme; deactivation restores the saved value. updatePreview does
 * nothing until the mediator can commit; then it selects the current problem object, or when there
 * is none, every reported problem object, always skipping solid bodies, and invalidates the
 * viewer. Mouse movement and clicks are ignored.
 */
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.topology;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	/// <summary>
	/// Listener associated with CheckBodyMediator.
	/// </summary>
	public sealed class CheckBodyListener : PreviewTopologyListener
	{
		private MediatorObserver helper;
		private CheckBodyMediator mediator;
		/// <summary>
		/// Holds the highlight color from onActivate until onDeactivate puts it back.
		/// </summary>
		private int previousHighlightColor = 0;

		public CheckBodyListener(DesignSceneViewer viewer)
			: this(viewer, viewer.getContext().getCheckBodyMediator())
		{
		}

		CheckBodyListener(DesignSceneViewer viewer, CheckBodyMediator mediator)
			: base(viewer, mediator, "ACTION_CheckBodyListener")
		{
			this.mediator = mediator;
			// The listener activates itself as soon as it is built.
			this.activate();
		}

		public override void initPreview(FrameAdapter previewBaseFrame)
		{
			// clear selection before starting
			DesignContext context = mediator.getContext();
			// Clearing first means that afterward the selection holds only problem objects.
			context.clearSelection();
		}

		public override void erasePreview(FrameAdapter previewBaseFrame)
		{
			DesignContext context = mediator.getContext();
		}

		public override void onActivate()
		{
			base.onActivate();

			// change highlight color while we are running
			DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
			previousHighlightColor = builder.getHighlightColor();
			int highlightColor = builder.getColorScheme().getColor(1);
			builder.setHighlightColor(highlightColor);
		}

		public override void onDeactivate()
		{
			base.onDeactivate();

			// restore old highlight color
			DesignSceneBuilder builder = getViewer().getDesignSceneBuilderForCanvas(getPreviewCanvas());
			builder.setHighlightColor(previousHighlightColor);
		}

		public override void updateMoveLocation(int currentX, int currentY)
		{
		}

		public override void executeClickCommand(int currentX, int currentY)
		{
		}

		public override void updatePreview(FrameAdapter previewBaseFrame)
		{
			if (mediator.canCommit()) {
				erasePreview(previewBaseFrame);
				DesignContext context = mediator.getContext();
				DesignInstance designInstance = context.getCurrentDesign();
				// The cast below assumes the current design is a part.
				ErrorHandling.assert(designInstance is PartInstance);
				PartInstance parameterizedInstance = (PartInstance)designInstance;
				ITopologyObject problemTO = mediator.getCurrentProblemTopologyObject();
				if (problemTO != null) {
					// A solid body is never selected, so when the current problem is the body
					// itself, the selection is left as it was.
					if (!((problemTO is ISolidBody) // not done for the solid body
							)) {
						context.select(parameterizedInstance.findTopologyInstance(problemTO));
					}
				}
				else {
					// With no current problem, every reported problem object other than a solid
					// body is collected and the whole set is selected in one call.
					java.util.Enumeration problemTOEnum = mediator.getProblemTopologyObjects().elements();
					java.util.Vector allInstances = new java.util.Vector();
					
					while (problemTOEnum.hasMoreElements()) {
						ITopologyObject to = (ITopologyObject)problemTOEnum.nextElement();
						if (!(to is ISolidBody)) {
							allInstances.add(parameterizedInstance.findTopologyInstance(to));
						}
					}
					java.util.Enumeration allInstancesEnum = allInstances.elements();
					// The instances are copied into a Sequence because selectAll takes a Sequence
					// rather than a Vector.
					Sequence sequence = new Array();
					while (allInstancesEnum.hasMoreElements()) {
						sequence.add(allInstancesEnum.nextElement());
					}
					context.selectAll(sequence, true);
				}
				getViewer().invalidate();
			}
		}

	}
}
