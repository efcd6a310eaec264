/*
 * Previews a circular pattern: updatePreview picks the viewer's selection filter and multi-select
 * mode from the mediator's current interest area and, once the mediator can commit, draws rotated
 * copies of the bump edges under the feature frame created in initPreview. erasePreview removes
 * that frame's children before each redraw. getPreviewExtents estimates a bounding box from
 * quarter-turn rotations of the feature extents. The filter is saved on activation and restored on
 * deactivation because updatePreview overwrites it.
 */
using System;

namespace com.renvonix.design.app
{
	
	public sealed class TopologyCircularPatternListener : com.renvonix.design.app.PreviewTopologyListener
	{
		private com.renvonix.utils.MediatorObserver helper;
		private com.renvonix.ui.directX.FrameAdapter featureFrame;
		private com.renvonix.design.client.TopologyCircularPatternMediator mediator;
		private int lastSelectionFilter;

		public TopologyCircularPatternListener(com.renvonix.design.ui.DesignSceneViewer viewer):this(viewer, viewer.getContext().getTopologyCircularPatternMediator())
		{
		}
		
		private TopologyCircularPatternListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.TopologyCircularPatternMediator mediator):base(viewer, mediator, "ACTION_CircularPatternListener")
		{
			this.mediator = mediator;
			activate();
		}

        [com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
            if (null != featureFrame)
            {
                // The count is taken once and child 0 is removed each pass, since each removal
                // shifts the rest down; three children take three passes.
                int size = featureFrame.countChildren();
                for (int i = 0; i < size; i++)
                {
                    com.renvonix.ui.directX.FrameAdapter child = featureFrame.getChild(0);
                    if (null != child)
                    {
                        child.removeAllVisuals();
                        child.remove();
                    }
                }
            }
		}

        [com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
            // Copies carry their own rotation and design transforms, so this parent stays at
            // identity.
            featureFrame = previewBaseFrame.newChild();
            featureFrame.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
		}
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onActivate()
		{
			// Saved before the base activates, so a later updatePreview cannot change the value
			// being saved.
			lastSelectionFilter = getViewer().getSelectionFilter();
			base.onActivate();
		}
		
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void onDeactivate()
		{
			getViewer().setSelectionFilter(lastSelectionFilter);
			base.onDeactivate();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.geometry.ExtentXYZ getPreviewExtents()
		{
            com.renvonix.geometry.AxisXYZ rotationAxis;
            // No rotation axis yet means no preview extents.
            if (mediator.getRotationAxis() == null)
                return null;
            else
            {
                rotationAxis = mediator.getRotationAxis().getAxis();
                com.renvonix.geometry.ExtentXYZ featureExtent = mediator.getFeatureExtents(), patternExtent = new com.renvonix.geometry.ExtentXYZ();
                // Rotations of 90, 180 and 270 degrees, each united with the unrotated extents,
                // regardless of the pattern count or spacing; the union is then mapped through the
                // design transform.
                for (int i = 1; i < 4; i++)
                {
                    com.renvonix.geometry.ExtentXYZ extent =
                            featureExtent.add(
                            com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(
                            com.renvonix.geometry.AngleUV.fromRadians(i * Math.PI / 2), rotationAxis).transform(featureExtent));
                    patternExtent = patternExtent.add(extent);
                }
                com.renvonix.geometry.TransformXYZ designTransform = getDesign().getTransform();
                return designTransform.transform(patternExtent);
            }
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updateDragLocation(int currentX, int currentY)
		{
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
            erasePreview(previewBaseFrame);

            // Only the no-cross-faces area allows multi-selection; any area other than it and the
            // seed face uses filter 49442.
            if (mediator.getCurrentInterestArea() == com.renvonix.design.client.TopologyPatternMediator.NO_CROSS_FACES)
            {
                getViewer().setSelectionFilter(32);
                setMultiSelecting(true);
            }
            else if (mediator.getCurrentInterestArea() == com.renvonix.design.client.TopologyPatternMediator.SEED_FACE)
            {
                getViewer().setSelectionFilter(32);
                setMultiSelecting(false);
            }
            else
            {
                getViewer().setSelectionFilter(49442);
                setMultiSelecting(false);
            }

            // Copies are drawn only when the mediator reports that it can commit.
            if (mediator.canCommit())
			{
                com.fenvovio.jgl.Sequence edges = mediator.getBumpEdges();
                com.renvonix.geometry.AxisXYZ rotationAxis = mediator.getAxisXYZInstance();
                com.renvonix.geometry.TransformXYZ designTransform = getDesign().getTransform();
                // The axis is mapped through the inverse design transform, and each copy frame
                // reapplies the design transform after its rotation.
                rotationAxis = designTransform.invert().transform(rotationAxis);
                com.renvonix.geometry.AngleUV spacing = mediator.getSpacing().getAngle();
                if (mediator.isReverse())
                    spacing = spacing.reverse();

                int patNum = mediator.getPatternNo().getInteger().intValue();

                //track showable edges for copies
                 com.fenvovio.jgl.Sequence showableEdge = new com.fenvovio.jgl.Array();
                 com.renvonix.ui.directX.GeometryCanvas canvas = getPreviewCanvas();
                 com.fenvovio.jgl.ForwardIterator iter = edges.start(); 
                 // Only edges that already have a visual in the preview canvas are collected; the
                 // rest are skipped.
                 while (!iter.atEnd())
                 {
                     com.renvonix.ui.directX.IVisualAdapter visualAdapter = canvas.findVisualForObject(com.renvonix.design.ui.TimeStampedTopology.newInstance(iter.nextElement()));
                     if (visualAdapter != null)
                         showableEdge.add(visualAdapter);
                 }

				// Starts at 1 so the original is not duplicated: four instances at 90 degrees
				// spacing give copies at 90, 180 and 270, or at the negatives when reversed.
				for (int i = 1; i < patNum; i++)
				{
                    com.renvonix.ui.directX.FrameAdapter copyFrame = featureFrame.newChild();
					copyFrame.addTransformBefore(
							com.renvonix.geometry.TransformXYZ.newConcatenation(
							         new com.renvonix.geometry.TransformXYZ[]{
							         com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(com.renvonix.geometry.AngleUV.fromRadians(spacing.getRadians() * i), rotationAxis),
							         designTransform
							    }));

                    //adding copies into feature frame
                    com.fenvovio.jgl.ForwardIterator sIter = showableEdge.start();
                    while (!sIter.atEnd())
                    {
                        // Each copy frame receives every collected edge visual.
                        copyFrame.addVisual((com.renvonix.ui.directX.IVisualAdapter) sIter.nextElement());
                    }
				}

                ((com.renvonix.design.ui.DesignSceneBuilder)getSceneBuilderForCanvas(getPreviewCanvas())).updateZoom();
                
			}
		}
	}
}
