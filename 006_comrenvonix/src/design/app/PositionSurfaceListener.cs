/*
 * Previews a solid body taken from the insert-surface mediator while the user positions it, and
 * moves that preview by the transforms the mediator supplies. Activation saves the viewer's
 * selection filter and deactivation restores it; in between, each updatePreview call picks a
 * filter to suit the mediator's current interest area. The first pass captures the preview frame's
 * transform, rebuilds the frame and attaches the body to it. Later passes run only when the
 * mediator flags an update, and they only replace the frame's transform.
 */
namespace com.renvonix.design.app
{
	public sealed class PositionSurfaceListener : com.renvonix.design.app.PreviewTopologyListener
	{
		private com.renvonix.design.client.InsertSurfaceMediator mediator;
		private com.renvonix.topology.ISolidBody body;
		private com.renvonix.ui.directX.FrameAdapter previewFrame;
		/// <summary>
		/// True until a pass finds a body; while it stays true, every update captures the frame
		/// transform and rebuilds the frame.
		/// </summary>
		private bool forFirsttime;
		/// <summary>
		/// Frame transform captured on the first pass; each mediator transform is multiplied with
		/// it, so moves are relative to this base.
		/// </summary>
		private com.renvonix.geometry.TransformXYZ earlierTransform;
		/// <summary>
		/// Filter in force before activation; it is restored on deactivation and used for interest
		/// areas that have no filter of their own.
		/// </summary>
		private int lastSelectionFilter;
		/// <summary> Constructs a spatial listener. </summary>
		/// <param name="viewer">  the viewer wherein the side effects are seen </param>
		public PositionSurfaceListener(com.renvonix.design.ui.DesignSceneViewer viewer):this(viewer, viewer.getContext().getInsertSurfaceMediator())
		{
		}
		/// <summary>
		/// Fields are set before activate() so the listener starts with no frame, the first-pass
		/// flag set and an identity base transform.
		/// </summary>
		private PositionSurfaceListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.InsertSurfaceMediator mediator):base(viewer, mediator, "ACTION_PositionSurfaceListener")
		{
			this.previewFrame = null;
			this.forFirsttime = true;
			this.earlierTransform = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			this.mediator = mediator;
			this.activate();
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onActivate()
		{
			// Read before base.onActivate so the filter that was in force before this listener
			// took over is the one kept.
			this.lastSelectionFilter = this.getViewer().getSelectionFilter();
			base.onActivate();
			this.getActiveCanvas().enableRemedialRendering(true);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDeactivate()
		{
			this.getViewer().setSelectionFilter(this.lastSelectionFilter);
			base.onDeactivate();
			this.getActiveCanvas().enableRemedialRendering(false);
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			// Ignores the passed base frame and removes only this listener's own frame; nulling
			// the field makes a second call do nothing.
			if (this.previewFrame != null)
			{
				int children = this.previewFrame.countChildren();
				if (children > 0)
				{
					// Only the first child has its visuals removed before it is detached.
					com.renvonix.ui.directX.FrameAdapter childFrame = this.previewFrame.getChild(0);
					if (childFrame != null)
					{
						childFrame.removeAllVisuals();
						childFrame.remove();
					}
				}
				this.previewFrame.remove();
				this.previewFrame = null;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			// The new frame is reset to identity and then composed with the design's transform, so
			// the preview sits in the design's space.
			this.previewFrame = previewBaseFrame.newChild();
			this.previewFrame.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
			this.previewFrame.addTransformBefore(this.getDesign().getTransform());
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			// Always true, so each comparison with it below just tests whether the other flag is
			// true.
			bool interestChanged = true;
			if (this.mediator.getCurrentInterestArea() == com.renvonix.design.client.InsertSurfaceMediator.SELECT_PLANAR_TO_POINT || this.mediator.getCurrentInterestArea() == com.renvonix.design.client.InsertSurfaceMediator.SELECT_PLANAR_FROM_POINT)
			{
				this.getViewer().setSelectionFilter(917504);
			}
			else if (this.mediator.getCurrentInterestArea() == com.renvonix.design.client.InsertSurfaceMediator.SELECT_PLANAR_GEOM)
			{
				this.getViewer().setSelectionFilter(176);
			}
			else if (this.mediator.getCurrentInterestArea() == com.renvonix.design.client.InsertSurfaceMediator.SELECT_AXIS || this.mediator.getCurrentInterestArea() == com.renvonix.design.client.InsertSurfaceMediator.SELECT_AXIS_FOR_ROTATION)
			{
				this.getViewer().setSelectionFilter(49408);
			}
			else
			{
				this.getViewer().setSelectionFilter(this.lastSelectionFilter);
			}
			// Runs on the first pass or when the mediator asks for an update; clearing that
			// request below makes later calls skip until the mediator sets it again.
			if (interestChanged == this.forFirsttime || interestChanged == this.mediator.canUpdatePreview())
			{
				if (interestChanged == this.forFirsttime)
				{
					// Captured before erasePreview discards the frame; this assumes initPreview
					// has already created previewFrame.
					this.earlierTransform = this.previewFrame.getTransform();
				}
				this.mediator.setUpdatePreview(false);
				if (interestChanged == this.forFirsttime)
				{
					this.erasePreview(previewBaseFrame);
				}
				this.body = this.mediator.getBody();
				// If the mediator has no body yet, an empty frame is restored and the first pass
				// is repeated on the next update.
				if (this.body != null && interestChanged == this.forFirsttime)
				{
					this.initPreview(previewBaseFrame);
					this.getViewer().getDesignSceneBuilder().attachBodyToTopologyBuilder(this.body, this.previewFrame);
				}
				else if (interestChanged == this.forFirsttime)
				{
					this.initPreview(previewBaseFrame);
					return;
				}
				// Cleared only once a body is attached, because a pass with no body returns before
				// this line.
				this.forFirsttime = false;
				com.renvonix.geometry.TransformXYZ viewingTransform = null;
				// Undo and reset notify the mediator with noteChanges, but a plain update does
				// not. Example: with base transform T0 and final transform F, the frame gets
				// F.multiply(T0).
				if (interestChanged == this.mediator.shouldUndoLast())
				{
					this.mediator.setUndoLast(false);
					viewingTransform = this.mediator.getFinalTransform();
					this.previewFrame.setTransform(viewingTransform.multiply(this.earlierTransform));
					this.mediator.noteChanges();
				}
				else if (interestChanged == this.mediator.shouldReset())
				{
					viewingTransform = this.mediator.getTotalTransformation();
					this.mediator.setReset(false);
					this.previewFrame.setTransform(viewingTransform.multiply(this.earlierTransform));
					this.mediator.noteChanges();
				}
				else
				{
					viewingTransform = this.mediator.getFinalTransform();
					this.previewFrame.setTransform(viewingTransform.multiply(this.earlierTransform));
				}
			}
		}
	}
}
