/*
 * Drives the interactive dimple feature in the 3D viewer: it draws a wireframe preview and lets
 * the user drag a hot spot to set the dimple depth. Activation registers a move cursor and a frame
 * sponsor for DepthDragPoint, turns on remedial rendering and replaces the selection filter.
 * Deactivation reverses each of these. initPreview builds the preview frames once, updatePreview
 * rebuilds their meshes from the mediator's thickness, depth, draft angle and alignment, and
 * erasePreview removes them. A drag that starts on the hot spot switches the mediator to the depth
 * interest area. Each move then turns the cursor ray into a depth, and the previous interest area
 * is restored when the drag stops.
 */
using java.lang;
using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.topology;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.renvonix.geometry;
using JGL=com.fenvovio.jgl;
namespace com.renvonix.design.app.SM
{
	/// <summary>
	/// Listener for Dimple events.
	/// </summary>
	public class DimpleListener : PreviewTopologyListener
	{
		/// <summary>
		/// 1&lt;&lt;24 is 16777216; it is the default mesh ID of the depth hot-spot frame.
		/// </summary>
		const int DEPTH_HOT_SPOT_PRIORITY = 1<<24;
		/// <summary>
		/// The threshold is compared with the absolute dot product of unit vectors. Below it, the
		/// cursor ray lies within about 5 degrees of a plane, which makes an intersection with that
		/// plane unreliable.
		/// </summary>
		const double DRAG_THRESHHOLD = 0.0872; // 5 degree
		DimpleMediator mediator;
		FrameAdapter previewFrame;
		
		FrameAdapter topFrame;
		FrameAdapter outsideBottomFrame;
		FrameAdapter insideBottomFrame;
		FrameAdapter depthHotSpotFrame;

		/// <summary>
		/// Stores the viewer's selection filter at activation so onDeactivate can restore it.
		/// </summary>
		int lastSelectionFilter;
		/// <summary>
		/// Stores the interest area in effect when a drag begins, so stopDragging can switch back
		/// to it.
		/// </summary>
		InterestArea oldInterestArea;
		static readonly CursorSponsor depthPointSponsor = new CursorSponsor(java.lang.Class.FromType(typeof(DepthDragPoint)), "MOVE_CURSOR");
		/// <summary>
		/// Instance that the hot-spot frame represents. When the rollover reports it, a drag
		/// changes the depth.
		/// </summary>
		DepthDragPoint depthDragPoint = new DepthDragPoint();


		FactorySponsor depthPointFrameSponsor;

		/// <summary>
		/// Creates a Dimple Listener and activates it.
		/// </summary>
		public DimpleListener(DesignSceneViewer viewer) : this(viewer, viewer.getContext().getDimpleMediator())
		{
		}

		private DimpleListener(DesignSceneViewer viewer, DimpleMediator mediator) 
			: base(viewer, mediator, "ACTION_Dimple")
		{
			this.mediator = mediator;
			activate();
		}

		public override void onActivate()
		{
			getViewer().getRolloverHelper().registerCursorSponsor(depthPointSponsor);
			depthPointFrameSponsor = getActiveCanvas().addFrameSponsorForClass(java.lang.Class.FromType(typeof(DepthDragPoint)));

			base.onActivate();
			//Enable remedial rendering so thats we can see the lines highlight on rollover.
			getActiveCanvas().enableRemedialRendering(true);
			lastSelectionFilter = getViewer().getSelectionFilter();
			// While the listener is active, only sketch-mesh priority objects can be selected.
			getViewer().setSelectionFilter(com.renvonix.design.ui.DesignSceneBuilder.SKETCH_MESH_PRIORITY);
		}

		public override void onDeactivate()
		{
			base.onDeactivate();
			getViewer().setSelectionFilter(lastSelectionFilter);
			getActiveCanvas().enableRemedialRendering(false);
			getViewer().getRolloverHelper().removeCursorSponsor(depthPointSponsor);
			getActiveCanvas().removeFrameSponsor(depthPointFrameSponsor);
		}

		public override void erasePreview(FrameAdapter previewBaseFrame)
		{
			// Clearing every frame reference lets the next initPreview build a new set of frames.
			if( previewFrame != null ) 
			{
				previewFrame.clearRecursive();
				previewFrame.remove();
				previewFrame = null;
				topFrame = null;
				outsideBottomFrame = null;
				insideBottomFrame = null;
				depthHotSpotFrame = null;
			}
		}

