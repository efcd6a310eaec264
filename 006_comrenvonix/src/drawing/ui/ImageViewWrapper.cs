/*
 * Shows an image view as a textured mesh in a frame tree: this frame holds scaleFrame, which
 * carries the model-to-form transform, and scaleFrame holds viewFrame with the image mesh. A
 * separate highlightFrame from the canvas holds a wire rectangle slightly larger than the image.
 * updateState recomputes the transform and bounding box on every call, rebuilds the image only
 * when the view has changed, and always rebuilds the highlight.
 */
using System;
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.design;
using com.renvonix.ui.directX;

namespace com.renvonix.drawing.ui
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	public partial class ImageViewWrapper : FrameAdapter, DrawingSceneBuilder.IConditionalUpdate
	{
		private com.renvonix.drawing.IImageView view;
		private com.renvonix.ui.directX.FrameAdapter scaleFrame, viewFrame, highlightFrame;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = ".ctor overload shared by Java"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = ".ctor overload shared by Java")]
		public ImageViewWrapper(GeometryCanvas canvas, IImageView view) : base(canvas, view, null)
		{
			this.view = view;
			// viewFrame is a child of scaleFrame, so the scale transform also applies to the image
			// mesh.
			this.scaleFrame = newChild();
			this.viewFrame = scaleFrame.newChild();
			//  make the view visibility modifiable.. 
			this.viewFrame.setRequireRemedial(true);
			// Made by the canvas and not as a child, so the highlight is not placed under
			// scaleFrame.
			this.highlightFrame = canvas.newFrameAdapter();
			// Runs last because updateState uses all three frames created above.
			this.updateState(true);
		}
		
		/// <summary>
		/// Of the conditional-update arguments, only viewHasChanged is used.
		/// </summary>
		virtual public void  updateState(bool viewHasChanged, int updateTaggedFieldInstances, bool updateMeshData, bool repositionDimension, IBusyBodyContextObject busyBodyContextObject)
		{
			updateState(viewHasChanged);
		}
		
		virtual public FrameAdapter getHighlightFrame()
		{
			return highlightFrame;
		}
		
		public override void  updateSource()
		{
			updateState(true);
		}
		
		virtual public void  updateState(bool viewHasChanged)
		{
			PointUV origin = view.getProjectedWorldOrigin();
			ExtentUV extents = view.getExtents();
			//  This is in mm to convert to display pixels
			double scale = view.getDesignUnitAdjustedScale();
			//  Transform from model space to form space
			TransformXYZ scaleTransform = TransformXYZ.newScale(scale).multiply(TransformXYZ.newTranslation(origin.asXYZ()));
			scaleFrame.setTransform(scaleTransform);
			// The bounding box is the view's UV extents laid flat at z = 0.
			setBoundingBox(new ExtentXYZ(new PointXYZ(extents.lower.u, extents.lower.v, 0), new PointXYZ(extents.upper.u, extents.upper.v, 0)));
			if (viewHasChanged)
			{
				// Clears before the visibility test, so a hidden view ends up with an empty
				// viewFrame.
				viewFrame.clearRecursive();
				if (view.getVisible())
				{
					ImageMeshAdapter viewImageMesh = new ImageMeshAdapter(getCanvas(), (Object) this.view, view.getImage(), extents, false);
					viewFrame.addVisualMesh(viewImageMesh);
				}
			}
			else
			{
				// An unchanged view keeps its image mesh and is only redrawn under the new
				// transform.
				viewFrame.invalidate();
			}
			// The highlight is rebuilt on every call, whether or not the view changed.
			highlightFrame.releaseAllMeshes();
			if (view.getVisible())
			{
				ExtentUV highlightExtent = view.getExtents();
				// The margin grows with the scale; for example, a scale of 2 widens the extents by
				// 0.4 on each side.
				highlightExtent = highlightExtent.expand(0.2 * scale);
				highlightFrame.newWireMesh(new RectangleUV(highlightExtent));
			}
		}
	}
}
