/*
 * Drives the interactive preview of a contour flange sheet-metal feature in a 3D viewer, reading
 * feature state from a ContourFlangeMediator and drawing it as wire meshes. Activation swaps in
 * its own selection filter, a move cursor and a frame sponsor for the depth handle, and
 * deactivation restores them. Each updatePreview erases the preview frame tree and rebuilds it:
 * the sketch with reference-point billboards, a box for the tab line, and each attached flange's
 * bend profile, walked recursively through attached flanges. Pressing on the depth handle puts the
 * mediator in the SET_DEPTH interest area, drag moves write a new extrusion depth from the mouse
 * ray, and release restores the prior area. previewTab sets tabCentroid, which updateDragLocation
 * reads, so a preview must be drawn before the depth can be dragged.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.constraint;
using java.util;
using com.renvonix.design;
using com.renvonix.design.SM;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.design.ui;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.geometry;
using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.parametrics;

namespace com.renvonix.design.app.SM
{
	/// <summary>The contour flange listener.</summary>
	/// <remarks>The contour flange listener.</remarks>
	public class ContourFlangeListener : PreviewTopologyListener
	{
		/// <summary>
		/// Passed to setDefaultMeshID on the depth hot spot frame in initPreview.
		/// </summary>
		private const int LEG_LENGTH_HOT_SPOT_PRIORITY = 16777216;
		/// <summary>
		/// A drag ray whose absolute cosine with the sketch normal exceeds this is ignored by
		/// updateDragLocation, because it runs too close to the normal for a useful intersection.
		/// </summary>
		private const double DRAG_THRESHHOLD = 0.9962;
		/// <summary>
		/// When the drag ray's absolute cosine with vVector exceeds this, updateDragLocation builds
		/// its intersection plane from uVector and the normal instead of vVector and the normal.
		/// </summary>
		private const double ALTERNATE_INTERSECT_PLANE = 0.9063;
		private ContourFlangeMediator mediator;
		/// <summary>
		/// Saved by onActivate before the filter is replaced, and written back by onDeactivate.
		/// </summary>
		private int lastSelectionFilter;
		/// <summary>
		/// Root of this listener's preview subtree; non-null only between initPreview and
		/// erasePreview, and the five adapters below live and die with it.
		/// </summary>
		private FrameAdapter previewFrame;
		private FrameAdapter baseFlangeFrameAdapter;
		private FrameAdapter frontFlangeEdgeFrameAdapter;
		private FrameAdapter rearFlangeEdgeFrameAdapter;
		private FrameAdapter depthHotSpotFrame;
		private FrameAdapter sketchFrameAdapter;
		/// <summary>
		/// Interest area that was current when a drag began, so stopDragging can put it back.
		/// </summary>
		private InterestArea oldInterestArea;
		/// <summary>
		/// A private instance, so updateDragLocation's reference comparison matches only the area
		/// that startDragging sets.
		/// </summary>
		private InterestArea SET_DEPTH;
		/// <summary>
		/// Static and shared by all instances, but registered and removed once per activation.
		/// </summary>
		private static readonly CursorSponsor depthPointSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(DepthDragPoint)), "MOVE_CURSOR");
		/// <summary>
		/// The one object behind the hot spot frame; rollover reports it, which is how
		/// startDragging knows the press landed on the depth handle.
		/// </summary>
		private DepthDragPoint depthDragPoint;
		private FactorySponsor depthPointFrameSponsor;
		/// <summary>
		/// Sketch of the last preview; a different sketch in updatePreview sets orientSketch so the
		/// view reorients once.
		/// </summary>
		private IDesignSketch previewSketch;
		private bool orientSketch;
		[JavaFlags(0)]
		public PointXYZ hotSpotPoint;
		[JavaFlags(0)]
		public PointXYZ tabCentroid;
		/// <summary>
		/// Accepts design states, the depth drag point and layer edges.
		/// </summary>
		private UnaryPredicate layerEdgeSelectionFilter;
		/// <summary>
		/// Takes the mediator from the viewer's context and delegates to the two-argument
		/// constructor.
		/// </summary>
		public ContourFlangeListener(DesignSceneViewer viewer): this(viewer, viewer.getContext().getContourFlangeMediator())
		{
		}
		
		[JavaFlags(4)]
		public ContourFlangeListener(DesignSceneViewer viewer, ContourFlangeMediator mediator): base(viewer, mediator, "ACTION_Flange")
		{
			// Fields are assigned before activate() runs on the last line, so activation already
			// sees the mediator and the drag point.
			this.SET_DEPTH = new InterestArea();
			depthDragPoint = new DepthDragPoint(this);
			hotSpotPoint = null;
			tabCentroid = null;
			layerEdgeSelectionFilter = new LayerEdgeFilter(this);
			this.mediator = mediator;
			activate();
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			// Rolling over a DepthDragPoint now shows the cursor named in depthPointSponsor;
			// onDeactivate removes the same sponsor.
			getViewer().getRolloverHelper().registerCursorSponsor(depthPointSponsor);
			depthPointFrameSponsor = getActiveCanvas().addFrameSponsorForClass(java.lang.Class.FromType(typeof(ContourFlangeListener.DepthDragPoint)));
			base.onActivate();
			getActiveCanvas().enableRemedialRendering(true);
			// The current filter is read before being overwritten, so onDeactivate can restore the
			// user's own setting.
			lastSelectionFilter = getViewer().getSelectionFilter();
			int selectionFilter = 16785408;
			getViewer().setSelectionFilter(selectionFilter);
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			// Undoes onActivate: filter, remedial rendering, cursor sponsor and frame sponsor are
			// all reverted.
			base.onDeactivate();
			getViewer().setSelectionFilter(lastSelectionFilter);
			getActiveCanvas().enableRemedialRendering(false);
			getViewer().getRolloverHelper().removeCursorSponsor(depthPointSponsor);
			getActiveCanvas().removeFrameSponsor(depthPointFrameSponsor);
		}

		[JavaFlags(4)]
		public override void executeClickCommand(int currentX, int currentY)
		{
			// In the tab-selection area a click picks a sketch line instead of running the base
			// click behaviour.
			if (mediator.getCurrentInterestArea() == ContourFlangeMediator.SELECT_FIGURE_FOR_TAB)
			{
				IDesignSketch sketch = mediator.getSketch();
				IBlockPrimitive tabPrimitive = null;
				if (sketch != null)
				{
					RayXYZ selectionRay = getActiveCanvas().getSelectionRay(currentX, currentY);
					PlaneXYZ sketchPlane = sketch.getPlane();
					// The click becomes a UV point by intersecting the screen ray with the sketch
					// plane.
					PointUV clickPoint = sketchPlane.getRayIntersectUV(selectionRay);
					Sequence displayPrimitives = sketch.getBlockDefinition().getDisplayPrimitives();
					ForwardIterator iterator = displayPrimitives.start();
					while (!iterator.atEnd())
					{
						IBlockPrimitive primitive = (IBlockPrimitive)iterator.nextElement();
						FigureUV figure = primitive.getFigure();
						// Only straight lines can be tabs; arcs and other figures are skipped.
						if (figure is LineUV)
						{
							LineUV line = (LineUV)figure;
							// A point on a segment has distances to the ends that sum to its
							// length. For a line (0,0)-(4,0), a click at (2,0.1) gives about
							// 2.0025 + 2.0025 − 4 ≈ 0.005, above 1e-3, so it misses; a click at
							// (2,0.001) gives about 5e-7 and is picked. The first match wins.
							if (clickPoint.distance(line.getStart()) + clickPoint.distance(line.getEnd()) - line.getStart().distance(line.getEnd()) < 1E-3)
							{
								tabPrimitive = primitive;
								break;
							}
						}
					}
				}
				// Runs even when nothing matched or there is no sketch, so a miss clears the tab
				// primitive to null.
				this.mediator.setTabPrimitive(tabPrimitive);
			}
			else
			{
				base.executeClickCommand(currentX, currentY);
			}
		}

		[JavaFlags(4)]
		public override void erasePreview(FrameAdapter previewBaseFrame)
		{
			// Clears the whole subtree and nulls every child reference so the next initPreview
			// builds fresh; a second call does nothing.
			if (previewFrame != null)
			{
				previewFrame.clearRecursive();
				previewFrame.remove();
				previewFrame = null;
				baseFlangeFrameAdapter = null;
				frontFlangeEdgeFrameAdapter = null;
				rearFlangeEdgeFrameAdapter = null;
				depthHotSpotFrame = null;
				sketchFrameAdapter = null;
			}
		}

		[JavaFlags(4)]
		public override void initPreview(FrameAdapter previewBaseFrame)
		{
			// Builds the frame tree only when none exists; updatePreview erases first, so each
			// update gets a new tree.
			if (previewFrame == null)
			{
				previewFrame = previewBaseFrame.newChild();
				baseFlangeFrameAdapter = previewFrame.newChild();
				// Flange and tab lines keep normal depth testing, while the hot spot and sketch
				// frames set below override it.
				baseFlangeFrameAdapter.setZBufferOverride(false);
				baseFlangeFrameAdapter.setPenWidth(2);
				frontFlangeEdgeFrameAdapter = previewFrame.newChild();
				frontFlangeEdgeFrameAdapter.setZBufferOverride(false);
				frontFlangeEdgeFrameAdapter.setPenWidth(2);
				rearFlangeEdgeFrameAdapter = previewFrame.newChild();
				rearFlangeEdgeFrameAdapter.setZBufferOverride(false);
				rearFlangeEdgeFrameAdapter.setPenWidth(2);
				// The hot spot frame is created for depthDragPoint, so rolling over it makes the
				// viewer's rollover that object.
				depthHotSpotFrame = getActiveCanvas().newFrameForObject(depthDragPoint);
				previewFrame.addChild(depthHotSpotFrame);
				depthHotSpotFrame.setDefaultMeshID(LEG_LENGTH_HOT_SPOT_PRIORITY);
				depthHotSpotFrame.setZBufferOverride(true);
				sketchFrameAdapter = previewFrame.newChild();
				sketchFrameAdapter.setZBufferOverride(true);
				sketchFrameAdapter.setPenWidth(0);
				sketchFrameAdapter.setColor(getViewer().getSceneBuilder().getColorScheme().getColor(8));
				sketchFrameAdapter.setColorOverride(true);
			}
		}

		[JavaFlags(4)]
		public override void stopDragging(int currentX, int currentY)
		{
			// If the drag did not start on the handle, the saved area equals the current one and
			// nothing changes.
			mediator.setCurrentInterestArea(oldInterestArea);
		}

		[JavaFlags(4)]
		public override void startDragging(int currentX, int currentY)
		{
			// Refreshes the rollover at the press point first, so getRollover reflects what is
			// under the cursor now.
			getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);
			object rollover = getContext().getRollover();
			oldInterestArea = mediator.getCurrentInterestArea();
			if (rollover is DepthDragPoint)
			{
				mediator.setCurrentInterestArea(SET_DEPTH);
			}
		}

		/// <summary>
		/// Returns null when there is no sketch or plane.
		/// </summary>
		[JavaFlags(4)]
		public override ExtentXYZ getPreviewExtents()
		{
			IDesignSketch sketch = mediator.getSketch();
			if (sketch == null)
			{
				return null;
			}
			PlaneXYZ attachPart = sketch.getPlane();
			if (attachPart == null)
			{
				return null;
			}
			ExtentUV sketchExtents = sketch.getFigure().getExtents();
			double hr = 0.5;
			TransformXYZ planeTransform = attachPart.asTransform();
			// Both boxes pair a sketch corner with the fixed point (hr, hr, hr) = (0.5, 0.5, 0.5)
			// in sketch-plane coordinates; their sum is then mapped to model space by the plane
			// transform.
			ExtentXYZ orientationLineExtent = new ExtentXYZ(new PointXYZ(sketchExtents.upper.u, sketchExtents.upper.v, 0.0), new PointXYZ(hr, hr, hr));
			ExtentXYZ sketchLineExtent = new ExtentXYZ(new PointXYZ(hr, hr, hr), new PointXYZ(sketchExtents.lower.u, sketchExtents.lower.v, 0.0));
			ExtentXYZ localExtent = orientationLineExtent.add(sketchLineExtent);
			return planeTransform.transform(localExtent);
		}

		/// <summary>
		/// Controls whether previewTab records tabCentroid and hotSpotPoint and draws the hot spot
		/// billboard.
		/// </summary>
		[JavaFlags(4)]
		public virtual bool showHotSpot()
		{
			return true;
		}

		[JavaFlags(4)]
		public override void updateDragLocation(int currentX, int currentY)
		{
			// Acts only while a depth drag is in progress; other drags leave the depth unchanged.
			if (mediator.getCurrentInterestArea() == SET_DEPTH)
			{
				RayXYZ loc = getActiveCanvas().getSelectionRay(currentX, currentY);
				AxisXYZ newAxis = new AxisXYZ(loc.start, loc.end); // adjust for one-one transform when dragging in assemblies.
				TransformXYZ assyToPart = getDesign().getTransform().invert();
				newAxis = assyToPart.transform(newAxis);
				VectorXYZ normal = mediator.getSketch().getPlane().normal;
				// uVector, vVector and the sketch normal form a right-handed frame around the
				// normal.
				VectorXYZ uVector = normal.perpendicular();
				VectorXYZ vVector = normal.crossProduct(uVector);
                // The angle test uses the ray converted into part space by the inverted design
                // transform.
                if (System.Math.Abs(newAxis.direction.normalize().dotProduct(normal.normalize())) <= DRAG_THRESHHOLD)
				{
                    bool alternateDragPlanePos = System.Math.Abs(newAxis.direction.normalize().dotProduct(vVector.normalize())) > ALTERNATE_INTERSECT_PLANE;
                    // The plane passes through tabCentroid and is built from the sketch normal
                    // with vVector, or with uVector when the ray runs close to vVector.
                    PlaneXYZ toUse = alternateDragPlanePos ? new PlaneXYZ(tabCentroid, uVector, normal) : new PlaneXYZ(tabCentroid, vVector, normal);
					PointUV intersectPoint = toUse.getRayIntersectUV(loc);
					// The u coordinate of the hit point becomes the extrusion depth, which the
					// next updatePreview uses.
					double metric = intersectPoint.u;
					this.mediator.setExtrusionDepth(new java.lang.Double(metric));
				}

			}
		}

		/// <summary>
		/// initPreview runs before the early return, so the frame tree exists even when nothing is
		/// drawn.
		/// </summary>
		private void previewFlanges(FrameAdapter flangeFrame, Sequence flanges, double depth, VectorXYZ tabThicknessDirection, VectorXYZ previewPlaneNormal)
		{
			initPreview(flangeFrame);
			double materialThickness = mediator.getSession().getSheetMetalAnchor().getThickness().getDoubleValue();
			if (flanges == null || mediator.getTabPrimitive() == null) // no tab primitive then don't show the preview
			{
				return;
			}
			PlaneXYZ plane = previewSketch.getPlane();
			// put the sketch in..
			sketchFrameAdapter.newWireMesh(previewSketch.getFigure());
			Sequence referencePoints = previewSketch.getBlockDefinition().getReferencePoints();
			ForwardIterator forwardIterator = referencePoints.start();
			// Each reference point gets a billboard child of the sketch frame, so the transform
			// set on that frame below also places the billboards.
			while (!forwardIterator.atEnd())
			{
				IReferencePointUV point = (IReferencePointUV) forwardIterator.nextElement();
				FrameAdapter referencePtFrame = sketchFrameAdapter.newChild();
				referencePtFrame.newPreloadedBillboardMesh(15, 4, 4);
				TransformXYZ trans = TransformXYZ.newTranslation(point.getPoint().asXYZ());
				referencePtFrame.setTransform(trans);
			}
			TransformXYZ planeTransform = plane.asTransform();
			TransformXYZ partTransform = getDesign().getTransform();
			// Sketch-plane coordinates go to model space through the plane transform, then the
			// part transform, in that array order.
			TransformXYZ totalSketchTransform = TransformXYZ.newConcatenation(new TransformXYZ[] { planeTransform, partTransform });
			sketchFrameAdapter.setTransform(totalSketchTransform);
			int count = flanges.size();
			FlangeInfoHolder flange1 = null;
			VectorXYZ flange1VectorXyz = null;
			FlangeInfoHolder flange2 = null;
			VectorXYZ flange2VectorXyz = null;
			IBlockPrimitive tabPrimitive = this.mediator.getTabPrimitive();
			LineUV tabLine = (LineUV) tabPrimitive.getFigure();
			PointXYZ startPoint = plane.mapUVtoXYZ(tabLine.getStart());
			PointXYZ endPoint = plane.mapUVtoXYZ(tabLine.getEnd());
			// Only the first two flanges are checked. A flange whose start equals the tab's start
			// point becomes flange1 with direction end→start; one at the tab's end becomes flange2
			// with direction start→end. Points must match exactly, and if both attach to the same
			// end the second replaces the first.
			if (count > 0)
			{
				FlangeInfoHolder flange1VectorRef = (FlangeInfoHolder) flanges.at(0);
				PointXYZ flange1VectorRefAttach = flange1VectorRef.getStart();
				if (startPoint.Equals(flange1VectorRefAttach))
				{
					flange1 = flange1VectorRef;
					flange1VectorXyz = new VectorXYZ(endPoint, startPoint);
				}
				else if (endPoint.Equals(flange1VectorRefAttach))
				{
					flange2 = flange1VectorRef;
					flange2VectorXyz = new VectorXYZ(startPoint, endPoint);
				}
			}
			if (count > 1)
			{
				FlangeInfoHolder flange2VectorRef = (FlangeInfoHolder) flanges.at(1);
				PointXYZ flange2VectorRefAttach = flange2VectorRef.getStart();
				if (startPoint.Equals(flange2VectorRefAttach))
				{
					flange1 = flange2VectorRef;
					flange1VectorXyz = new VectorXYZ(endPoint, startPoint);
				}
				else if (endPoint.Equals(flange2VectorRefAttach))
				{
					flange2 = flange2VectorRef;
					flange2VectorXyz = new VectorXYZ(startPoint, endPoint);
				}
			}
			if (flange1VectorXyz != null)
			{
				flange1VectorXyz = flange1VectorXyz.normalize();
			}
			if (flange2VectorXyz != null)
			{
				flange2VectorXyz = flange2VectorXyz.normalize();
			}
			if (mediator.getTabPrimitive() != null)
			{
				// The normalized sketch normal is the depth direction, so the tab box extends
				// along the normal by the extrusion depth.
				previewTab(baseFlangeFrameAdapter, previewSketch, mediator.getTabPrimitive(), flange1, flange2, previewPlaneNormal.normalize(), depth, tabThicknessDirection, materialThickness);
			}
			if (flange1 != null)
			{
				 // previewPlaneNormal is passed both as the depth vector and as the profile plane
				 // normal, and the flange's direction along the tab becomes the nonLayerNormal of
				 // its bend plane.
				 previewFlange(flangeFrame, flange1, mediator.getBendRadius().getDoubleValue(), previewPlaneNormal, depth, tabThicknessDirection, materialThickness, flange1VectorXyz, previewPlaneNormal);
			}
			if (flange2 != null)
			{
				previewFlange(flangeFrame, flange2, mediator.getBendRadius().getDoubleValue(), previewPlaneNormal, depth, tabThicknessDirection, materialThickness, flange2VectorXyz, previewPlaneNormal);
			}
		}

		// the tab has no thickness..but..we... will preview it with the specified material thickness.
		private void previewTab(FrameAdapter frame, IDesignSketch sketch, IBlockPrimitive tabPrimitive, FlangeInfoHolder attachedFlange1, FlangeInfoHolder attachedFlange2, VectorXYZ depthVector, double depth, VectorXYZ thicknessVector, double thickness)
		{
			PlaneXYZ plane = sketch.getPlane();
			Figure fig = tabPrimitive.getFigure();

			// Only a LineUV tab is drawn; any other figure leaves the frame empty.
			if (fig is LineUV)
			{
				LineUV figOutline = (LineUV) fig;
				PointUV tabStart = figOutline.getStart();
				PointUV tabEnd = figOutline.getEnd();
				VectorXYZ depthVectorXyz = depthVector.scale(depth);
				VectorXYZ intialThickness = thicknessVector.scale(thickness);
				PointXYZ totalTabStart = plane.mapUVtoXYZ(tabStart);
				PointXYZ totalTabEnd = plane.mapUVtoXYZ(tabEnd);
				// For mid-plane extrusion both ends move back by half the depth; with depth 10 the
				// box then spans −5 to +5 along the normal.
				if (mediator.isMidPlane())
				{
					VectorXYZ midpoint = depthVectorXyz.scale(-0.5);
					totalTabStart = totalTabStart.add(midpoint.asPoint());
					totalTabEnd = totalTabEnd.add(midpoint.asPoint());
				}

				VectorXYZ tabMaterialVectorBase = new VectorXYZ(totalTabStart, totalTabEnd);
				tabMaterialVectorBase = tabMaterialVectorBase.normalize();
				// Each end with an attached flange is pulled inward along the tab line by that
				// flange's bend offset, using the flange's own radius when it overrides the
				// mediator's.
				if (attachedFlange1 != null)
				{
					double attach1Offset = computeBendOffset(attachedFlange1.getAlignment(), attachedFlange1.getAngle().getRadians(), attachedFlange1.getOverrideRadius() ? attachedFlange1.getRadius() : mediator.getBendRadius().getDoubleValue(), thickness);
					VectorXYZ vOffset = tabMaterialVectorBase.scale(attach1Offset);
					totalTabStart = totalTabStart.add(vOffset.asPoint());
				}
				if (attachedFlange2 != null)
				{
					double attach2Offset = computeBendOffset(attachedFlange2.getAlignment(), attachedFlange2.getAngle().getRadians(), attachedFlange2.getOverrideRadius() ? attachedFlange2.getRadius() : mediator.getBendRadius().getDoubleValue(), thickness);
					VectorXYZ vOffset2 = tabMaterialVectorBase.reverse().scale(attach2Offset);
					totalTabEnd = totalTabEnd.add(vOffset2.asPoint());
				}
				// The tab is a box: outline1 and outline2 are the base line's ends pushed by
				// depth, outline3 to outline6 are those four corners pushed by thickness, and the
				// twelve lines below are its edges.
				PointXYZ outline1 = totalTabEnd.add(depthVectorXyz.asPoint());
				PointXYZ outline2 = totalTabStart.add(depthVectorXyz.asPoint());
				PointXYZ outline3 = totalTabStart.add(intialThickness.asPoint());
				PointXYZ outline4 = totalTabEnd.add(intialThickness.asPoint());
				PointXYZ outline5 = outline1.add(intialThickness.asPoint());
				PointXYZ outline6 = outline2.add(intialThickness.asPoint());
				LineXYZ line1 = new LineXYZ(totalTabStart, totalTabEnd);
				LineXYZ line2 = new LineXYZ(totalTabEnd, outline1);
				LineXYZ line3 = new LineXYZ(outline1, outline2);
				LineXYZ line4 = new LineXYZ(outline2, totalTabStart);
				LineXYZ line5 = new LineXYZ(outline3, outline4);
				LineXYZ line6 = new LineXYZ(outline4, outline5);
				LineXYZ line7 = new LineXYZ(outline5, outline6);
				LineXYZ line8 = new LineXYZ(outline6, outline3);
				LineXYZ line9 = new LineXYZ(totalTabStart, outline3);
				LineXYZ line10 = new LineXYZ(totalTabEnd, outline4);
				LineXYZ line11 = new LineXYZ(outline1, outline5);
				LineXYZ line12 = new LineXYZ(outline2, outline6);
				frame.newWireMesh(line1);
				frame.newWireMesh(line2);
				frame.newWireMesh(line3);
				frame.newWireMesh(line4);
				frame.newWireMesh(line5);
				frame.newWireMesh(line6);
				frame.newWireMesh(line7);
				frame.newWireMesh(line8);
				frame.newWireMesh(line9);
				frame.newWireMesh(line10);
				frame.newWireMesh(line11);
				frame.newWireMesh(line12);
				if (showHotSpot())
				{
					// tabCentroid is the base line's midpoint and hotSpotPoint is the midpoint of
					// the far edge at full depth.
					tabCentroid = line1.getCentroid();
					hotSpotPoint = line3.getCentroid();

					PlaneXYZ tabCenterPlane = new PlaneXYZ(hotSpotPoint, plane.normal, plane.getUvector());
						// should be parallel with part base plane in parts.
					depthHotSpotFrame.newPreloadedBillboardMesh(18, 4, 4);
					TransformXYZ transform = tabCenterPlane.asTransform();
					TransformXYZ concatTransform = TransformXYZ.newConcatenation(new TransformXYZ[] { transform });
					depthHotSpotFrame.setTransform(concatTransform);
				}
			}
		}

		/// <summary>
		/// Draws one flange's bend profile at both depth faces with connecting lines, then recurses
		/// into the first attached flange, so a chain of flanges is drawn one call per flange.
		/// </summary>
		private void previewFlange(FrameAdapter flangeFrame, FlangeInfoHolder flange, double radius, VectorXYZ depthVector, double depth, VectorXYZ thicknessVector, double thickness, VectorXYZ nonLayerNormal, VectorXYZ previewPlaneNormal)
		{
			bool hdr = true;
			bool reverseBend = flange.getReverseBend();
			VectorXYZ thicknessDirection = thicknessVector.scale(thickness);
			VectorXYZ depthDirection = depthVector.scale(depth);
			Sequence connectedFlanges = flange.getAttachedFlanges(false);
			FlangeInfoHolder attach1 = null;
			if (connectedFlanges != null && connectedFlanges.size() > 0)
			{
				attach1 = (FlangeInfoHolder)connectedFlanges.front();
			}
			PointXYZ startPoint = flange.getStart();
			// The starting edge spans the material thickness from the flange's start point.
			PointXYZ endPoint = startPoint.add(thicknessDirection.asPoint());
			if (mediator.isMidPlane())
			{
				VectorXYZ midpoint = depthDirection.scale(-0.5);
				startPoint = startPoint.add(midpoint.asPoint());
				endPoint = endPoint.add(midpoint.asPoint());
			}
			// A reverse bend swaps the two starting points and flips the thickness direction, so
			// the profile starts from the opposite face.
			if (reverseBend)
			{
				PointXYZ temp = startPoint;
				startPoint = endPoint;
				endPoint = temp;
				thicknessDirection = thicknessDirection.reverse(); // just reverses thickness direction
			}
			FrameAdapter bentFlangeFrameAdapter = baseFlangeFrameAdapter.newChild();
			PointXYZ endPointAtDepth = startPoint.add(depthDirection.asPoint());
			PointXYZ endPointAtDepth2 = endPoint.add(depthDirection.asPoint());
			LineXYZ previewLine = new LineXYZ(startPoint, endPointAtDepth);
			LineXYZ previewLine2 = new LineXYZ(endPoint, endPointAtDepth2);
			bentFlangeFrameAdapter.newWireMesh(previewLine);
			bentFlangeFrameAdapter.newWireMesh(previewLine2);
			VectorXYZ crossVector = previewPlaneNormal.crossProduct(nonLayerNormal).normalize();
			VectorXYZ thicknessNormalized = thicknessDirection.reverse().normalize();
			// If the cross product of the profile normal and the leg direction does not exactly
			// match the reversed thickness direction, the profile normal is flipped so the bend
			// turns toward the thickness side.
			if (!crossVector.Equals(thicknessNormalized))
			{
				previewPlaneNormal = previewPlaneNormal.reverse();
			}
			double bendRadius = 0.0;

			if (flange.getOverrideRadius())
			{
				bendRadius = flange.getRadius();
			}
			else
			{
				bendRadius = radius;
			}
			double angle = flange.getAngle().getRadians();
			double rightBendAngle = Math.PI - angle;
			double length = flange.getLength().doubleValue();
			double sine = Math.Sin(angle);
			double cosine = Math.Cos(angle);
			PointUV rightBendStart = new PointUV(0.0, bendRadius);
			PointUV rightBendEnd = new PointUV(sine * bendRadius, bendRadius - cosine * bendRadius);
			int lengthType = flange.getLengthType();
			// Length type 0 deducts R·tan(θ/2) and type 1 deducts (R + t)·tan(θ/2); other types
			// keep the length as given. With length 20, R 2, t 1 and θ = π/2: type 0 gives 18,
			// type 1 gives 17.
			if (lengthType == 0)
			{
				length = length - bendRadius * Math.Tan(angle / 2.0);
			}
			else if (lengthType == 1)
			{
				length = length - (bendRadius + thickness) * Math.Tan(angle / 2.0);
			}
			if (length <= 0)
			{
				length = 0.0;
			}
            if (length > 0 && ((attach1 != null)))
			{
				// need to shorten the flange by the bend tangent line..can't calculate this directly b/c the
				// length applies to a plane that the ends of the attached flange will never touch.
				double rad = !attach1.getOverrideRadius() ? radius : attach1.getRadius();
				double attachedOffset = computeBendOffset(attach1.getAlignment(), attach1.getAngle().getRadians(), rad, thickness);
				// The attached flange's bend offset is also removed from this leg, clamped again
				// at zero.
				length -= attachedOffset;
				if (length < 0)
				{
					length = 0.0;
				}
			}
						// unbent part of flange
			PointUV endPoint1 = null;
			// Legs run along (cos θ, sin θ) from the bend end. With θ = π/2, R 2, t 1 and length
			// 17: rightBendEnd (2,2), rightBendStart2 (2,19), rightBendStart3 (3,2), rightBendEnd2
			// (3,19). A zero length makes rightBendStart2 equal rightBendEnd.
			PointUV rightBendStart2 = new PointUV(rightBendEnd.u + cosine * length, rightBendEnd.v + sine * length);
			if (length <= 0)
			{
				// A point one unit along the leg, so a zero-length leg still gives the attached
				// flange a nonzero direction.
				endPoint1 = new PointUV(rightBendEnd.u + cosine * 1, rightBendEnd.v + sine * 1);
			}
			double innerBendRadius = bendRadius + thickness;
			PointUV rightBendStart3 = new PointUV(sine * innerBendRadius, bendRadius - cosine * innerBendRadius);
			PointUV rightBendEnd2 = new PointUV(rightBendStart3.u + cosine * length, rightBendStart3.v + sine * length);
			CircularArcUV innerArc = null;
			LineUV longInnerLeg = null;
			CircularArcUV outerArc = null;
			LineUV shortOuterLeg = null;
			innerArc = new CircularArcUV(rightBendStart, rightBendEnd, new PointUV(0, 0), false);
			longInnerLeg = new LineUV(rightBendEnd, rightBendStart2);
			outerArc = new CircularArcUV(rightBendStart, rightBendStart3, new PointUV(0, -thickness), false);
			shortOuterLeg = new LineUV(rightBendStart3, rightBendEnd2);
			LineUV startLine = new LineUV(new PointUV(0, 0), new PointUV(0, -thickness));
			LineUV line8 = new LineUV(rightBendStart2, rightBendEnd2);
			LineUV line9 = new LineUV(rightBendEnd, rightBendStart3);
			// Seven pieces: two arcs, the two legs, the starting edge and the two cross lines
			// closing the leg end and the bend end.
			CompositeFigureUV flange1Outline = new CompositeFigureUV();
			flange1Outline.addFigure(innerArc);
			flange1Outline.addFigure(longInnerLeg);
			flange1Outline.addFigure(outerArc);
			flange1Outline.addFigure(shortOuterLeg);
			flange1Outline.addFigure(startLine);
			flange1Outline.addFigure(line8);
			flange1Outline.addFigure(line9);

			// The bend profile's UV plane sits at the starting point, built from the profile
			// normal and the leg direction, and maps the 2D outline into 3D.
			PlaneXYZ sketchUvPlane = new PlaneXYZ(startPoint, previewPlaneNormal, nonLayerNormal);
			TransformXYZ assyToBaseOrientedPart = sketchUvPlane.asTransform();

			// The front frame draws the outline in this plane; the rear frame draws the same
			// outline moved along the depth direction.
			FrameAdapter assyToPartFrontEdgeFrameAdapter = frontFlangeEdgeFrameAdapter.newChild(); // plane of part-ish.
			FrameAdapter assyToPartRearEdgeFrameAdapter = rearFlangeEdgeFrameAdapter.newChild(); // plane of part-ish.
			assyToPartFrontEdgeFrameAdapter.setTransform(assyToBaseOrientedPart);
			assyToPartFrontEdgeFrameAdapter.newWireMesh(flange1Outline);
			assyToPartRearEdgeFrameAdapter.newWireMesh(flange1Outline);

			TransformXYZ depthTransform = TransformXYZ.newTranslation(depthDirection);
			TransformXYZ assemblyToAssemblyOrientedPart = TransformXYZ.newConcatenation(new TransformXYZ[] { assyToBaseOrientedPart, depthTransform });
			assyToPartRearEdgeFrameAdapter.setTransform(assemblyToAssemblyOrientedPart);

			PlaneXYZ assyOrientedPart = depthTransform.transform(sketchUvPlane);
			PointXYZ rightBendStart2XYZ = assyOrientedPart.mapUVtoXYZ(rightBendStart2);
			PointXYZ rightBendEnd2XYZ = assyOrientedPart.mapUVtoXYZ(rightBendEnd2);
			PointXYZ startPointXYZ = assyOrientedPart.mapUVtoXYZ(rightBendEnd);
			PointXYZ rightBendStart3XYZ = assyOrientedPart.mapUVtoXYZ(rightBendStart3);

			// Four lines join matching points of the front and rear outlines at the leg and bend
			// ends.
			LineXYZ line30 = new LineXYZ(sketchUvPlane.mapUVtoXYZ(rightBendStart2), rightBendStart2XYZ);
			LineXYZ line31 = new LineXYZ(sketchUvPlane.mapUVtoXYZ(rightBendEnd2), rightBendEnd2XYZ);
			LineXYZ line32 = new LineXYZ(sketchUvPlane.mapUVtoXYZ(rightBendEnd), startPointXYZ);
			LineXYZ line33 = new LineXYZ(sketchUvPlane.mapUVtoXYZ(rightBendStart3), rightBendStart3XYZ);
			bentFlangeFrameAdapter.newWireMesh(line30);
			bentFlangeFrameAdapter.newWireMesh(line31);
			bentFlangeFrameAdapter.newWireMesh(line32);
			bentFlangeFrameAdapter.newWireMesh(line33);

            int alignment = flange.getAlignment();
            double offset = computeBendOffset(alignment, angle, bendRadius, thickness);
            VectorXYZ offsetUnitDirection = nonLayerNormal.reverse();
            TransformXYZ[] translations = { TransformXYZ.newTranslation(offsetUnitDirection.scale(offset)), getDesign().getTransform() };
            TransformXYZ offsetTransform = TransformXYZ.newConcatenation(translations);

            // Every flange frame is then moved back along the leg direction by this flange's bend
            // offset and placed in model space by the design transform.
            bentFlangeFrameAdapter.addTransformAfter(offsetTransform);
            assyToPartFrontEdgeFrameAdapter.addTransformAfter(offsetTransform);
            assyToPartRearEdgeFrameAdapter.addTransformAfter(offsetTransform);
            // The attached flange's leg runs along this flange's leg from the bend end, and its
            // thickness direction points toward the other face, reversed when reverseBend is true
            // because hdr is always true.
            if (attach1 != null)
			{
				PointXYZ attach1Stacking = sketchUvPlane.mapUVtoXYZ(rightBendEnd);
				// Chooses on the computed leg length. A zero leg uses endPoint1, which is set in
				// that case.
				PointXYZ attach1LineEnd = !(length > 0) ? sketchUvPlane.mapUVtoXYZ(endPoint1) : sketchUvPlane.mapUVtoXYZ(rightBendStart2);
				PointXYZ attach1AdjacentPt = sketchUvPlane.mapUVtoXYZ(rightBendStart3);
				VectorXYZ attacher1Vector = new VectorXYZ(attach1Stacking, attach1LineEnd);

				VectorXYZ attacher2Vector = new VectorXYZ(attach1Stacking, attach1AdjacentPt);
				if (reverseBend == hdr)
				{
					attacher2Vector = attacher2Vector.reverse();
				}
                VectorXYZ flangeLegVector = attacher1Vector.normalize();
                VectorXYZ thicknessVector1 = attacher2Vector.normalize();
                System.Console.Out.WriteLine("flangeLegVector = " + flangeLegVector);
                System.Console.Out.WriteLine("thicknessVector = " + thicknessVector1);
                previewFlange(flangeFrame, attach1, radius, depthVector, depth, thicknessVector1.normalize(), thickness, flangeLegVector.normalize(), previewPlaneNormal);
			}
		}

		/// <summary>
		/// Returns 0 for alignment types other than 0, 1 and 3. With R 2, t 1 and θ = π/2: type 0
		/// gives 3, type 1 gives 2, and type 3 gives about 3. At θ = 2π/3 type 0 gives 3/tan(π/6) ≈
		/// 5.196 and type 3 gives 3·1.732 − 1/1.732 ≈ 4.619.
		/// </summary>
		[JavaFlags(4)]
		public virtual double computeBendOffset(int alignmentType, double bendAngle, double bendRadius, double thickness)
		{
			double offset = 0.0;
			if (alignmentType == 0)
			{
				// At a bend angle of π, brad is 0 and the division yields infinity.
				double brad = Math.Tan((Math.PI - bendAngle) / 2);
				offset = (bendRadius + thickness) / brad;
			}
			else if (alignmentType == 3)
			{
				// bend line on outer surface. 
				double b = Math.Tan(Math.PI - bendAngle);
				double brad = Math.Tan(bendAngle / 2);
				offset = (bendRadius + thickness)* brad - thickness / b;
			}
			else if (alignmentType == 1)
			{
				double brad = Math.Tan((Math.PI - bendAngle) / 2);
				offset = bendRadius / brad;
			}
			return offset;
		}

		[JavaFlags(4)]
		public override void updatePreview(FrameAdapter previewBaseFrame)
		{
			// The old preview is always erased; a new one is drawn only while the mediator reports
			// the feature can commit.
			erasePreview(previewBaseFrame);
			if (mediator.canCommit())
			{
				Profile profileRoot = ClientContext.getSingleton().getUserProfile();
				Profile prefsProfile = (Profile)profileRoot.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
				// The view reorients only when the general-options preference stored under
				// "Reorient on Extrude" is Boolean.TRUE.
				bool reorientOnAction = java.lang.Boolean.TRUE.Equals(prefsProfile.getValue("Reorient on Extrude"));
				IDesignSketch designSketch = mediator.getSketch();
				if (!designSketch.Equals(previewSketch))
				{
					erasePreview(previewBaseFrame);
					previewSketch = designSketch;
					orientSketch = true;
				}
				PlaneXYZ plane = previewSketch.getPlane();

				if (orientSketch)
				{
					if (reorientOnAction)
					{
						this.getViewer().startChangingView();
						// The view looks at the sketch plane in isometric, zoomed to the union of
						// the design and preview extents; the start and stop calls bracket the
						// change.
						TransformXYZ sketchTransform = plane.asTransform().invert().multiply(TransformXYZ.ISOMETRIC_TRANSFORM);
						ExtentXYZ ownerExtents = getViewer().getDesignSceneBuilder().getDesignExtents();
						ExtentXYZ sketchExtents = getPreviewExtents();
						ExtentXYZ extent = ownerExtents != null ? ownerExtents.add (sketchExtents) : sketchExtents;
						this.getViewer().setViewRotationAndZoomToExtent(sketchTransform, extent);
						// orientSketch is cleared only when reorienting happens, so with the
						// preference off it stays set until the preference is turned on.
						orientSketch = false;
						this.getViewer().stopChangingView();
					}
				}
				VectorXYZ normal = plane.normal.normalize();
				// The preview depth is the mediator's extrusion depth, and the tab material
				// direction is used as the thickness direction.
				previewFlanges(previewBaseFrame, mediator.getFlanges(), mediator.getExtrusionDepth().getDoubleValue(), mediator.getTabMaterialDirection(), normal);
			}
		}

		/// <summary>
		/// A marker object with no data of its own: it backs the hot spot frame, keys the cursor
		/// and frame sponsors by its class, and passes LayerEdgeFilter.
		/// </summary>
		[JavaFlags(34)]
		private class DepthDragPoint 
		{
			[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private ContourFlangeListener owner;
			[JavaFlags(2)]
			public DepthDragPoint(ContourFlangeListener listener)
			{
				owner = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}

			/// <summary>
			/// Declared public virtual with the same name, so it hides the inherited protected
			/// MemberwiseClone; the result is the base shallow copy.
			/// </summary>
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Returns true for design states, DepthDragPoint objects and edge instances whose edge is
		/// a layer edge; everything else, null included, gives false.
		/// </summary>
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		[JavaFlags(32)]
		public class LayerEdgeFilter : UnaryPredicate
		{
			[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(32770)]
			private ContourFlangeListener owner;
			public virtual bool execute(object item)
			{
				if (item is IDesignState)
				{
					return true;
				}
				else
				{
					if (item is ContourFlangeListener.DepthDragPoint)
					{
						return true;
					}
					else
					{
						if (item is EdgeInstance)
						{
							EdgeInstance edgeInstance = (EdgeInstance)item;
							return edgeInstance.getEdge().isLayerEdge();
						}
						else
						{
							return false;
						}
					}
				}
			}
			public LayerEdgeFilter(ContourFlangeListener listener)
			{
				owner = listener;
				if (listener == null)
				{
					ObjectImpl.getClass(listener);
				}
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}
