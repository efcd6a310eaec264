/*
 * Fills a composite UV figure with the line hatch described by a HatchPattern, drawing onto a WFC
 * Graphics. drawHatchPattern picks the coordinate system and pen, then hands each sub-figure to
 * drawSubFigureHatchPattern. For each hatch segment, that method rotates a copy of the figure so
 * the hatch lines run along the u axis and uses its v extents to choose a range of line indices.
 * Each indexed line is built by findLineFromPattern and intersected with the figure. The line is
 * then drawn between pairs of sorted intersections, either solid or through the dash pattern.
 * coordinateSystemScale and segmentLinePattern are fields set during drawing, so helpers only give
 * correct output when called from drawHatchPattern.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.ui.directX;
using com.ms.wfc.ui;
using com.ms.vjsharp.util;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using java.util;

using Color = com.ms.wfc.ui.Color;
using Graphics = com.ms.wfc.ui.Graphics;

namespace com.renvonix.ui
{
	public class HatchPainter
	{
		/// <summary>
		/// Half-length of the hatch line built by findLineFromPattern when the figure field is
		/// null.
		/// </summary>
		const double LENGTH = 100000000;
		/// <summary>
		/// Status codes returned by validateNumberOfIntersection; only TOO_MANY_INTERSECTIONS
		/// changes what the drawing methods do.
		/// </summary>
		const int NORMAL   = 0;
		const int ODD_NUMBER_OF_INTERSECTION   = 1;
		const int TOO_MANY_INTERSECTIONS   = 2;

		private Color color;
		private int thickness = 1;
		/// <summary>
		/// Holds the constructor argument already multiplied by 25.4, and every pattern distance
		/// (deltas, start point, dash lengths) is scaled by it.
		/// </summary>
		private double scaleFactor = 1;
		/// <summary>
		/// Line pattern of the hatch segment being drawn, assigned in drawSubFigureHatchPattern
		/// before the dashed drawing methods read it.
		/// </summary>
		private LinePattern segmentLinePattern;
		private com.renvonix.geometry.HatchPattern hatchPattern;
		/// <summary>
		/// Pen width in device units, derived from thickness in drawHatchPattern and also passed to
		/// OverlayLine for dashes.
		/// </summary>
		private int penThickness;
		private CompositeFigureUV figure;
		private com.renvonix.geometry.AngleUV addedAngle;
		private double startOffset;
		/// <summary>
		/// Multiplier from UV units to integer device coordinates, set to 10 or 100 by
		/// drawHatchPattern and used by pointUVtoPoint and drawDash.
		/// </summary>
		private double coordinateSystemScale = 1;

		public HatchPainter(com.renvonix.geometry.HatchPattern hatchPattern, CompositeFigureUV figure, 
							Color color, double scaleFactor, int thickness, com.renvonix.geometry.AngleUV addedAngle,
							double startOffset)
		{
			this.hatchPattern = hatchPattern;
			this.figure = figure;
			this.color = color;
			// The stored factor already includes 25.4, e.g. an argument of 2 is kept as 50.8.
			this.scaleFactor = scaleFactor*25.4;
			this.thickness = thickness;
			this.addedAngle = addedAngle;
			this.startOffset = startOffset;
		}

		virtual public void drawHatchPattern(Graphics graphics)
		{
			if ( hatchPattern == null) return;
			// Win32Windows platforms use the TEXT coordinate system with a scale of 10, and other
			// platforms use HIMETRIC with a scale of 100; every UV to device conversion afterwards
			// depends on this choice.
			if (System.Environment.OSVersion.Platform == System.PlatformID.Win32Windows) {
				this.coordinateSystemScale = 10;
				graphics.setCoordinateSystem(CoordinateSystem.TEXT);
			} else {
				this.coordinateSystemScale = 100;
				graphics.setCoordinateSystem(CoordinateSystem.HIMETRIC);
			}
			Pen pen = graphics.getPen();
			// The width is relative to a scale of 10, e.g. thickness 2 gives 2 under TEXT and 20
			// under HIMETRIC.
			penThickness = Utilities.doubleToInt(thickness * coordinateSystemScale/10.0);
			com.ms.wfc.ui.Pen newPen = new com.ms.wfc.ui.Pen(color, com.ms.wfc.ui.PenStyle.SOLID, penThickness);
			graphics.setPen(newPen);
			Sequence subFigures = figure.getFigures();
			// When the first child is composite, each composite child is hatched on its own and
			// non-composite children are skipped; otherwise the whole figure is hatched as one.
			if ( !subFigures.isEmpty() && subFigures.at(0) is CompositeFigureUV) {
				Enumeration figures = subFigures.elements();
				while ( figures.hasMoreElements() ) {
					Object each = figures.nextElement();
					if (each is CompositeFigureUV) 
						drawSubFigureHatchPattern ((CompositeFigureUV)each, graphics);
				}
			} else {
				drawSubFigureHatchPattern(figure, graphics);
			}
			// The caller's pen is restored before the pen created here is disposed.
			graphics.setPen(pen);
			newPen.dispose();
		}

		/// <summary>
		/// Vertex data holds triples whose first two values are used as u and v. Face data holds
		/// groups: a count followed by that many vertex indices, and a zero count ends the walk.
		/// The listed points are returned in order as device points.
		/// </summary>
		private com.ms.wfc.ui.Point[] getPolygonPoints(FigureUV figure)
		{
			int[] faceData = figure.getFaceData().@get();
			float[] vertexData = figure.getVertexData().@get();
			Point[] vertexPoints = new Point[vertexData.Length/3];
			for ( int i = 0 ; i < vertexData.Length ; i+=3 ) {
				vertexPoints[i/3] = pointUVtoPoint(new PointUV(vertexData[i], vertexData[i+1]));
			}
			SList allSegmentsPointSet = new SList();
			Point previousPoint = null;;
			// Face data of length 2 or less yields an empty point array.
			if ( faceData.Length > 2 ) {
				int i = 0; //not including the root.
				while (faceData[i] != 0) {
					int numberOfPointsInFaceDataSegment = faceData[i];
					int faceDataIndex = i + 1;
					for ( int j = 0; j < numberOfPointsInFaceDataSegment; j++ ) {
						Point currentPoint = vertexPoints[faceData[faceDataIndex++]];
						if ( (previousPoint == null) || (previousPoint.x != currentPoint.x) || (previousPoint.y != currentPoint.y) ) {
							((Container)allSegmentsPointSet).add(currentPoint);
						}
					}
					// Skips the count entry plus its indices to reach the next group's count, e.g.
					// a count of 4 at index 0 moves i to 5.
					i += numberOfPointsInFaceDataSegment + 1;
				}
			}
			Point[] points = new Point[((Container)allSegmentsPointSet).size()];
			int count = 0; 
			for (ForwardIterator iterator = ((Container)allSegmentsPointSet).start(); iterator.hasMoreElements();) {
				points[count++] = (Point)iterator.nextElement();
			}
			return points;
		}

		private Region createPolygonRegion(FigureUV figure)
		{
			Point[] points = getPolygonPoints(figure);
			Region polygon = Region.createPolygonal(points);
 			return polygon;
		}

		private void drawSolidLines(HatchSegment hatchSegment, Graphics graphics, CompositeFigureUV currentSubFigure,
									TransformUV transform, int hatchSegmentIndexStart, int hatchSegmentIndexEnd)
		{
			// The end index is exclusive, matching the range built in drawSubFigureHatchPattern.
			for ( int i = hatchSegmentIndexStart; i < hatchSegmentIndexEnd; i++) 
				drawSolidHatchSegment(i, hatchSegment, graphics, currentSubFigure, transform);
		}

		private void drawDash(PointUV patternStartPoint, PointUV start, PointUV end, Graphics graphics)
		{
			// The pattern is positioned in UV units with scaleFactor, while OverlayLine receives
			// device points, so its scale factor also carries the coordinate-system scale.
			double localScaleFactor = scaleFactor * coordinateSystemScale;
			// The distance from the pattern origin to the dash start selects which pattern
			// segment, and how far into it, the rendered line begins with.
			double currentLength = patternStartPoint.distance(start);
			int startSegment = segmentLinePattern.getEndSegment(currentLength, scaleFactor);
			double startSegmentPercentage = segmentLinePattern.getEndSegmentPercentage(currentLength, scaleFactor);
			Point startPoint_CoordinateSystemScaled = pointUVtoPoint(start);
			PointUV transformedStartPoint = new PointUV(startPoint_CoordinateSystemScaled.x, startPoint_CoordinateSystemScaled.y);
			Point endPoint_CoordinateSystemScaled = pointUVtoPoint(end);
			PointUV transformedEndPoint = new PointUV(endPoint_CoordinateSystemScaled.x, endPoint_CoordinateSystemScaled.y);
			OverlayLine line = new OverlayLine(transformedStartPoint, transformedEndPoint, startSegment,
													 penThickness, color, localScaleFactor/10, segmentLinePattern,
													 startSegmentPercentage, 1, 1);
			line.render(graphics);
		}

		private void drawDashedLines(HatchSegment hatchSegment, Graphics graphics, CompositeFigureUV figure,
									TransformUV transform, int hatchSegmentIndexStart, int hatchSegmentIndexEnd)
		{
			Sequence seq = hatchSegment.getLinePattern().getLengthSegments();
			double currentLength = 0;
			// Each pattern entry with a non-negative scaled length causes all lines in the range
			// to be drawn again; negative entries only add to currentLength.
			for(Enumeration en = seq.elements(); en.hasMoreElements() ; ) {
				LengthSegment ls = (LengthSegment ) en.nextElement();
				double len = scaleFactor * ls.getLength();
				if ( len >= 0 ) {
					for ( int i = hatchSegmentIndexStart ; i < hatchSegmentIndexEnd ; i++) 
						drawDashedHatchSegment(i, hatchSegment, graphics, len, figure, transform);
					currentLength += len;
				}
				else
					currentLength += System.Math.Abs(len);
			}
		}

		/// <summary>
		/// Counts leaf figures recursively, so nested composites contribute their children and not
		/// themselves; the result bounds how many intersections are used.
		/// </summary>
		private int getFigureCount(CompositeFigureUV compositeFigure)
		{
			int count = 0;
			Sequence children = compositeFigure.getFigures();
			for (ForwardIterator iterator = children.start();
				 iterator.hasMoreElements();
				 ) {
				FigureUV figuree = (FigureUV)iterator.nextElement();
				if (figuree is CompositeFigureUV) {
					count += getFigureCount((CompositeFigureUV)figuree);
					continue;
				} 
				count++;
			}
			return count;
		}

		private void drawDashedHatchSegment(int iterator, HatchSegment hatchSegment, Graphics graphics, 
											double segmentLength, CompositeFigureUV currentSubFigure, 
											TransformUV transform)
		{
			Sequence intersectionPoints = getIntersectionPoints(iterator, hatchSegment, currentSubFigure, transform);
			int numberOfIntersection = intersectionPoints.size();
			int numberOfFigure = getFigureCount(currentSubFigure);
			// Only the too-many case is acted on. With an odd count the pairing loop stops early,
			// e.g. 3 intersections draw only the pair 0 to 1.
			int status = validateNumberOfIntersection(numberOfIntersection, numberOfFigure);
			if (status == TOO_MANY_INTERSECTIONS)
				numberOfIntersection = numberOfFigure * 2;
			// Intersections are found in the rotated frame, so the inverse transform brings them
			// back to the figure's own coordinates.
			TransformUV unScale = transform.invert();
			com.renvonix.geometry.AngleUV realAngle = hatchSegment.getAngle().add(addedAngle);
			VectorUV realVector = new VectorUV (realAngle.getCosine(), realAngle.getSine());
			// Recomputes the same rotated origin point of this line that findLineFromPattern uses,
			// so dash phase is measured from where the hatch line is anchored.
			TransformUV rotater = TransformUV.newRotationAboutPoint(realAngle, getOrigStartPoint(hatchSegment));
			PointUV iteratedPoint = rotater.transform(getIteratedSourcePoint(iterator, hatchSegment));
			for (int i = 0 ; i < numberOfIntersection -1 ; i+=2) {
				PointUV patternStartPoint = iteratedPoint;
				PointUV intersectionPoint1 = unScale.transform((PointUV)intersectionPoints.at(i));
				PointUV intersectionPoint2 = unScale.transform((PointUV)intersectionPoints.at(i+1));
				VectorUV cussVector = new VectorUV (intersectionPoint2.u - intersectionPoint1.u, intersectionPoint2.v - intersectionPoint1.v);
				PointUV newStartPoint = intersectionPoint1;
				PointUV newEndPoint =  intersectionPoint2;
				// Each span is oriented along the hatch direction so dashes always run the same
				// way regardless of the order in which intersections were sorted.
				if ( cussVector.dotProduct(realVector) < 0) {
					newStartPoint = intersectionPoint2;
					newEndPoint = intersectionPoint1;
				}
				VectorUV toStartPoint = new VectorUV(patternStartPoint.u - newStartPoint.u, patternStartPoint.v - newStartPoint.v);
				VectorUV toEndPoint = new VectorUV(newEndPoint.u - newStartPoint.u, newEndPoint.v - newStartPoint.v);
				// A negative dot product means the pattern origin lies behind the span start, so
				// the pattern can be measured forward from it directly.
				if ( toStartPoint.dotProduct(toEndPoint) < 0) {
					drawDash(patternStartPoint, newStartPoint, newEndPoint, graphics);
				} else {
					// Otherwise the origin is moved back by whole pattern lengths until it lies
					// behind the start. For example, with offset 5 and distance 12, the iterator
					// is 2 + 1 = 3 and the origin moves back 15, ending 3 units before the start.
					double offset = segmentLinePattern.getPatternLength() * scaleFactor;
					int patternIterator = Utilities.doubleToInt(toStartPoint.getLength()/offset) + 1;
					VectorUV normal = toEndPoint.normalize();
					PointUV patternStartPoint1 = new PointUV(patternStartPoint.u - normal.u * patternIterator *offset, patternStartPoint.v 
																					- normal.v * patternIterator *offset);
					drawDash(patternStartPoint1, newStartPoint, newEndPoint, graphics);
				}					
			}
		}

		private void drawSolidHatchSegment(int iterator, HatchSegment hatchSegment, Graphics graphics, 
											CompositeFigureUV figure, TransformUV transform)
		{
			Sequence intersectionPoints = getIntersectionPoints(iterator, hatchSegment, figure, transform);
			int numberOfIntersection = intersectionPoints.size();
			int numberOfFigure = getFigureCount(figure);
			int status = validateNumberOfIntersection(numberOfIntersection, numberOfFigure);
			// For example, 2 leaf figures with 6 intersections keep only the first 4, giving spans
			// 0 to 1 and 2 to 3.
			if (status == TOO_MANY_INTERSECTIONS)
				numberOfIntersection = numberOfFigure * 2;
			TransformUV unScale = transform.invert();
			// Sorted intersections are paired as entry and exit points, so each pair is one span
			// inside the figure.
			for (int i = 0 ; i < numberOfIntersection -1 ; i+=2) {
				Point point1 = pointUVtoPoint(unScale.transform((PointUV)intersectionPoints.at(i)));
				Point point2 = pointUVtoPoint(unScale.transform((PointUV)intersectionPoints.at(i+1)));
				graphics.drawLine(point1, point2);
			}
		}

		private void drawSubFigureHatchPattern(CompositeFigureUV subCompositeFigure, Graphics graphics)
		{
			for ( ForwardIterator iterator = hatchPattern.getHatchSegments().start() ; iterator.hasMoreElements() ; ) {
				HatchSegment hatchSegment = (HatchSegment)iterator.nextElement();
				// Each hatch segment rotates its own copy, so the caller's figure and other
				// segments are not affected.
				CompositeFigureUV copyOfSubFigure = (CompositeFigureUV)subCompositeFigure.copy();
				double adjustedDeltaY = (double)(hatchSegment.getDeltaY() * scaleFactor);
				// A zero vertical spacing cannot produce a series of lines, so that case fills the
				// figure instead.
				if (adjustedDeltaY != 0) {
					// Rotating by the reverse of the total angle turns the hatch lines parallel to
					// the u axis, so the line indices can be bounded by v extents alone.
					TransformUV transform = TransformUV.newRotation(hatchSegment.getAngle().add(addedAngle).reverse());
					copyOfSubFigure.applyTransform(transform);
					ExtentUV rotatedExtents = copyOfSubFigure.getExtents();
					PointUV revVec = transform.transform(hatchSegment.getStartPoint());//This is my new starting point Rotated
					// Line indices come from the v extents relative to the start point. For
					// example, with lower v -50, upper v 50, start v 0 and spacing 10, the results
					// are -5 and 5, widened to -6 and 6. With spacing -10 they come out as 5 and
					// -5 and are swapped to the same -6 and 6.
					int lowerPatternIterator = Utilities.doubleToInt((rotatedExtents.lower.v - revVec.v * scaleFactor) / adjustedDeltaY);
					int upperPatternIterator = Utilities.doubleToInt((rotatedExtents.upper.v - revVec.v * scaleFactor) / adjustedDeltaY);
					if (adjustedDeltaY > 0 ) {
						lowerPatternIterator--;
						upperPatternIterator++;
					} else {
						int swapIterator = lowerPatternIterator;
						lowerPatternIterator = upperPatternIterator - 1;
						upperPatternIterator = swapIterator + 1;
					}
					segmentLinePattern = hatchSegment.getLinePattern();
					if (hatchSegment.hasDashedLines())
						drawDashedLines(hatchSegment, graphics, copyOfSubFigure, transform, lowerPatternIterator, upperPatternIterator);
					else
						drawSolidLines(hatchSegment, graphics, copyOfSubFigure, transform, lowerPatternIterator, upperPatternIterator);

				} else {
					Color penColor = graphics.getPen().getColor();
					// The fill uses the current pen color, which is the hatch color set by
					// drawHatchPattern.
					if (AngleUV.ZERO.Equals(hatchSegment.getAngle()) == false && Color.WHITE.Equals(penColor) == false) {//Square
						Brush foreGroundBrush = new com.ms.wfc.ui.Brush(penColor);
						Brush orginalBrush = graphics.getBrush();
						graphics.setBrush(foreGroundBrush);
						graphics.drawPolygon(getPolygonPoints(copyOfSubFigure));
						graphics.setBrush(orginalBrush);
						foreGroundBrush.dispose();
					}
				}
			}
		}

		/// <summary>
		/// Returns a line through the indexed pattern point along the total angle, extending
		/// equally backward and forward. The line is in the figure's unrotated frame, and
		/// getIntersectionPoints applies the rotation afterwards.
		/// </summary>
		private LineUV findLineFromPattern(int iterator, HatchSegment hatchSegment)
		{
			PointUV patternStartPoint = getIteratedSourcePoint(iterator, hatchSegment);
			com.renvonix.geometry.AngleUV realAngle = hatchSegment.getAngle().add(addedAngle);
			TransformUV rotater = TransformUV.newRotationAboutPoint(realAngle, getOrigStartPoint(hatchSegment));
			PointUV iteratedPoint = rotater.transform(patternStartPoint);
			PointUV startPoint = null;
			PointUV endPoint = null;
			if (figure != null) {
				// The half-length is ten times the centroid distance plus the extent diagonal, so
				// the line reaches past the figure from either end.
				double length = (figure.getCentroid().distance(iteratedPoint) 
					+ figure.getExtents().getDiagonal() )* 10;
				double x = iteratedPoint.u + length * realAngle.add(AngleUV.PI).getCosine();
				double y = iteratedPoint.v + length * realAngle.add(AngleUV.PI).getSine();
				startPoint = new PointUV(x, y);
				x = iteratedPoint.u + length * realAngle.getCosine();
				y = iteratedPoint.v + length * realAngle.getSine();
				endPoint = new PointUV(x, y);
			} else {
				double x = iteratedPoint.u + LENGTH * realAngle.add(AngleUV.PI).getCosine();
				double y = iteratedPoint.v + LENGTH * realAngle.add(AngleUV.PI).getSine();
				startPoint = new PointUV(x, y);
				x = iteratedPoint.u + LENGTH * realAngle.getCosine();
				y = iteratedPoint.v + LENGTH * realAngle.getSine();
				endPoint = new PointUV(x, y);
			}
			return new LineUV(startPoint, endPoint);
		}

		private Sequence getIntersectionPoints(int iterator, HatchSegment hatchSegment, 
											   CompositeFigureUV figure, TransformUV transform)
		{
			LineUV hatchLine = findLineFromPattern(iterator, hatchSegment);		
			hatchLine.applyTransform(transform);			
			// The sort by distance from the line's start puts entry and exit points in order along
			// the line, which the pairing loops rely on.
			Sequence intersectionPoint = figure.getHatchLineIntersections(hatchLine, 0.000001);
			Sorting.sort(intersectionPoint, new FigureUV.DistanceSortPredicate(hatchLine.getStart()));
			return intersectionPoint;
		}

		/// <summary>
		/// Steps the origin by the scaled pattern deltas. For example, index 2 with deltaY 0.5 and
		/// a stored factor of 25.4 moves v by 25.4.
		/// </summary>
		private PointUV getIteratedSourcePoint(int iterator, HatchSegment hatchSegment)
		{
			PointUV origStartPoint = getOrigStartPoint(hatchSegment);
			double x = origStartPoint.u + iterator * scaleFactor * hatchSegment.getDeltaX();
			double y = origStartPoint.v + iterator * scaleFactor * hatchSegment.getDeltaY(); 
			return new PointUV(x, y);
		}

		/// <summary>
		/// Rotates the pattern start about the UV origin by the added angle, then scales it into
		/// the same units as the deltas.
		/// </summary>
		private PointUV getOrigStartPoint(HatchSegment hatchSegment)
		{
			PointUV patternStartPoint = hatchSegment.getStartPoint();
			PointUV rotatedStart = TransformUV.newRotation(addedAngle).transform(patternStartPoint);
			return rotatedStart.scale(scaleFactor);
		}

		private PointUV[] getTransformedIntersectionPoints(Sequence intersectionPoints, TransformUV transform)
		{
			PointUV[] transformedPoints = new PointUV[intersectionPoints.size()];
			int count = 0; 
			for (ForwardIterator iterator = intersectionPoints.start(); iterator.hasMoreElements() 
				 && count < transformedPoints.Length;) {
				transformedPoints[count++] = transform.transform((PointUV)iterator.nextElement());
			}
			return transformedPoints;	
		}

		/// <summary>
		/// Scales and converts both coordinates to ints, e.g. u 1.5 under scale 100 gives x 150.
		/// </summary>
		private Point pointUVtoPoint(PointUV @in)
		{
			Point returns = new Point(Utilities.doubleToInt(@in.u * coordinateSystemScale) , 
									Utilities.doubleToInt(@in.v * coordinateSystemScale));
			return returns;
		}

		/// <summary>
		/// Shifts the origin point to zero, rotates, then shifts back, giving a rotation of
		/// sourcePoint about originPoint.
		/// </summary>
		private PointUV translateAndRotate(PointUV originPoint, com.renvonix.geometry.AngleUV rotatedAngle, PointUV sourcePoint)
		{
			TransformUV origin =	TransformUV.newTranslation(-originPoint.u, -originPoint.v);
			TransformUV rotater = TransformUV.newRotation(rotatedAngle);
			PointUV transformedPoint = origin.multiply(rotater).transform(sourcePoint);
			TransformUV originInverter =	TransformUV.newTranslation(originPoint.u, originPoint.v);
			return originInverter.transform(transformedPoint);
		}		

		private int validateNumberOfIntersection(int numberOfIntersection, int numberOfFigure) 
		{
			int status = NORMAL;
			// The odd-count test comes first, so an odd count above the limit is reported as odd
			// rather than too many.
			if ((numberOfIntersection % 2) != 0)
				status = ODD_NUMBER_OF_INTERSECTION ;
			else if (numberOfIntersection > 2*numberOfFigure)
				status = TOO_MANY_INTERSECTIONS;
			return status;
		}
	}
}
