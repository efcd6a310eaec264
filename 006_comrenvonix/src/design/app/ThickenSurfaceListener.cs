namespace com.renvonix.design.app
{
	public partial class ThickenSurfaceListener : com.renvonix.design.app.PreviewTopologyListener
	{
		/// <summary>
		/// Arrow shape ratio handed to DisplayAxis along with the unit direction.
		/// </summary>
		private const double LENGTH_TO_WIDTH_RATIO = 2;
		
		private com.renvonix.design.client.ThickenSurfaceMediator mediator;
		private com.renvonix.ui.directX.FrameAdapter previewFrame;
		
		private int lastSelectionFilter;
		
		public ThickenSurfaceListener(com.renvonix.design.ui.DesignSceneViewer viewer):this(viewer, viewer.getContext().getThickenSurfaceMediator())
		{
		}
		
		/// <summary>
		/// The mediator is fetched once by the public constructor and passed through here so the
		/// base class and this field share the same instance.
		/// </summary>
		private ThickenSurfaceListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.ThickenSurfaceMediator mediator):base(viewer, mediator, "ACTION_ThickenSurfaceListener")
		{
			this.mediator = mediator;
			activate();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onActivate()
		{
			base.onActivate();
			// The viewer's filter is saved before being narrowed so onDeactivate can put back
			// whatever the user had before this tool started.
			lastSelectionFilter = getViewer().getSelectionFilter();
			getViewer().setSelectionFilter(2);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDeactivate()
		{
			base.onDeactivate();
			getViewer().setSelectionFilter(lastSelectionFilter);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			// Reuses an existing preview frame, so repeated calls create only one child of the
			// scene frame.
			if (previewFrame == null)
			{
				previewFrame = getSceneBuilder().getSceneFrame().newChild();
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			// Erase runs first so the old frame is dropped and initPreview builds a fresh one;
			// without it the guard in initPreview would keep the stale frame.
			erasePreview(previewBaseFrame);
			initPreview(previewBaseFrame);
			
			((com.renvonix.design.ui.DesignSceneBuilder) getSceneBuilderForCanvas(getPreviewCanvas())).updateZoom();
			updateThickenDirection();
		}

        [com.ms.vjsharp.cor.JavaFlags(4)]
		public override void erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			if (previewFrame != null)
			{
				// Children are cleared before the frame is detached, and the field is nulled so
				// the next initPreview creates a new frame.
				previewFrame.clearRecursive();
				previewFrame.remove();
				previewFrame = null;
			}
		}

		/// <summary>
		/// Shows which way the surface thickens: an arrow along the normal of its first face at the
		/// face's centre (the other way when reversed), and one each way when both sides thicken.
		/// </summary>
		private void updateThickenDirection()
		{
			com.renvonix.design.client.SurfaceInstance surface = mediator.getSurfaceInstance();
			com.renvonix.topology.ISolidBody body = surface == null ? null : surface.getSolidBody();
			if (body == null || previewFrame == null || body.getFaces(false).isEmpty())
				return;
			com.renvonix.topology.IFace face = (com.renvonix.topology.IFace) body.getFaces(false).at(0);
			com.renvonix.geometry.PointXYZ point = face.getExtents().getCentroid();
			com.renvonix.geometry.VectorXYZ normal = face.findPointNormal(point);
			addArrowFrame(previewFrame, point, mediator.isReversed() ? normal.negate() : normal);
			if (mediator.isBothSides())
				addArrowFrame(previewFrame, point, mediator.isReversed() ? normal : normal.negate());
		}

		private com.renvonix.ui.directX.FrameAdapter addArrowFrame(com.renvonix.ui.directX.FrameAdapter parentFrame, com.renvonix.geometry.PointXYZ pointXYZ, com.renvonix.geometry.VectorXYZ direction)
		{
			// The arrow is built along a unit vector so its length depends only on the view scale,
			// not on the magnitude of the direction passed in.
			com.renvonix.geometry.VectorXYZ unitVector = direction.normalize();
			
			com.renvonix.ui.directX.FrameAdapter colorFrame; com.renvonix.ui.directX.FrameAdapter figureFrame;

			// Color goes on an outer frame with override turned on, so the arrow draws in the
			// scheme color instead of its own.
			colorFrame = parentFrame.newChild();

			com.renvonix.utils.ColorScheme colorScheme = ((com.renvonix.design.ui.DesignSceneBuilder) getSceneBuilder()).getColorScheme();
			colorFrame.setColorOverride(true);
			colorFrame.setColor(colorScheme.getColor(22));
			
			figureFrame = colorFrame.newChild();
			
			// Scale it to be a reasonable size in the current view.
			
			double span = getActiveCanvas().getVisibleSpan();
			
			// Scaling by the visible span keeps the arrow the same size on screen at any zoom.
			figureFrame.setTransform(com.renvonix.geometry.TransformXYZ.newScale(span));
		       
			
			// Tag the frame so it is kept apart from selectable geometry in the viewer
			((com.renvonix.design.ui.DesignSceneBuilder) getSceneBuilder()).addToArrowFrameCollection(figureFrame);
			
			// Create an arrow figure centered on the origin pointing in the unit vector direction.
			
			DisplayAxis displayAxis = new DisplayAxis(com.renvonix.geometry.PointXYZ.ORIGIN_XYZ, unitVector, LENGTH_TO_WIDTH_RATIO);
			
			figureFrame.newSolidMesh(displayAxis.getFigure());
			
			// Scale the arrow down, move it to the given point and apply the design transform.
			
			com.renvonix.geometry.TransformXYZ transformXYZ = com.renvonix.geometry.TransformXYZ.newConcatenation(
					new com.renvonix.geometry.TransformXYZ[]{
					com.renvonix.geometry.TransformXYZ.newScale(0.5),
					com.renvonix.geometry.TransformXYZ.newTranslation(pointXYZ),
					getDesign().getTransform()
					});
			
			// The outer transform halves the size, moves the arrow to the point and then applies
			// the design transform, so the point is given in design space.
			colorFrame.setTransform(transformXYZ);
			
			return colorFrame;
		}
	}
}
