/*
 * Drives the assembly boolean operation in the scene through the viewer context's assembly boolean
 * mediator. Each preview update turns multi-selection on while the mediator is collecting blanks
 * or tools, and repaints the viewer once the mediator can commit. Activation saves the viewer's
 * selection filter and sets it to 4; deactivation restores the saved value, so the two calls must
 * come in pairs.
 */
using com.renvonix.app;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
namespace com.renvonix.design.app
{
    public sealed class AssemblyBooleanListener : PreviewTopologyListener
    {
        private int lastSelectionFilter;
	    private AssemblyBooleanMediator mediator;
	    
        public AssemblyBooleanListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getAssemblyBooleanMediator())
        {
        }

        private AssemblyBooleanListener(DesignSceneViewer viewer, AssemblyBooleanMediator mediator) : base(viewer, mediator, "User performing assembly boolean")
        {
            this.mediator = mediator;
	        activate();
        }
        [JavaFlags(4)]
        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
        }

        [JavaFlags(4)]
        public override void initPreview(FrameAdapter previewBaseFrame)
        {
        }

		[JavaFlags(4)]
        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
	        object mediatorInterestArea = mediator.getCurrentInterestArea();
	        // The interest area is set by AssemblyBooleanPage when its blanks or tools controls
	        // gain focus; any other area turns multi-selection off.
	        if (mediatorInterestArea == AssemblyBooleanMediator.SELECT_BLANKS || mediatorInterestArea == AssemblyBooleanMediator.SELECT_TOOLS)
	        {
		        setMultiSelecting(true);
	        }
	        else
	        {
		        setMultiSelecting(false);
	        }
	        if (mediator.canCommit())
	        {
		        getViewer().invalidate();
	        }
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
			lastSelectionFilter = getViewer().getSelectionFilter();
			getViewer().setSelectionFilter(4);
        }
        [JavaFlags(4)]
        public override void onDeactivate()
        {
			base.onDeactivate();
			getViewer().setSelectionFilter(lastSelectionFilter);
        }

    }
}
