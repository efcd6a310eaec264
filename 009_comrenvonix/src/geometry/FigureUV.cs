/*
 * Gives 2D figures a shared base that works on a flat vertex array from getVertexData, three
 * floats per point with u and v first. On that array it builds extents, intersections with other
 * figures and lines, clipping, offsets, self-intersections, polygon area, centroid and winding,
 * and a fan-triangulated solid mesh. Clipping runs from clipFigure through addClipResult on the
 * clipped figure and clipLineToMeshData on the clipper, then getIntersectionsWithLine and
 * analyzeIntersections. Results are cached in non-serialized fields that are built lazily.
 * resetCachedData drops the extents, the solid face data and the polygon-ready flag so the next
 * access rebuilds them.
 */
using System;
using com.ms.vjsharp.lang;
using com.renvonix.utils;
using com.renvonix.executive.locale;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;
namespace com.renvonix.geometry {

	/// <summary>
	/// Abstract figure whose geometry queries all walk consecutive points of the vertex array as
	/// line segments; subclasses supply the mesh, signature, length, centroid and transform.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/ISolidDataMeshProducer;")]
	public abstract class FigureUV : com.renvonix.geometry.Figure, com.renvonix.utils.ISolidDataMeshProducer {

		/// <summary>
		/// Bounding box built by getExtents on first use and reused until resetCachedData sets it
		/// back to null.
		/// </summary>
		[NonSerialized] [com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.geometry.ExtentUV meshExtents;
		/// <summary>
		/// Set by updatePolygonProperties only when the shoelace sum is non-zero; otherwise it
		/// keeps its previous value, which may be null.
		/// </summary>
		[NonSerialized] [com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.geometry.PointUV centroid;
		/// <summary>
		/// Absolute polygon area, half the magnitude of the shoelace sum; valid only after
		/// updatePolygonProperties.
		/// </summary>
		[NonSerialized] [com.ms.vjsharp.cor.JavaFlags(130)]
		private double area;
		/// <summary>
		/// True when the last shoelace sum was negative; starts true in the constructor and is what
		/// isClockwise returns.
		/// </summary>
		[NonSerialized] [com.ms.vjsharp.cor.JavaFlags(130)]
		private bool fz;
		/// <summary>
		/// Lets updatePolygonProperties skip the shoelace pass while the mesh is still ready;
		/// cleared by resetCachedData.
		/// </summary>
		[NonSerialized] [com.ms.vjsharp.cor.JavaFlags(130)]
		private bool arePolygonPropertiesReady;
		/// <summary>
		/// Triangle-mesh vertices, taken from getVertexData by generateSolidMeshData or given
		/// directly to setSolidMeshData.
		/// </summary>
		[NonSerialized] [com.ms.vjsharp.cor.JavaFlags(130)]
		private float[] solidVertexData;
		/// <summary>
		/// Null means the solid mesh has not been built; checkSolidMeshData tests only this field,
		/// and resetCachedData nulls it to force a rebuild.
		/// </summary>
		[NonSerialized] [com.ms.vjsharp.cor.JavaFlags(130)]
		private int[] solidFaceData;
		/// <summary>
		/// One normal per solid vertex, three floats each; starts as an empty array so it is never
		/// null before the first build.
		/// </summary>
		[NonSerialized] [com.ms.vjsharp.cor.JavaFlags(130)]
		private float[] solidNormalData;
		/// <summary>
		/// Starts with no cached polygon properties, so the first getArea, getPolygonCentroid or
		/// isClockwise call computes them.
		/// </summary>
		public FigureUV() {
			this.fz = true;
			this.arePolygonPropertiesReady = false;
			this.solidNormalData = new float[0];
		}
		/// <summary>
		/// Compares two PointUV objects by distance from a fixed root point;
		/// getIntersectionsWithLine uses it to order hits along a line.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")] [com.ms.vjsharp.cor.JavaFlags(41)]
		public class DistanceSortPredicate : BinaryPredicate {
			private PointUV rootPoint;
			public DistanceSortPredicate(PointUV rootPoint) {
				this.rootPoint = rootPoint;
			}
			/// <summary>
			/// Answers whether object1 is strictly farther from rootPoint than object2, so equal
			/// distances give false. clipLineToMeshData relies on the sorted result running from
			/// the point farthest from the root to the nearest.
			/// </summary>
			public virtual bool execute(Object object1, Object object2) {
				PointUV object1UV = (PointUV)object1;
				PointUV object2UV = (PointUV)object2;
				return object1UV.distance(this.rootPoint) > object2UV.distance(this.rootPoint);
			}
			/// <summary>
			/// Runs ObjectImpl.clone on this and discards its result, then returns the shallow copy
			/// from base.MemberwiseClone, so the copy shares rootPoint.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] [com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual Object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			/// <summary>
			/// Uses the Java-style object string from ObjectImpl.jloToString instead of the .NET
			/// default.
			/// </summary>
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Orders Pair entries whose first element is a java.lang.Double parameter along a line;
		/// clipFigureMeshDataToMeshData sorts intersection pairs with it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/BinaryPredicate;")] [com.ms.vjsharp.cor.JavaFlags(41)]
		public class ParameterSortPredicate : BinaryPredicate {
			/// <summary>
			/// Returns true when object1's parameter is less than or equal to object2's, so 0.2
			/// against 0.5 gives true, and so does 0.5 against 0.5. The sort therefore runs in
			/// ascending parameter order.
			/// </summary>
			public virtual bool execute(Object object1, Object object2) {
				Pair object1UV = (Pair)object1;
				Pair object2UV = (Pair)object2;
				double object1Param = ((java.lang.Double)object1UV.first).doubleValue();
				double object2Param = ((java.lang.Double)object2UV.first).doubleValue();
				int retVal;
				if (!(object1Param <= object2Param)) {
					retVal = 0;
				} else {
					retVal = 1;
				}
				return retVal != 0;
			}
			/// <summary>
			/// Same clone pattern as DistanceSortPredicate; the class has no fields, so the shallow
			/// copy carries no state.
			/// </summary>
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")] [com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual Object MemberwiseClone() {
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString() {
				return ObjectImpl.jloToString(this);
			}
		}
		/// <summary>
		/// Called by clipByFigureAndTransformSet and clipByFigureSet on each clipped result to move
		/// it by the clipper's transform.
		/// </summary>
		public abstract void applyTransform(com.renvonix.geometry.TransformUV transform);
		/// <summary>
		/// Clearing solidFaceData is enough to force generateSolidMeshData on the next solid-mesh
		/// access. Area, centroid and fz are not erased, only marked stale through the flag.
		/// </summary>
		public override void  resetCachedData() {
			base.resetCachedData();
			this.solidFaceData = null;
			this.arePolygonPropertiesReady = false;
			this.meshExtents = null;
		}
		public abstract double getLength();
		public abstract com.renvonix.geometry.PointUV getCentroid();
		/// <summary>
		/// Returns a set holding only this figure's own signature.
		/// </summary>
		public virtual com.fenvovio.jgl.HashSet getFigureSignitures() {
			HashSet result = new HashSet();
			result.add(this.getSignature());
			return result;
		}
		public abstract string getSignature();
		public abstract bool isDegenerate();
		public abstract void  setSignature(string signature);
		/// <summary>
		/// Fills intersectionPointsCollection with PointCollectionUV groups of crossing points and
		/// overlapPointsCollection with groups of near-touch points. Two LineUV figures are handled
		/// analytically. Any other pair walks secondFigure's segments, tests each against
		/// firstFigure's mesh, and merges hits from consecutive segments into one group until a
		/// segment adds nothing.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static void  analyzeIntersections(com.renvonix.geometry.FigureUV firstFigure, com.renvonix.geometry.FigureUV secondFigure, com.fenvovio.jgl.Sequence intersectionPointsCollection, com.fenvovio.jgl.Sequence overlapPointsCollection) {
			FigureUV firstFigureUV = firstFigure;
			FigureUV secondFigureUV = secondFigure;
			// For two lines, an overlapping stretch wins: its two ends become one collection.
			// Otherwise the single segment crossing, if any, is added, and the overlap collection
			// is left untouched.
			if ((firstFigureUV is LineUV) && (secondFigureUV is LineUV)) {
				LineUV overlap = (firstFigureUV is LineUV) && (secondFigureUV is LineUV) ? ((LineUV)(Object)firstFigureUV).getOverlap((LineUV)(Object)secondFigureUV) : null;
				if (overlap != null) {
					intersectionPointsCollection.add(new PointCollectionUV(overlap.getStart(), overlap.getEnd()));
				} else {
					PointUV intersection = ((LineUV)(Object)firstFigureUV).findSegmentIntersection((LineUV)(Object)secondFigureUV);
					if (intersection != null) {
						intersectionPointsCollection.add(new PointCollectionUV(intersection));
					}
				}
			} else {
				// Analytical extents from the subclass are preferred, since they can be tighter
				// than the mesh box; the mesh-based box is the fallback when the subclass returns
				// null.
				ExtentUV figureExtents = firstFigureUV.getExtentsFromAnalyticalData();
				if (figureExtents == null) {
					figureExtents = firstFigureUV.getExtents();
				}
                double xMinimum = figureExtents.lower.u;
                double xMaximum = figureExtents.upper.u;
                double yMaximum = figureExtents.upper.v;
                double yMinimum = figureExtents.lower.v;
				// Stopping at Length - 3 lets each index start one segment that ends at the next
				// point. Four points give Length 12 and segment starts 0, 3 and 6, which is three
				// segments.
				float[] vertices = secondFigureUV.getVertexData().get();
				int numDataPoints = vertices.Length - 3;
				Sequence intersectionPoints = new Array();
                Sequence overlapPoints = new Array();
				for (int dataIndex = 0; dataIndex < numDataPoints; dataIndex += 3) {
					double minXValue = Figure.min(vertices[dataIndex], vertices[dataIndex + 3]);
					double maxXValue = Figure.max(vertices[dataIndex], vertices[dataIndex + 3]);
					// Inclusive interval-overlap test on u: true when either end of one range lies
					// inside the other. For example, extents [0,2] against a segment spanning
					// [1,5] pass, because 2 lies in [1,5].
					if (((xMinimum <= maxXValue) && (xMinimum >= minXValue)) || (((xMaximum <= maxXValue) && (xMaximum >= minXValue)) || (((minXValue >= xMinimum) && (minXValue <= xMaximum)) || ((maxXValue >= xMinimum) && (maxXValue <= xMaximum))))) {
						double maxYValue = Figure.max(vertices[dataIndex + 1], vertices[dataIndex + 3 + 1]);
						double minYValue = Figure.min(vertices[dataIndex + 1], vertices[dataIndex + 3 + 1]);
						// Same inclusive overlap test on v; only segments passing both axes are
						// intersected exactly.
						if (((yMinimum <= maxYValue) && (yMinimum >= minYValue)) || (((yMaximum <= maxYValue) && (yMaximum >= minYValue)) || (((minYValue <= yMaximum) && (minYValue >= yMinimum)) || ((maxYValue <= yMaximum) && (maxYValue >= yMinimum))))) {
							PointUV meshDataPoint1 = new PointUV(vertices[dataIndex + 0], vertices[dataIndex + 1]);
							PointUV meshDataPoint2 = new PointUV(vertices[dataIndex + 3 + 0], vertices[dataIndex + 3 + 1]);
							LineUV meshDataSegment = new LineUV(meshDataPoint1, meshDataPoint2);
							Sequence localIntersectionPoints = new Array();
							Sequence localOverlapPoints = new Array();
							// Fresh local sequences per segment let the branches below tell
							// whether this segment produced crossings, near-touches or nothing.
							analyzeFigureLineIntersections(firstFigure, meshDataSegment, localIntersectionPoints, localOverlapPoints);
							// Crossings extend the running group without duplicates, and any
							// pending near-touch group is dropped unreported, so crossings take
							// precedence.
							if (!localIntersectionPoints.isEmpty()) {
								java.util.Enumeration elements = localIntersectionPoints.elements();
								while (elements.hasMoreElements()) {
									PointUV currentIntersectionPoint = (PointUV)elements.nextElement();
									if (!intersectionPoints.contains(currentIntersectionPoint)) {
										intersectionPoints.add(currentIntersectionPoint);
									}
								}
								overlapPoints.clear();
							} else if (!localOverlapPoints.isEmpty()) {
								if (!intersectionPoints.isEmpty()) {
									intersectionPointsCollection.add(new PointCollectionUV(intersectionPoints));
									intersectionPoints.clear();
								} else {
									java.util.Enumeration elements = localOverlapPoints.elements();
									while (elements.hasMoreElements()) {
										PointUV currentOverlapPoint = (PointUV)elements.nextElement();
										if (!overlapPoints.contains(currentOverlapPoint)) {
											overlapPoints.add(currentOverlapPoint);
										}
									}
								}
							} else if (!intersectionPoints.isEmpty()) {
								intersectionPointsCollection.add(new PointCollectionUV(intersectionPoints));
								intersectionPoints.clear();
							} else if (!overlapPoints.isEmpty()) {
								overlapPointsCollection.add(new PointCollectionUV(overlapPoints));
								overlapPoints.clear();
							}
						}
					} else if (!intersectionPoints.isEmpty()) {
						intersectionPointsCollection.add(new PointCollectionUV(intersectionPoints));
						intersectionPoints.clear();
					} else if (!overlapPoints.isEmpty()) {
						overlapPointsCollection.add(new PointCollectionUV(overlapPoints));
						overlapPoints.clear();
					}
				}
				// Flushes whatever run is still open after the last segment.
				if (!intersectionPoints.isEmpty()) {
					intersectionPointsCollection.add(new PointCollectionUV(intersectionPoints));
					intersectionPoints.clear();
				} else if (!overlapPoints.isEmpty()) {
					overlapPointsCollection.add(new PointCollectionUV(overlapPoints));
					overlapPoints.clear();
				}
			}
		}
		/// <summary>
		/// Tests candidateLine against every mesh segment of figure whose bounding box overlaps the
		/// line's box. Exact crossings go to intersectionPoints. Otherwise, a segment end within
		/// 0.001 of the line adds, as an overlap point, the midpoint between that end and its
		/// projection on the line. A shared vertex can be reported by two neighbouring segments, so
		/// callers deduplicate.
		/// </summary>
		private static void  analyzeFigureLineIntersections(com.renvonix.geometry.FigureUV figure, com.renvonix.geometry.LineUV candidateLine, com.fenvovio.jgl.Sequence intersectionPoints, com.fenvovio.jgl.Sequence overlapPoints) {
			double inputLineXMinimum = min(candidateLine.getStart().u, candidateLine.getEnd().u);
			double inputLineXMaximum = max(candidateLine.getStart().u, candidateLine.getEnd().u);
			double inputLineYMaximum = max(candidateLine.getStart().v, candidateLine.getEnd().v);
			double inputLineYMinimum = min(candidateLine.getStart().v, candidateLine.getEnd().v);
			float[] figureMeshData = figure.getVertexData().get();
			int numMeshDataPoints = figureMeshData.Length - 3;
			for (int meshDataIndex = 0; meshDataIndex < numMeshDataPoints; meshDataIndex += 3) {
				double currentSegmentXMinimum = min(figureMeshData[meshDataIndex], figureMeshData[meshDataIndex + 3]);
				double currentSegmentXMaximum = max(figureMeshData[meshDataIndex], figureMeshData[meshDataIndex + 3]);
				// Same inclusive u-range overlap test as in analyzeIntersections, here between the
				// candidate line and the current mesh segment.
				if (((inputLineXMinimum <= currentSegmentXMaximum) && (inputLineXMinimum >= currentSegmentXMinimum)) || (((inputLineXMaximum <= currentSegmentXMaximum) && (inputLineXMaximum >= currentSegmentXMinimum)) || (((currentSegmentXMinimum >= inputLineXMinimum) && (currentSegmentXMinimum <= inputLineXMaximum)) || ((currentSegmentXMaximum >= inputLineXMinimum) && (currentSegmentXMaximum <= inputLineXMaximum))))) {
					double currentSegmentYMaximum = max(figureMeshData[meshDataIndex + 1], figureMeshData[meshDataIndex + 3 + 1]);
					double currentSegmentYMinimum = min(figureMeshData[meshDataIndex + 1], figureMeshData[meshDataIndex + 3 + 1]);
					if (((inputLineYMinimum <= currentSegmentYMaximum) && (inputLineYMinimum >= currentSegmentYMinimum)) || (((inputLineYMaximum <= currentSegmentYMaximum) && (inputLineYMaximum >= currentSegmentYMinimum)) || (((currentSegmentYMinimum <= inputLineYMaximum) && (currentSegmentYMinimum >= inputLineYMinimum)) || ((currentSegmentYMaximum <= inputLineYMaximum) && (currentSegmentYMaximum >= inputLineYMinimum))))) {
						PointUV meshDataPoint1 = new PointUV(figureMeshData[meshDataIndex + 0], figureMeshData[meshDataIndex + 1]);
						PointUV meshDataPoint2 = new PointUV(figureMeshData[meshDataIndex + 3 + 0], figureMeshData[meshDataIndex + 3 + 1]);
						LineUV meshDataSegment = new LineUV(meshDataPoint1, meshDataPoint2);
						PointUV intersectionPoint = candidateLine.findSegmentIntersection(meshDataSegment);
						if (intersectionPoint != null) {
							intersectionPoints.add(intersectionPoint);
						} else {
							// distance to a LineUV is signed, since
							// getInfiniteLineMeshIntersections reads its sign as a side, so the
							// magnitude is taken before comparing with the tolerance.
							double distanceToStart = System.Math.Abs(meshDataSegment.getStart().distance(candidateLine));
							double distanceToEnd = System.Math.Abs(meshDataSegment.getEnd().distance(candidateLine));
							double minDistance = min(distanceToStart, distanceToEnd);
							if (minDistance <= 0.001) {
								// Picks the nearer end and prefers the start on a tie. With start
								// 0.0004 and end 0.0002 away, the minimum differs from the start
								// distance, so the end is projected.
								PointUV finalPointToProject = (minDistance != distanceToStart) ? meshDataSegment.getEnd() : meshDataSegment.getStart();
								PointUV projectionPoint = candidateLine.getProjection(finalPointToProject);
								overlapPoints.add(PointUV.midPoint(finalPointToProject, projectionPoint));
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Makes a shallow clone, lets cloneMeshData handle the mesh, and then copies the cached
		/// polygon fields and extents. The copied meshExtents and centroid objects are shared with
		/// this figure, not duplicated. A CloneNotSupportedException is rethrown wrapped in
		/// LRuntimeException.
		/// </summary>
		public virtual com.renvonix.geometry.FigureUV copy() {
			try {
				ObjectImpl.clone(this);
				FigureUV figureCopy = (FigureUV)MemberwiseClone();
				this.cloneMeshData(figureCopy);
				figureCopy.meshExtents = this.meshExtents;
				figureCopy.centroid = this.centroid;
				figureCopy.area = this.area;
				figureCopy.fz = this.fz;
				figureCopy.arePolygonPropertiesReady = this.arePolygonPropertiesReady;
				return figureCopy;
			} catch (java.lang.CloneNotSupportedException e) {
				throw new LRuntimeException(e);
			}
		}
		/// <summary>
		/// Uses this figure as the clipper: the other figure's segments are cut to the parts inside
		/// this one. isClosed and getExtents are evaluated once here and passed down, so they are
		/// not recomputed per segment.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public com.renvonix.geometry.FigureUV clipFigure(com.renvonix.geometry.FigureUV figureToBeClipped) {
			CompositeFigureUV result = new CompositeFigureUV();
			result = figureToBeClipped.addClipResult(this, result, this.isClosed(), this.getExtents());
			return result;
		}
		/// <summary>
		/// Clips each figure's segments against the other with a 1E-06 tolerance and gathers every
		/// piece in one composite. That composite is nested inside the returned one only when at
		/// least one side produced pieces, so no pieces gives an empty composite, not null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static com.renvonix.geometry.CompositeFigureUV clipFigureMeshes(com.renvonix.geometry.FigureUV firstClosedFigure, com.renvonix.geometry.FigureUV secondClosedFigure) {
			Sequence firstClippedMesh = firstClosedFigure.clipFigureMeshDataToMeshData(secondClosedFigure, 1E-06);
			Sequence secondClippedMesh = secondClosedFigure.clipFigureMeshDataToMeshData(firstClosedFigure, 1E-06);
			CompositeFigureUV clippedLines = new CompositeFigureUV();
			java.util.Enumeration lineEnum = firstClippedMesh.elements();
			LineUV currentClippedLine;
			while (lineEnum.hasMoreElements()) {
				currentClippedLine = (LineUV)lineEnum.nextElement();
				clippedLines.addFigure(currentClippedLine);
			}
			lineEnum = secondClippedMesh.elements();
			LineUV secondClippedLine;
			while (lineEnum.hasMoreElements()) {
				secondClippedLine = (LineUV)lineEnum.nextElement();
				clippedLines.addFigure(secondClippedLine);
			}
			CompositeFigureUV retVal = new CompositeFigureUV();
			if (!(firstClippedMesh.isEmpty() && secondClippedMesh.isEmpty())) {
				retVal.addFigure(clippedLines);
			}
			return retVal;
		}
		/// <summary>
		/// For each leaf figure of the target (composites are flattened through
		/// getRecursiveFigures), each segment near this figure's extents is cut at its crossings
		/// with this figure's outline. The sorted crossings are then taken in pairs as inside
		/// spans, and each span is limited to the segment's own parameter range.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(18)]
		private com.fenvovio.jgl.Sequence clipFigureMeshDataToMeshData(com.renvonix.geometry.FigureUV clippingTargetFigure, double tolerance) {
			Array result = new Array();
			ExtentUV extents = this.getExtents();
			// Expanding the extents with expandAsPercentage(0.05) keeps segments that lie on or
			// just outside the exact box in play.
			extents = extents.expandAsPercentage(0.05);
			Array clippingFigures = new Array();
			if (clippingTargetFigure is CompositeFigureUV) {
				((CompositeFigureUV)clippingTargetFigure).getRecursiveFigures(clippingFigures);
			} else {
				clippingFigures.add(clippingTargetFigure);
			}
			java.util.Enumeration figuresEnum = clippingFigures.elements();
			int figureInfo = 0;
			while (figuresEnum.hasMoreElements()) {
				FigureUV figure = (FigureUV)figuresEnum.nextElement();
				figureInfo++;
				float[] vertexData = figure.getVertexData().get();
				int vertexDataCount = vertexData.Length - 3;
				for (int index = 0; index < vertexDataCount; index += 3) {
					PointUV startPoint = new PointUV(vertexData[index], vertexData[index + 1]);
					PointUV endPoint = new PointUV(vertexData[index + 3], vertexData[index + 3 + 1]);
					LineUV inputSegment = new LineUV(startPoint, endPoint);
					ExtentUV inputSegmentExtents = inputSegment.getExtents();
					if (extents.overlaps(inputSegmentExtents)) {
						// boundToExtent returns null when nothing of the segment lies inside the
						// expanded box; such a segment is skipped.
						LineUV closedSegment = inputSegment.boundToExtent(extents);
						if (closedSegment == null) {
							continue;
						}
						// getInfiniteLineIntersections also returns points where the outline only
						// touches the line with an end run, so those points take part in the
						// pairing below.
						Sequence intersections = this.getInfiniteLineIntersections(closedSegment, tolerance);
						Array intersectionParameterization = new Array();
						java.util.Enumeration intersectionsEnum = intersections.elements();
						while (intersectionsEnum.hasMoreElements()) {
							PointUV intersectionPoint = (PointUV)intersectionsEnum.nextElement();
							double parameter = closedSegment.getParameterAtPointOnLine(intersectionPoint);
							intersectionParameterization.pushBack(new Pair(new java.lang.Double(parameter), intersectionPoint));
						}
						if (!intersectionParameterization.isEmpty()) {
							// After sorting in ascending parameter order, entries 0 and 1 bound
							// the first inside span, entries 2 and 3 the next, and so on.
							Sorting.sort(intersectionParameterization, new FigureUV.ParameterSortPredicate());
							double startPointParameterValue = closedSegment.getParameterAtPointOnLine(startPoint);
							double endPointParameterValue = closedSegment.getParameterAtPointOnLine(endPoint);
							// Steps through index pairs (0,1), (2,3) and so on. With five
							// intersections the pairs are (0,1) and (2,3), and the fifth is never
							// paired.
							for (int parameteredIntersectionIndex = 1; parameteredIntersectionIndex < intersectionParameterization.size(); parameteredIntersectionIndex += 2) {
								Pair lowerIntersectionParameter = (Pair)intersectionParameterization.at(parameteredIntersectionIndex - 1);
								Pair upperIntersectionParameter = (Pair)intersectionParameterization.at(parameteredIntersectionIndex);
                                double paramValueForLowerParam = ((java.lang.Double)lowerIntersectionParameter.first).doubleValue();
                                double paramValueForUpperParam = ((java.lang.Double)upperIntersectionParameter.first).doubleValue();
								PointUV clippedStartPoint = null;
								PointUV clippedEndPoint = null;
								// The original start is kept if it lies inside the span; otherwise
								// the span's lower crossing is used when it falls between the
								// start and end parameters. For example, with the segment at 0.3
								// to 0.7, span [0.1,0.6] gives start 0.3 and end 0.6, and span
								// [0.5,0.8] gives 0.5 to 0.7.
								if (startPointParameterValue >= paramValueForLowerParam && startPointParameterValue <= paramValueForUpperParam) {
									clippedStartPoint = startPoint;
								} else if (paramValueForLowerParam >= startPointParameterValue && paramValueForLowerParam <= endPointParameterValue) {
									clippedStartPoint = (PointUV)lowerIntersectionParameter.second;
								}
								if (endPointParameterValue >= paramValueForLowerParam && endPointParameterValue <= paramValueForUpperParam) {
									clippedEndPoint = endPoint;
								} else if (paramValueForUpperParam >= startPointParameterValue && paramValueForUpperParam <= endPointParameterValue) {
									clippedEndPoint = (PointUV)upperIntersectionParameter.second;
								}
								// A span lying wholly outside the segment's parameter range leaves
								// one end null and adds no piece.
								if (clippedStartPoint != null && clippedEndPoint != null) {
									result.pushBack(new LineUV(clippedStartPoint, clippedEndPoint));
								}
							}
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// clipSet must alternate a clipping figure and its TransformUV, since two elements are
		/// read per pass. Each figure clips this one, the piece is transformed and added to the
		/// result. An empty set returns this figure itself, not a copy.
		/// </summary>
		public virtual com.renvonix.geometry.FigureUV clipByFigureAndTransformSet(com.fenvovio.jgl.Sequence clipSet) {
			if (!clipSet.isEmpty()) {
				CompositeFigureUV result = new CompositeFigureUV();
				ForwardIterator iter = clipSet.start();
				while (iter.hasMoreElements()) {
					FigureUV tempClippingFigure = (FigureUV)iter.nextElement();
					TransformUV tempClippingFigureTransform = (TransformUV)iter.nextElement();
					FigureUV clippedFigure = tempClippingFigure.clipFigure(this);
					if (clippedFigure != null) {
						clippedFigure.applyTransform(tempClippingFigureTransform);
						result.addFigure(clippedFigure);
					}
				}
				return result;
			} else {
				return this;
			}
		}
		/// <summary>
		/// Non-exclusive ViewClipper entries and plain FigureUV entries each clip this figure, and
		/// the pieces are gathered in one composite. Exclusive clippers are then applied one after
		/// another to that whole composite. Entries of other types are ignored, and a null or empty
		/// set returns this figure unchanged.
		/// </summary>
		public virtual com.renvonix.geometry.FigureUV clipByFigureSet(com.fenvovio.jgl.Sequence clipSet) {
			if (clipSet != null && !clipSet.isEmpty()) {
				Sequence exclusiveOnlyClips = new Array();
				CompositeFigureUV desiredViewComposite = new CompositeFigureUV();
				ForwardIterator clipIter = clipSet.start();
				while (clipIter.hasMoreElements()) {
					Object nextClip = clipIter.nextElement();
					if (nextClip is ViewClipper) {
						ViewClipper viewClipper = (ViewClipper)nextClip;
						if (viewClipper.isExclusive()) {
							exclusiveOnlyClips.add(viewClipper);
						} else {
							FigureUV clippingFigure = viewClipper.getClippingFigure().clipFigure(this);
							// The clipper's offset transform is applied after clipping, so
							// clipping happens in the clipper's own frame.
							clippingFigure.applyTransform(viewClipper.getOffsetTransform());
							desiredViewComposite.addFigure(clippingFigure);
						}
					} else if (nextClip is FigureUV) {
						desiredViewComposite.addFigure(((FigureUV)nextClip).clipFigure(this));
					}
				}
				// With no inclusive clips, the exclusive clips work on the whole unclipped figure.
				if (desiredViewComposite.getFigures().isEmpty()) {
					desiredViewComposite.addFigure(this);
				}
				ForwardIterator iterator = exclusiveOnlyClips.start();
				while (iterator.hasMoreElements()) {
					FigureUV exclusiveFigure = ((ViewClipper)iterator.nextElement()).getClippingFigure();
					// clipFigure is non-virtual and returns the CompositeFigureUV built by
					// addClipResult, so the cast holds. Each exclusive clipper narrows the result
					// of the previous one.
					desiredViewComposite = (CompositeFigureUV)exclusiveFigure.clipFigure(desiredViewComposite);
				}
				return desiredViewComposite;
			} else {
				return this;
			}
		}
		/// <summary>
		/// Prints a fixed header and the runtime class name followed by a not-implemented note.
		/// </summary>
		public virtual void  dump() {
			System.Console.Out.WriteLine("FigureUV.dump()");
			System.Console.Out.WriteLine("================");
			System.Console.Out.WriteLine(new java.lang.StringBuffer().append(ObjectImpl.getClass(this)).append(".dump() NOT IMPLEMENTED").ToString());
		}
		/// <summary>
		/// Computes the area lazily through updatePolygonProperties, which throws
		/// java.lang.Exception when the figure is not closed.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual double getArea() {
			FigureUV thisUV = this;
			thisUV.updatePolygonProperties();
			return this.area;
		}
		/// <summary>
		/// The base figure reports no closed sub-figures; composites and other subclasses may
		/// report their parts.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getClosedFigures() {
			return new Array();
		}
		public virtual com.fenvovio.jgl.Sequence getDoubleValueHolders() {
			return null;
		}
		/// <summary>
		/// Defaults to the start point, which in this base class is null.
		/// </summary>
		public virtual com.renvonix.geometry.PointUV getEnd() {
			return this.getStart();
		}
		public virtual com.renvonix.geometry.IPointHolderUV getEndHolder() {
			return null;
		}
		public virtual com.fenvovio.jgl.Sequence getEndPoints() {
			return null;
		}
		/// <summary>
		/// Lazily computes the mesh bounding box by scanning u and v of every point at stride 3,
		/// seeded by the first point. Points (1,5), (3,2) and (0,4) give lower (0,2) and upper
		/// (3,5). Data with fewer than two floats returns ExtentUV.EMPTY_UV without caching it, so
		/// each call rescans.
		/// </summary>
		public virtual com.renvonix.geometry.ExtentUV getExtents() {
			if (this.meshExtents == null) {
				int numPoints = this.getVertexCount();
				float[] data = this.getVertexData().get();
				if (data.Length < 2) {
					return ExtentUV.EMPTY_UV;
				}
				double minx = data[0];
				double maxx = minx;
				double maxy = data[1];
				double miny = maxy;
				for (int i = 1; i < numPoints; i++) {
					int dataIndx = i * 3;
					int dataIndy = i * 3 + 1;
					minx = min(data[dataIndx], minx);
					maxx = max(data[dataIndx], maxx);
					maxy = max(data[dataIndy], maxy);
					miny = min(data[dataIndy], miny);
				}
				this.meshExtents = new ExtentUV(minx, miny, maxx, maxy);
			}
			return this.meshExtents;
		}
		public virtual com.renvonix.geometry.AngleUV getIncludedAngle() {
			return null;
		}
		/// <summary>
		/// Flattens only the crossing collections from analyzeIntersections into one sequence;
		/// near-touch overlaps go to a throwaway array and are lost.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getIntersections(com.renvonix.geometry.FigureUV that) {
			Sequence retVal = new Array();
			Sequence intersectionPoints = new Array();
			com.renvonix.geometry.FigureUV.analyzeIntersections(this, that, intersectionPoints, new Array());
			ForwardIterator iter = intersectionPoints.start();
			while (!iter.atEnd()) {
				Copying.copy(((PointCollectionUV)iter.nextElement()).getPoints(), retVal);
			}
			return retVal;
		}
		/// <summary>
		/// Collects crossings of targetLine with the outline, then appends the end-run records. A
		/// record with a non-zero side contributes its single point, and a zero record (the whole
		/// polyline on the line) contributes both the first and last points.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getInfiniteLineIntersections(com.renvonix.geometry.LineUV targetLine, double tolerance) {
			Sequence result = new Array();
			Sequence endPointIntersections = new Array();
			this.getInfiniteLineMeshIntersections(targetLine, tolerance, result, endPointIntersections);
			if (!endPointIntersections.isEmpty()) {
				java.util.Enumeration intersectionEnum = endPointIntersections.elements();
				while (intersectionEnum.hasMoreElements()) {
					Pair currentIntersection = (Pair)intersectionEnum.nextElement();
					java.lang.Integer type = (java.lang.Integer)currentIntersection.first;
					if (type.intValue() != 0) {
						PointUV endPointIntersection = (PointUV)currentIntersection.second;
						result.add(endPointIntersection);
					} else {
						PointUV nextMeshPoint = (PointUV)((Pair)currentIntersection.second).first;
						result.add(nextMeshPoint);
						nextMeshPoint = (PointUV)((Pair)currentIntersection.second).second;
						result.add(nextMeshPoint);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Same record flattening as getInfiniteLineIntersections, but fed by the horizontal
		/// hatch-line scan.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getHatchLineIntersections(com.renvonix.geometry.LineUV hatchLine, double tolerance) {
			Sequence result = new Array();
			Sequence endPointIntersections = new Array();
			this.getHatchLineMeshIntersections(hatchLine, tolerance, result, endPointIntersections);
			if (!endPointIntersections.isEmpty()) {
				java.util.Enumeration intersectionEnum = endPointIntersections.elements();
				while (intersectionEnum.hasMoreElements()) {
					Pair currentIntersection = (Pair)intersectionEnum.nextElement();
					java.lang.Integer type = (java.lang.Integer)currentIntersection.first;
					if (type.intValue() != 0) {
						PointUV endPointIntersection = (PointUV)currentIntersection.second;
						result.add(endPointIntersection);
					} else {
						PointUV nextMeshPoint = (PointUV)((Pair)currentIntersection.second).first;
						result.add(nextMeshPoint);
						nextMeshPoint = (PointUV)((Pair)currentIntersection.second).second;
						result.add(nextMeshPoint);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Crosses the outline with a horizontal hatch line at hatchLine's start v; the line's u
		/// extent is not used. Vertices within tolerance of that v form runs, and a run counts as a
		/// crossing only if its neighbours lie on opposite sides (+1 above, -1 below); a touch from
		/// one side is ignored. Open figures report runs reaching an end as endPointIntersections
		/// records.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  getHatchLineMeshIntersections(com.renvonix.geometry.LineUV hatchLine, double tolerance, com.fenvovio.jgl.Sequence innerIntersections, com.fenvovio.jgl.Sequence endPointIntersections) {
			ExtentUV figureExtents = this.getExtentsFromAnalyticalData();
			if (figureExtents == null) {
				figureExtents = this.getExtents();
			}
			double ymax = figureExtents.upper.v;
			double ymin = figureExtents.lower.v;
			double yhatch = hatchLine.getStart().v;
			bool runHatchLine = false;
			// Returns early unless the hatch v lies within the figure's v range, edges included
			// within tolerance.
			if (System.Math.Abs(ymax - yhatch) <= tolerance) {
				runHatchLine = true;
			} else if (System.Math.Abs(ymin - yhatch) <= tolerance) {
				runHatchLine = true;
			} else if (ymax > yhatch && ymin < yhatch) {
				runHatchLine = true;
			}
			if (!runHatchLine) {
				return ;
			}
			float[] vertices = this.getVertexData().get();
			PointUV firstPt = new PointUV(vertices[0], vertices[1]);
			PointUV lastPt = new PointUV(vertices[vertices.Length - 3], vertices[vertices.Length - 3 + 1]);
			// A closed figure repeats its first point at the end; closure is judged within the
			// given tolerance and decides whether neighbour searches wrap around.
			bool isClosed = firstPt.equals(lastPt, tolerance);
			bool innerIntersectionsOnly = true;
			int lastIndex = vertices.Length - 3 - 3;
			int lastPointIndex = vertices.Length - 3;
			for (int i = 0; i <= lastIndex; i += 3) {
				PointUV p1 = new PointUV(vertices[i], vertices[i + 1]);
				PointUV p2 = new PointUV(vertices[i + 3], vertices[i + 3 + 1]);
				// The current vertex lies on the hatch line, so the segment is not interpolated;
				// the sides of the nearest off-line vertices before and after decide the outcome.
				if (System.Math.Abs(p1.v - yhatch) <= tolerance) {
					int j = i;
					if (!isClosed) {
						// Walks backward past on-line vertices to the first one off the line and
						// records its side as +1 (above) or -1 (below).
						int k = i - 3;
						java.lang.Integer prevRunVal = null;
						while (k >= 0) {
							double currentPtY = vertices[k + 1];
							if (System.Math.Abs(currentPtY - yhatch) <= tolerance) {
								k -= 3;
							} else {
								if (currentPtY > yhatch) {
									prevRunVal = new java.lang.Integer(1);
								} else {
									prevRunVal = new java.lang.Integer(-1);
								}
								break;
							}
						}
						int l = i + 3;
						java.lang.Integer nextRunVal = null;
						while (l <= lastPointIndex) {
							double currentPtY = vertices[l + 1];
							if (System.Math.Abs(currentPtY - yhatch) <= tolerance) {
								l += 3;
							} else {
								if (currentPtY > yhatch) {
									nextRunVal = new java.lang.Integer(1);
								} else {
									nextRunVal = new java.lang.Integer(-1);
								}
								// Setting i to l - 3 makes the loop's i += 3 resume at the first
								// off-line vertex, skipping the rest of the run. With on-line
								// vertices at indices 6, 9 and 12 and index 15 off, i becomes 12
								// and the next pass starts at 15.
								i = l - 3;
								break;
							}
						}
                        // Opposite sides mean the outline passes through the line at this run, so
                        // the run's first vertex is the crossing.
                        if (nextRunVal != null && prevRunVal != null && nextRunVal.intValue() != prevRunVal.intValue()) {
							innerIntersections.add(p1);
						} else {
							// The run reaches the last point: a (side, lastPt) record is added and
							// scanning stops, since nothing remains after the run.
							if (nextRunVal == null && prevRunVal != null) {
								Pair lastIntersectionData = new Pair(prevRunVal, lastPt);
								endPointIntersections.add(lastIntersectionData);
								innerIntersectionsOnly = false;
								break;
							} else if (prevRunVal == null && nextRunVal != null) {
								Pair lastIntersectionData = new Pair(nextRunVal, firstPt);
								endPointIntersections.add(lastIntersectionData);
							} else if (nextRunVal == null && prevRunVal == null) {
								Pair lastIntersectionData = new Pair(new java.lang.Integer(0), new Pair(firstPt, lastPt));
								endPointIntersections.add(lastIntersectionData);
								innerIntersectionsOnly = false;
								break;
							}
						}
					} else {
						// For closed figures the search for the next off-line vertex steps forward
						// with modulo wraparound, and i is moved to just before it as in the open
						// case.
						int k = (i + 3) % (vertices.Length - 1);
						java.lang.Integer nextRunVal = null;
						while (k != i) {
							double currentPtY = vertices[k + 1];
							if (System.Math.Abs(currentPtY - yhatch) <= tolerance) {
								k = (k + 3) % (vertices.Length - 1);
							} else {
								if (currentPtY > yhatch) {
									nextRunVal = new java.lang.Integer(1);
								} else {
									nextRunVal = new java.lang.Integer(-1);
								}
								i = k - 3;
								break;
							}
						}
						java.lang.Integer prevRunVal = null;
						// The previous side is sought only when a next side was found, walking
						// backward with wraparound until an off-line vertex or the start index.
						if (nextRunVal != null) {
							int l = (j - 3);
							if (l < 0) {
								l += vertices.Length;
							}
							while (l != j) {
								double currentPtY = vertices[l + 1];
								if (System.Math.Abs(currentPtY - yhatch) <= tolerance) {
									l -= 3;
									if (l < 0) {
										l += (vertices.Length - 1);
									}
								} else {
									if (currentPtY > yhatch) {
										prevRunVal = new java.lang.Integer(1);
									} else {
										prevRunVal = new java.lang.Integer(-1);
									}
									break;
								}
							}
						}
						// With no off-line vertex found in one direction, no crossing can be
						// decided, and scanning stops.
						if (nextRunVal == null || prevRunVal == null) {
							innerIntersectionsOnly = false;
							break;
						}
						if (nextRunVal.intValue() != prevRunVal.intValue()) {
							innerIntersections.add(p1);
						}
					}
				} else {
					// When only p2 is on the line the segment is skipped, and p2 is handled on the
					// next pass as p1, so the crossing is not counted twice.
					if (System.Math.Abs(p2.v - yhatch) <= tolerance) {
						continue;
					}
					// A strict sign change across the hatch v is interpolated linearly. p1 (0,0),
					// p2 (4,2) and yhatch 1 give tau 0.5 and u 2, so the point is (2,1).
					if ((p1.v > yhatch && p2.v < yhatch) || (p1.v < yhatch && p2.v > yhatch)) {
						double tau = (yhatch - p1.v) / (p2.v - p1.v);
						double u = p1.u + tau * (p2.u - p1.u);
						PointUV intersectionPoint = new PointUV(u, yhatch);
						innerIntersections.add(intersectionPoint);
					}
				}
			}
			// The loop only uses points before the last as p1, so an open figure whose last point
			// lies on the line is checked here; the record is added only if an off-line vertex
			// precedes the run.
			if (innerIntersectionsOnly && !isClosed) {
				if (System.Math.Abs(lastPt.v - yhatch) <= tolerance) {
					int k = lastPointIndex - 3;
					java.lang.Integer prevRunVal = null;
					while (k >= 0) {
						double currentPtY = vertices[k + 1];
						if (System.Math.Abs(currentPtY - yhatch) <= tolerance) {
							k -= 3;
						} else {
							if (currentPtY > yhatch) {
								prevRunVal = new java.lang.Integer(1);
							} else {
								prevRunVal = new java.lang.Integer(-1);
							}
							break;
						}
					}
					if (prevRunVal != null) {
						Pair lastPointIntersectionData = new Pair(prevRunVal, lastPt);
						endPointIntersections.add(lastPointIntersectionData);
					}
				}
			}
		}
		/// <summary>
		/// Same run-and-side scan as getHatchLineMeshIntersections but for an arbitrary targetLine;
		/// a vertex's side is the sign of its signed distance to the line. It returns early when
		/// the line's box misses the figure's box or when there are fewer than two points (fewer
		/// than six floats).
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  getInfiniteLineMeshIntersections(com.renvonix.geometry.LineUV targetLine, double tolerance, com.fenvovio.jgl.Sequence innerIntersections, com.fenvovio.jgl.Sequence endPointIntersections) {
			ExtentUV figureExtents = this.getExtentsFromAnalyticalData();
			if (figureExtents == null) {
				figureExtents = this.getExtents();
			}
			ExtentUV targetLineExtents = targetLine.getExtents();
			if (!figureExtents.overlaps(targetLineExtents)) {
				return ;
			}
			float[] vertices = this.getVertexData().get();
			if (vertices.Length < 6) {
				return ;
			}
			PointUV firstPt = new PointUV(vertices[0], vertices[1]);
			PointUV lastPt = new PointUV(vertices[vertices.Length - 3], vertices[vertices.Length - 3 + 1]);
			bool isClosed = firstPt.equals(lastPt, tolerance);
			bool innerIntersectionsOnly = true;
			int lastIndex = vertices.Length - 3 - 3;
			int lastPointIndex = vertices.Length - 3;
			for (int i = 0; i <= lastIndex; i += 3) {
				PointUV p1 = new PointUV(vertices[i], vertices[i + 1]);
				PointUV p2 = new PointUV(vertices[i + 3], vertices[i + 3 + 1]);
				if (System.Math.Abs(p1.distance(targetLine)) <= tolerance) {
					int j = i;
					if (!isClosed) {
						int k = i - 3;
						java.lang.Integer prevRunVal = null;
						while (k >= 0) {
							double currentPtX = vertices[k];
							double currentPtY = vertices[k + 1];
							PointUV currentPt = new PointUV(currentPtX, currentPtY);
							double currentPtDistance = currentPt.distance(targetLine);
							if (System.Math.Abs(currentPtDistance) <= tolerance) {
								k -= 3;
							} else {
								// A distance beyond the tolerance counts as +1 when non-negative
								// and -1 otherwise, so only the sign is kept.
								if (currentPtDistance >= 0) {
									prevRunVal = new java.lang.Integer(1);
								} else {
									prevRunVal = new java.lang.Integer(-1);
								}
								break;
							}
						}
						int l = i + 3;
						java.lang.Integer nextRunVal = null;
						while (l <= lastPointIndex) {
							double currentPtX = vertices[l];
							double currentPtY = vertices[l + 1];
							PointUV currentPt = new PointUV(currentPtX, currentPtY);
							double currentPtDistance = currentPt.distance(targetLine);
							if (System.Math.Abs(currentPtDistance) <= tolerance) {
								l += 3;
							} else {
								if (currentPtDistance >= 0) {
									nextRunVal = new java.lang.Integer(1);
								} else {
									nextRunVal = new java.lang.Integer(-1);
								}
								i = l - 3;
								break;
							}
						}
                        if (nextRunVal != null && prevRunVal != null && nextRunVal.intValue() != prevRunVal.intValue()) {
							innerIntersections.add(p1);
						} else {
							if (nextRunVal == null && prevRunVal != null) {
								Pair lastIntersectionData = new Pair(prevRunVal, lastPt);
								endPointIntersections.add(lastIntersectionData);
								innerIntersectionsOnly = false;
								break;
							} else if (prevRunVal == null && nextRunVal != null) {
								Pair lastIntersectionData = new Pair(nextRunVal, firstPt);
								endPointIntersections.add(lastIntersectionData);
							} else if (nextRunVal == null && prevRunVal == null) {
								Pair lastIntersectionData = new Pair(new java.lang.Integer(0), new Pair(firstPt, lastPt));
								endPointIntersections.add(lastIntersectionData);
								innerIntersectionsOnly = false;
								break;
							}
						}
					} else {
						int k = (i + 3) % (vertices.Length - 1);
						java.lang.Integer nextRunVal = null;
						while (k != i) {
							double currentPtX = vertices[k];
							double currentPtY = vertices[k + 1];
							PointUV currentPt = new PointUV(currentPtX, currentPtY);
							double currentPtDistance = currentPt.distance(targetLine);
							if (System.Math.Abs(currentPtDistance) <= tolerance) {
								k = (k + 3) % (vertices.Length - 1);
							} else {
								if (currentPtDistance >= 0) {
									nextRunVal = new java.lang.Integer(1);
								} else {
									nextRunVal = new java.lang.Integer(-1);
								}
								i = k - 3;
								break;
							}
						}
						java.lang.Integer prevRunVal = null;
						if (nextRunVal != null) {
							int l = (j - 3);
							if (l < 0) {
								l += vertices.Length;
							}
							while (l != j) {
								double currentPtX = vertices[l];
								double currentPtY = vertices[l + 1];
								PointUV currentPt = new PointUV(currentPtX, currentPtY);
								double currentPtDistance = currentPt.distance(targetLine);
								if (System.Math.Abs(currentPtDistance) <= tolerance) {
									l -= 3;
									if (l < 0) {
										l += (vertices.Length - 1);
									}
								} else {
									if (currentPtDistance >= 0) {
										prevRunVal = new java.lang.Integer(1);
									} else {
										prevRunVal = new java.lang.Integer(-1);
									}
									break;
								}
							}
						}
						if (nextRunVal == null || prevRunVal == null) {
							innerIntersectionsOnly = false;
							break;
						}
						if (nextRunVal.intValue() != prevRunVal.intValue()) {
							innerIntersections.add(p1);
						}
					}
				} else {
					// As in the hatch scan, a segment whose far end lies on the line is left for
					// the next pass.
					if (System.Math.Abs(p2.distance(targetLine)) <= tolerance) {
						continue;
					}
					LineUV meshSegment = new LineUV(p1, p2);
					// findIntersection is followed by a check that the hit lies within the mesh
					// segment only; whether it lies within targetLine's own span is not checked.
					PointUV intersectionPoint = targetLine.findIntersection(meshSegment);
					if (intersectionPoint != null && intersectionPoint.isWithinLine(meshSegment)) {
						innerIntersections.add(intersectionPoint);
					}
				}
			}
			// An open figure whose last point lies on the line gets a (side, lastPt) record here,
			// as in the hatch version.
			if (innerIntersectionsOnly && !isClosed) {
				double lastPointDistance = lastPt.distance(targetLine);
				if (System.Math.Abs(lastPointDistance) <= tolerance) {
					int k = lastPointIndex - 3;
					java.lang.Integer prevRunVal = null;
					while (k >= 0) {
						double currentPtX = vertices[k];
						double currentPtY = vertices[k + 1];
						PointUV currentPt = new PointUV(currentPtX, currentPtY);
						double currentPtDistance = currentPt.distance(targetLine);
						if (System.Math.Abs(currentPtDistance) <= tolerance) {
							k -= 3;
						} else {
							if (currentPtDistance >= 0) {
								prevRunVal = new java.lang.Integer(1);
							} else {
								prevRunVal = new java.lang.Integer(-1);
							}
							break;
						}
					}
					if (prevRunVal != null) {
						Pair lastPointIntersectionData = new Pair(prevRunVal, lastPt);
						endPointIntersections.add(lastPointIntersectionData);
					}
				}
			}
		}
		/// <summary>
		/// Flattens the crossing collections from analyzeIntersections; with sort set, they are
		/// ordered by DistanceSortPredicate from the line's start, farthest first.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getIntersectionsWithLine(com.renvonix.geometry.LineUV line, bool sort) {
			Sequence retVal = new Array();
			Sequence intersectionPoints = new Array();
			com.renvonix.geometry.FigureUV.analyzeIntersections(this, line, intersectionPoints, new Array());
			ForwardIterator iter = intersectionPoints.start();
			while (!iter.atEnd()) {
				Copying.copy(((PointCollectionUV)iter.nextElement()).getPoints(), retVal);
			}
			if (sort) {
				BinaryPredicate sortPredicate = new FigureUV.DistanceSortPredicate(line.getStart());
				Sorting.sort(retVal, sortPredicate);
			}
			return retVal;
		}
		public virtual com.renvonix.geometry.PointUV getMajorRadiusPoint() {
			return null;
		}
		public virtual com.renvonix.geometry.PointUV getMidpoint() {
			return null;
		}
		public virtual com.renvonix.geometry.PointUV getMinorRadiusPoint() {
			return null;
		}
		/// <summary>
		/// Returns null unless both end holders exist; otherwise the holder nearer testPoint, with
		/// a tie going to the end holder.
		/// </summary>
		public virtual com.renvonix.geometry.IPointHolderUV getNearestEndHolder(com.renvonix.geometry.PointUV testPoint) {
			IPointHolderUV firstEndPoint = this.getStartHolder();
			IPointHolderUV secondEndPoint = this.getEndHolder();
			IPointHolderUV retVal;
			if (firstEndPoint == null) {
				retVal = null;
			} else {
				if (secondEndPoint == null) {
					retVal = null;
				} else {
					double distance = testPoint.distance(firstEndPoint.getPoint());
					retVal = (distance < testPoint.distance(secondEndPoint.getPoint())) ? firstEndPoint : secondEndPoint;
				}
			}
			return retVal;
		}
		/// <summary>
		/// Shifts each segment of nonzero length sideways by distance, negated when isOutside is
		/// false, and joins consecutive shifted lines at their intersection, using the new line's
		/// start when they do not meet. Closed figures put the join of the last and first lines at
		/// both head and tail; open ones use the first line's start and the last line's end.
		/// </summary>
		public virtual com.renvonix.geometry.FigureUV getOffsetFigure(double distance, bool isOutside) {
			float[] vertices = this.getVertexData().get();
			PolyLineUV offsetPoly = new PolyLineUV();
			if (!isOutside) {
				distance = -distance;
			}
			// Both placeholders are degenerate lines at the origin; if every segment has zero
			// length they are never replaced, and the result holds origin points.
			LineUV lt = new LineUV(PointUV.ORIGIN_UV, PointUV.ORIGIN_UV);
			LineUV llt = lt;
			bool first = true;
			int end = vertices.Length - 3;
			PointUV point1 = new PointUV(vertices[0], vertices[1]);
			for (int j = 3; j <= end; j += 3) {
				PointUV point2 = new PointUV(vertices[j + 0], vertices[j + 1]);
				// double.Epsilon is the smallest positive double, so only exactly coincident
				// points are skipped.
				if (point1.distance(point2) > double.Epsilon) {
					AngleUV currAng = point1.findAngle(point2);
					AngleUV ang90 = currAng.subtract(AngleUV.HALF_PI);
					// The offset direction is the segment angle minus a quarter turn. For a
					// segment at angle 0 with distance 1, cos is 0 and sin is -1, so (0,0)-(1,0)
					// becomes (0,-1)-(1,-1).
					double deltax = distance * ang90.getCosine();
					double deltay = distance * ang90.getSine();
					PointUV startPoint = new PointUV(point1.u + deltax, point1.v + deltay);
					PointUV endPoint = new PointUV(point2.u + deltax, point2.v + deltay);
					LineUV line = new LineUV(startPoint, endPoint);
					point1 = point2;
					if (first) {
						lt = line;
						first = false;
					} else {
						PointUV intersection = line.findIntersection(llt);
						if (intersection == null) {
							intersection = line.getStart();
						}
						offsetPoly.addTail(intersection);
					}
					llt = line;
				}
			}
			if (this.isClosed()) {
				PointUV intersection = lt.findIntersection(llt);
				if (intersection == null) {
					intersection = llt.getEnd();
				}
				offsetPoly.addHead(intersection);
				offsetPoly.addTail(intersection);
			} else {
				offsetPoly.addHead(lt.getStart());
				offsetPoly.addTail(llt.getEnd());
			}
			return offsetPoly;
		}
		public virtual com.fenvovio.jgl.Sequence getOpenFigures() {
			return new Array();
		}
		/// <summary>
		/// True when any open sub-figure has a finite bounding-box diagonal of at least 1E-06; with
		/// the default empty getOpenFigures it is always false.
		/// </summary>
		public virtual bool hasNonDegenerateOpenFigures() {
			ForwardIterator questionableOpenFiguresIter = this.getOpenFigures().start();
			while (!questionableOpenFiguresIter.atEnd()) {
				FigureUV currentFigure = (FigureUV)questionableOpenFiguresIter.get();
				ExtentUV figureExtents = currentFigure.getExtents();
				double extent = figureExtents.upper.distance(figureExtents.lower);
				if (!double.IsNaN(extent) && !double.IsInfinity(extent) && extent >= 1E-06) {
					return true;
				}
				questionableOpenFiguresIter.advance();
			}
			return false;
		}
		public virtual double getParameterAtPoint(com.renvonix.geometry.PointUV candidatePoint) {
			return 0;
		}
		public virtual com.renvonix.geometry.PointUV getParametricPoint(double parameter) {
			return null;
		}
		public virtual double[] getParametricRange() {
			return null;
		}
		public virtual com.fenvovio.jgl.Sequence getPointHolders() {
			return null;
		}
		/// <summary>
		/// Returns the centroid after a lazy update; it is null, or stale, when the shoelace sum
		/// was zero.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual com.renvonix.geometry.PointUV getPolygonCentroid() {
			FigureUV thisUV = this;
			thisUV.updatePolygonProperties();
			return this.centroid;
		}
		public virtual bool hasPolyvalentPoints() {
			return false;
		}
		public virtual com.renvonix.geometry.PointUV getReferencePoint() {
			return null;
		}
		public virtual com.fenvovio.jgl.Sequence getReferencePoints() {
			return null;
		}
		/// <summary>
		/// Checks every pair of segments i &lt; j whose boxes overlap on both axes and collects
		/// their segment intersections. The box tests use strict comparisons, so ranges that only
		/// share a bound, or are identical, fail; a vertical segment's zero-width u range never
		/// passes. The two LineUV objects are reused through modifyLine instead of being allocated
		/// per pair.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getSelfIntersections() {
			Sequence retVal = new Array();
			LineUV checkPointerSegment = new LineUV(PointUV.ORIGIN_UV, PointUV.ORIGIN_UV);
			LineUV executingPointerSegment = new LineUV(PointUV.ORIGIN_UV, PointUV.ORIGIN_UV);
			float[] testData = this.getVertexData().get();
			int numDataPoints = testData.Length - 3;
			for (int i = 0; i < numDataPoints; i += 3) {
				double pointIExtentMinimumX = min(testData[i + 0], testData[i + 0 + 3]);
				double pointIExtentMaximumX = max(testData[i + 0], testData[i + 0 + 3]);
				double pointIExtentMaximumY = max(testData[i + 0 + 1], testData[i + 0 + 1 + 3]);
				double pointIExtentMinimumY = min(testData[i + 0 + 1], testData[i + 0 + 1 + 3]);
				for (int j = i + 3; j < numDataPoints; j += 3) {
					double pointJExtentMinimumX = min(testData[j + 0], testData[j + 0 + 3]);
					double pointJExtentMaximumX = max(testData[j + 0], testData[j + 0 + 3]);
					double pointJExtentMaximumY = max(testData[j + 0 + 1], testData[j + 0 + 1 + 3]);
					double pointJExtentMinimumY = min(testData[j + 0 + 1], testData[j + 0 + 1 + 3]);
					if ((pointIExtentMinimumX < pointJExtentMaximumX && pointIExtentMinimumX > pointJExtentMinimumX) || ((pointIExtentMaximumX < pointJExtentMaximumX && pointIExtentMaximumX > pointJExtentMinimumX) || ((pointJExtentMinimumX < pointIExtentMaximumX && pointJExtentMinimumX > pointIExtentMinimumX) || (pointJExtentMaximumX < pointIExtentMaximumX && pointJExtentMaximumX > pointIExtentMinimumX)))) {
						if ((pointIExtentMinimumY < pointJExtentMaximumY && pointIExtentMinimumY > pointJExtentMinimumY) || ((pointIExtentMaximumY < pointJExtentMaximumY && pointIExtentMaximumY > pointJExtentMinimumY) || ((pointJExtentMinimumY < pointIExtentMaximumY && pointJExtentMinimumY > pointIExtentMinimumY) || (pointJExtentMaximumY < pointIExtentMaximumY && pointJExtentMaximumY > pointIExtentMinimumY)))) {
							PointUV currentPointPoint = new PointUV(testData[i + 0 + 0], testData[i + 0 + 1]);
							PointUV currentPointNextPoint = new PointUV(testData[i + 0 + 3 + 0], testData[i + 0 + 3 + 1]);
							checkPointerSegment.modifyLine(currentPointPoint, currentPointNextPoint);
							PointUV otherPointPoint = new PointUV(testData[j + 0 + 0], testData[j + 0 + 1]);
							PointUV otherPointNextPoint = new PointUV(testData[j + 0 + 3 + 0], testData[j + 0 + 3 + 1]);
							executingPointerSegment.modifyLine(otherPointPoint, otherPointNextPoint);
							PointUV testIntersection = checkPointerSegment.findSegmentIntersection(executingPointerSegment);
							if (testIntersection != null) {
								retVal.add(testIntersection);
							}
						}
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// Builds the solid mesh first if needed; the size includes the trailing 0 entry.
		/// </summary>
		public virtual int getSolidFaceDataSize() {
			this.checkSolidMeshData();
			return this.solidFaceData.Length;
		}
		/// <summary>
		/// Builds a triangle fan around vertex 0: each triangle writes the count 3 followed by
		/// three corner indices, each written twice, in the order 0, i+2, i+1, and a single 0 ends
		/// the list. Every vertex gets the normal (0,0,1). A closed square of five points drops the
		/// repeated point, leaving four vertices and face data [3,0,0,2,2,1,1,3,0,0,3,3,2,2,0].
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  generateSolidMeshData() {
			this.checkMeshData();
			this.solidVertexData = this.getVertexData().get();
			int numDataPoints = this.solidVertexData.Length;
			int numVertices = numDataPoints / 3;
			// No vertices gives empty vertex and normal arrays and face data holding only the 0
			// terminator, which is also non-null, so the build is not repeated.
			if (numDataPoints == 0) {
				this.solidVertexData = new float[0];
				this.solidNormalData = new float[0];
				int[] emptyFaceData = new int[1];
				emptyFaceData[0] = 0;
				this.solidFaceData = emptyFaceData;
				return ;
			}
			// A last point exactly equal to the first in all three floats is a closing duplicate
			// and is left out of the fan, though it stays in the vertex array.
			if (this.solidVertexData[0] == this.solidVertexData[numDataPoints - 3] && this.solidVertexData[1] == this.solidVertexData[numDataPoints - 2] && this.solidVertexData[2] == this.solidVertexData[numDataPoints - 1]) {
				numVertices--;
			}
			this.solidFaceData = new int[7 * (numVertices - 2) + 1];
			int solidFaceDataIndex = 0;
			for (int i = 0; i < numVertices - 2; i++) {
				this.solidFaceData[solidFaceDataIndex++] = 3;
				// With three vertices the only triangle has i = 0, so using i here gives the same
				// indices as using 0.
				if (numVertices < 4) {
					this.solidFaceData[solidFaceDataIndex++] = i;
					this.solidFaceData[solidFaceDataIndex++] = i;
				} else {
					this.solidFaceData[solidFaceDataIndex++] = 0;
					this.solidFaceData[solidFaceDataIndex++] = 0;
				}
				this.solidFaceData[solidFaceDataIndex++] = i + 2;
				this.solidFaceData[solidFaceDataIndex++] = i + 2;
				this.solidFaceData[solidFaceDataIndex++] = i + 1;
				this.solidFaceData[solidFaceDataIndex++] = i + 1;
			}
			this.solidFaceData[7 * (numVertices - 2)] = 0;
			this.solidNormalData = new float[this.solidVertexData.Length];
			for (int i = 0; i < this.solidVertexData.Length; i++) {
				// Every third float, the normal's third component, is 1 and the others are 0.
				this.solidNormalData[i] = (i + 1) % 3 != 0 ? 0 : 1;
			}
		}
		public virtual com.renvonix.geometry.ExtentUV getExtentsFromAnalyticalData() {
			return null;
		}
		/// <summary>
		/// Each solid-mesh getter triggers checkSolidMeshData first, so callers never see a mesh
		/// that has not been built.
		/// </summary>
		public virtual com.fenvovio.jgl.adapters.FloatArray getSolidNormalData() {
			this.checkSolidMeshData();
			return new FloatArray(this.solidNormalData);
		}
		public virtual com.fenvovio.jgl.adapters.FloatArray getSolidVertexData() {
			this.checkSolidMeshData();
			return new FloatArray(this.solidVertexData);
		}
		public virtual int getSolidVertexCount() {
			this.checkSolidMeshData();
			return this.solidVertexData.Length / 3;
		}
		public virtual int getSolidNormalCount() {
			this.checkSolidMeshData();
			return this.solidNormalData.Length / 3;
		}
		public virtual com.fenvovio.jgl.adapters.IntArray getSolidFaceData() {
			this.checkSolidMeshData();
			return new IntArray(this.solidFaceData);
		}
		public virtual com.renvonix.geometry.PointUV getStart() {
			return null;
		}
		public virtual com.renvonix.geometry.AngleUV getStartAngle() {
			return null;
		}
		public virtual com.renvonix.geometry.IPointHolderUV getStartHolder() {
			return null;
		}
		public virtual double getLengthFromExtentsToCenter(com.renvonix.geometry.ExtentUV figureExtents) {
			return 0;
		}
		public virtual bool hasMidpoint() {
			return false;
		}
		/// <summary>
		/// Lazily runs the shoelace pass and returns fz, true when the signed sum was negative;
		/// throws for a figure that is not closed.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		public virtual bool isClockwise() {
			FigureUV thisUV = this;
			thisUV.updatePolygonProperties();
			return this.fz;
		}
		public virtual bool isClosed() {
			// Closed means the first and last points match in u and v within 1E-06; an empty array
			// is not closed.
			float[] vertices = this.getVertexData().get();
			bool retVal;
			if (vertices.Length > 0 && System.Math.Abs(vertices[0] - vertices[vertices.Length - 3]) <= 1E-06 && System.Math.Abs(vertices[1] - vertices[vertices.Length - 3 + 1]) <= 1E-06) {
				retVal = true;
			} else {
				retVal = false;
			}
			return retVal;
		}
		public virtual bool isDoubleSided() {
			return true;
		}
		public virtual bool isEquivalent(com.renvonix.geometry.FigureUV figure) {
			return this.Equals(figure);
		}
		public virtual bool isInsideExtents(com.renvonix.geometry.ExtentUV extents) {
			// True when both corners of this figure's box lie inside the given extents.
			return extents.includes(this.getExtents().upper) && extents.includes(this.getExtents().lower);
		}
		public virtual bool isIntersectingExtents(com.renvonix.geometry.ExtentUV extents) {
			// Counts only outline crossings with the rectangle, so a figure lying wholly inside
			// the extents without touching the border gives false.
			return !this.getIntersections(new RectangleUV(extents)).isEmpty();
		}
		public virtual bool isOpen() {
			return !this.isClosed();
		}
		public virtual bool isPolygon() {
			// More than three stored points; a closed triangle stored with its first point
			// repeated has four and counts.
			return this.getVertexCount() > 3;
		}
		public virtual bool isPointInFigure(com.renvonix.geometry.PointUV point) {
			return this.isPointInFigure(point, this.isClosed(), this.getExtents());
		}
		/// <summary>
		/// Even-odd ray test: open figures and points outside the extents give false. Otherwise a
		/// ray runs from the point through the extents' centre to (width + height) past it, and an
		/// odd number of crossings means inside. With a 10 by 4 box centred at (5,2), point (1,2)
		/// gets a ray to (19,2).
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool isPointInFigure(com.renvonix.geometry.PointUV point, bool isClosed, com.renvonix.geometry.ExtentUV extents) {
			if (!isClosed) {
				return false;
			}
			if (!extents.includes(point)) {
				return false;
			}
			VectorUV direction = extents.getCenter().subtract(point).asVector().normalize();
			PointUV endPoint = extents.getCenter().offset(direction.scale(extents.getHeight() + extents.getWidth()));
			LineUV testLine = new LineUV(point, endPoint);
			Sequence testLineIntersections = this.getIntersectionsWithLine(testLine, false);
			bool retVal;
			if (testLineIntersections.size() % 2 > 0) {
				retVal = true;
			} else {
				retVal = false;
			}
			return retVal;
		}
		public virtual bool isRightHandRule() {
			return true;
		}
		public virtual bool isBSpline() {
			return this is BSplineCurveUV;
		}
		public virtual void  modifyFigure(com.renvonix.geometry.PointUV referencePoint) {
		}
		/// <summary>
		/// Applies the function to this figure alone.
		/// </summary>
		public virtual void  processPrimitives(com.renvonix.geometry.IFigureFunctionUV function) {
			function.execute(this);
		}
		/// <summary>
		/// Stores the given arrays as they are; checkSolidMeshData will not regenerate while the
		/// face array is non-null.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  setSolidMeshData(float[] solidVertexData, float[] solidNormalData, int[] solidFaceData) {
			this.solidVertexData = solidVertexData;
			this.solidFaceData = solidFaceData;
			this.solidNormalData = solidNormalData;
		}
		/// <summary>
		/// Cuts the line to the parts inside this figure, using this figure's own closure and
		/// extents.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public com.fenvovio.jgl.Sequence clipLine(com.renvonix.geometry.LineUV lineToBeClipped) {
			return this.clipLineToMeshData(lineToBeClipped, this.isClosed(), this.getExtents());
		}
		/// <summary>
		/// Only a closed clipper yields pieces. Crossings come farthest-first from the line's
		/// start, so an inside start is appended at the back and an inside end at the front. The
		/// list is then read in consecutive pairs as inside spans.
		/// </summary>
		private com.fenvovio.jgl.Sequence clipLineToMeshData(com.renvonix.geometry.LineUV lineToBeClipped, bool isClosed, com.renvonix.geometry.ExtentUV extents) {
			Sequence lineMeshData = new Array();
			if (isClosed) {
				Sequence intersections = this.getIntersectionsWithLine(lineToBeClipped, true);
				PointUV startPoint = lineToBeClipped.getStart();
				if (intersections.isEmpty() || !startPoint.Equals((PointUV)intersections.front())) {
					if (this.isPointInFigure(startPoint, isClosed, extents)) {
						intersections.pushBack(startPoint);
					}
				}
				PointUV endPoint = lineToBeClipped.getEnd();
				if (intersections.isEmpty() || !endPoint.Equals((PointUV)intersections.back())) {
					if (this.isPointInFigure(endPoint, isClosed, extents)) {
						intersections.pushFront(endPoint);
					}
				}
				int pointCount = intersections.size();
				// With fewer than two points the midpoint decides. It must be inside, and then
				// only zero crossings keep the whole line; a single point inside yields nothing.
				if (pointCount < 2) {
					if (!this.isPointInFigure(lineToBeClipped.getMidpoint(), isClosed, extents)) {
						return lineMeshData;
					}
					if (pointCount == 0) {
						lineMeshData.add(lineToBeClipped);
					}
					return lineMeshData;
				}
				// Pairs consecutive points. Four points give (0,1) and (2,3); with three points
				// only (0,1) is used and the last point is left over.
				int maxClipIndex = pointCount - 2;
				int sortedIntersectionIndex = 0;
				while (sortedIntersectionIndex <= maxClipIndex) {
					PointUV startClipPoint = (PointUV)intersections.at(sortedIntersectionIndex++);
					PointUV endClipPoint = (PointUV)intersections.at(sortedIntersectionIndex++);
					lineMeshData.add(new LineUV(startClipPoint, endClipPoint));
				}
			}
			return lineMeshData;
		}
		/// <summary>
		/// Shoelace pass over all stored points, each term pairing a point with its predecessor and
		/// the first with the last. The unit square (0,0),(1,0),(1,1),(0,1),(0,0) sums to 2, so
		/// area is 1 and fz is false. The centroid sums are 3 and 3, each divided by 3 times 2,
		/// which gives (0.5, 0.5).
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/Exception;")]
		private void  updatePolygonProperties() {
			// Cached values are reused only while the flag is set and the mesh is still ready, so
			// a rebuilt mesh forces a recompute.
			if (this.arePolygonPropertiesReady && this.isMeshReady()) {
				return ;
			}
			this.arePolygonPropertiesReady = true;
			if (!this.isClosed()) {
				throw new java.lang.Exception("Figure is not closed!");
			}
			float[] vertices = this.getVertexData().get();
			int numVertices = this.getVertexCount();
			double second = 0;
			double first = 0;
			double third = 0;
			float[] xs = new float[numVertices];
			float[] ys = new float[numVertices];
			for (int i = 0; i < numVertices; i++) {
				xs[i] = vertices[3 * i];
				ys[i] = vertices[3 * i + 1];
			}
			int oldIndex = numVertices - 1;
			double xiOldIndex;
			for (int i = 0; i < numVertices; i++) {
				// A repeated closing point pairs with an identical point and adds a zero term, so
				// it does not change the sums.
				xiOldIndex = xs[oldIndex] * ys[i] - xs[i] * ys[oldIndex];
				first += xiOldIndex;
				second += (xs[i] + xs[oldIndex]) * xiOldIndex;
				third += (ys[i] + ys[oldIndex]) * xiOldIndex;
				oldIndex = i;
			}
			if (first < 0) {
				this.fz = true;
			} else {
				this.fz = false;
			}
			this.area = System.Math.Abs(first / 2);
			if (first != 0) {
				this.centroid = new PointUV(second / (3 * first), third / (3 * first));
			}
		}
		/// <summary>
		/// Builds the mesh only when it is not ready, using an empty mesh for degenerate figures so
		/// later array walks still have data.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  checkMeshData() {
			if (!this.isMeshReady()) {
				if (this.isDegenerate()) {
					this.buildEmptyMesh();
				} else { 
					this.generateMeshData();
				}
			}
		}
		/// <summary>
		/// Tests only solidFaceData, which resetCachedData clears, to decide whether the solid mesh
		/// must be built.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  checkSolidMeshData() {
			if (this.solidFaceData == null) {
				this.generateSolidMeshData();
			}
		}
		/// <summary>
		/// Clips each segment of this figure against clippingFigure with the closure flag and
		/// extents computed by the caller, adds every piece to result, and returns that same
		/// composite.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.geometry.CompositeFigureUV addClipResult(com.renvonix.geometry.FigureUV clippingFigure, com.renvonix.geometry.CompositeFigureUV result, bool isClippingFigureClosed, com.renvonix.geometry.ExtentUV clippingFigureExtents) {
			float[] vertices = this.getVertexData().get();
			int last = vertices.Length - 3;
			for (int i = 0; i < last; i += 3) {
				PointUV p1 = new PointUV(vertices[i + 0], vertices[i + 1]);
				PointUV p2 = new PointUV(vertices[i + 3 + 0], vertices[i + 3 + 1]);
				LineUV newLine = new LineUV(p1, p2);
				Sequence clippedLines = clippingFigure.clipLineToMeshData(newLine, isClippingFigureClosed, clippingFigureExtents);
				ForwardIterator iter = clippedLines.start();
				while (!iter.atEnd()) {
					LineUV clippedLine = (LineUV)iter.get();
					result.addFigure(clippedLine);
					iter.advance();
				}
			}
			return result;
		}
	}
}
