/*
 * Remembers the viewer's selection filter on activation and restores it on deactivation. While
 * active, each preview update sets the filter from the mediator's current interest area and adds
 * the mediator's center axis, when present, to the highlight selection.
 */
namespace com.renvonix.design.app {
    using com.renvonix.design.client;
    using com.renvonix.design.ui;
    using com.renvonix.engineering.ui;
    using com.renvonix.executive.locale;
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using com.ms.vjsharp.cor;
    public sealed class CircularComponentPatternListener : ComponentPatternListener {
		[JavaFlags(0)]
		public CircularComponentPatternMediator mediator;
		private int lastSelectionFilter;
		/// <summary>
		/// Uses the circular pattern mediator held by the viewer's context.
		/// </summary>
		public CircularComponentPatternListener(DesignSceneViewer viewer): this(viewer, viewer.getContext().getCircularComponentPatternMediator())  {
		}
		private CircularComponentPatternListener(DesignSceneViewer viewer, CircularComponentPatternMediator mediator): base(viewer, mediator, LString.getLocalizedString("ACTION_CircularComponentListener")) {
			this.mediator = null;
			this.mediator = mediator;
			highlightSelection = new Selection();
			// Activation comes last, after the mediator and highlight selection are assigned.
			activate();
		}
		[JavaFlags(4)]
		public override void onActivate() {
			// Saved here so that onDeactivate can put back the filter that updatePreview
			// overwrites.
			lastSelectionFilter = getViewer().getSelectionFilter();
			base.onActivate();
		}
		[JavaFlags(4)]
		public override void onDeactivate() {
			getViewer().setSelectionFilter(lastSelectionFilter);
			base.onDeactivate();
		}
		[JavaFlags(4)]
		public override void updatePreview(FrameAdapter previewBaseFrame) {
			base.updatePreview(previewBaseFrame);
			MatingInstance instance = mediator.getCenterAxis();
			// The COMPONENT area selects filter 1, and any other area selects the other fixed
			// value.
			if (mediator.getCurrentInterestArea() == CircularComponentPatternMediator.COMPONENT) {
				getViewer().setSelectionFilter(1);
			} else {
				getViewer().setSelectionFilter(49408);
			}
			// A null center axis leaves the highlight selection unchanged.
			if (null != instance) {
				highlightSelection.add(instance);
			}
		}
	}
}
