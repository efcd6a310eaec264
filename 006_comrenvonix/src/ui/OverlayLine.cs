/*
 * Draws a straight patterned line from patternStartPoint to endPoint by walking the LengthSegment
 * list of linePattern repeatedly along the one direction between those points. A segment with a
 * non-negative length draws a dash and a negative one leaves a gap; each length is multiplied by
 * scaleFactor and SCALE_UP_FACTOR. render drives the walk, drawSegment draws one segment and
 * advances a shared position, and getNewPoint moves that position and clips it at endPoint.
 * startSegment and startPatternPercentage let drawing begin part-way into the pattern, and at the
 * end render leaves endSegment and endPatternPercentage describing where the pattern stopped.
 */
using com.ms.wfc.ui;
using com.ms.vjsharp.util;

namespace com.renvonix.ui
{
	public class OverlayLine : OverlayFigure
	{
		public const int SCALE_UP_FACTOR = 10;
		/// <summary>
		/// Tolerance for deciding that the covered length has reached the total distance.
		/// </summary>
		private static double ERROR = 1E-6;
		/// <summary>
		/// Shared by every OverlayLine and keyed by colour, so each colour gets one pen and one
		/// brush, which are then reused.
		/// </summary>
		private static com.fenvovio.jgl.HashMap penCache = new com.fenvovio.jgl.HashMap();
		private static com.fenvovio.jgl.HashMap brushCache = new com.fenvovio.jgl.HashMap();
		
		private geometry.PointUV patternStartPoint;
		private geometry.PointUV endPoint;
		
		private int startSegment;
		private int endSegment;
		/// <summary>
		/// Set by render, it counts the pattern segments visited in the current call, including the
		/// skipped ones.
		/// </summary>
		private int segmentCount;
		
		public OverlayLine(geometry.PointUV patternStartPoint, geometry.PointUV endPoint, 
			int startSegment, int thickness, Color color, double scaleFactor, 
			geometry.ILinePattern linePattern, double startPatternPercentage, int startCapType, 
			int endCapType) : base(thickness, color, scaleFactor, linePattern, startPatternPercentage, 
			startCapType, endCapType)
		{
			modifyOverlayLine(patternStartPoint, endPoint, startSegment);
		}
		
		public virtual int getEndSegment()
		{
			return endSegment;
		}
		
		public virtual int getSegmentCount()
		{
			return segmentCount;
		}
		
		public virtual int getStartSegment()
		{
			return startSegment;
		}
		
		/// <summary>
		/// The new points and start segment take effect on the next render; nothing is redrawn
		/// here.
		/// </summary>
		public virtual void modifyOverlayLine(geometry.PointUV patternStartPoint, geometry.PointUV endPoint, 
			int startSegment)
		{
			this.patternStartPoint = patternStartPoint;
			this.endPoint = endPoint;
			this.startSegment = startSegment;
		}
		
		public override void render(Graphics graphics)
		{
			OverlayLine owner = this;
			
			Pen newPen = owner.getPen(color);
			Pen oldPen = graphics.getPen();
			graphics.setPen(newPen);
			
			Brush newBrush = owner.getBrush(color);
			Brush oldBrush = graphics.getBrush();
			graphics.setBrush(newBrush);
			
			com.fenvovio.jgl.Sequence segments = linePattern.getLengthSegments();
			
			// A one-element array lets render and drawSegment share the current position, because
			// drawSegment replaces element 0 with the point it reached.
			geometry.PointUV[] referencePoint = new geometry.PointUV[]{patternStartPoint};
			double totalLength = patternStartPoint.distance(endPoint);
			bool penDown = startSegment >= 0;
			bool finished = false;
			segmentCount = 0;
			// Repeats the whole pattern until the end point is reached. segmentCount starts at
			// zero on each call and keeps increasing across passes, so segments before
			// startSegment are skipped only by that running count.
			for (double length = 0; length < totalLength; )
			{
				// Reset on each pass. drawSegment adds to the value it is given and returns the
				// sum, so this holds the distance covered in the current pass only.
				double newLength = 0;
				java.util.Enumeration lengthSegments = segments.elements();
				while (lengthSegments.hasMoreElements())
				{
					geometry.LengthSegment lengthSegment = (geometry.LengthSegment)lengthSegments.nextElement();
					penDown = lengthSegment.getLength() >= 0;
					if (segmentCount++ >= startSegment)
					{
						newLength = owner.drawSegment(lengthSegment, 
							newLength, graphics, referencePoint, penDown);
						// startPatternPercentage is cleared in both branches once a segment is
						// drawn, so only the first drawn segment is shortened.
						if (totalLength - (length + newLength) < ERROR)
						{
							// Records the pattern index of the segment that reached the end.
							// Example: with a 3-segment pattern and segmentCount 5 after the
							// increment, endSegment is 4 % 3 = 1.
							endSegment = (segmentCount - 1) % segments.size();
							-- segmentCount;
							startPatternPercentage = 0;
							finished = true;
							break;
						}
						else
							startPatternPercentage = 0;
					}
				}
				if (finished)
					break;
				// In a pass where every segment was skipped, the count is still below
				// startSegment, so the loop goes on without adding to length.
				if (newLength == 0)
					continue;
				// A pass that advanced by almost nothing would never reach totalLength, so the
				// loop stops.
				if (newLength < ERROR)
					break;
				length += newLength;
			}
			
			graphics.setPen(oldPen);
			graphics.setBrush(oldBrush);
		}
		
