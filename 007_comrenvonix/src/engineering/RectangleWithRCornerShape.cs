/*
 * Describes a rectangle whose four corners are rounded by one radius, centred on the shape origin
 * with its length along u and its width along v before it is turned by the shape angle. getFigure
 * finds eight tangent points and rotates them. It then joins the two points on each side with a
 * straight edge and closes each corner with a circular arc whose centre lies one radius in from an
 * edge end. The dimensions come from the constructor, the setters or an indexed parameter map.
 */
using com.renvonix.parametrics;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	public class RectangleWithRCornerShape
		: Standard2DShape
	{
		private double
			m_Length,
			m_Width,
			m_Radius;
		
		public RectangleWithRCornerShape(PointUV origin, AngleUV angle, int offsetType, double length, double width, double radius)
			: base(origin, angle, offsetType)
		{
			m_Length = length;
			m_Width = width;
			m_Radius = radius;
		}
		
		public virtual double getLength()
		{
			return m_Length;
		}
		
		public virtual double getWidth()
		{
			return m_Width;
		}
		
		public virtual double getRadius()
		{
			return m_Radius;
		}
		
		public override double getShapeLength()
		{
			return m_Length;
		}
		
		public override double getShapeWidth()
		{
			return m_Width;
		}
		
		public override bool isValid()
		{
			// The radius may be at most half of the shorter side, so that no straight edge gets a
			// negative length: with length 4 and width 10, a radius of 2 passes and 2.5 fails. At
			// exactly half, two opposite edges shrink to zero length.
			return (m_Length > 0 &&
			        m_Width > 0 && 
			        m_Radius > 0 &&
			        ((m_Length <= m_Width && m_Radius <= 0.5 * m_Length) ||
			         (m_Length > m_Width && m_Radius <= 0.5 * m_Width)));
		}
		
		public virtual void setLength(double length)
		{
			m_Length = length;
		}
		
		public virtual void setWidth(double width)
		{
			m_Width = width;
		}
		
		public virtual void setRadius(double radius)
		{
			m_Radius = radius;
		}
		
		public override FigureUV getFigure()
		{
			CompositeFigureUV retVal = new CompositeFigureUV();
			
			// Figure out the 8 corner points:
			PointUV figureOrigin = getShapeOrigin();
			// The points run counterclockwise from the top of the left edge, two on each side,
			// each one radius short of a corner: with origin (0,0), length 10, width 6 and radius
			// 2 they are (-5,1), (-5,-1), (-3,-3), (3,-3), (5,-1), (5,1), (3,3) and (-3,3).
			PointUV[] points = {
			                           new PointUV(figureOrigin.u - m_Length / 2.0, figureOrigin.v + (m_Width / 2.0 - m_Radius)),
			                           new PointUV(figureOrigin.u - m_Length / 2.0, figureOrigin.v - (m_Width / 2.0 - m_Radius)),
			                           new PointUV(figureOrigin.u - (m_Length / 2.0 - m_Radius), figureOrigin.v - m_Width / 2.0),
			                           new PointUV(figureOrigin.u + (m_Length / 2.0 - m_Radius), figureOrigin.v - m_Width / 2.0),
			                           new PointUV(figureOrigin.u + m_Length / 2.0, figureOrigin.v - (m_Width / 2.0 - m_Radius)),
			                           new PointUV(figureOrigin.u + m_Length / 2.0, figureOrigin.v + (m_Width / 2.0 - m_Radius)),
			                           new PointUV(figureOrigin.u + (m_Length / 2.0 - m_Radius), figureOrigin.v + m_Width / 2.0),
			                           new PointUV(figureOrigin.u - (m_Length / 2.0 - m_Radius), figureOrigin.v + m_Width / 2.0)
			                           };
			
			// Rotate the figure:
			TransformUV rotationTransform = TransformUV.newRotationAboutPoint(getAngle(), figureOrigin);
			// Rotating before the arc centres are found means the offsets below are built from
			// rotated points and need no rotation of their own.
			points = rotationTransform.transform(points);
			
			// Create the lines:
			LineUV line1 = new LineUV(points[0], points[1]);
			LineUV line2 = new LineUV(points[2], points[3]);
			LineUV line3 = new LineUV(points[4], points[5]);
			LineUV line4 = new LineUV(points[6], points[7]);
			
			// Determine the arc centers:
			PointUV mid1 = new PointUV(line1.getMidpoint());
			PointUV mid2 = new PointUV(line2.getMidpoint());
			PointUV mid3 = new PointUV(line3.getMidpoint());
			PointUV mid4 = new PointUV(line4.getMidpoint());
			
			// Each vector runs from an edge's midpoint to the origin, which is perpendicular to
			// that edge; after it is normalised and scaled it is one radius long, so in the
			// example above the left edge gives (2,0).
			VectorUV offset1 = new VectorUV(mid1, figureOrigin);
			VectorUV offset2 = new VectorUV(mid2, figureOrigin);
			VectorUV offset3 = new VectorUV(mid3, figureOrigin);
			VectorUV offset4 = new VectorUV(mid4, figureOrigin);
			offset1 = offset1.normalize();
			offset2 = offset2.normalize();
			offset3 = offset3.normalize();
			offset4 = offset4.normalize();
			offset1 = offset1.scale(m_Radius);
			offset2 = offset2.scale(m_Radius);
			offset3 = offset3.scale(m_Radius);
			offset4 = offset4.scale(m_Radius);
			
			// Moving an edge's first point by its vector lands on the centre of that corner's arc,
			// so (-5,1) moved by (2,0) gives (-3,1).
			PointUV arc1Center = new PointUV(points[0].offset(offset1));
			PointUV arc2Center = new PointUV(points[2].offset(offset2));
			PointUV arc3Center = new PointUV(points[4].offset(offset3));
			PointUV arc4Center = new PointUV(points[6].offset(offset4));
			
			// Create the arcs:
			CircularArcUV arc1 = new CircularArcUV(arc1Center, points[7], points[0], true);
			CircularArcUV arc2 = new CircularArcUV(arc2Center, points[1], points[2], true);
			CircularArcUV arc3 = new CircularArcUV(arc3Center, points[3], points[4], true);
			CircularArcUV arc4 = new CircularArcUV(arc4Center, points[5], points[6], true);
			
			retVal.addFigure(line1);
			retVal.addFigure(line2);
			retVal.addFigure(line3);
			retVal.addFigure(line4);
			retVal.addFigure(arc1);
			retVal.addFigure(arc2);
			retVal.addFigure(arc3);
			retVal.addFigure(arc4);
			
			return retVal;
		}
		
		public override void setIndexedParameters(HashMap indexedParameters)
		{
			base.setIndexedParameters(indexedParameters);
			
			// Absent keys keep the current values, so a map may change any subset of length, width
			// and radius.
			IDoubleParameter lengthParam = (IDoubleParameter) indexedParameters.get(RECTANGLE_RCORNER_SHAPE_LENGTH_KEY);
			if(lengthParam != null)
			{
				m_Length = lengthParam.getDoubleValue();
			}
			IDoubleParameter widthParam = (IDoubleParameter) indexedParameters.get(RECTANGLE_RCORNER_SHAPE_WIDTH_KEY);
			if(widthParam != null)
			{
				m_Width = widthParam.getDoubleValue();
			}
			IDoubleParameter radiusParam = (IDoubleParameter) indexedParameters.get(RECTANGLE_RCORNER_SHAPE_RADIUS_KEY);
			if(radiusParam != null)
			{
				m_Radius = radiusParam.getDoubleValue();
			}
		}
	}
}
