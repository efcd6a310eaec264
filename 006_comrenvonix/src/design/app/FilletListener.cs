/*
 * Draws a wireframe preview of a fillet while the mediator holds a committable selection.
 * updatePreview drives each refresh: it erases the old preview, rebuilds the frames in
 * initPreview, and expands selected edges into tangent chains whose radii are spread along the
 * chain. For each edge it then draws a fillet arc at both ends and lateral lines or curves joining
 * them. previewFrame and filletFrame are shared by erasePreview, initPreview and updatePreview,
 * and are null whenever no preview is drawn. The viewer's selection filter is saved on activation,
 * replaced on every update, and restored on deactivation.
 */
using System;
using com.renvonix.utils;
using com.renvonix.design.app;
using com.renvonix.parametrics;
using com.renvonix.ui.directX;
using com.renvonix.topology;
using com.renvonix.design.ui;
using com.renvonix.design.client;
using com.renvonix.geometry;
using com.renvonix.engineering.ui;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using Double = java.lang.Double;
using Boolean = java.lang.Boolean;

namespace com.renvonix.design.app {
	
	public sealed class FilletListener : PreviewTopologyListener {
		private FilletMediator mediator;
		/// <summary>
		/// Child of the preview base frame that holds all preview geometry; null when nothing is
		/// drawn, which is how erasePreview knows whether there is anything to clear.
		/// </summary>
		private FrameAdapter previewFrame;
		/// <summary>
		/// Child of previewFrame, drawn with z-buffer override and pen width 2; the per-edge arc
		/// and lateral frames hang under it.
		/// </summary>
		private FrameAdapter filletFrame;
		/// <summary>
		/// Selection filter in force when the listener was activated, put back by onDeactivate
		/// because updatePreview overwrites it.
		/// </summary>
		private int lastSelectionFilter;
		private MediatorObserver helper = null;
		
		/// <summary>
		/// Takes the fillet mediator from the viewer's context and hands it to the private
		/// constructor.
		/// </summary>
		public FilletListener(DesignSceneViewer /* @alias */ viewer) : this(viewer, viewer.getContext().getFilletMediator()) {
		}
		
		private FilletListener(DesignSceneViewer /* @alias */ viewer, FilletMediator /* @alias */ mediator) : base(viewer, mediator, "ACTION_FilletListener") {
			
			this.mediator = mediator;
			
			// The listener activates itself as soon as it is built.
			activate();
		}
		
		[JavaFlags(0x4)]
		public override void onActivate() {
			// Saved so onDeactivate can restore the filter that updatePreview replaces.
			lastSelectionFilter = getViewer().getSelectionFilter();
			
			base.onActivate();
			getActiveCanvas().enableRemedialRendering(true);
		}
		
		[JavaFlags(0x4)]
		public override void onDeactivate() {
			getViewer().setSelectionFilter(lastSelectionFilter);
			base.onDeactivate();
			getActiveCanvas().enableRemedialRendering(false);
		}
		
		[JavaFlags(0x4)]
		public override void erasePreview(FrameAdapter previewBaseFrame) {
			// The null check makes erasing repeatable; both frames are reset so the next update
			// starts from fresh children.
			if (previewFrame != null) {
				previewFrame.clearRecursive();
				previewFrame.remove();
				previewFrame = null;
				filletFrame = null;
			}
		}
		
		[JavaFlags(0x4)]
		public override void initPreview(FrameAdapter previewBaseFrame) {
			previewFrame = previewBaseFrame.newChild();
			filletFrame = previewFrame.newChild();
			filletFrame.setZBufferOverride(true);
			filletFrame.setPenWidth(2);
		}
		
