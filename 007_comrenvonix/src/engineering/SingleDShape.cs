/*
 * Describes a circle whose diameter is the length, cut by one flat chord, centred on the shape
 * origin and turned by the shape angle. The width is the distance from the flat to the far side of
 * the circle.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	public class SingleDShape
		: Standard2DShape
	{
		private double
			m_Length,
			m_Width;
		
		public SingleDShape(PointUV origin, AngleUV angle, int offsetType, double length, double width)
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
		
		public override FigureUV getFigure()
		{
			CompositeFigureUV retVal = new CompositeFigureUV();
			
			PointUV figureOrigin = getShapeOrigin();
			
			// The flat sits at width minus radius above the centre, so its height plus the radius
			// equals the width. With length 10 and width 8 the radius is 5, the flat height is 3
			// and the half chord is sqrt(25 - 9) = 4, which puts the ends at (-4,3) and (4,3).
			double newMinorAxis = m_Width - m_Length / 2.0;
			double longRadiusSqrd = (m_Length / 2.0) * (m_Length / 2.0);
			double minorRadiusSqrd = (m_Width - m_Length / 2.0) * (m_Width - m_Length / 2.0);
			// This needs a width no greater than the length, as isValid demands; otherwise the
			// radicand is negative and Math.Sqrt returns NaN.
			double aDistance = System.Math.Sqrt(longRadiusSqrd - minorRadiusSqrd);
		    
			PointUV[] points = {
			                           new PointUV(figureOrigin.u - aDistance, figureOrigin.v + newMinorAxis),
			                           new PointUV(figureOrigin.u + aDistance, figureOrigin.v + newMinorAxis)
			                           };
			
			TransformUV rotationTransform = TransformUV.newRotationAboutPoint(getAngle(), figureOrigin);
			points = rotationTransform.transform(points);
			LineUV line = new LineUV(points[0], points[1]);
			// The rotation about the origin leaves the origin fixed, so the unrotated origin still
			// serves as the arc centre.
			CircularArcUV arc = new CircularArcUV(figureOrigin, points[0], points[1], true);
			
			retVal.addFigure(line);
			retVal.addFigure(arc);
			
			return retVal;
		}
		
		public override bool isValid()
		{
			return (m_Length > 0 &&
			        m_Width > 0 &&
			        m_Length >= m_Width);
		}
		
		public virtual void setLength(double length)
		{
			m_Length = length;
		}
		
		public virtual void setWidth(double width)
		{
			m_Width = width;
		}
		
		public override void setIndexedParameters(HashMap indexedParameters)
		{
			base.setIndexedParameters(indexedParameters);
			
			IDoubleParameter lengthParam = (IDoubleParameter) indexedParameters.get(SINGLED_SHAPE_LENGTH_KEY);
			if(lengthParam != null)
			{
				m_Length = lengthParam.getDoubleValue();
			}
			IDoubleParameter widthParam = (IDoubleParameter) indexedParameters.get(SINGLED_SHAPE_WIDTH_KEY);
			if(widthParam != null)
			{
				m_Width = widthParam.getDoubleValue();
			}
		}
	}
}
