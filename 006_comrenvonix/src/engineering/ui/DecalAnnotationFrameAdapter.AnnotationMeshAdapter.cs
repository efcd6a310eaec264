/*
 * Mesh for a decal annotation that draws the annotation during remedial rendering only when the
 * canvas is printing. It rasterizes the annotation to a positioned bitmap on white and copies it
 * to the screen point of the frame's origin, corrected by the bitmap's offset. It reads the
 * annotation, 2D flag and text scale from its owning DecalAnnotationFrameAdapter.
 */
using System;
using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.ui;

namespace com.renvonix.engineering.ui
{
	public abstract partial class DecalAnnotationFrameAdapter : AnnotationFrameAdapter
	{
		private class AnnotationMeshAdapter : MeshAdapter
		{
			private DecalAnnotationFrameAdapter annotationFrame;

			public override void  remedialRender(TransformXYZ visualTransform, int color, ILinePattern pattern, double lineStyleScale, int penWidth, bool forceUpdate, bool recompute, bool updateScreenData, IBusyBodyContextObject busyBodyContextObj)
			{
				bool redraw = true;
				if (redraw)
				{
					GeometryCanvas canvas = getCanvas();
					// Outside printing this method draws nothing.
					if (canvas.isPrinting())
					{
						Color white = GeometryCanvas.getColor(Color.WHITE);
						Pen pen = new Pen(white, 0);
						Annotation annotation = annotationFrame.getAnnotation();
						// Sets the rasterizer's static 3D mode before rasterizing; it is the
						// negation of the frame's twoDimensional flag.
						AnnotationRasterizer.setIs3DMode(annotationFrame.twoDimensional ^ true);
						// Rasterizes the annotation extents without the leader at the canvas's
						// logical-to-physical scale, with a white pen and background, the frame's
						// text scale, the bent-leader flag and zero rotation.
						PositionedBitmap pb = AnnotationRasterizer.getPositionedImage(annotation, annotation.getExtentsInMillimetersWithoutLeader(), canvas.getLogicalToPhysicalDisplayScaleFactor(), pen, true, annotationFrame.getTextScaleFactor(), annotation.showBentLeader(), AngleUV.ZERO, white, 1.0);
						Bitmap dib = pb.getBitmap();
						Point offset = pb.getPoint();
						// The pen is disposed once rasterizing is done.
						pen.dispose();
						// The frame origin under the visual transform gives the screen anchor for
						// the image.
						Point point = canvas.worldToScreen(visualTransform.transform(PointXYZ.ORIGIN_XYZ));
						// Subtracts the bitmap's offset; for example, an anchor at (100, 50) with
						// offset (10, 5) blits at (90, 45).
						canvas.bltImage(dib, new Point(point.x - offset.x, point.y - offset.y));
						pb.dispose();
					}
				}
			}
			
			public AnnotationMeshAdapter(DecalAnnotationFrameAdapter annotationFrame, GeometryCanvas canvas, System.Object source, Bitmap decalImage, int anchorX, int anchorY) : base(canvas, source, decalImage, anchorX, anchorY)
			{
				this.annotationFrame = annotationFrame;
				// Flags the mesh as possibly remedial at construction, alongside the
				// remedialRender override above.
				setPossiblyRemedial(true);
			}
		}
	}
}