		/// <summary>
		/// Walks the topology, start-radius and end-radius sequences in lockstep, so the radius
		/// sequences must be at least as long as the topology. It returns one topology entry per
		/// output radius pair, and fills tangentStartRadii and tangentEndRadii in the same order.
		/// It returns null if a tangent chain cannot be computed.
		/// </summary>
		private Sequence getTangentPropagateTopology(Sequence /* @alias */ selectedTopology, bool tangentPropagate, Sequence /* @alias */ selectedStartRadii, Sequence /* @alias */ selectedEndRadii, Sequence /* @alias */ tangentStartRadii, Sequence /* @alias */ tangentEndRadii) {
			ForwardIterator /* @alias */ itTopo = selectedTopology.start();
			ForwardIterator /* @alias */ itStart = selectedStartRadii.start();
			ForwardIterator /* @alias */ itEnd = selectedEndRadii.start();
			Array /* @alias */ topo = new Array();
			while (itTopo.hasMoreElements()) {
				object selected = itTopo.nextElement();
				double startRadius = ((IDoubleParameter)itStart.nextElement()).getDoubleValue();
				double endRadius = ((IDoubleParameter)itEnd.nextElement()).getDoubleValue();
				if ((selected is EdgeInstance) && tangentPropagate) {
					EdgeInstance edgeInst = (EdgeInstance) selected;
					PartInstance part = edgeInst.getPart();
					IEdge baseEdge = edgeInst.getEdge();
					Array /* @alias */ roc = new Array();
					Array /* @alias */ mlc = new Array();
					Sequence /* @alias */ chainedEdges = null;
					try {
						chainedEdges = baseEdge.getOrderedTangentContinuousEdges(roc, mlc);
					}
					catch (TopologyException /* @alias */ e) {
						TopologyException te = e;
						ErrorHandling.assert(false, te.ToString());
						return null;
					}
					// Sums the mlc values, one Double per chained edge, to get the denominator for
					// each edge's share of the chain.
					ForwardIterator /* @alias */ itLengths = mlc.start();
					double dropMidLength = 0;
					while (itLengths.hasMoreElements()) {
						dropMidLength = ((Double)itLengths.nextElement()).doubleValue() + dropMidLength;
					}
					// The whole chain ramps linearly from startRadius to endRadius. For example,
					// with start 2, end 6 and mlc values 1 and 3, the slope is 4. The first edge
					// gets 2 to 3 at fraction 0.25, and the second gets 3 to 6.
					double radiusSlopeParameter = endRadius - startRadius;
					double dropMidTotal = 0;
					itLengths = mlc.start();
					ForwardIterator /* @alias */ itChainedEdges = chainedEdges.start();
					ForwardIterator /* @alias */ itReversedOrNot = roc.start();
					while (itChainedEdges.hasMoreElements()) {
						object eachChainedEdge = itChainedEdges.nextElement();
						bool reversedOrNot = ((Boolean)itReversedOrNot.nextElement()).booleanValue();
						double eachMidEdge = ((Double)itLengths.nextElement()).doubleValue();
						// Non-edge chain entries are skipped but still consume a roc and an mlc
						// entry, which keeps the three iterators aligned.
						if (eachChainedEdge is IEdge) {
							IEdge iEachEdge = (IEdge) eachChainedEdge;
							// Maps the base edge back to an instance in the same part, so chained
							// entries match the instance type of non-propagated ones.
							TopologyInstance about = part.findTopologyInstance(iEachEdge);
							topo.add(about);
							// For a reversed edge the two values computed for that step are
							// swapped. The edge's own start then gets the radius that is farther
							// along the chain.
							if (reversedOrNot) {
								double eachEnd = startRadius + (radiusSlopeParameter * dropMidTotal);
								dropMidTotal = dropMidTotal + (eachMidEdge / dropMidLength);
								double eachStart = startRadius + (radiusSlopeParameter * dropMidTotal);
								tangentStartRadii.add(new Double(eachStart));
								tangentEndRadii.add(new Double(eachEnd));
							} else {
								double eachStart = startRadius + (radiusSlopeParameter * dropMidTotal);
								dropMidTotal = dropMidTotal + (eachMidEdge / dropMidLength);
								double eachEnd = startRadius + (radiusSlopeParameter * dropMidTotal);
								tangentStartRadii.add(new Double(eachStart));
								tangentEndRadii.add(new Double(eachEnd));
							}
						}
					}
				} else {
					// Faces, or any selection when propagation is off, pass through unchanged with
					// their radii converted to Double.
					topo.add(selected);
					tangentStartRadii.add(new Double(startRadius));
					tangentEndRadii.add(new Double(endRadius));
				}
			}
			return topo;
		}
		
