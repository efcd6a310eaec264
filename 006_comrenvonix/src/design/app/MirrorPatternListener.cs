/*
 * Previews a mirror pattern by drawing the selected features' edges a second time, reflected about
 * the chosen mirror plane. updatePreview sets the selection filter and multi-selection for the
 * current interest area. When the mediator can commit and the features or plane changed, or
 * nothing is shown yet, it clears the feature frame and adds one child whose transform reflects
 * and then applies the design transform, holding the preview canvas's visual for each preview
 * edge. getPreviewExtents covers the originals plus their mirror image, and the filter saved on
 * activation is restored on deactivation.
 */
namespace com.renvonix.design.app
{
    using com.renvonix.ui.directX;
    using com.renvonix.utils;
    using com.renvonix.ui;
    using com.renvonix.geometry;
    using com.renvonix.design.ui;
    using com.renvonix.design.client;
    using com.fenvovio.jgl;
    using com.renvonix.engineering.ui;


    public sealed class MirrorPatternListener : PreviewTopologyListener
    {
        public MirrorPatternListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getFeatureMirrorPatternMediator())
        {
        }
        
        private MirrorPatternListener(DesignSceneViewer viewer, FeatureMirrorPatternMediator mediator) : base(viewer, mediator, "ACTION_MirrorPatternListener")
        {
            this.mediator = mediator;
            activate();
        }

        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
            int child_count;
            FrameAdapter child;
            if (featureFrame != null)
            {
                child_count = featureFrame.countChildren();
                // Always takes child 0 because each remove shifts the remaining children down; the
                // count is read once before the loop, so every original child is removed.
                for (int i = 0; i < child_count; i++)
                {
                    child = featureFrame.getChild(0);
                    if (child != null)
                    {
                        child.removeAllVisuals();
                        child.remove();
                    }
                }
            }
        }

        public override void initPreview(FrameAdapter previewBaseFrame)
        {
            featureFrame = previewBaseFrame.newChild();
            featureFrame.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
        }
        
        public override ExtentXYZ getPreviewExtents()
        {
            Sequence toShowList;
            ExtentXYZ originalFeatureExtents, newExtent, totalExtent;
            TransformXYZ t;
            ExtentXYZ extent;

            // With no mirror plane there is nothing to reflect, so null extents are returned.
            if (mediator.getMirrorPlane() == null)
            {
                extent = null;
            }
            else
            {
                toShowList = mediator.getPreviewEdges();
                originalFeatureExtents = mediator.getFeatureExtents();
                
                newExtent = mediator.getMirrorPlane().getPlane().mirrorAbout().transform(originalFeatureExtents);

                // Original and mirrored extents are combined, e.g. features spanning x 1..3
                // mirrored about x=0 give -3..-1, so the total spans -3..3 before the design
                // transform maps it.
                totalExtent = originalFeatureExtents.add(newExtent);


                t = getDesign().getTransform();

                extent = t.transform(totalExtent);
            }
            return extent;
        }

        public override void onActivate()
        {
            lastSelectionFilter = getViewer().getSelectionFilter();
            base.onActivate();
        }

        public override void onDeactivate()
        {
            getViewer().setSelectionFilter(lastSelectionFilter);
            base.onDeactivate();
        }
        
        public override void updateDragLocation(int currentX, int currentY)
        {
        }
        
        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
            if (mediator.getCurrentInterestArea() == FeaturePatternMediator.FEATURE)
            {
                getViewer().setSelectionFilter(8);
                setMultiSelecting(true);
            }
            else
            {
                getViewer().setSelectionFilter(176);
                setMultiSelecting(false);
            }

            // When the mediator cannot commit the preview is cleared; otherwise it is rebuilt only
            // on a feature or plane change or an empty frame, so unchanged updates keep the
            // visuals already shown.
            if (!mediator.canCommit())
            {
                erasePreview(previewBaseFrame);
            }
            else if (mediator.featuresChanged() || mediator.getMirrorPlaneChanged() || featureFrame.countChildren() == 0)
            {
                erasePreview(previewBaseFrame);
                Sequence toShowList = mediator.getPreviewEdges();
                PlaneXYZ inverseMirrorPlane = mediator.getMirrorPlaneInstance();
                TransformXYZ i2I = getDesign().getTransform();
                // The plane is brought into design-local space with the inverse design transform,
                // because the concatenation below applies the reflection before the design
                // transform i2I.
                inverseMirrorPlane = i2I.invert().transform(inverseMirrorPlane);
                FrameAdapter currentFrame = featureFrame.newChild();
                currentFrame.addTransformBefore(
                    TransformXYZ.newConcatenation(
                        new TransformXYZ[] {inverseMirrorPlane.mirrorAbout(), i2I}
                        ));
                ForwardIterator i = toShowList.start();
                while (!i.atEnd())
                {
                    // Edges with no visual on the preview canvas are skipped.
                    IVisualAdapter newVisual = getPreviewCanvas().findVisualForObject(TimeStampedTopology.newInstance(i.nextElement()));
                    if (newVisual != null)
                    {
                        currentFrame.addVisual(newVisual);
                    }
                }
                ((DesignSceneBuilder)getSceneBuilderForCanvas(getPreviewCanvas())).updateZoom();
            }
        }

        private FrameAdapter featureFrame;

        private MediatorObserver helper;
        private FeatureMirrorPatternMediator mediator;
        
        private int lastSelectionFilter;
    }
}
