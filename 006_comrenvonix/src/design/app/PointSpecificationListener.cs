/*
 * Draws the live preview for a point being specified, using the point mediator from the viewer's
 * context. updateGeometry places a marker at the valid point and, when the mediator supplies
 * helper figures, draws them in their own colored wire frame.
 */
using com.ms.vjsharp.cor;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.parametrics;
using com.renvonix.geometry;

namespace com.renvonix.design.app
{
	public sealed class PointSpecificationListener : GeometrySpecificationListener
	{
		public PointSpecificationListener(DesignSceneViewer viewer) : base(viewer, viewer.getContext().getPointSpecificationMediator(), "ACTION_PointSpecificationListener")
		{
		}

		[JavaFlags(4)]
		public override void updateGeometry()
		{
			// The result is cast to PointXYZ, so the producer must return a point; if it returns
			// null or an invalid point, nothing is drawn.
			PointXYZ pointXYZ = (PointXYZ)getMediator().getGeometryProducer().calculateValidGeometry();
			if (pointXYZ != null && pointXYZ.isValid())
			{
				FrameAdapter frameAdapter = getGeometryFrame();
				frameAdapter.getParent().updateVisualPlacement(frameAdapter);
				frameAdapter.setTransform(getDesign().getTransform());
				FrameAdapter frameAdapter2;
				double axisExtent = getViewer().getDesignSceneBuilder().getAxisExtent();
				CompositeFigureXYZ previewHelperFigures = getMediator().getGeometryInfoHolder().getPreviewHelperFigures(axisExtent);
				// With helper figures present, the marker goes in its own child frame with
				// z-buffer override, and the figures go in a second child frame drawn in
				// INFERENCE_COLOR.
				if (previewHelperFigures != null)
				{
					frameAdapter2 = frameAdapter.newChild();
					coordinateFrame = frameAdapter.newChild();
					frameAdapter2.setZBufferOverride(true);
					coordinateFrame.setColorOverride(true);
					coordinateFrame.setColor(INFERENCE_COLOR);
					for (int i = 0; i < previewHelperFigures.countFigures(); i++)
					{
						coordinateMesh = coordinateFrame.newWireMesh(previewHelperFigures.getFigure(i));
					}
				}
				else
				{
					frameAdapter2 = frameAdapter;
				}
				// The marker is moved to the point by a translation added after the frame's
				// transform.
				frameAdapter2.newPreloadedBillboardMesh(32, 7, 7);
				frameAdapter2.addTransformAfter(TransformXYZ.newTranslation(pointXYZ));
			}
		}

        private const int INFERENCE_COLOR = -6250241;
		private FrameAdapter coordinateFrame;
		private MeshAdapter coordinateMesh;
	}
}