		[JavaFlags(0x4)]
		public override void updatePreview(FrameAdapter previewBaseFrame) {
			// Applies a fixed filter value on every refresh; onDeactivate restores the saved one.
			this.getViewer().setSelectionFilter(98336);
			// Multi-selection is allowed only while no interest area is chosen.
			if (mediator.getCurrentInterestArea() == Mediator.UNSPECIFIED) {
				setMultiSelecting(true);
			} else {
				setMultiSelecting(false);
			}
			
			// Always erased first, so when the mediator cannot commit nothing stays on screen.
			erasePreview(previewBaseFrame);
			if (mediator.canCommit()) {
				initPreview(previewBaseFrame);
				previewFrame.updateVisualPlacement(filletFrame);
				Sequence topInst = mediator.getTopology();
				Sequence /* @alias */ tangentStartRadii = new Array();
				Sequence /* @alias */ tangentEndRadii = new Array();
				Sequence chainedTopology = getTangentPropagateTopology(topInst, 
				mediator.getTangentPropagate(), 
				mediator.getStartRadiuses(), 
				mediator.getEndRadiuses(), 
				tangentStartRadii, 
				tangentEndRadii);
				// On a topology error the freshly created frames stay empty.
				if (chainedTopology == null) {
					return;
				}
				ForwardIterator /* @alias */ itTopo = chainedTopology.start();
				ForwardIterator /* @alias */ itStart = tangentStartRadii.start();
				ForwardIterator /* @alias */ itEnd = tangentEndRadii.start();
				// Stops at the shortest of the three sequences; every topology entry must be a
				// TopologyInstance for the cast below.
				while (!itTopo.atEnd() && !itStart.atEnd() && !itEnd.atEnd()) {
					ITopologyObject /* @alias */ t = ((TopologyInstance)itTopo.nextElement()).getTopology();
					double startRadius = ((Double)itStart.nextElement()).doubleValue();
					double endRadius = ((Double)itEnd.nextElement()).doubleValue();
					if (t is IEdge) {
						buildPreviewFrameForEdge(filletFrame, (IEdge) t, startRadius, endRadius);
					}
					// Every edge of a selected face is previewed with the face's single start and
					// end radius.
					if (t is IFace) {
						Sequence edges = ((IFace)t).getEdges();
						ForwardIterator /* @alias */ it = edges.start();
						while (!it.atEnd()) {
							IEdge /* @alias */ iEdge = (IEdge)it.get();
							buildPreviewFrameForEdge(filletFrame, iEdge, startRadius, endRadius);
							it.advance();
						}
					}
				}
			}
		}
		
