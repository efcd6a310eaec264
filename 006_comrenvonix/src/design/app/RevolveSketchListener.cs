/*
 * Drives the interactive preview of a revolve-sketch operation in the 3D scene and reads all
 * operation state from a RevolveSketchMediator taken from the viewer's context. On mouse moves it
 * looks for a straight line of the sketch under the cursor and highlights it; a click then makes
 * that line the revolve axis through the mediator, or otherwise selects whatever was clicked.
 * updatePreview first tears down the preview with erasePreview and, when the mediator can commit,
 * rebuilds it: wireframe copies of the sketch figure rotated step by step about the axis,
 * dimension frames, a highlighted axis primitive and a highlighted sketch. Each child frame is
 * removed and set to null on erase, so every rebuild starts from an empty tree.
 */
using System.Runtime.CompilerServices;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using java.lang;

namespace com.renvonix.design.app
{
	using Dimension = com.renvonix.engineering.DimensionXYZ;
	using RevolveSketchMediator = com.renvonix.design.client.RevolveSketchMediator;
	using SketchOperationMediator = com.renvonix.design.client.SketchOperationMediator;
	using Axis = com.renvonix.geometry.AxisXYZ;
	using Figure = com.renvonix.geometry.FigureUV;
	using Plane = com.renvonix.geometry.PlaneXYZ;
	using Transform = com.renvonix.geometry.TransformXYZ;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using Utilities = com.ms.vjsharp.util.Utilities;

	public sealed class RevolveSketchListener : PreviewTopologyListener
	{
		/// <summary>
		/// Angular step in radians between preview slices; updatePreview divides the revolve angle
		/// by it to choose how many slices to draw.
		/// </summary>
		private const double SLICE_INTERVAL = 0.17453292519943295;

		/// <summary>
		/// Rollover results from the last mouse move, which executeClickCommand reads to decide
		/// whether a click picks an axis line.
		/// </summary>
		private int lastRolledOver_X;

		private int lastRolledOver_Y;

		private IBlockPrimitive lastRolledBlockPrimitive;

		private IDesignSketch lastRolledSketch;

		private RevolveSketchMediator mediator;

		private FrameAdapter previewFrame;

		private FrameAdapter figureFrame;

		private FrameAdapter selectedFigureFrame;

		private FrameAdapter dimensionSetFrame;

		private FrameAdapter revolveDimensionFrame;

		private FrameAdapter thinDimensionFrame;

		private FrameAdapter sliceSetFrame;

		/// <summary>
		/// Indexed by slice number and sized previewSlices + 1; slots the build loop does not fill
		/// stay null, which is why erasePreview checks each entry.
		/// </summary>
		private FrameAdapter[] sliceFrames;

		private FrameAdapter selectedSketchFrame;

		private int previewSlices;

		/// <summary>
		/// True from initPreview until erasePreview tears the slice frames down.
		/// </summary>
		private bool isPreviewing;

		public RevolveSketchListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getRevolveSketchMediator())
		{
		}

		private RevolveSketchListener(DesignSceneViewer viewer, RevolveSketchMediator mediator) : base(viewer, mediator, "ACTION_RevolveSketchListener")
		{
			// Starts as an empty array with a single slice, so the fields are usable before the
			// first preview is built.
			sliceFrames = new FrameAdapter[0];
			previewSlices = 1;
			this.mediator = mediator;
			// The listener activates itself as soon as it is built, which runs onActivate and
			// turns on remedial rendering.
			activate();
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			getActiveCanvas().enableRemedialRendering(true);
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			base.onDeactivate();
			getActiveCanvas().enableRemedialRendering(false);
		}