		public override void initPreview(FrameAdapter previewBaseFrame)
		{
			// The guard keeps repeated calls from adding duplicate child frames.
			if( previewFrame == null )
			{				
				previewFrame = previewBaseFrame.newChild();
				
				topFrame = previewFrame.newChild();
				topFrame.setZBufferOverride(true);
				topFrame.setPenWidth(2);
				
				outsideBottomFrame = previewFrame.newChild();
				outsideBottomFrame.setZBufferOverride(true);
				outsideBottomFrame.setPenWidth(2);
				
				insideBottomFrame = previewFrame.newChild();
				insideBottomFrame.setZBufferOverride(true);
				insideBottomFrame.setPenWidth(2);
				
				// The hot-spot frame is created for depthDragPoint so that rollover reports that
				// object, which startDragging tests for.
				depthHotSpotFrame = getActiveCanvas().newFrameForObject(depthDragPoint);
				previewFrame.addChild(depthHotSpotFrame);
				depthHotSpotFrame.setDefaultMeshID(DEPTH_HOT_SPOT_PRIORITY);
				depthHotSpotFrame.setZBufferOverride(true);
			}
		}

		public override void stopDragging(int currentX, int currentY)
		{
			mediator.setCurrentInterestArea(oldInterestArea);
		}

		public override void startDragging(int currentX, int currentY)
		{
			// The rollover is refreshed at the press point before it is read, so the test uses the
			// position where the drag actually started.
			getViewer().getRolloverHelper().rolloverLocation(currentX, currentY);
			object previous = getContext().getRollover();

			// The current area is saved even when the drag did not start on the hot spot, so
			// stopDragging always restores a value from this drag.
			oldInterestArea = mediator.getCurrentInterestArea();

			if( previous is DepthDragPoint ) 
			{
				mediator.setCurrentInterestArea(DimpleMediator.SET_DIMPLE_DEPTH);
			}
		}

		public override void updateDragLocation(int currentX, int currentY)
		{
			if( mediator.getCurrentInterestArea() == DimpleMediator.SET_DIMPLE_DEPTH ) 
			{
				IDesignSketch sketch = mediator.getSketch();
				if( sketch != null ) 
				{
					PlaneXYZ plane = sketch.getPlane();
					if( plane != null )
					{
						PointUV sketchCenter =  sketch.getFigure().getExtents().getCenter();

						// The inverse design transform maps the world-space selection ray into the
						// design's coordinates. updatePreview applies the forward design
						// transform, so the two match.
						TransformXYZ sketchTransform = getDesign().getTransform().invert();
						// The depth direction is the reverse of the sketch plane normal, so
						// positive depth points away from the normal.
						VectorXYZ vector = plane.normal.reverse();

						RayXYZ ray = getActiveCanvas().getSelectionRay(currentX, currentY);
						AxisXYZ cursorRay = new AxisXYZ(ray.start, ray.end);

						cursorRay = sketchTransform.transform(cursorRay);
						PointXYZ pointOnPlane = plane.mapUVtoXYZ(sketchCenter);

						VectorXYZ tempVec2 = vector.reverse();
						PointXYZ sketchPoint = plane.mapUVtoXYZ(sketchCenter);
						// The drag plane passes through the sketch center and is built from the U
						// axis crossed with the normal, together with the normal.
						PlaneXYZ tempPlane = new PlaneXYZ(sketchPoint, plane.getUvector().crossProduct(tempVec2), tempVec2);

						VectorXYZ tempPlaneNormal = tempPlane.normal.normalize();

						bool done = true;

						// If the ray is nearly parallel to the first drag plane, a second plane is
						// tried whose normal is the depth direction crossed with the first normal.
						// If the ray is nearly parallel to that one too, done stays false and the
						// depth is left unchanged for this move.
						if( Math.abs(tempPlaneNormal.dotProduct(cursorRay.direction.normalize())) 
								< DRAG_THRESHHOLD ) 
						{
							tempPlaneNormal = vector.crossProduct(tempPlaneNormal);
							if( Math.abs(tempPlaneNormal.dotProduct(cursorRay.direction.normalize())) 
									> DRAG_THRESHHOLD ) 
							{
								tempPlane = new PlaneXYZ(pointOnPlane, tempPlaneNormal);
							}
							else 
							{
								done = false;
							}
						}

						if( done )
						{
							PointXYZ point = tempPlane.intersect(cursorRay);
							VectorXYZ offsetVector = new VectorXYZ(pointOnPlane, point);
							// Projecting the offset from the sketch center onto the depth
							// direction gives a signed depth. For example, a hit 3 units along the
							// reversed normal gives 3, and a hit 3 units along the normal gives
							// -3.
							double depth =  vector.dotProduct(offsetVector);

							mediator.setDepth(new Double(depth));
						}
					}
				}
			}
		}