		private void buildPreviewFrameForEdge(FrameAdapter frame, IEdge /* @alias */ edge, double startRadius, double endRadius) {
			// We want to higlight the fillet application zones for the two ends
			// of the edge.
			//
			// Since we already know the fillet radii for each end of the edge,
			// we can simply enchance the display of the edge end faces which
			// will be affected by the fillet operation.
			if (edge.getPerimeter() < 0.000001) {
				// Edges of near-zero length are skipped, since they have no usable ends.
				return;
			}
			
			VectorXYZ /* @alias */ d = edge.getDirection();
			
			VectorXYZ[]  vectors = null;
			try {
				// Indices 0 and 1 are used at the start point and 2 and 3 at the end point, so a
				// non-null array needs at least four entries.
				vectors = edge.getAdjactiveDirections();
			}
			catch (TopologyException /* @alias */ e) {
				TopologyException te = e;
				ErrorHandling.assert(false, te.ToString());
				return;
			}
			if (vectors != null) {
				PointXYZ /* @alias */ p1 = edge.getStartPoint();
				PlaneXYZ /* @alias */ plane1;
				// A straight edge's end plane is normal to the edge direction; a curved edge's
				// plane is normal to the cross product of the two vectors at that end.
				if (edge.isStraight()) {
					plane1 = new PlaneXYZ(p1, d);
				} else {
					plane1 = new PlaneXYZ(p1, vectors[0].crossProduct(vectors[1]));
				}
				CircularArcUV /* @alias */ arc1 = buildFilletArc(plane1.mapXYZtoUV(p1), plane1.mapXYZtoUV(vectors[0]), plane1.mapXYZtoUV(vectors[1]), startRadius);
				
				if (arc1 != null) {
					buildArcFrame(frame.newChild(), plane1, arc1);
				}
				
				PointXYZ /* @alias */ p2 = edge.getEndPoint();
				PlaneXYZ /* @alias */ plane2;
				if (edge.isStraight()) {
					plane2 = new PlaneXYZ(p2, d);
				} else {
					plane2 = new PlaneXYZ(p2, vectors[2].crossProduct(vectors[3]));
				}
				CircularArcUV /* @alias */ arc2 = buildFilletArc(plane2.mapXYZtoUV(p2), plane2.mapXYZtoUV(vectors[2]), plane2.mapXYZtoUV(vectors[3]), endRadius);
				if (arc2 != null) {
					buildArcFrame(frame.newChild(), plane2, arc2);
				}
				
				// Straight edges with both arcs get two straight lateral lines joining the arc
				// ends.
				if (edge.isStraight() && (arc1 != null) && (arc2 != null)) {
					FrameAdapter previewLatFrame = frame.newChild();
					previewLatFrame.addTransformBefore(this.getDesign().getTransform());
					// The arc was built and kind of reversed it first going in from the start radius and the
					// second going in from the end radius for both edge side.
					if (arc1.getStart().distance(arc2.getStart()) < arc1.getStart().distance(arc2.getEnd())) {
						// If arc1's start is nearer arc2's start than arc2's end, ends are joined
						// start to start and end to end; otherwise they are crossed, so the two
						// lines do not intersect.
						previewLatFrame.newWireMesh(new LineXYZ(plane1.mapUVtoXYZ(arc1.getStart()
						), plane2.mapUVtoXYZ(arc2.getStart()
						)), true);
						previewLatFrame.newWireMesh(new LineXYZ(plane1.mapUVtoXYZ(arc1.getEnd()
						), plane2.mapUVtoXYZ(arc2.getEnd()
						)), true);
					} else {
						previewLatFrame.newWireMesh(new LineXYZ(plane1.mapUVtoXYZ(arc1.getStart()
						), plane2.mapUVtoXYZ(arc2.getEnd()
						)), true);
						previewLatFrame.newWireMesh(new LineXYZ(plane1.mapUVtoXYZ(arc1.getEnd()
						), plane2.mapUVtoXYZ(arc2.getStart()
						)), true);
					}
				} else if (edge.isCircular() && arc1 != null && arc2 != null) {

					// Flipped when the edge's sense is set, because buildCircularLateralEdgeFrame
					// judges the sweep direction against this axis direction.
					AxisXYZ /* @alias */ edgeAxis = edge.getAxis();
					if (edge.getSense()) {
						edgeAxis = new AxisXYZ(edgeAxis.origin, edgeAxis.direction.negate());
					}
					
					PointXYZ /* @alias */ sp1 = plane1.mapUVtoXYZ(arc1.getStart());
					PointXYZ /* @alias */ sp2 = null;
					PointXYZ /* @alias */ sp1p = edgeAxis.getPointProjection(sp1);
					
					PointXYZ /* @alias */ ep1 = plane1.mapUVtoXYZ(arc1.getEnd());
					PointXYZ /* @alias */ ep2 = null;
					PointXYZ /* @alias */ ep1p = edgeAxis.getPointProjection(ep1);

					PointXYZ /* @alias */ sp2XYZ = plane2.mapUVtoXYZ(arc2.getStart());
					PointXYZ /* @alias */ sp2p = edgeAxis.getPointProjection(sp2XYZ);
					
					PointXYZ /* @alias */ ep2XYZ = plane2.mapUVtoXYZ(arc2.getEnd());
					PointXYZ /* @alias */ ep2p = edgeAxis.getPointProjection(ep2XYZ);
					
					// Distances between the axis projections of each arc1 end and each arc2 end.
					double diffSp1 = sp1p.distance(sp2p);
					double diffSp2 = sp1p.distance(ep2p);
					double diffEp1 = ep1p.distance(sp2p);
					double diffEp2 = ep1p.distance(ep2p);
					
					double maxdf = Math.Max(diffSp1, Math.Max(diffSp2, Math.Max(diffEp1, diffEp2)));

					// If the farthest pair is start–start or end–end, arc2's ends are swapped, so
					// each arc1 end is joined to the nearer arc2 end along the axis.
					if (diffSp1 == maxdf || diffEp2 == maxdf) {
						sp2 = ep2XYZ;
						ep2 = sp2XYZ;
					} else {
						sp2 = sp2XYZ;
						ep2 = ep2XYZ;
					}

					buildCircularLateralEdgeFrame(frame, edgeAxis, sp1, sp2);
					buildCircularLateralEdgeFrame(frame, edgeAxis, ep1, ep2);
					
				}
				
			}
		}
		
