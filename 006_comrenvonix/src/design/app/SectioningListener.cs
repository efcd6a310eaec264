/*
 * Draws a sectioning preview for the sectioning mediator: a wire rectangle on the mediator's
 * plane, sized from the design extents, plus two pairs of arrows on planes built through the
 * rectangle's corners. Each update clears slicingFrame, sets the viewer's selection filter and
 * multi-select mode from the mediator's current interest area, and rebuilds the figures in the
 * coordinates of the selected plane's member, or in the design's coordinates when there is no
 * member. The selection filter in use at activation is saved and restored on deactivation, so
 * filter changes made during updates last only while the listener is active. The plane color is
 * read once, when the preview is initialized.
 */
using System;
using java.lang;

/* A preview listener for sectioning actions */
namespace com.renvonix.design.app
{
	public sealed class SectioningListener : com.renvonix.design.app.PreviewTopologyListener
	{
		public SectioningListener(com.renvonix.design.ui.DesignSceneViewer viewer) : this(viewer, viewer.getContext().getSectioningMediator())
		{
		}
		/** bottom constructor */
		private SectioningListener(com.renvonix.design.ui.DesignSceneViewer viewer, com.renvonix.design.client.SectioningMediator mediator) : base(viewer, mediator, "ACTION_SectioningListener")
		{
			// Constructing the listener also activates it, after the mediator has been stored.
			this.mediator = mediator;
			activate();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  erasePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			// Clearing recursively removes the rectangle and both arrow frames drawn by the last
			// update; before initPreview there is no frame, so nothing is cleared.
			if (this.slicingFrame != null)
				this.slicingFrame.clearRecursive();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  initPreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			SectioningListener thisListener = this;
			
			// The color is read only here, so a change to the color scheme made later does not
			// affect a preview that is already running.
			slicingFrame = previewBaseFrame.newChild();
			this.sectionPlaneColor = thisListener.getSectionPlaneColor();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onActivate()
		{
			// The filter is captured before base activation so that onDeactivate and the default
			// interest-area branch can restore the filter the user had.
			lastSelectionFilter = getViewer().getSelectionFilter();
			base.onActivate();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDeactivate()
		{
			getViewer().setSelectionFilter(lastSelectionFilter);
			base.onDeactivate();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  updatePreview(com.renvonix.ui.directX.FrameAdapter previewBaseFrame)
		{
			SectioningListener thisListener = this;
			
			erasePreview(previewBaseFrame);
			// Part-or-subassembly selection uses filter 4 with multi-select on; a face-based plane
			// uses filter 176 with single select; any other interest area restores the saved
			// filter.
			if (mediator.getCurrentInterestArea() == client.SectioningMediator.SELECT_PART_OR_SUBASSEMBLY)
			{
				// keep the snapping on even for selecting the object
				getViewer().setSelectionFilter(4);
				thisListener.setMultiSelecting(true);
			}
			else if (mediator.getCurrentInterestArea() == client.SectioningMediator.FACE_BASED_SECTIONING_PLANE)
			{
				getViewer().setSelectionFilter(176);
				thisListener.setMultiSelecting(false);
			}
			else
			{
				getViewer().setSelectionFilter(lastSelectionFilter);
				thisListener.setMultiSelecting(false);
			}
			
			com.renvonix.geometry.PlaneXYZ plane = mediator.getPlane();
			IMember member = null;
			try
			{
				// Any exception, including a failed cast when the selection is not a
				// PlaneInstance, is printed and leaves member null, so the design transform is
				// used below.
				member = ((com.renvonix.design.client.PlaneInstance)mediator.getPlaneSelection()).getMember(true);
			}
			catch (System.Exception e)
			{
				com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e).printStackTrace();
			}
			
			com.renvonix.geometry.TransformXYZ parentTransform = (member == null)?getDesign().getTransform():member.getTransform();
			
			// With no plane, an update only erases the old drawing and sets the selection filter.
			if (plane != null)
			{
				com.renvonix.geometry.TransformXYZ planeTransform = plane.asTransform();
				
				com.renvonix.ui.directX.FrameAdapter slicingSquare = slicingFrame.newChild();
				slicingSquare.setColorOverride(true);
				slicingSquare.setColor(sectionPlaneColor);
				slicingSquare.setZBufferOverride(true);
				slicingSquare.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
				
				slicingFrame.getParent().updateVisualPlacement(slicingFrame);
				// The plane transform is concatenated with the parent transform, so the rectangle,
				// drawn in plane UV coordinates, lands on the plane in model space.
				slicingSquare.addTransformBefore(com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[]{planeTransform, parentTransform}));
				
				com.renvonix.geometry.ExtentXYZ extents = getViewer().getDesignSceneBuilder().getDesignExtents();
				// Null design extents are replaced by an empty extent so that the UV mapping below
				// still receives a value.
				if (extents == null)
					extents = new com.renvonix.geometry.ExtentXYZ();
				com.renvonix.geometry.ExtentUV squareExtent = plane.mapXYZtoUV(extents);
				double nonoverallLength = squareExtent.getHeight();
				// length is the larger side of the mapped extent. For example, a height of 40 and
				// a width of 100 give a length of 100, an expansion of 5 and arrows 100/6, about
				// 16.7 long.
				double length = System.Math.Max(nonoverallLength, squareExtent.getWidth());
				
				squareExtent = squareExtent.expand((0.05 * length));		// For the ghost plane line to do not overlap with the real drawing
				slicingSquare.newWireMesh(new com.renvonix.geometry.RectangleUV(squareExtent));
				
				com.renvonix.geometry.PointUV[] corners = squareExtent.getCorners();
				// The four rectangle corners are mapped back to XYZ; corners 0 and 2 define the
				// working-direction plane, and corners 3 and 1 define the overall-dimension plane.
				com.renvonix.geometry.PointXYZ workZorg = plane.mapUVtoXYZ(corners[0]);
				com.renvonix.geometry.PointXYZ overallZorg = plane.mapUVtoXYZ(corners[1]);
				com.renvonix.geometry.PointXYZ currZorg = plane.mapUVtoXYZ(corners[2]);
				com.renvonix.geometry.PointXYZ initXorg = plane.mapUVtoXYZ(corners[3]);
				
				// Prepare and draw the plane working direction arrow
				com.renvonix.ui.directX.FrameAdapter workSquare = slicingFrame.newChild();
				workSquare.setColorOverride(true);
				workSquare.setColor(sectionPlaneColor);
				workSquare.setZBufferOverride(true);
				workSquare.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
				
				// The work plane starts at corner 0, runs toward corner 2 and uses the negated
				// section normal as its normal.
				com.renvonix.geometry.PlaneXYZ workPlane = new com.renvonix.geometry.PlaneXYZ(workZorg, new com.renvonix.geometry.VectorXYZ(workZorg, currZorg), plane.normal.negate());
				com.renvonix.geometry.TransformXYZ workPlaneTransform = workPlane.asTransform();
				
				workSquare.addTransformBefore(com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[]{workPlaneTransform, parentTransform}));
				workSquare.newWireMesh(thisListener.createArrow(0, 0, (length / 6)));
				// The second arrow sits at the unexpanded height, not at the expanded rectangle's
				// edge.
				workSquare.newWireMesh(thisListener.createArrow(0, nonoverallLength, (length / 6)));
				
				// Prepare and draw the overall plane dimension
				com.renvonix.ui.directX.FrameAdapter overallSquare = slicingFrame.newChild();
				overallSquare.setColorOverride(true);
				overallSquare.setColor(sectionPlaneColor);
				overallSquare.setZBufferOverride(true);
				overallSquare.setTransform(com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM);
				
				// The overall plane has the same construction as the work plane, but starts at
				// corner 3 and runs toward corner 1.
				com.renvonix.geometry.PlaneXYZ overallPlane = new com.renvonix.geometry.PlaneXYZ(initXorg, new com.renvonix.geometry.VectorXYZ(initXorg, overallZorg), plane.normal.negate());
				com.renvonix.geometry.TransformXYZ overallPlaneTransform = overallPlane.asTransform();
				
				overallSquare.addTransformBefore(com.renvonix.geometry.TransformXYZ.newConcatenation(new com.renvonix.geometry.TransformXYZ[]{overallPlaneTransform, parentTransform}));
				overallSquare.newWireMesh(thisListener.createArrow(0, 0, (length / 6)));
				overallSquare.newWireMesh(thisListener.createArrow(0, nonoverallLength, (length / 6)));
			}
		}
		/* Private methods -------------------------------------------- */
		private com.renvonix.geometry.CompositeFigureUV createArrow(double x, double y, double length)
		{
			// x is shifted back by length so the shaft runs from (x−length, y) to (x, y), with the
			// head at the shifted start. For x=0, y=0 and length=6, the shaft runs from (−6,0) to
			// (0,0), with barbs to (−4,2) and (−4,−2).
			x = x - length;
			com.renvonix.geometry.CompositeFigureUV arrow = new com.renvonix.geometry.CompositeFigureUV();
			com.renvonix.geometry.PointUV start = new com.renvonix.geometry.PointUV(x, y);
			arrow.addFigure(new com.renvonix.geometry.LineUV(start, new com.renvonix.geometry.PointUV(x + length, y)));
			arrow.addFigure(new com.renvonix.geometry.LineUV(start, new com.renvonix.geometry.PointUV(x + (length / 3), y + (length / 3))));
			arrow.addFigure(new com.renvonix.geometry.LineUV(start, new com.renvonix.geometry.PointUV(x + (length / 3), y - (length / 3))));
			return arrow;
		}
		
