/*
 * Drives interactive placement of a callout annotation on a drawing sheet, with a
 * CalloutAnnotationMediator holding the callout and the current step. A click in SELECT_TARGET on
 * a projected segment, part, edge or silhouette edge fixes the owner view and the leader tip, then
 * moves to SELECT_PLACEMENT. In that step the anchor follows the pointer and a preview frame is
 * redrawn. The next click commits the callout, or moves to APPLY_CALLOUT while the mediator's
 * dialog is showing. A nested observer redraws the preview and hint when the mediator reports
 * changes, and escape discards the work in progress.
 */
using System;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.engineering.ui;
using com.renvonix.engineering.client;
using com.renvonix.engineering;
using com.renvonix.executive.locale;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.geometry;
using com.renvonix.drawing;
using com.ms.vjsharp.lang;

namespace com.renvonix.drawing.app
{
 /// <summary>
 /// Most handlers act only while the mediator is not modifying an existing annotation.
 /// </summary>
 public sealed class DrawingCalloutListener : DrawingListener
{
    private CalloutAnnotationMediator mediator;
    /// <summary>
    /// Observer built in onActivate and removed from the mediator in onDeactivate.
    /// </summary>
    private MediatorObserver helper;

    /// <summary>
    /// Shared preview frame from the scene builder; erasePreview empties its children.
    /// </summary>
    private FrameAdapter previewFrame;
    /// <summary>
    /// Viewer selection filter saved in onActivate so onDeactivate can restore it.
    /// </summary>
    private int lastSelectionFilter;