		/// <summary>
		/// Takes half the angle between the normalized directions and places point1 along their
		/// bisector at radius/cos(alpha). For perpendicular vectors alpha is 45°, so radius 1 gives
		/// about 1.414. point2 and point3 are offset from point1 by radius against each direction.
		/// Parallel directions give a zero sine and return null.
		/// </summary>
		private CircularArcUV buildFilletArc(PointUV /* @alias */ centerPoint, VectorUV /* @alias */ vector1, VectorUV /* @alias */ vector2, double radius) {
			vector1 = vector1.normalize();
			vector2 = vector2.normalize();
			double alphaAngle = System.Math.Acos(vector1.dotProduct(vector2)) / 2;
			double sinus = System.Math.Sin(alphaAngle);
			double cosinus = System.Math.Cos(alphaAngle);
			if (System.Math.Abs(sinus) < 0.000001) {
				return null;
			}
			
			PointUV /* @alias */ point1 = centerPoint.add(vector1.add(vector2).normalize().scale(radius / cosinus).asPoint());
			vector1 = vector1.reverse();
			vector2 = vector2.reverse();
			PointUV /* @alias */ point2 = point1.add(vector1.scale(radius).asPoint());
			PointUV /* @alias */ point3 = point1.add(vector2.scale(radius).asPoint());
			
			return new CircularArcUV(point1, point2, point3);
		}
		