		public override void updatePreview(FrameAdapter previewBaseFrame)
		{
			// The preview is rebuilt only when the mediator reports a committable state. Old
			// meshes are released first so repeated updates do not pile up.
			if( mediator.canCommit() )
			{
				topFrame.releaseAllMeshes();
				outsideBottomFrame.releaseAllMeshes();
				insideBottomFrame.releaseAllMeshes();

				depthHotSpotFrame.releaseAllMeshes();

				double materialThickness = mediator.getSession().getSheetMetalAnchor().getThickness().getDoubleValue();
				bool alignmentInside = mediator.getAlignmentInside();
				double depth = mediator.getDepth().getDoubleValue();
				AngleUV angle = mediator.getDraftAngle().getAngle();
				// The bottom outline is offset by the draft. For example, a 45 degree draft with
				// depth -10 gives tan 45 × 10 = 10.
				double draftOffset = angle.getTangent() * Math.abs(depth);

				IDesignSketch sketch = mediator.getSketch();
				FigureUV topFigure = sketch.getFigure(); 
				FigureUV topOffsetFigure = getOffsetFigure(topFigure, 
					materialThickness, alignmentInside);
				
				topFrame.newWireMesh(topFigure);
				topFrame.newWireMesh(topOffsetFigure);
				// With thickness 1 and draft 2, alignment inside gives an outside-bottom offset of
				// 1; otherwise it is 2. The inside bottom below becomes 2 or 3.
				FigureUV outsideBottomFigure = getOffsetFigure(topFigure, 
					(alignmentInside ? draftOffset - materialThickness : draftOffset),
						false);
				outsideBottomFrame.newWireMesh(outsideBottomFigure);
				
				FigureUV insideBottomFigure = getOffsetFigure(topFigure, 
					(alignmentInside ? draftOffset : draftOffset + materialThickness), false);
				insideBottomFrame.newWireMesh(insideBottomFigure);
				
				depthHotSpotFrame.newPreloadedBillboardMesh(18, 4, 4);

				TransformXYZ planeTransform = sketch.getPlane().asTransform();
				// The plane transform is applied before the design transform. Only the top frame
				// uses this transform directly; the bottom frames and the hot spot add a Z
				// translation in sketch space first.
				TransformXYZ sketchTransform = TransformXYZ.newConcatenation(new TransformXYZ[] {planeTransform, getDesign().getTransform()});
				topFrame.setTransform(sketchTransform);

				IRemotePlaneProducerXYZ producer = sketch.getPlaneProducer();
				VectorXYZ nvector = null;
				if (producer is IFace)
					nvector = ((IFace)sketch.getPlaneProducer()).getNormal().reverse();
				else
					nvector = producer.getPlane().normal.reverse();
				VectorXYZ depthOffsetNegative = nvector;
				depthOffsetNegative = depthOffsetNegative.scale(depth);

				double totalDepth = depth + materialThickness;
				VectorXYZ totalDepthOffset = nvector;
				totalDepthOffset = totalDepthOffset.scale(totalDepth);

				// The outside bottom sits at depth plus thickness below the sketch. For example,
				// depth 5 and thickness 1 place it at z = -6.
				TransformXYZ outsideOffset = TransformXYZ.newTranslation(0, 0, -totalDepth);
				outsideOffset = TransformXYZ.newConcatenation(new TransformXYZ[] {outsideOffset, sketchTransform});
				outsideBottomFrame.setTransform(outsideOffset);

				TransformXYZ depthOffset = TransformXYZ.newTranslation(0, 0, -depth);
				depthOffset = TransformXYZ.newConcatenation(new TransformXYZ[] {depthOffset, sketchTransform});
				// When the material is cut out, the inside bottom is drawn at the outside-bottom
				// level instead of at the plain depth.
				insideBottomFrame.setTransform(mediator.getMaterialCutOut() ? outsideOffset : depthOffset);
				
				// The hot spot is placed at the centre of the sketch's extents, at the dimple
				// depth.
				PointUV point = topFigure.getExtents().getCenter();
				TransformXYZ offset = TransformXYZ.newTranslation(point.u, point.v, 0);
				offset = TransformXYZ.newConcatenation(new TransformXYZ[] {offset, depthOffset});
				depthHotSpotFrame.setTransform(offset);
			}
		}

		FigureUV getOffsetFigure(FigureUV sketchFigure, double distance, bool inside)
		{
			try
			{	
				JGL.Sequence offsetFigures = null;
				JGL.Sequence topOffsetFigure = new JGL.Array();
				IHelperXYZ helper = getContext().getEngineeringSession().getHelperXYZ();
				// Each closed figure is offset on its own, by +distance when inside and by
				// -distance otherwise. Every resulting piece goes into one composite, and null
				// results are skipped.
				for (JGL.ForwardIterator ii = sketchFigure.getClosedFigures().start(); !ii.atEnd(); ii.advance())
				{
					FigureUV figure = (FigureUV)ii.get();
					offsetFigures = helper.offset(figure, (inside ? distance : -distance), 1);
					if (offsetFigures != null)
					{
						for (JGL.ForwardIterator j = offsetFigures.start(); !j.atEnd(); j.advance()) 
							topOffsetFigure.add(j.get());
					}
				}
				
				return new CompositeFigureUV(topOffsetFigure);
			}
			catch (TopologyException)
			{
				// A failed offset yields an empty figure, so the preview draws nothing for that
				// outline instead of throwing.
				return new CompositeFigureUV();
			}		
		}

		//------------------------------------------------------
		//  Cursor sponsor SubFrames
		//------------------------------------------------------
		/// <summary>
		/// The frames to draw the applications cursors.
		/// </summary>
		class DepthDragPoint 
		{
		}
	}
}
