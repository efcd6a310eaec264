/*
 * Draws a tapped thread seen side-on as two lines offset on either side of a locator line. The
 * offset is half the minor diameter for an external thread and half the major diameter for an
 * internal one. The constructor builds the figure at once from its read-only options. clipFigure
 * trims a copy of the locator to the clipping figure's bounding rectangle, and generateFigure
 * offsets that line both ways, widening toward the locator's start by the taper. A closed figure
 * adds a cross line at the locator's end.
 */
using System;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.geometry {
	
	public class TappedFigureAxialUV : TappedFigureUV {
		
		private readonly AngleUV threadTaper;
		private readonly bool closed;
		private readonly FigureUV clippingFigure;
		
		public TappedFigureAxialUV(LineUV locator, ITappedThread tappedThread) : this(locator, tappedThread, null, AngleUV.ZERO, false)	{
		}
		
		public TappedFigureAxialUV(LineUV locator, ITappedThread tappedThread, FigureUV clippingFigure, AngleUV threadTaper, bool isClosed) : base(locator, tappedThread)	{
			this.clippingFigure = clippingFigure;
			this.threadTaper = threadTaper;
			this.closed = isClosed;
			generateFigure();
		}
		
		public override void generateFigure() {
			clearFigure();
			ITappedThread tappedThread = getTappedThread();
			LineUV locator = (LineUV) getLocator();
			// Both copies stop reverse() and clipping from altering the stored locator.
			LineUV endLine = (LineUV) locator.copy();
			locator = (LineUV) locator.copy();
			double diameter = (!tappedThread.isInternal()) ? tappedThread.getMinorDiameterInModelUnits() : tappedThread.getMajorDiameterInModelUnits();
			double offset = diameter * 0.5;
			// clipFigure returns exactly one line on every path, so this loop runs once.
			ForwardIterator lines = clipFigure(locator).start();
			while (lines.hasMoreElements()) {
				LineUV line = (LineUV) lines.nextElement();
				// After reversing, the start is the locator's end, so the untapered offset sits
				// there and the taper grows toward the locator's start. Example: length 10 and a
				// taper with tangent 0.1 push that end out a further 1 on each side.
				line.reverse();
				VectorUV lineVector = line.asVector();
				VectorUV lineNormal = lineVector.normalize().perpendicular();
				VectorUV startOffsetVector = lineNormal.scale(offset);
				PointUV startLeft = line.getStart().offset(startOffsetVector);
				double taperLength = lineVector.getLength() * threadTaper.getTangent();
				VectorUV endOffsetVector = lineNormal.scale(offset + taperLength);
				PointUV endLeft = line.getEnd().offset(endOffsetVector);
				VectorUV inverseLineNormal = lineNormal.reverse();
				VectorUV startInverseOffsetVector = inverseLineNormal.scale(offset);
				PointUV startRight = line.getStart().offset(startInverseOffsetVector);
				VectorUV endInverseOffsetVector = inverseLineNormal.scale(offset + taperLength);
				PointUV endRight = line.getEnd().offset(endInverseOffsetVector);
				LineUV left = new LineUV(startLeft, endLeft);
				LineUV right = new LineUV(startRight, endRight);
				addFigure(left);
				addFigure(right);
			}
			if (closed) {
				// The closing line is perpendicular to the locator at its end point and spans from
				// +offset to −offset, the same width as the untapered ends.
				endLine.reverse();
				VectorUV endLineNormal = endLine.asVector().normalize().perpendicular();
				VectorUV startClosingLineVector = endLineNormal.scale(offset);
				PointUV startClosingLine = endLine.getStart().offset(startClosingLineVector);
				VectorUV inverseEndLineNormal = endLineNormal.reverse();
				VectorUV inverseStartClosingLineVector = inverseEndLineNormal.scale(offset);
				PointUV inverseStartClosingLine = endLine.getStart().offset(inverseStartClosingLineVector);
				LineUV closingLine = new LineUV(startClosingLine, inverseStartClosingLine);
				addFigure(closingLine);
			}
		}
		
		public virtual FigureUV getClippingFigure() {
			return clippingFigure;
		}
		
		public virtual AngleUV getThreadTaper() {
			return threadTaper;
		}
		
		public override bool isClosed() {
			return closed;
		}
		
		/// <summary>
		/// Without a clipping figure, the line is returned unchanged. Otherwise it is clipped to
		/// the bounding rectangle of the clipping figure's extents. Each resulting line is flipped
		/// when its dot product with the input is negative, so its direction matches the input.
		/// </summary>
		private Sequence clipFigure(LineUV figureToClip) {
			Sequence lines = new com.fenvovio.jgl.Array();
			if (clippingFigure == null) {
				lines.add(figureToClip);
				return lines;
			}
			ExtentUV extents = clippingFigure.getExtents();
			FigureUV rectangle = new RectangleUV(extents);
			Sequence clippedFigure = rectangle.clipLine(figureToClip);
			if (clippedFigure != null && !clippedFigure.isEmpty()) {
				LineUV newLine = (LineUV) clippedFigure.front();
				if (newLine.asVector().dotProduct(figureToClip.asVector()) < 0.0) {
					newLine.reverse();
				}
				figureToClip = newLine;
			}
			PointUV start = figureToClip.getStart();
			PointUV end = figureToClip.getEnd();
			double lineLength = figureToClip.getLength();
			double diagonalLength = extents.getDiagonal();
			VectorUV lineVector = figureToClip.asVector().normalize();
			VectorUV diagonalVector = lineVector.scale(diagonalLength);
			PointUV diagonalEnd = diagonalVector.asPoint();
			LineUV diagonalLine = new LineUV(start, diagonalEnd);
			Sequence intersections = diagonalLine.getIntersections(figureToClip, true);
			// Fewer than two intersections keep the line as clipped so far.
			if (intersections.isEmpty() || intersections.size() == 1) {
				lines.add(figureToClip);
				return lines;
			}
			PointUV intersection = (PointUV) intersections.popBack();
			double startToIntersection = start.distance(intersection);
			PointUV lineEnd;
			// The last intersection becomes the end only if it lies closer to the start than the
			// line's length; otherwise the line keeps its own end.
			if (startToIntersection < lineLength) {
				lineEnd = intersection;
			}
			else {
				lineEnd = end;
			}
			PointUV lineStart = (PointUV) intersections.front();
			LineUV lineEndFull = new LineUV(lineStart, lineEnd);
			if (lineEndFull.asVector().dotProduct(figureToClip.asVector()) < 0.0) {
				lineEndFull.reverse();
			}
			lines.add(lineEndFull);
			return lines;
		}
	}
}