		public virtual void setStartSegment(int number)
		{
			startSegment = number;
		}
		
		/// <summary>
		/// Draws a round cap: a single pixel for thickness 0 or 1, otherwise a circle of diameter
		/// thickness centred on point, with 0.5 added before conversion to int.
		/// </summary>
		private void  drawCircle(Graphics graphics, geometry.PointUV point)
		{
			if (thickness <= 1)
			{
				Point p = 
					new Point(Utilities.doubleToInt(point.u + 0.5), 
					Utilities.doubleToInt(point.v + 0.5));
				graphics.drawLine(p, p);
			}
			else
			{
				double x = thickness / 2.0;
				int startX = Utilities.doubleToInt(point.u - x + 0.5);
				int startY = Utilities.doubleToInt(point.v - x + 0.5);
				graphics.drawEllipse(startX, startY, thickness, thickness);
			}
		}
		
		private void  drawDash(geometry.PointUV fromPoint, geometry.PointUV toPoint, 
			Graphics graphics)
		{
			OverlayLine owner = this;
			if (thickness <= 1)
			{
				Point startPoint = 
					new Point(Utilities.doubleToInt(fromPoint.u + 0.5), 
					Utilities.doubleToInt(fromPoint.v - 0.5));
				
				Point endPoint = 
					new Point(Utilities.doubleToInt(toPoint.u + 0.5), 
					Utilities.doubleToInt(toPoint.v - 0.5));
				
				// When both ends land on the same pixel, the end is moved by (1, 1) so that the
				// dash still shows.
				if (startPoint.Equals(endPoint))
				{
					endPoint.x = endPoint.x + 1;
					endPoint.y = endPoint.y + 1;
				}
				
				graphics.drawLine(startPoint, endPoint);
			}
			else
			{
				// Thicker dashes are filled as a four-corner polygon around the centre line.
				Point[] vertices = owner.getVertices(fromPoint, toPoint, thickness);
				graphics.drawPolygon(vertices);
			}
		}
		
		private double drawSegment(geometry.LengthSegment lengthSegment, double totalLength, 
			Graphics graphics, geometry.PointUV[] referencePoint, bool penDown)
		{
			OverlayLine owner = this;
			
			double actualLineLength = 0;
			// Every segment uses the direction from patternStartPoint to endPoint, so all dashes
			// lie on one line.
			geometry.AngleUV angle = patternStartPoint.findAngle(endPoint);
			double segmentLength = System.Math.Abs(lengthSegment.getLength() * scaleFactor);
			
			// The start cap is drawn only while the position is still exactly at
			// patternStartPoint, before any segment has moved it.
			if (referencePoint[0].Equals(patternStartPoint))
			{
				if (penDown)
				{
					switch (startCapType)
					{
						case OverlayFigure.NONE: 
							break;
						
						case OverlayFigure.ROUND: 
							owner.drawCircle(graphics, referencePoint[0]);
							break;
						case OverlayFigure.SQUARE: 
							break;
					}
				}
			}
			
			if (penDown)
			{
				if (segmentLength > 0)
				{
					// Example: a pattern length of 2 with scaleFactor 1.5 gives segmentLength 3
					// and a 30-unit dash. getNewPoint may shorten that dash or clip it at
					// endPoint.
					actualLineLength = OverlayLine.SCALE_UP_FACTOR * segmentLength;
					geometry.PointUV fromPoint = referencePoint[0];
					geometry.PointUV toPoint = owner.getNewPoint(fromPoint, actualLineLength, angle);
					owner.drawDash(fromPoint, toPoint, graphics);
					// Adds the unclipped dash length, scaled the same way as getNewPoint's first
					// step. With startPatternPercentage 0.25, the 30-unit dash adds 30 * 0.750001,
					// about 22.5.
					totalLength += actualLineLength * (1.0 - startPatternPercentage + 1E-06);
					referencePoint[0] = toPoint;
					
					// The end cap is drawn only when getNewPoint clipped the dash to endPoint.
					if (referencePoint[0].Equals(endPoint))
					{
						switch (endCapType)
						{
							
							case OverlayFigure.NONE: 
								break;
					  
							case OverlayFigure.ROUND: 
								owner.drawCircle(graphics, endPoint);
								break;
                      
							case OverlayFigure.SQUARE: 
								break;
						}
					}
				}
				else if (segmentLength == 0)
				{
					// A zero-length pattern entry draws a dash as long as the line is thick, which
					// gives a dot, and adds thickness to the covered length.
					geometry.PointUV fromPoint = referencePoint[0];
					geometry.PointUV toPoint = owner.getNewPoint(referencePoint[0], thickness, angle);
					owner.drawDash(fromPoint, toPoint, graphics);
					totalLength += thickness;
					referencePoint[0] = toPoint;
				}
			}
			else
			{
				// Pen up: the position moves by the scaled gap with nothing drawn. The distance
				// actually moved is added, and it is less when the move is clipped at endPoint.
				if (segmentLength > 0)
				{
					geometry.PointUV from = referencePoint[0];
					geometry.PointUV newPoint = owner.getNewPoint(referencePoint[0], 1, angle);
					newPoint = owner.getNewPoint(referencePoint[0], OverlayLine.SCALE_UP_FACTOR * segmentLength, angle);
					totalLength += from.distance(newPoint);
					referencePoint[0] = newPoint;
				}
			}
			return totalLength;
		}
		