    /// <summary>
    /// Most recent preview adapter from updatePreview; each rebuild replaces it.
    /// </summary>
    private DecalAnnotationFrameAdapter calloutFrame;
    public DrawingCalloutListener(SheetViewer viewer, CalloutAnnotationMediator mediator)
        : base(viewer, "ACTION_DrawingCalloutListener")
    {
        this.mediator = mediator;
        this.previewFrame = viewer.getDrawingSceneBuilder().getPreviewFrame();
        activate();

        // One hint per interest area; updateHint shows the one for the current step.
        addHintString(AnnotationMediator.SELECT_TARGET, com.renvonix.executive.locale.LString.getLocalizedString("DrawingCalloutListener_SelectTarget"));
        addHintString(AnnotationMediator.SELECT_PLACEMENT, com.renvonix.executive.locale.LString.getLocalizedString("DrawingCalloutListener_SelectPlacement"));
        addHintString(CalloutAnnotationMediator.APPLY_CALLOUT, com.renvonix.executive.locale.LString.getLocalizedString("DrawingCalloutListener_SelectApply"));
    }
    public void erasePreview()
    {
        if (this.previewFrame != null)
        {
            this.previewFrame.removeAllChildren();
        }
        if (this.calloutFrame != null)
        {
            this.calloutFrame.remove();
        }
    }
    /// <summary>
    /// The picked design edge or part becomes the callout's owner view and the point holder its
    /// leader follows; false when the pick lies on no drawing view.
    /// </summary>
    private bool processDesignPick(Object select, int currentX, int currentY)
    {
        if (select is ViewPartInstance)
        {
                this.mediator.setAnnotationOwner(((ViewPartInstance)select).getView());
            return ((ViewPartInstance)select).getView() != null;
        }
        // Other picks go through the owner and point-holder lookup; element 0 of the result is the
        // owner, and null there means the pick lies on no view.
        com.fenvovio.jgl.Array ownerAndPointHolder = getAnnotationOwnerAndPointHolder(select, TransformUV.IDENTITY_TRANSFORM, currentX, currentY);
        if (ownerAndPointHolder.at(0) == null)
        {
            return false;
        }
            this.mediator.setAnnotationOwnerAndPointHolder(ownerAndPointHolder);
        return true;
    }
    /// <summary>
    /// In SELECT_TARGET the first selected element must be one of four design types to advance. In
    /// SELECT_PLACEMENT the click fixes the anchor. In APPLY_CALLOUT neither branch runs, but
    /// noteChanges still fires.
    /// </summary>
    public override void executeClickCommand(int currentX, int currentY)
    {
        DrawingCalloutListener _this = this;

        if (!this.mediator.isModifyingAnnotation())
        {
            base.executeClickCommand(currentX, currentY);
            CalloutAnnotation callout = this.mediator.getCallout();
            PointHolderXYZ p = this.getPointHolderOnPlane(currentX, currentY);
            if (this.mediator.getCurrentInterestArea().Equals(AnnotationMediator.SELECT_TARGET))
            {
                Object select = this.getContext().getCurrentFirstSelectedElement();
                if (select is IProjectedSegment || select is ViewPartInstance || select is ViewEdgeInstance || select is IProjectedFHLSilhouetteEdge)
                {
                    if (_this.processDesignPick(select, currentX, currentY))
                    {
                        ( (Leader)(callout.getLeaders().front()) ).setToPoint(p);
                            callout.setAnchorPoint(p);
                            this.mediator.setCurrentInterestArea(AnnotationMediator.SELECT_PLACEMENT);
                    }
                    else
                    {
                            // A pick on no drawing view is dropped and the step stays at
                            // SELECT_TARGET.
                            this.getContext().clearSelection();
                    }
                }
            }
            else if (this.mediator.getCurrentInterestArea().Equals(AnnotationMediator.SELECT_PLACEMENT))
            {
                    callout.setAnchorPoint(p);
                // With the dialog open, committing waits; APPLY_CALLOUT also stops move events
                // from moving the anchor.
                if (!this.mediator.isShowingDialog())
                {
                    this.mediator.commitCurrentCallout();
                }
                else
                {
                        this.mediator.setCurrentInterestArea(CalloutAnnotationMediator.APPLY_CALLOUT);
                }
            }
                this.mediator.noteChanges();
        }
    }
    /// <summary>
    /// In SELECT_TARGET a double-click acts as one click. In other steps it sets the anchor and
    /// commits at once, even when the dialog is showing.
    /// </summary>
    public override void executeDoubleClickCommand(int currentX, int currentY)
    {
        if (!this.mediator.isModifyingAnnotation())
        {
            if (this.mediator.getCurrentInterestArea().Equals(AnnotationMediator.SELECT_TARGET))
            {
                this.executeClickCommand(currentX, currentY);
            }
            else
            {
                base.executeDoubleClickCommand(currentX, currentY);
                CalloutAnnotation callout = this.mediator.getCallout();
                PointHolderXYZ p = this.getPointHolderOnPlane(currentX, currentY);
                    callout.setAnchorPoint(p);
                this.mediator.commitCurrentCallout();
                    this.mediator.noteChanges();
            }
        }
    }
    public override void onActivate()
    {
        base.onActivate();
        this.getViewer().getRolloverHelper().registerCursorSponsor(DraftingListener.segmentCursorSponsor);
            this.mediator.setCurrentInterestArea(AnnotationMediator.SELECT_TARGET);
        // Saved before being replaced so the user's filter comes back on deactivation.
        this.lastSelectionFilter = this.getViewer().getSelectionFilter();
            this.getViewer().setSelectionFilter(4);
        this.updateHint(this.mediator.getCurrentInterestArea());
        // A fresh observer is made on each activation; the previous one was deleted from the
        // mediator in onDeactivate.
        this.helper = new PreviewMediatorObserver(this, this.mediator);
            this.mediator.activate();
    }
    public override void onDeactivate()
    {
        // The preview is erased and the filter restored before the mediator and base listener shut
        // down; the final change alert lets other views refresh.
        this.erasePreview();
            this.getViewer().setSelectionFilter(this.lastSelectionFilter);
            this.mediator.deleteObserver(this.helper);
            this.mediator.deactivate();
        base.onDeactivate();
            this.getContext().getChangeAlerter().noteChanges();
    }
    public override void onEscape()
    {
        DrawingCalloutListener _this = this;

        _this.cancelCurrentCallout();
    }
    /// <summary>
    /// A move while the mediator is inactive cancels the callout. Otherwise, outside APPLY_CALLOUT,
    /// the old preview is erased first. Then either the rollover is refreshed while picking a
    /// target, or the anchor tracks the pointer and the preview is rebuilt.
    /// </summary>
    public override void updateMoveLocation(int currentX, int currentY)
    {
        DrawingCalloutListener _this2 = this;

        if (!this.mediator.isActive())
        {
            _this2.cancelCurrentCallout();
        }
        else if (!this.mediator.isModifyingAnnotation())
        {
            InterestArea currentInterestArea = this.mediator.getCurrentInterestArea();
            if (!currentInterestArea.Equals(CalloutAnnotationMediator.APPLY_CALLOUT))
            {
                this.erasePreview();
                if (currentInterestArea.Equals(AnnotationMediator.SELECT_TARGET))
                {
                    this.getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);
                    Object rollover = this.getContext().getRollover();
                    // Over anything other than a part or projected segment, the callout cursor is
                    // shown.
                    if (!( rollover is ViewPartInstance || rollover is IProjectedSegment ))
                    {
                        _this2.setDefaultCursor();
                    }
                    _this2.updateHint(((Mediator)this.mediator).getCurrentInterestArea());
                }
                else
                {
                    // For example, moving to a new point makes it the anchor, and updatePreview
                    // redraws the leader from the fixed tip to that point.
                    PointHolderXYZ p = this.getPointHolderOnPlane(currentX, currentY);
                        this.mediator.getCallout().setAnchorPoint(p);
                    this.updatePreview();
                    this.getActiveCanvas().invalidate();
                }
            }
        }
    }
    /// <summary>
    /// Callers erase the preview before calling this, because each call adds a new adapter under
    /// the shared preview frame.
    /// </summary>
    public void updatePreview()
    {
        DrawingCalloutListener _this3 = this;

        if (!this.mediator.isActive())
        {
            _this3.cancelCurrentCallout();
        }
        else
        {
            CalloutAnnotation callout = this.mediator.getCallout();
            GeometryCanvas activeCanvas = _this3.getActiveCanvas();
            // A new adapter per call; erasePreview removes only the one stored here.
            this.calloutFrame = new CalloutPreviewFrameAdapter(this, activeCanvas, callout, this.previewFrame);
            this.calloutFrame.setTwoDimensional(true);
            this.calloutFrame.setForDrawings(true);
                // Leader geometry is recomputed from the current anchor before updateSource, so
                // the preview's leader ends at that anchor.
                callout.updateLeaderPoint(callout.getAnchorPoint());
            this.calloutFrame.updateSource();
            activeCanvas.invalidate();
        }
    }
    /// <summary>
    /// When an existing annotation is being modified, the mediator's cancel runs. Otherwise the
    /// mediator starts a new blank callout, so the tool stays ready for another pick.
    /// </summary>
    private void cancelCurrentCallout()
    {
        base.onEscape();
        this.erasePreview();
        this.getActiveCanvas().invalidate();
        if (this.mediator.isModifyingAnnotation())
        {
                this.mediator.cancel();
        }
        else
        {
            this.mediator.setupNewCallout();
                this.mediator.noteChanges();
        }
    }
    private void setDefaultCursor()
    {
        // Resource key of the localized cursor image; the same cursor goes to the rollover helper
        // and the active canvas.
        String cursorFileString = "CALLOUT_CURSOR";
        com.ms.wfc.ui.Cursor memberCursor = (com.ms.wfc.ui.Cursor)(com.renvonix.executive.locale.LImage.getLocalizedImage(cursorFileString));
        this.getViewer().getRolloverHelper().setDefaultCursor(memberCursor);
        this.getActiveCanvas().setCursor(memberCursor);
    }

