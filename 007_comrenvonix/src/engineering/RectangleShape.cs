/*
 * Describes a rectangle by its length along u and its width along v, centred on the shape origin
 * and turned by the shape angle. Its size comes from the constructor, the setters or an indexed
 * parameter map, and getFigure turns the current values into a closed outline of four lines.
 */
using com.renvonix.parametrics;
using com.renvonix.geometry;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	public class RectangleShape
		: Standard2DShape
	{
		private double
			m_Length,
			m_Width;
		
		public RectangleShape(PointUV origin, AngleUV angle, int offsetType, double length, double width)
			: base(origin, angle, offsetType)
		{
			m_Length = length;
			m_Width = width;
		}
		
		public virtual double getLength()
		{
			return m_Length;
		}
		
		public virtual double getWidth()
		{
			return m_Width;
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
			// Both sides must be strictly positive, so a zero or negative value from any setter or
			// parameter map makes the shape invalid.
			return (m_Length > 0 &&  m_Width > 0);
		}
		
		public virtual void setLength(double length)
		{
			m_Length = length;
		}
		
		public virtual void setWidth(double width)
		{
			m_Width = width;
		}
		
		public override FigureUV getFigure()
		{
			CompositeFigureUV retVal = new CompositeFigureUV();
			
			PointUV figureOrigin = getShapeOrigin();
			AngleUV angle = getAngle();
			// The corners start axis-aligned around the origin, going counterclockwise from the
			// top left: with origin (0,0), length 4 and width 2 they are (-2,1), (-2,-1), (2,-1)
			// and (2,1).
			PointUV[] points = {
			                           new PointUV(figureOrigin.u - m_Length * 0.5, figureOrigin.v + m_Width * 0.5),
			                           new PointUV(figureOrigin.u - m_Length * 0.5, figureOrigin.v - m_Width * 0.5),
			                           new PointUV(figureOrigin.u + m_Length * 0.5, figureOrigin.v - m_Width * 0.5),
			                           new PointUV(figureOrigin.u + m_Length * 0.5, figureOrigin.v + m_Width * 0.5)
			                           };
			// The rotation is about the centre, so the centre stays put and only the corners move.
			TransformUV rotationTransform = TransformUV.newRotationAboutPoint(angle, figureOrigin);
			points = rotationTransform.transform(points);
			retVal.addFigure(new LineUV(points[0], points[1]));
			retVal.addFigure(new LineUV(points[1], points[2]));
			retVal.addFigure(new LineUV(points[2], points[3]));
			retVal.addFigure(new LineUV(points[3], points[0]));
			
			return retVal;
		}
		
		public override void setIndexedParameters(HashMap indexedParameters)
		{
			base.setIndexedParameters(indexedParameters);
			
			// A key that is absent from the map leaves the current value in place, so a map may
			// update just one dimension.
			IDoubleParameter lengthParam = (IDoubleParameter) indexedParameters.get(RECTANGLE_SHAPE_LENGTH_KEY);
			if(lengthParam != null)
			{
				m_Length = lengthParam.getDoubleValue();
			}
			IDoubleParameter widthParam = (IDoubleParameter) indexedParameters.get(RECTANGLE_SHAPE_WIDTH_KEY);
			if(widthParam != null)
			{
				m_Width = widthParam.getDoubleValue();
			}
		}
	}
}
