/*
 * Runs as the viewer's active tool while a trim model is edited, drawing an arrow on the trimming
 * surface that shows which side is kept. The public constructor takes the shared TrimModelMediator
 * from the viewer's context and activates the listener at once. Activation narrows the viewer's
 * selection filter, and deactivation puts back the one it saved. Each updatePreview rebuilds the
 * preview frame from scratch and refreshes the zoom, then reads the surface and reverse flag from
 * the mediator to place the arrow.
 */
using com.ms.wfc.ui;
using com.ms.wfc.core;

using com.fenvovio.jgl;

using com.renvonix.utils;
using com.renvonix.geometry;

using com.renvonix.ui;
using com.renvonix.ui.directX;

using com.renvonix.design.ui;
using com.renvonix.design.client;

using com.renvonix.executive.locale;

namespace com.renvonix.design.app
{
	public partial class TrimModelListener : PreviewTopologyListener {
		public TrimModelListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getTrimModelMediator()) {
		}
		private TrimModelListener(DesignSceneViewer viewer, TrimModelMediator mediator) : base(viewer, mediator, "ACTION_TrimModelListener") {
			this.mediator = mediator;
			this.activate();
		}
		public override void onActivate() {
			base.onActivate();
			// Saved so onDeactivate can restore the filter that was in force before this tool took
			// over.
			this.lastSelectionFilter = this.getViewer().getSelectionFilter();
			this.getViewer().setSelectionFilter(2);
		}
		public override void onDeactivate() {
			base.onDeactivate();
			this.getViewer().setSelectionFilter(this.lastSelectionFilter);
		}
		/// <summary>
		/// Shows which side of the trimming surface is kept: an arrow along the normal of its first
		/// face at the face's centre (the other way when reversed).
		/// </summary>
		private void updateTrimDirection() {
			SurfaceInstance surface = mediator.getSurfaceInstance();
			com.renvonix.topology.ISolidBody body = surface == null ? null : surface.getSolidBody();
			// Nothing is drawn without a solid body that has at least one face, or before
			// initPreview has created the frame.
			if (body == null || previewFrame == null || body.getFaces(false).isEmpty())
				return;
			com.renvonix.topology.IFace face = (com.renvonix.topology.IFace) body.getFaces(false).at(0);
			PointXYZ point = face.getExtents().getCentroid();
			VectorXYZ normal = face.findPointNormal(point);
			addArrowFrame(previewFrame, point, mediator.isReversed() ? normal.negate() : normal);
		}

		private FrameAdapter addArrowFrame(FrameAdapter parentFrame, PointXYZ pointXYZ, VectorXYZ direction) {
			VectorXYZ vectorXYZ = direction.normalize();
			// The outer frame places the arrow at the point in design space; the inner one is
			// scaled by the canvas's visible span, so the arrow's size follows the current zoom.
			FrameAdapter frameAdapter = this.previewFrame.newChild();
			FrameAdapter frameAdapter2 = frameAdapter.newChild();
			double visibleSpan = this.getActiveCanvas().getVisibleSpan();
			frameAdapter2.setTransform(TransformXYZ.newScale(visibleSpan));
			((DesignSceneBuilder)this.getSceneBuilder()).addToArrowFrameCollection(frameAdapter2);
			DisplayAxis displayAxis = new DisplayAxis(PointXYZ.ORIGIN_XYZ, vectorXYZ, 2.0);
			frameAdapter2.newSolidMesh(displayAxis.getFigure());
			// Combines a half scale, a move to the face centre and the design's own transform, so
			// the arrow lands where the face appears in the scene.
			TransformXYZ transformXYZ = TransformXYZ.newConcatenation(new TransformXYZ[]{ TransformXYZ.newScale(0.5), TransformXYZ.newTranslation(pointXYZ), this.getDesign().getTransform() });
			frameAdapter.setTransform(transformXYZ);
			return frameAdapter;
		}
		public override void initPreview(FrameAdapter previewBaseFrame) {
			if (this.previewFrame == null) {
				this.previewFrame = this.getSceneBuilder().getSceneFrame().newChild();
			}
		}
		public override void updatePreview(FrameAdapter previewBaseFrame) {
			FrameAdapter frameAdapter = previewBaseFrame;
			// Erasing first means each update starts from a fresh empty frame, so arrows from
			// earlier updates never pile up.
			this.erasePreview(frameAdapter);
			this.initPreview(frameAdapter);
			((DesignSceneBuilder)this.getSceneBuilderForCanvas(this.getPreviewCanvas())).updateZoom();
			this.updateTrimDirection();
		}
		public override void erasePreview(FrameAdapter previewBaseFrame) {
			if (this.previewFrame != null) {
				this.previewFrame.clearRecursive();
				this.previewFrame.remove();
				this.previewFrame = null;
			}
		}
		private TrimModelMediator mediator;
		private FrameAdapter previewFrame;
		private int lastSelectionFilter;
		private const double LENGTH_TO_WIDTH_RATIO = 2.0;
	}
}
