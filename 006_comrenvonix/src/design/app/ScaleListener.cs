/* A preview listener for scale actions */
namespace com.renvonix.design.app
{
	/// <summary>
	/// Previews a scale by drawing the mediator's edges under a frame that carries the scale
	/// transform concatenated with the design transform.
	/// </summary>
	public sealed class ScaleListener : com.renvonix.design.app.PreviewTopologyListener
	{
		public ScaleListener(com.renvonix.design.ui.DesignSceneViewer viewer) : this(viewer, viewer.getContext().getScaleMediator())
		{
		}
		/// <summary>
		/// Keeps the mediator for the preview methods and activates the listener, so constructing
		/// one puts it into use at once.
		/// </summary>
		private ScaleListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.ScaleMediator mediator) : base(viewer, mediator, "ACTION_ScaleListener")
		{
			this.mediator = mediator;
			activate();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			if (partFrame != null)
			{
				// clean up any previosly previesewd partFrames;
				int count = partFrame.countChildren();
				// The count is captured first and the child at index 0 is taken on each pass,
				// because removing a child moves the next one to the front; with 3 children, the
				// loop removes the first child three times.
				for (int i = 0; i < count; i++)
				{
					com.renvonix.ui.directX.FrameAdapter child = partFrame.getChild(0);
					if (child != null)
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
			// partFrame is created once per preview with an identity transform; erasePreview
			// removes only its children, so partFrame itself stays attached for later updates.
			partFrame = previewBaseFrame.newChild();
			partFrame.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override com.renvonix.geometry.ExtentXYZ getPreviewExtents()
		{
			com.renvonix.geometry.ExtentXYZ extents = mediator.getExtents();
			if (extents == null)
				return null;
			// The scaled extents are added to the original extents so that the preview bounds
			// cover the part both before and after scaling; the sum is then mapped through the
			// design transform. A null extent from the mediator yields null.
			com.renvonix.geometry.ExtentXYZ extremes = mediator.getScaleTransform().transform(extents);
			com.renvonix.geometry.ExtentXYZ bothExtents = extents.add(extremes);
			com.renvonix.geometry.TransformXYZ transform = getDesign().getTransform();
			return transform.transform(bothExtents);
		}
		
		// if we don't impliment anything the default action is to do nothing
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updateDragLocation(int currentX, int currentY)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			// The preview is redrawn only when the mediator can commit; otherwise the previous
			// drawing stays as it is.
			if (mediator.canCommit())
			{
				erasePreview(previewBaseFrame);
				
				com.fenvovio.jgl.Sequence edges = mediator.getEdges();
				if (edges != null && edges.size() > 0)
				{
					com.renvonix.geometry.TransformXYZ transform = getDesign().getTransform();
					
					com.renvonix.ui.directX.FrameAdapter frame = this.partFrame.newChild();
					// Each update creates a fresh child frame, and the erase step above removes
					// the children left by the previous update.
					frame.addTransformBefore(com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[]{mediator.getScaleTransform(), transform}));
					com.fenvovio.jgl.ForwardIterator iterator = edges.start();
					while (!iterator.atEnd())
					{
						// Each edge is wrapped with TimeStampedTopology.newInstance to find its
						// existing visual on the preview canvas; edges that have no visual are
						// skipped.
						com.renvonix.ui.directX.IVisualAdapter adapter = getPreviewCanvas().findVisualForObject(com.renvonix.design.ui.TimeStampedTopology.newInstance(iterator.nextElement()));
						if (adapter != null)
						{
							frame.addVisual(adapter);
						}
					}
					((com.renvonix.design.ui.DesignSceneBuilder) getSceneBuilderForCanvas(getPreviewCanvas())).updateZoom();
				}
			}
		}
		
		private com.renvonix.utils.MediatorObserver helper;
		private com.renvonix.design.client.ScaleMediator mediator;
		private com.renvonix.ui.directX.FrameAdapter partFrame;
	}
}