		private geometry.PointUV getNewPoint(geometry.PointUV referencePoint, 
			double segmentLength, geometry.AngleUV angle)
		{
			OverlayLine owner = this;
			
			// Negative lengths are used by size only.
			double newSegmentLength = System.Math.Abs(segmentLength);
			
			// At the pattern's start only, the step is shortened to the part of the segment that
			// remains after startPatternPercentage.
			if (referencePoint.Equals(patternStartPoint))
			{
				if (segmentLength > 0)
					newSegmentLength = segmentLength * (1.0 - startPatternPercentage + 1E-06);
				else if (segmentLength < 0)
					newSegmentLength = System.Math.Abs(segmentLength) 
						* (1.0 - startPatternPercentage + 1E-06);
			}
			
			geometry.PointUV newPoint = 
				new geometry.PointUV(referencePoint.u + newSegmentLength * angle.getCosine(), 
				referencePoint.v + newSegmentLength * angle.getSine());
			
			// If the step would reach or pass endPoint, the point is clipped to endPoint and the
			// share of the segment that fitted is recorded.
			if (referencePoint.distance(newPoint) >= referencePoint.distance(endPoint))
			{
				newPoint = endPoint;
				geometry.PointUV fromPoint = referencePoint;
				owner.setEndPatternPercentage(System.Math.Abs(segmentLength), fromPoint, newPoint);
			}

            return newPoint;
		}
		
		private Brush getBrush(Color color)
		{
			Brush brush = ((Brush) brushCache.get(color));
			if (brush == null)
			{
				brush = new Brush(color);
				brushCache.add(color, brush);
			}
			return brush;
		}
		
		private Pen getPen(Color color)
		{
			Pen pen = ((Pen) penCache.get(color));
			if (pen == null)
			{
				pen = new Pen(color);
				penCache.add(color, pen);
			}
			return pen;
		}
		
		private Point[] getVertices(geometry.PointUV fromPoint, geometry.PointUV toPoint, int thickness)
		{
			double halfThickness = thickness * 0.5;
			geometry.AngleUV angle = patternStartPoint.findAngle(endPoint);
			
			// The corners are offset at right angles to the line, half the thickness on either
			// side. Example: a line at angle 0 with thickness 4 gives s1 = 2 + 0.5 and s2 = -2 +
			// 0.5, putting corners 2 to either side of each end in v. The 0.5 is added before
			// conversion to int.
			geometry.AngleUV newAngle = angle.add(geometry.AngleUV.HALF_PI);
			geometry.AngleUV piAngle = newAngle.add(geometry.AngleUV.PI);
			
			double s1 = newAngle.getSine() * halfThickness + 0.5;
			double c1 = newAngle.getCosine() * halfThickness + 0.5;
			
			double s2 = piAngle.getSine() * halfThickness + 0.5;
			double c2 = piAngle.getCosine() * halfThickness + 0.5;
			
			Point[] vertices = new Point[]{
				new Point(Utilities.doubleToInt(fromPoint.u + c1), 
					Utilities.doubleToInt(fromPoint.v + s1)),
				new Point(Utilities.doubleToInt(toPoint.u + c1), 
					Utilities.doubleToInt(toPoint.v + s1)),
				new Point(Utilities.doubleToInt(toPoint.u + c2), 
					Utilities.doubleToInt(toPoint.v + s2)),
				new Point(Utilities.doubleToInt(fromPoint.u + c2), 
					Utilities.doubleToInt(fromPoint.v + s2))};
			
			return vertices;
		}
		
		private void  setEndPatternPercentage(double segmentLength, geometry.PointUV fromPoint, 
			geometry.PointUV toPoint)
		{
			// Stores the fraction of the segment that fitted before endPoint; for example, 12
			// units left for a 30-unit segment gives 0.4. An exact fit stores 0 and counts the
			// segment as complete, so the next pattern entry starts whole.
			double totalLength = fromPoint.distance(toPoint);
			if (totalLength == segmentLength)
			{
				base.setEndPatternPercentage(0);
				segmentCount++;
			}
			else
				base.setEndPatternPercentage(totalLength / segmentLength);
		}
	}
}
