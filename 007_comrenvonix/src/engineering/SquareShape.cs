/*
 * Describes a square by one side length, centred on the shape origin and turned by the shape
 * angle. Length and width both report the side, and getFigure builds a closed outline of four
 * lines.
 */
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	public class SquareShape
		: Standard2DShape
	{
		/// <summary>
		/// The field is declared without a modifier, so it is private.
		/// </summary>
		double
			m_Side;
		
		public SquareShape(PointUV origin, AngleUV angle, int offsetType, double side)
			: base(origin, angle, offsetType)
		{
			m_Side = side;
		}
		
		public override double getShapeLength()
		{
			return m_Side;
		}
		
		public override double getShapeWidth()
		{
			return m_Side;
		}
		
		public virtual double getSide()
		{
			return m_Side;
		}
		
		public override FigureUV getFigure()
		{
			CompositeFigureUV retVal = new CompositeFigureUV();
			PointUV shapeOrigin = getShapeOrigin();
			// The corners start axis-aligned and go counterclockwise from the top left, so side 2
			// at origin (1,1) gives (0,2), (0,0), (2,0) and (2,2).
			PointUV[] points = {
			                           new PointUV(shapeOrigin.u - m_Side * 0.5, shapeOrigin.v + m_Side * 0.5),
			                           new PointUV(shapeOrigin.u - m_Side * 0.5, shapeOrigin.v - m_Side * 0.5),
			                           new PointUV(shapeOrigin.u + m_Side * 0.5, shapeOrigin.v - m_Side * 0.5),
			                           new PointUV(shapeOrigin.u + m_Side * 0.5, shapeOrigin.v + m_Side * 0.5)
			                           };
			// Rotating about the centre keeps the centre fixed and moves only the corners.
			TransformUV rotationTransform = TransformUV.newRotationAboutPoint(getAngle(), shapeOrigin);
			points = rotationTransform.transform(points);
			
			// Each line joins consecutive corners, and the last one returns to the first to close
			// the loop.
			LineUV line1 = new LineUV(points[0], points[1]);
			LineUV line2 = new LineUV(points[1], points[2]);
			LineUV line3 = new LineUV(points[2], points[3]);
			LineUV line4 = new LineUV(points[3], points[0]);
			
			retVal.addFigure(line1);
			retVal.addFigure(line2);
			retVal.addFigure(line3);
			retVal.addFigure(line4);
			return retVal;
		}
		
		public override bool isValid()
		{
			return (m_Side  > 0);
		}
		
		public virtual void setSide(double side)
		{
			m_Side = side;
		}
		
		public override void setIndexedParameters(HashMap indexedParameters)
		{
			base.setIndexedParameters(indexedParameters);
			
			// A missing key keeps the current side.
			IDoubleParameter sideParam = (IDoubleParameter) indexedParameters.get(SQUARE_SHAPE_SIDE_KEY);
			if(sideParam != null)
			{
				m_Side = sideParam.getDoubleValue();
			}
		}
	}
}
