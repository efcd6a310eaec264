/*
 * Previews a chamfer on the selected edges and faces as wire lines drawn over the model while the
 * chamfer mediator's input is edited. The base listener has initPreview create a child frame, then
 * calls updatePreview, which erases that frame and rebuilds it whenever the mediator can commit.
 * updatePreview turns each selected object into edges (one edge, its tangent-continuous chain, or
 * all edges of a face) and hands each to buildPreviewFrameForEdge. That method draws a
 * cross-section at both edge ends with buildChamferLine and joins them with lines or arcs, while
 * the shared handled-edge sequences keep each edge drawn once and its side assignment consistent.
 */
using System;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.design.ui;
using com.renvonix.design.client;

using com.renvonix.ui.directX;
using com.renvonix.engineering.ui;
using com.renvonix.topology;
using com.renvonix.parametrics;
using com.renvonix.geometry;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.app
{

	sealed public class ChamferListener : PreviewTopologyListener
	{
		ChamferDDMediator mediator;
		FrameAdapter previewFrame;

		/// <summary>
		/// Edges already drawn in the current rebuild; cleared at its start so an edge reached from
		/// several selected objects is drawn once.
		/// </summary>
		Sequence handledEdges;
		/// <summary>
		/// Parallel to handledEdges: entry i holds the reverse flag chosen for edge i, read back
		/// when a later edge touches it.
		/// </summary>
		Sequence handledEdgeReverseFlags;

		/// <summary>
		/// Filter in force before activation, restored in onDeactivate because updatePreview may
		/// replace it.
		/// </summary>
		int lastSelectionFilter;

		MediatorObserver helper;

		public ChamferListener( DesignSceneViewer viewer )
			: this( viewer, viewer.getContext().getChamferDDMediator() )
		{
		}

		/// <summary>
		/// activate() runs last so the mediator and the empty sequences are set before any
		/// activation callback can use them.
		/// </summary>
		ChamferListener( DesignSceneViewer viewer, ChamferDDMediator mediator )
			: base( viewer, mediator, "ACTION_ChamferListener" )
		{
			previewFrame = null;
			handledEdges = new Array();
			handledEdgeReverseFlags = new Array();

			this.mediator = mediator;
			activate();
		}

		public override void onActivate()
		{
			lastSelectionFilter = getViewer().getSelectionFilter();
			base.onActivate();
			getActiveCanvas().enableRemedialRendering( true );
		}

		public override void onDeactivate()
		{
			base.onDeactivate();
			getViewer().setSelectionFilter( lastSelectionFilter );
			getActiveCanvas().enableRemedialRendering( false );
            getContext().clearSelection();
		}

		public override void erasePreview( FrameAdapter previewBaseFrame )
		{
			// Nothing to clear until initPreview has created the frame.
			if(previewFrame != null)
				previewFrame.clearRecursive();
		}

		public override void initPreview( FrameAdapter previewBaseFrame )
		{
			// The child frame carries the design transform, so edge geometry drawn into it lines
			// up with the design.
			previewFrame = previewBaseFrame.newChild();
			previewFrame.addTransformBefore( getDesign().getTransform() );
		}

		public override void updatePreview( FrameAdapter previewBaseFrame )
		{
			if (mediator.getCurrentInterestArea() == Mediator.UNSPECIFIED)
			{
				// While no interest area is chosen, a fixed selection filter and multi-selection
				// are forced; the earlier filter returns on deactivation.
				getViewer().setSelectionFilter( 98336 );
				this.setMultiSelecting( true );
			}
			else
				this.setMultiSelecting( false );

			// Each update rebuilds the preview from scratch; without this, old lines would stay
			// beside the new ones.
			erasePreview( previewBaseFrame );

			if( mediator.canCommit() )
			{
				handledEdges.clear();
				handledEdgeReverseFlags.clear();
				double leftSetback = mediator.getLeftSetback().getDoubleValue();
				bool isAngle = (mediator.getChamferType() == ChamferMediator.CHAMFER_TYPE_ANGLE_DISTANCE);
				// rightSetback holds a second distance or, in angle-distance mode, an angle in
				// radians that buildChamferLine turns into a distance; any other type uses
				// leftSetback on both sides.
				double rightSetback = 0;
				if( isAngle )
					rightSetback = mediator.getAngle().getAngle().getRadians();
				else
					if( mediator.getChamferType() == ChamferMediator.CHAMFER_TYPE_DISTANCE_DISTANCE )
						rightSetback = mediator.getRightSetback().getDoubleValue();
					else
						rightSetback = leftSetback;

				Sequence topologyObjs = mediator.getTopologyObjects();
				ForwardIterator topologyObjs_iter = topologyObjs.start();
				while(!topologyObjs_iter.atEnd())
				{
					// nextElement already advances the iterator, so the continue statements below
					// move on to the next object instead of looping on this one.
					ITopologyObject topology = ((TopologyInstance)topologyObjs_iter.nextElement()).getTopology();
					if( topology is IEdge )
					{
						if( mediator.getTangentPropagate() == false )
							buildPreviewFrameForEdge( previewFrame, (IEdge)topology, leftSetback, rightSetback, isAngle );
						else
						{
							IEdge edge = (IEdge)topology;
							Sequence tangentContinuousEdges = new Array();
							Sequence reverseFlags = new Array();

							try
							{
								// A failure while building the chain raises an assertion and skips
								// this object; a null chain is skipped as well.
								tangentContinuousEdges = edge.getOrderedTangentContinuousEdges(tangentContinuousEdges, reverseFlags);
							} catch(TopologyException exc) 
							{
								ErrorHandling.assert(false, exc.ToString());
								continue;
							}

							if(tangentContinuousEdges == null)
							{
								continue;
							}

							ForwardIterator tangentContinuousEdgesIter = tangentContinuousEdges.start();
							while(tangentContinuousEdgesIter.hasMoreElements())
							{
								edge = (IEdge)tangentContinuousEdgesIter.nextElement();
								buildPreviewFrameForEdge( previewFrame, edge, leftSetback, rightSetback, isAngle );
							}
						}
					}
					if( topology is IFace )
					{
						// A face contributes every one of its edges; edges shared with other
						// selected faces or edges are dropped by handledEdges.
						Sequence edges = ((IFace)topology).getEdges();
						ForwardIterator iter = edges.start();
						while( !iter.atEnd() )
						{
							IEdge edge = (IEdge)iter.get();
							buildPreviewFrameForEdge( previewFrame, edge, leftSetback, rightSetback, isAngle );
							iter.advance();
						}
					}

				}
			}
		}



		void buildPreviewFrameForEdge( FrameAdapter frame, IEdge edge, double leftSetback, double rightSetback, bool isAngle)
		{
			// reverseOrder is always true, so an edge meeting a handled edge end-to-end or
			// start-to-start gets the opposite of that edge's flag.
			bool reverseOrder = true;
			if (this.handledEdges.contains(edge))
				return;

			bool reverseFlag = false;

			// Walks both parallel sequences in step; the first handled edge sharing an endpoint
			// within 1e-6 decides the flag, and an edge touching none keeps false.
			ForwardIterator reverseEdgeDirIter = handledEdgeReverseFlags.start();
			ForwardIterator edgeIter = handledEdges.start();
			while(!edgeIter.atEnd())
			{
				IEdge iEdge = (IEdge)edgeIter.nextElement();
				bool old = ((java.lang.Boolean)reverseEdgeDirIter.nextElement()).booleanValue();
				if (iEdge.getEndPoint().distance(edge.getEndPoint()) < 1e-6 ||
					iEdge.getStartPoint().distance(edge.getStartPoint()) < 1e-6)
				{
					reverseFlag = !old && reverseOrder;
					break;
				}
				else if(iEdge.getEndPoint().distance(edge.getStartPoint()) < 1e-6 ||
					iEdge.getStartPoint().distance(edge.getEndPoint()) < 1e-6)
				{
					// End meets start, so both edges run the same way and the neighbour's flag is
					// copied. E.g. A (false) ends where B starts: B gets false; if C ends where A
					// ends, C gets true.
					reverseFlag = old;
					break;

				}

			}

			// The edge is recorded before its directions are fetched, so an edge whose directions
			// fail stays marked handled and is not retried in this rebuild.
			handledEdges.add(edge);
			handledEdgeReverseFlags.add(new java.lang.Boolean(reverseFlag));

			VectorXYZ edgeDirection = edge.getDirection();
			VectorXYZ[] adjacentDirections = null;
			try
			{
				adjacentDirections = edge.getAdjactiveDirections();
			} 
			catch(TopologyException exc) 
			{
				ErrorHandling.assert(false, exc.ToString());
				return;
			}
        
			if( adjacentDirections != null  )
			{
				frame.setZBufferOverride(true);
				frame.setPenWidth(2);

				PointXYZ startPoint = edge.getStartPoint();
				PlaneXYZ plane;
				// Entries 0 and 1 of adjacentDirections belong to the start point, 2 and 3 to the
				// end point; each cross-section plane is normal to a straight edge's direction,
				// otherwise to the cross product of that end's two directions.
				if (edge.isStraight())
					plane = new PlaneXYZ(startPoint, edgeDirection);
				else
					plane = new PlaneXYZ(startPoint, adjacentDirections[1].crossProduct(adjacentDirections[0]));
				LineXYZ line = buildChamferLine(plane, startPoint, adjacentDirections[0], adjacentDirections[1], leftSetback, rightSetback, isAngle, reverseFlag);
				if (line != null)
					previewFrame.newWireMesh(line, true);

				PointXYZ endPoint = edge.getEndPoint();
				if (edge.isStraight())
					plane = new PlaneXYZ(endPoint, edgeDirection);
				else
					plane = new PlaneXYZ(endPoint, adjacentDirections[3].crossProduct(adjacentDirections[2]));
				LineXYZ line1 = buildChamferLine(plane, endPoint, adjacentDirections[2], adjacentDirections[3], leftSetback, rightSetback, isAngle, reverseFlag);
				if (line1 != null)
					previewFrame.newWireMesh(line1, true);

				// Straight edges get two lines joining matching ends of the cross-sections,
				// circular edges get arcs about the edge axis, and other edge kinds show only the
				// end lines.
				if (edge.isStraight() && line != null && line1 != null)
				{
					previewFrame.newWireMesh(new LineXYZ(line.getStart(), line1.getStart()), true);
					previewFrame.newWireMesh(new LineXYZ(line.getEnd(), line1.getEnd()), true);
				}
				else if (edge.isCircular() && line != null && line1 != null)
				{
					AxisXYZ axis = edge.getAxis();
					buildCircularLateralEdgeFrame(previewFrame, axis, line.getStart(), line1.getStart());
					buildCircularLateralEdgeFrame(previewFrame, axis, line.getEnd(), line1.getEnd());
				}
			}
		}

		LineXYZ buildChamferLine(PlaneXYZ plane, PointXYZ centerPoint, VectorXYZ vector1, VectorXYZ vector2, double leftSetback, double rightSetback, bool isAngle, bool isReversed)
		{
			// Works in the plane's 2D coordinates: both adjacent directions are projected and
			// normalized, and each gets a unit normal turned toward the other direction, giving
			// the offset direction for each side.
			PointUV uv = plane.mapXYZtoUV(centerPoint);

			VectorUV vec1 = plane.mapXYZtoUV(vector1);
			vec1 = vec1.normalize();
			VectorUV vec2 = plane.mapXYZtoUV(vector2);
			vec2 = vec2.normalize();

			VectorUV perp1 = vec1.perpendicular();
			if (perp1.dotProduct(vec2) < 0)
				perp1 = perp1.reverse();
			VectorUV perp2 = vec2.perpendicular();
			if (perp2.dotProduct(vec1) < 0)
				perp2 = perp2.reverse();

			perp1 = perp1.normalize();
			perp2 = perp2.normalize();
			if (isAngle)
			{
				rightSetback = Math.Abs(rightSetback);
				if (rightSetback > Math.PI)
					rightSetback = Math.PI - rightSetback;
				double gamma = rightSetback;
				// Treats center, pt1 and pt2 as a triangle: alpha is the angle at the center
				// between the offset directions, gamma the given angle, beta the third angle, and
				// the law of sines turns leftSetback into the other length. E.g. alpha = π/2 and
				// gamma = π/4 give beta = π/4 and equal setbacks.
				double alpha = Math.Acos(perp1.dotProduct(perp2));
				double beta = Math.PI - gamma - alpha;

				// sinα / b = sinβ / a
				rightSetback = Math.Sin(gamma) * leftSetback / Math.Sin(beta);
			}

			// isReversed swaps which side takes which setback; with equal setbacks it changes
			// nothing.
			PointUV pt1 = uv.add(perp1.scale(isReversed ? rightSetback  : leftSetback).asPoint());
			PointUV pt2 = uv.add(perp2.scale(isReversed ? leftSetback : rightSetback).asPoint());

			return new LineXYZ(plane.mapUVtoXYZ(pt1), plane.mapUVtoXYZ(pt2));
		}

		void buildCircularLateralEdgeFrame(FrameAdapter frame, AxisXYZ edgeAxis, PointXYZ lateralStartPoint, PointXYZ lateralEndPoint)
		{
			/* Circular case */
			PointXYZ edgeAxisPoint = edgeAxis.getPointProjection(lateralStartPoint);
			// The lateral points are joined only if both lie at the same distance, within 1e-3,
			// from the start point's projection onto the axis; e.g. radii 5 and 5.0005 pass,
			// otherwise nothing is drawn.
			double foo = Math.Abs(edgeAxisPoint.distance(lateralStartPoint) - edgeAxisPoint.distance(lateralEndPoint));
			if (foo < 1e-3)
			{
				IMeshProducer arc = null;

				PlaneXYZ plane = null;
				double radius;

				// Coinciding points give a full circle in the plane normal to the axis.
				if (lateralStartPoint.Equals(lateralEndPoint))
				{
					radius = edgeAxisPoint.distance(lateralStartPoint);
					plane = new PlaneXYZ(edgeAxisPoint, edgeAxis.direction);
					PointUV op = plane.mapXYZtoUV(edgeAxisPoint);
					arc = new CircleUV(op, radius);

				}
				else
				{
					VectorXYZ v1 = new VectorXYZ(edgeAxisPoint, lateralStartPoint) ;
					VectorXYZ v2 = new VectorXYZ(edgeAxisPoint, lateralEndPoint) ;
					VectorXYZ vCross = v1.crossProduct(v2);
					// The arc plane normal is v1 × v2 turned to agree with the axis direction;
					// parallel vectors fall back to the axis direction itself.
					if (vCross.getLength() == 0)
						vCross = edgeAxis.direction;
					else
					{
						if (vCross.dotProduct(edgeAxis.direction) < 0)
							vCross = vCross.negate();
					}

					plane = new PlaneXYZ(edgeAxisPoint, vCross);

					PointUV sp = plane.mapXYZtoUV(lateralStartPoint);
					PointUV ep = plane.mapXYZtoUV(lateralEndPoint);
					PointUV op = plane.mapXYZtoUV(edgeAxisPoint);

					arc = new CircularArcUV(op, sp, ep, true);
				}

				// The arc is built in plane coordinates, so its own child frame applies the plane
				// transform.
				FrameAdapter newFrame = frame.newChild();
				newFrame.addTransformBefore(plane.asTransform());
				newFrame.newWireMesh(arc, true);

			}

		}

	}
}