		[JavaFlags(4)]
		public override void erasePreview(FrameAdapter previewBaseFrame)
		{
			disableGrid();
			// A non-null sliceSetFrame shows that initPreview has built the slice and dimension
			// frames, so only then are they torn down.
			if (sliceSetFrame != null)
			{
				isPreviewing = false;
				if (revolveDimensionFrame != null)
				{
					revolveDimensionFrame.releaseAllMeshes();
					revolveDimensionFrame.remove();
				}
				if (thinDimensionFrame != null)
				{
					thinDimensionFrame.remove();
				}
				if (dimensionSetFrame != null)
				{
					// The dimension set is cleared recursively before removal, so any dimension
					// children left in it go with it.
					dimensionSetFrame.clearRecursive();
					dimensionSetFrame.remove();
				}
				revolveDimensionFrame = null;
				thinDimensionFrame = null;
				dimensionSetFrame = null;
				for (int i = 0; i < sliceFrames.Length; i++)
				{
					if (sliceFrames[i] != null)
					{
						sliceFrames[i].releaseAllMeshes();
						sliceFrames[i].remove();
					}
				}
				sliceFrames = null;
				sliceSetFrame = null;
			}
			if (figureFrame != null)
			{
				figureFrame.releaseAllMeshes();
				figureFrame.remove();
				figureFrame = null;
			}
			if (selectedFigureFrame != null)
			{
				selectedFigureFrame.releaseAllMeshes();
				selectedFigureFrame.remove();
				selectedFigureFrame = null;
			}
			if (selectedSketchFrame != null)
			{
				selectedSketchFrame.removeAllVisuals();
				selectedSketchFrame.remove();
				selectedSketchFrame = null;
			}
		}

		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);
			// Line highlighting runs only while the interest area is not SELECT_SKETCH; in that
			// case the previous highlight is always cleared first.
			if (mediator.getCurrentInterestArea() != SketchOperationMediator.SELECT_SKETCH)
			{
				lastRolledSketch = null;
				lastRolledBlockPrimitive = null;
				if (figureFrame != null)
				{
					figureFrame.removeAllVisuals();
					figureFrame.remove();
					figureFrame = null;
					getViewer().invalidate();
				}
				object rollover = getContext().getRollover();
				if (rollover is IDesignSketch)
				{
					PointXYZ lastPickedPoint = getSceneBuilder().getLastPickedPoint();
					if (lastPickedPoint != null)
					{
						lastRolledSketch = (IDesignSketch)rollover;
						IBlockDefinition blockDefinition = lastRolledSketch.getBlockDefinition();
						PointUV pointUV = lastRolledSketch.getPlane().mapXYZtoUV(lastPickedPoint);
						// The UV point is rounded to float precision before the lookup, so small
						// double-precision noise from the plane mapping does not affect locate.
						pointUV = new PointUV((double)(float)pointUV.u, (double)(float)pointUV.v);
						ExtentUV extents = blockDefinition.getExtents();
						// The pick tolerance scales with the block's size; for example, extents of
						// 100 by 60 give 0.0005 × 160 = 0.08.
						double fudge = 0.0005 * (extents.getHeight() + extents.getWidth());
						IBlockPrimitive iBlockPrimitive = blockDefinition.locate(pointUV, fudge);
						// Only straight-line primitives are highlighted, since only they are taken
						// as a revolve axis on click.
						if (iBlockPrimitive != null && iBlockPrimitive.getFigure() is LineUV)
						{
							lastRolledBlockPrimitive = iBlockPrimitive;
							figureFrame = previewFrame.newChild();
							previewPrimitive(figureFrame, lastRolledBlockPrimitive, getSceneBuilder().getColorScheme().getColor(3));
							getViewer().invalidate();
						}
					}
				}
			}
		}

		[JavaFlags(4)]
		public override void executeClickCommand(int currentX, int currentY)
		{
			updateRollover(currentX, currentY);
			EngineeringContext context = getContext();
			object rollover = context.getRollover();
			// The axis is set only if the cursor is still over the sketch found by the last move
			// and that move found a line under it.
			if (rollover == lastRolledSketch && lastRolledBlockPrimitive != null)
			{
				mediator.setAxisSketch(lastRolledSketch);
				context.select(lastRolledBlockPrimitive);
			}
			else if (rollover != null)
			{
				context.select(rollover);
			}
		}

		[JavaFlags(4)]
		public override void initPreview(FrameAdapter previewBaseFrame)
		{
			// Guarded so that repeated calls do not build a second set of frames until
			// erasePreview clears sliceSetFrame.
			if (sliceSetFrame == null)
			{
				previewFrame = previewBaseFrame.newChild();
				previewFrame.setTransform(TransformXYZ.IDENTITY_TRANSFORM);
				// Preview frames are excluded from picking, so rollover and click tests hit real
				// scene objects and not the preview geometry.
				previewFrame.setSkipPick(true);
				sliceSetFrame = previewFrame.newChild();
				dimensionSetFrame = previewFrame.newChild();
				revolveDimensionFrame = null;
				thinDimensionFrame = null;
				isPreviewing = true;
			}
		}

		[JavaFlags(4)]
		public override ExtentXYZ getPreviewExtents()
		{
			ExtentXYZ result;
			// With no figure or plane yet there is nothing to bound, and null is returned.
			if (mediator.getSketchFigure() == null || mediator.getSketchPlane() == null)
			{
				result = null;
			}
			else
			{
				ExtentUV extents = mediator.getSketchFigure().getExtents();
				PointXYZ upper = mediator.getSketchPlane().mapUVtoXYZ(extents.upper);
				PointXYZ lower = mediator.getSketchPlane().mapUVtoXYZ(extents.lower);
				ExtentXYZ extent = new ExtentXYZ(upper, lower);
				Axis revolveAxis = mediator.getRevolveAxis();
				ExtentXYZ extentXYZ = new ExtentXYZ();
				// The sketch extent is unioned with copies rotated 90, 180 and 270 degrees about
				// the axis, giving a box around the whole turn before the design transform is
				// applied.
				for (int i = 1; i < 4; i++)
				{
					ExtentXYZ extent2 = extent.add(TransformXYZ.newRotationAboutAxis(AngleUV.fromRadians(i * Math.PI / 2.0), revolveAxis).transform(extent));
					extentXYZ = extentXYZ.add(extent2);
				}
				Transform transform = getDesign().getTransform();
				result = transform.transform(extentXYZ);
			}
			return result;
		}

		[JavaFlags(4)]
		public override void updatePreview(FrameAdapter previewBaseFrame)
		{
			// The old preview is always erased, so if the mediator cannot commit, nothing remains
			// drawn.
			erasePreview(previewBaseFrame);
			if (mediator.canCommit())
			{
				initPreview(previewBaseFrame);
				IDesignSketch sketch = mediator.getSketch();
				Figure sketchFigure = mediator.getSketchFigure();
				Plane sketchPlane = mediator.getSketchPlane();
				Axis revolveAxis = mediator.getRevolveAxis();
				AngleUV revolveAngle = mediator.getRevolveAngle().getAngle();
				// For example, a revolve of π/2 ≈ 1.5708 rad gives 1.5708 / 0.1745 = 9, minus 1 =
				// 8 slices, each π/16 apart.
				previewSlices = Math.abs(Utilities.doubleToInt(revolveAngle.getRadians() / SLICE_INTERVAL) - 1);
				double radians = revolveAngle.getRadians() / previewSlices;
				previewFrame.updateVisualPlacement(sliceSetFrame);
				sliceFrames = new FrameAdapter[previewSlices + 1];
				// With 8 slices, j runs from 1 to 6 and draws the figure at 2π/16 up to 7π/16;
				// slots 0 and 7 stay empty, and the final slot gets the full angle next.
				for (int j = 1; j < previewSlices - 1; j++)
				{
					AngleUV angleUV = AngleUV.fromRadians(radians * (j + 1));
					buildSliceFrame(sliceFrames[j] = sliceSetFrame.newChild(), sketchPlane, angleUV, revolveAxis, sketchFigure);
				}
				buildSliceFrame(sliceFrames[previewSlices] = sliceSetFrame.newChild(), sketchPlane, revolveAngle, revolveAxis, sketchFigure);
				previewFrame.updateVisualPlacement(dimensionSetFrame);
				// The grid is placed in the dimension plane and carried into scene space by the
				// design transform.
				TransformXYZ[] transforms = new TransformXYZ[2];
				transforms[0] = mediator.getDimensionPlane().asTransform();
				transforms[1] = getDesign().getTransform();
				enableGrid(TransformXYZ.newConcatenation(transforms));
				revolveDimensionFrame = updateDimensionFrame(revolveDimensionFrame, mediator.getRevolveDimension());
				thinDimensionFrame = updateDimensionFrame(thinDimensionFrame, mediator.getThinDimension());
				((DesignSceneBuilder)getSceneBuilderForCanvas(getPreviewCanvas())).updateZoom();
				object axisSelection = mediator.getAxisSelection();
				int color = getSceneBuilder().getColorScheme().getColor(8);
				// The chosen axis is highlighted only when it is a sketch primitive; other kinds
				// of axis selection get no highlight.
				if (axisSelection != null && axisSelection is IBlockPrimitive)
				{
					selectedFigureFrame = previewFrame.newChild();
					previewPrimitive(selectedFigureFrame, (IBlockPrimitive)axisSelection, color);
				}
				// The sketch is highlighted by reusing its existing scene visual inside a
				// color-overridden frame, and nothing is drawn if the canvas has no visual for it.
				IVisualAdapter iVisualAdapter = getActiveCanvas().findVisualForObject(sketch);
				if (iVisualAdapter != null)
				{
					selectedSketchFrame = previewFrame.newChild();
					selectedSketchFrame.setColorOverride(true);
					selectedSketchFrame.setColor(color);
					selectedSketchFrame.setPenWidth(2);
					selectedSketchFrame.setZBufferOverride(true);
					selectedSketchFrame.addVisual(iVisualAdapter);
				}
				getViewer().invalidate();
			}
		}

		public void previewPrimitive(FrameAdapter frame, IBlockPrimitive primitive, int color)
		{
			if (frame != null && primitive != null)
			{
				FigureUV figure = primitive.getFigure();
				frame.setColorOverride(true);
				frame.setColor(color);
				frame.setPenWidth(2);
				frame.setZBufferOverride(true);
				// Maps the primitive's UV figure into the plane of the last rolled-over sketch; if
				// no sketch was rolled over, the figure is drawn without that plane transform.
				if (lastRolledSketch != null)
				{
					frame.addTransformBefore(lastRolledSketch.getPlane().asTransform());
				}
				frame.newWireMesh(figure);
			}
		}

		/// <summary>
		/// Removes a primitive highlight frame and repaints; the caller must drop its own reference
		/// to the frame.
		/// </summary>
		public void erasePreviewPrimitive(FrameAdapter frame)
		{
			if (frame != null)
			{
				frame.removeAllVisuals();
				frame.remove();
				getViewer().invalidate();
			}
		}

		private void buildSliceFrame(FrameAdapter frame, Plane plane, AngleUV angle, Axis axis, Figure figure)
		{
			// Transforms are concatenated in this order: sketch plane to 3D, rotation about the
			// axis by the slice angle, then the design transform into the scene.
			TransformXYZ[] transforms = new TransformXYZ[3];
			transforms[0] = plane.asTransform();
			transforms[1] = TransformXYZ.newRotationAboutAxis(angle, axis);
			transforms[2] = getDesign().getTransform();
			frame.addTransformBefore(TransformXYZ.newConcatenation(transforms));
			frame.newWireMesh(figure);
		}

		/// <summary>
		/// Returns the frame the caller should keep: null when the dimension is gone, otherwise the
		/// existing frame, or a new one created and placed in the dimension set on first use.
		/// </summary>
		private FrameAdapter updateDimensionFrame(FrameAdapter dimensionFrame, Dimension dimension)
		{
			if (dimension == null)
			{
				if (dimensionFrame != null)
				{
					dimensionFrame.remove();
					dimensionFrame = null;
				}
			}
			else
			{
				if (dimensionFrame == null)
				{
					dimensionFrame = getPreviewCanvas().newFrameForObject(dimension.getDimension());
					dimensionSetFrame.addChild(dimensionFrame);
					dimensionSetFrame.updateVisualPlacement(dimensionFrame);
					TransformXYZ[] transforms = new TransformXYZ[2];
					transforms[0] = dimension.getPlane().asTransform();
					transforms[1] = getDesign().getTransform();
					dimensionFrame.addTransformBefore(TransformXYZ.newConcatenation(transforms));
				}
				((DecalDimensionFrameAdapter)dimensionFrame).setArrowScaleFactor(getSceneBuilderForCanvas(getPreviewCanvas()).getDimensionArrowScale());
				dimensionFrame.updateSource();
			}
			return dimensionFrame;
		}
	}
}