		private void buildArcFrame(FrameAdapter frame, PlaneXYZ /* @alias */ plane, FigureUV /* @alias */ figure) {
			// The plane transform comes first, lifting the UV figure into the plane, and the
			// design transform then places it in the design.
			frame.addTransformBefore(TransformXYZ.newConcatenation(new TransformXYZ[] {plane.asTransform(), this.getDesign().getTransform()}));
			frame.setZBufferOverride(true);
			frame.setPenWidth(2);
			frame.newWireMesh(figure, true);
		}
		
		
		/// <summary>
		/// Draws the lateral curve between two points that lie around the axis. If both points are
		/// about equally far from the start's projection, it draws a circle or arc there. Otherwise
		/// it draws a 15° polyline whose distance from the axis changes from one point to the
		/// other.
		/// </summary>
		private void buildCircularLateralEdgeFrame(FrameAdapter frame, AxisXYZ /* @alias */ edgeAxis, PointXYZ /* @alias */ lateralStartPoint, PointXYZ /* @alias */ lateralEndPoint) {
			PointXYZ /* @alias */ ep1 = edgeAxis.getPointProjection(lateralStartPoint);

			double dltED = Math.Abs(ep1.distance(lateralStartPoint) - ep1.distance(lateralEndPoint));
			
			if ( dltED < 1e-3) {

				IMeshProducer mp = null;
				PlaneXYZ plne = null;
				// Identical points produce a full circle around the axis at that distance.
				if (lateralStartPoint.Equals(lateralEndPoint)) {

					double r = ep1.distance(lateralStartPoint);

					plne = new PlaneXYZ(ep1, edgeAxis.direction);
					PointUV /* @alias */ pntpu = plne.mapXYZtoUV(ep1);

					mp = new CircleUV(pntpu, r);

				} else {

					VectorXYZ /* @alias */ v1xyz = new VectorXYZ(ep1, lateralStartPoint);
					VectorXYZ /* @alias */ v2xyz = new VectorXYZ(ep1, lateralEndPoint);

					VectorXYZ /* @alias */ cproduct = v1xyz.crossProduct(v2xyz);
					// Collinear vectors fall back to the axis direction; otherwise the normal is
					// flipped to agree with the axis, so the arc turns the same way every time.
					if (cproduct.getLength() <= 0) {
						cproduct = edgeAxis.direction;
					} else {
						if (cproduct.dotProduct(edgeAxis.direction) < 0) {
							cproduct = cproduct.negate();
						}
					}

					plne = new PlaneXYZ(ep1, cproduct);
					PointUV /* @alias */ pu1 = plne.mapXYZtoUV(lateralStartPoint);
					PointUV /* @alias */ pu2 = plne.mapXYZtoUV(lateralEndPoint);
					PointUV /* @alias */ originUV = plne.mapXYZtoUV(ep1);

					mp = new CircularArcUV(originUV, pu1, pu2, true);
					
				}

				FrameAdapter previewLatFrame = frame.newChild();
				previewLatFrame.addTransformBefore(TransformXYZ.newConcatenation(new TransformXYZ[] {plne.asTransform(), this.getDesign().getTransform()}));
				
				previewLatFrame.newWireMesh(mp, true);

				return;
				

			}

			 // we get a fix plane reference point from a projection
			PointXYZ /* @alias */ op1 = edgeAxis.getPointProjection(lateralStartPoint);
			VectorXYZ /* @alias */ vxyz1 = new VectorXYZ(op1, lateralStartPoint);
			PointXYZ /* @alias */ op2 = edgeAxis.getPointProjection(lateralEndPoint);
			VectorXYZ /* @alias */ vxyz2 = new VectorXYZ(op2, lateralEndPoint);
			double startLength = op1.distance(lateralStartPoint);
			double endLength = op2.distance(lateralEndPoint);
			
			AngleUV /* @alias */ deltaAngle = vxyz1.findAngle(vxyz2);
			// get the angle between where are the sides of the circle.
			if (vxyz1.crossProduct(vxyz2).dotProduct(edgeAxis.direction) <= 1e-6) {
				double adeg = 360 - deltaAngle.getDegrees();
				deltaAngle = AngleUV.fromDegrees(adeg);
			}

			double divisionsFigDouble = 15.0;
			// One segment per 15°, rounded: 270° gives 18, while anything under 7.5° rounds to 0
			// and draws nothing.
			int divisions = (int) java.lang.Math.round(deltaAngle.getDegrees() / (divisionsFigDouble));
			
			if (divisions == 0) {
				return;
			}
			double intUV = divisions;
			AngleUV /* @alias */ deltaAngleLoc = deltaAngle.divideBy(divisions);
			
			// Swaps the ends and negates the step so the walk starts from the shorter nonzero
			// distance; if both distances are zero nothing is drawn.
			if (startLength > endLength || startLength == 0.0) {
				deltaAngleLoc = AngleUV.fromDegrees( - deltaAngleLoc.getDegrees());
				VectorXYZ /* @alias */ aux = vxyz1;
				vxyz1 = vxyz2;
				vxyz2 = aux;
				PointXYZ /* @alias */ pointAux = op1;
				op1 = op2;
				op2 = pointAux;
				double aux2 = startLength;
				startLength = endLength;
				endLength = aux2;
			}
			
			if (startLength != 0.0) {
				// Axial offset added per step, moving the points from one projection to the other.
				VectorXYZ /* @alias */ propVect = new VectorXYZ(op1, op2);
				propVect = propVect.divide(intUV);
				
				double deltaSlopeFactor = (endLength - startLength) / intUV;
				
				VectorXYZ /* @alias */ vxyzIterated = vxyz1.normalize();
				TransformXYZ /* @alias */ tCoord = TransformXYZ.newRotationAboutAxis(deltaAngleLoc, edgeAxis);
				Array /* @alias */ tapePoints = new Array();
				for (int i = 0; i <= divisions; i++) {
					double im = i; //intermediary
					// Distance grows as (i/n)²·i·slope from the start length and reaches the end
					// length at i = n. For example, start 2, end 4 and n = 4 give 2.25 at i = 2
					// and 4 at i = 4.
					double newLength = startLength + (Math.Pow((im / intUV), 2) * (im * deltaSlopeFactor));
					
					if (i > 0) {
						// Rotated once per step after the first, so point i lies i steps around
						// the axis from vxyz1.
						vxyzIterated = tCoord.transform(vxyzIterated);
					}
					
					VectorXYZ /* @alias */ lengthVector = vxyzIterated.scale(newLength);
					VectorXYZ /* @alias */ acumVect = propVect.scale(im);
					
					PointXYZ /* @alias */ prelimPoint = lengthVector.asPoint().add(acumVect.asPoint());
					PointXYZ /* @alias */ newPointXYZ = op1.add(prelimPoint);
					
					tapePoints.add(newPointXYZ);
				}
				
				PolyLineXYZ /* @alias */ polyLine = new PolyLineXYZ(tapePoints);
				
				FrameAdapter previewLatFrame = frame.newChild();
				previewLatFrame.addTransformBefore(this.getDesign().getTransform());
				previewLatFrame.newWireMesh(polyLine, true);
			}
			
		}
	}
	
}