		/* Private getters -------------------------------------------- */
		// Get the section plane face highlight color from user profile
		private int getSectionPlaneColor()
		{
			int sectionPlaneColor;
			// Color 25 is taken from the user's current scheme when the profile holds a
			// ColorScheme; a missing profile or a value of another type falls back to the default
			// scheme.
			com.renvonix.utils.Profile profile = (com.renvonix.utils.Profile) com.renvonix.client.ClientContext.getSingleton().getUserProfile().getValue("DESIGN_COLOR_SCHEME_KEY");
			if (profile != null)
			{
				System.Object tempColorScheme = profile.getValue("Current Color Scheme");
				if (tempColorScheme is com.renvonix.utils.ColorScheme)
				{
					sectionPlaneColor = ((com.renvonix.utils.ColorScheme) tempColorScheme).getColor(25);
				}
				else
				{
					sectionPlaneColor = com.renvonix.utils.ColorScheme.getDefaultScheme().getColor(25);
				}
			}
			else
			{
				sectionPlaneColor = com.renvonix.utils.ColorScheme.getDefaultScheme().getColor(25);
			}
			return sectionPlaneColor;
		}
		
		/* Private members -------------------------------------------- */
		private int sectionPlaneColor;
		private com.renvonix.design.client.SectioningMediator mediator;
		private com.renvonix.ui.directX.FrameAdapter slicingFrame;
		/// <summary>
		/// This is the viewer's selection filter from the last activation; it is restored on
		/// deactivation and in the default interest-area branch.
		/// </summary>
		private int lastSelectionFilter;
	}
}
