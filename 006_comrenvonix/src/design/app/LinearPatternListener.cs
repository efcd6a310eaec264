/*
 * Shows a live preview of a linear pattern by drawing extra copies of the selected feature's edge
 * visuals across a two-direction grid. The typed mediator supplies the directions, spacings,
 * counts and reverse flags, and the preview edges. initPreview creates a child frame to hold the
 * copies; updatePreview clears it and rebuilds one translated child per grid cell; erasePreview
 * empties it. getVector turns each direction reference into a scaled vector in the design's own
 * frame. onActivate and onDeactivate save and restore the viewer's selection filter around the
 * command.
 */
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.ui.directX;
using com.fenvovio.jgl;
using System;
using com.renvonix.utils;
using com.renvonix.design.ui;
using com.renvonix.engineering.ui;
using com.renvonix.design.client;
using com.renvonix.ui;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.win32;
using com.ms.wfc;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.data;
using com.ms.wfc.ui;
using System.Windows.Forms;

namespace com.renvonix.design.app
{
    public sealed class LinearPatternListener : PreviewTopologyListener
    {
        private MediatorObserver helper;
        private FrameAdapter featureFrame;
        /// <summary>
        /// Typed reference to the mediator given to the base class, used to read the pattern
        /// parameters directly.
        /// </summary>
        private FeatureLinearPatternMediator mediator;
        /// <summary>
        /// Viewer selection filter captured on activation and put back on deactivation, because
        /// updatePreview overwrites it.
        /// </summary>
        private int lastSelectionFilter;

        /// <summary>
        /// Initializes a new instance of the LinearPatternListener class with the specified scene viewer and a default <see cref="FeatureLinearPatternMediator"/>
        /// </summary>
        /// <param name="viewer">The DesignSceneViewer that should host this LinearPatternListener</param>
        public LinearPatternListener(DesignSceneViewer viewer)
            : this(viewer, viewer.getContext().getFeatureLinearPatternMediator())
        {
        }

        /// <summary>
        /// Initializes a new instance of the LinearPatternListener class with the specified scene viewer and <see cref="FeatureLinearPatternMediator"/>
        /// </summary>
        /// <param name="viewer">The DesignSceneViewer that should host this LinearPatternListener</param>
        /// <param name="mediator">The FeatureLinearPatternMediator to use to interpret user actions.</param>
        private LinearPatternListener(DesignSceneViewer viewer, FeatureLinearPatternMediator mediator)
            : base(viewer, mediator, "ACTION_LinearPatternListener")
        {
            this.mediator = mediator;
            activate();
        }

        [JavaFlags(4)]
        public override void erasePreview(FrameAdapter previewBaseFrame)
        {
            // featureFrame stays null until initPreview runs, so erasing before then does nothing.
            if (featureFrame != null)
            {
                // The count is read once and child 0 is removed on each pass, because removing a
                // child shifts the rest down.
                int childCount = featureFrame.countChildren();
                for (int i = 0; i < childCount; i++)
                {
                    FrameAdapter f = featureFrame.getChild(0);
                    if (f != null)
                    {
                        f.removeAllVisuals();
                        f.remove();
                    }
                }
            }
        }

        [JavaFlags(4)]
        public override void initPreview(FrameAdapter previewBaseFrame)
        {
            // The copies hang under this child with an identity transform, so each copy's own
            // transform alone decides its place relative to the preview base frame.
            featureFrame = previewBaseFrame.newChild();
            featureFrame.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
        }

        [JavaFlags(4)]
        public override ExtentXYZ getPreviewExtents()
        {
            // The grid is bounded by the union of the feature's extents, those extents shifted by
            // count times spacing along the first direction, and those shifted the same way along
            // the second. For example 3 patterns at spacing 10 give a 30-unit shift. The reverse
            // flags are not read here.
            int firstPatterns = mediator.getFirstPatternNo().getInteger().intValue();
            int secondPatterns = mediator.getSecondPatternNo().getInteger().intValue();
            double firstSpacing = mediator.getFirstSpacing().getDouble().doubleValue();
            double secondSpacing = mediator.getSecondSpacing().getDouble().doubleValue();
            VectorXYZ vector1 = getVector(mediator.getFirstDirection(), firstPatterns * firstSpacing);
            VectorXYZ vector2 = getVector(mediator.getSecondDirection(), secondPatterns * secondSpacing);
            ExtentXYZ extentFxyz = mediator.getFeatureExtents();
            Sequence previewFeatureSequence = mediator.getPreviewEdges();

            ExtentXYZ extentFxyz2 = TransformXYZ.newTranslation(vector1).transform(extentFxyz);
            ExtentXYZ extentFxyz3 = extentFxyz.add(extentFxyz2);

            ExtentXYZ extentFxyz4 = TransformXYZ.newTranslation(vector2).transform(extentFxyz);
            extentFxyz3 = extentFxyz3.add(extentFxyz4);

            // The union is built in the design's local frame, which getVector also uses, and is
            // mapped out through the design transform before it is returned.
            TransformXYZ designTransform = getDesign().getTransform();
            return designTransform.transform(extentFxyz3);
        }