 /// <summary>
 /// Called back by the mediator; it reads the listener's private mediator field, which the nested
 /// class can reach.
 /// </summary>
 public class PreviewMediatorObserver : MediatorObserver {
            private DrawingCalloutListener listener;

            public override void updateMediatorObserver(Mediator source, Object argument)
            {
            	if(!listener.mediator.isActive())
            	{
            	    listener.erasePreview();
            	    listener.getActiveCanvas().invalidate();
                    // Once the mediator is inactive, control passes back to the viewer's default
                    // listener.
                    listener.activateDefault();
            	}
            	else
            	{
                    CalloutAnnotation callout = listener.mediator.getCallout();
                    listener.erasePreview();
                    // A callout with a null or empty item number gets no preview, but the canvas
                    // is still invalidated so any erased preview disappears.
                    if (callout.getItemNumber() != null && callout.getItemNumber().Length > 0)
                    {
                        listener.updatePreview();
                    }
                    listener.getActiveCanvas().invalidate();
                    listener.updateHint(listener.mediator.getCurrentInterestArea());
               }
            }
            public PreviewMediatorObserver(DrawingCalloutListener b, Mediator dummy0):base(dummy0){listener = b;if(b==null){ ObjectImpl.getClass(b);}}
}
 /// <summary>
 /// Preview frame that draws the in-progress callout through the listener's scene builder.
 /// </summary>
 public class CalloutPreviewFrameAdapter : DecalAnnotationFrameAdapter { 
	private DrawingCalloutListener listener;

	public override Annotation getAnnotation()
            {
                // The adapter's source is the callout passed to its constructor.
                Annotation ann = (Annotation) getSource();
                
                return ann;
            }

            public override int getAnnotationColor()
            {
                EntityHeaderProperties headerProps = this.getAnnotation().getHeaderProperties();
                int color;
                // The header's line style colour is taken through the drawing layer manager.
                // Without header properties, entry 4 of the scene's colour scheme is used.
                if (headerProps != null)
                {
                    color = headerProps.getLineStyle(((com.renvonix.drawing.ui.DrawingSceneBuilder) listener.getSceneBuilder()).getLayerManager()).getColor();
                }
                else
                {
                    color = listener.getSceneBuilder().getColorScheme().getColor(4);
                }


                return color;
            }

            public override double getLeaderScaleFactor()
            {
                // Leaders in the preview use a fixed scale of 1.0.
                return 1.0;
            }
		public CalloutPreviewFrameAdapter (DrawingCalloutListener b,GeometryCanvas dummy0, Object dummy1, FrameAdapter dummy2):base(dummy0,dummy1,dummy2){listener = b;if(b==null){ ObjectImpl.getClass(b);}}
}
} //end of  class DrawingCalloutListener

    } //end of namespace drawing.app
