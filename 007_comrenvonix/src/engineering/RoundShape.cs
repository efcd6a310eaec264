/*
 * Describes a circle by its diameter, centred on the shape origin. The angle is fixed at zero, and
 * both length and width report the diameter.
 */
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.fenvovio.jgl;

namespace com.renvonix.engineering
{
	public class RoundShape
		: Standard2DShape
	{
		private double
			m_Diameter;
		
		public RoundShape(PointUV origin, double diameter, int offsetType)
			: base(origin, AngleUV.ZERO ,offsetType)
		{
			m_Diameter = diameter;
		}
		
		public virtual double getDiameter()
		{
			return m_Diameter;
		}
		
		public override double getShapeLength()
		{
			return getDiameter();
		}
		
		public override double getShapeWidth()
		{
			return getDiameter();
		}
		
		public override FigureUV getFigure()
		{
			// The radius is half the diameter, so a diameter of 8 draws a circle of radius 4.
			return new CircleUV(getShapeOrigin(), 0.5 * m_Diameter);
		}
		
		public override bool isValid()
		{
			return ((m_Diameter > 0));
		}
		public virtual void setDiameter(double diameter)
		{
			m_Diameter = diameter;
		}
		
		public override void setIndexedParameters(HashMap indexedParameters)
		{
			base.setIndexedParameters(indexedParameters);
			
			// A missing key keeps the current diameter.
			IDoubleParameter diameterParam = (IDoubleParameter) indexedParameters.get(ROUND_SHAPE_DIAMETER_KEY);
			if(diameterParam != null)
			{
				m_Diameter = diameterParam.getDoubleValue();
			}
		}
	}
}