        [JavaFlags(4)]
        public override void updateDragLocation(int currentX, int currentY)
        {
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            // Saved before base.onActivate so the filter that was in force before this command is
            // the one put back.
            lastSelectionFilter = getViewer().getSelectionFilter();

            base.onActivate();
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            getViewer().setSelectionFilter(lastSelectionFilter);

            base.onDeactivate();
        }


        [JavaFlags(4)]
        public override void updatePreview(FrameAdapter previewBaseFrame)
        {
            // Old copies are cleared first so that rebuilding on each update does not stack them.
            erasePreview(previewBaseFrame);

            // Multi-select is switched on only while the feature itself is being picked. In every
            // other interest area single selection is used.
            if (mediator.getCurrentInterestArea() == FeaturePatternMediator.FEATURE)
            {
                getViewer().setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.FACE_MESH_PRIORITY);
                setMultiSelecting(true);
            }
            else
            {
                getViewer().setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.FACE_MESH_PRIORITY);
                setMultiSelecting(false);
            }

            // Copies are drawn only once the mediator reports a complete, committable set of
            // parameters.
            if (mediator.canCommit())
            {
                Sequence previewFeatureTopology = mediator.getPreviewEdges();

                // Each step vector has the length of one spacing along its direction and is
                // flipped when that direction's reverse flag is set.
                VectorXYZ unitVector1 = getVector(mediator.getFirstDirection(), mediator.getFirstSpacing().getDouble().doubleValue());
                if (mediator.isReverse1())
                    unitVector1 = unitVector1.negate();
                VectorXYZ unitVector2 = getVector(mediator.getSecondDirection(), mediator.getSecondSpacing().getDouble().doubleValue());
                if (mediator.isReverse2())
                    unitVector2 = unitVector2.negate();
                int firstPatterns = mediator.getFirstPatternNo().getInteger().intValue();
                int secondPatterns = mediator.getSecondPatternNo().getInteger().intValue();

                Sequence previewFeatureVisualSequence = new com.fenvovio.jgl.Array();
                ForwardIterator it = previewFeatureTopology.start();
                while (!it.atEnd())
                {
                    // Each preview edge is wrapped in a TimeStampedTopology to find the visual
                    // already drawn for it on the preview canvas. Edges without a visual are
                    // skipped.
                    IVisualAdapter visual = getPreviewCanvas().findVisualForObject(TimeStampedTopology.newInstance(it.get()));
                    if (visual != null)
                        previewFeatureVisualSequence.add(visual);
                    it.advance();
                }

                // Preview an outline of the pattern
                TransformXYZ currentTransform = getDesign().getTransform();
                // Copy (i, j) is offset by i first steps plus j second steps. With 10 along X and
                // 5 along Y, cell (2, 1) moves by (20, 5, 0).
                for (int i = 0; i < firstPatterns; i++)
                {
                    for (int j = 0; j < secondPatterns; j++)
                    {
                            // Cell (0, 0) is skipped because the feature itself already sits
                            // there. With 3 by 2 patterns this gives 5 copies.
                            if (i != 0 || j != 0)
                        {
                        // Each copy gets its own child frame carrying the translation concatenated
                        // with the design transform. The same visuals are then attached to every
                        // copy.
                        FrameAdapter tempFeatureCopy = featureFrame.newChild();
                        tempFeatureCopy.addTransformBefore(TransformXYZ.newConcatenation(new TransformXYZ[] { TransformXYZ.newTranslation(unitVector1.scale(i).add(unitVector2.scale(j)).asPoint()), currentTransform }));

                        it = previewFeatureVisualSequence.start();
                        while (!it.atEnd())
                        {
                            tempFeatureCopy.addVisual((IVisualAdapter)it.get());
                            it.advance();
                        }
                        
                        }                        
                    }
                }                

                ((DesignSceneBuilder)getSceneBuilderForCanvas(getPreviewCanvas())).updateZoom();
            }
        }

        /// <summary>
        /// Returns the direction of a face or edge with a symmetry axis, or of an explicit axis,
        /// scaled to the given length. For example a direction (0, 0, 2) at scale 10 gives (0, 0,
        /// 10). If no axis can be found it returns a zero vector, and all copies then coincide.
        /// </summary>
        private VectorXYZ getVector(MatingInstance instance, double scale)
        {
            AxisXYZ instanceAxis = null;

            if (instance is TopologyInstance)
            {
                ITopologyObject topology = ((TopologyInstance)instance).getTopology();
                if (topology is IGeometrySource)
                {
                    if (((IGeometrySource)topology).hasSymmetryAxis())
                        instanceAxis = ((IGeometrySource)topology).getSymmetryAxis();
                }
            }

            // Checked after the topology case, so an AxisInstance's own axis wins.
            if (instance is AxisInstance)
            {
                instanceAxis = ((AxisInstance)instance).getAxis();
            }

            if (instanceAxis != null)
            {
                // The axis is first moved into world space through its member's transform, if the
                // instance has a member, and then back into design-local space through the
                // inverted design transform.
                IDesignMember part = instance.getMember();
                if (part != null)
                    instanceAxis = part.getTransform().transform(instanceAxis);
                TransformXYZ tempTransform = getDesign().getTransform();
                instanceAxis = tempTransform.invert().transform(instanceAxis);
            }

            return instanceAxis != null ? instanceAxis.direction.normalize().scale(scale) : new VectorXYZ(0, 0, 0);
        }
    }
}
