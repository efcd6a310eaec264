/*
 * Outlines a circle of diameter length with two parallel flats cut width apart, centred on the
 * shape origin and rotated by the shape angle. isValid accepts only a positive length and width
 * with length at least width, which getFigure relies on. setIndexedParameters can overwrite both
 * values from a parameter map, and does not check them afterwards.
 */
using System;

namespace com.renvonix.engineering
{
	using Pair = com.fenvovio.jgl.Pair;
	using HashMap = com.fenvovio.jgl.HashMap;
	using IDoubleParameter = com.renvonix.parametrics.IDoubleParameter;
	using CircularArcUV = com.renvonix.geometry.CircularArcUV;
	using CompositeFigureUV = com.renvonix.geometry.CompositeFigureUV;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using LineUV = com.renvonix.geometry.LineUV;
	using PointUV = com.renvonix.geometry.PointUV;
	using TransformUV = com.renvonix.geometry.TransformUV;
	using AngleUV = com.renvonix.geometry.AngleUV;
	
	public class DoubleDShape : Standard2DShape
	{
		private double length;
		private double width;

		public DoubleDShape(PointUV origin, AngleUV angle, int offsetType, double length, double width) : base(origin, angle, offsetType)
		{
			this.length = length;
			this.width = width;
		}
		
		public virtual double getLength()
		{
			return this.length;
		}
		public virtual double getWidth()
		{
			return this.width;
		}
		public override double getShapeLength()
		{
			return this.length;
		}
		public override double getShapeWidth()
		{
			return this.width;
		}
		public override bool isValid()
		{
			// Valid means length > 0, width > 0 and length >= width. For example, (10, 6) passes
			// and (6, 10) fails. Zero or NaN fails, because every comparison with NaN is false.
			// Equal values pass and give flats of zero length.
			int u0, cont1, cont2;
			
			u0 = 1;
			cont1 = 1;
			cont2 = 1;
			
			if (!(length > 0.0))
				cont1 = 0;
			if (!(width > 0.0))
				cont1 = 0;
			if (cont1 == 1)
			{
				if (length < width)
					cont2 = 0;
				else
					cont2 = 1;
				u0 = cont2;
			}
			else
				u0 = cont1;
			return u0 != 0;
		}
		
		public virtual void  setLength(double length)
		{
			this.length = length;
		}
		
		public virtual void  setWidth(double width)
		{
			this.width = width;
		}
		public override FigureUV getFigure()
		{
			CompositeFigureUV returnValue = new CompositeFigureUV();
			PointUV shapeOrigin = getShapeOrigin();
			double dHalfWidth = width / 2.0;
			// Pythagoras gives half the flat's length. For length 10 and width 6, clearZone is 25
			// - 9 = 16 and clearDistance is 4. If width exceeds length, the square root of a
			// negative number is NaN.
			double clearZone = ((length / 2.0)*(length / 2.0)) - ((width / 2.0)*(width / 2.0));
			double clearDistance = System.Math.Sqrt(clearZone);
			// The corners run clockwise from top-left in the unrotated frame: (-c, +h), (-c, -h),
			// (+c, -h), (+c, +h). With the example values these are (±4, ±3).
			PointUV[] controlPts = new PointUV[]{new PointUV(shapeOrigin.u - clearDistance, shapeOrigin.v + dHalfWidth), new PointUV(shapeOrigin.u - clearDistance, shapeOrigin.v - dHalfWidth), new PointUV(shapeOrigin.u + clearDistance, shapeOrigin.v - dHalfWidth), new PointUV(shapeOrigin.u + clearDistance, shapeOrigin.v + dHalfWidth)};
			// The rotation is about the shape origin, so it leaves that point fixed. Every later
			// point is derived from the rotated corners.
			TransformUV xform = TransformUV.newRotationAboutPoint(getAngle(), shapeOrigin);
			controlPts = xform.transform(controlPts);
			LineUV line1 = new LineUV(controlPts[1], controlPts[2]);
			LineUV line2 = new LineUV(controlPts[3], controlPts[0]);
			PointUV arc1Center = new PointUV((controlPts[1].u + controlPts[2].u) / 2.0, (controlPts[1].v + controlPts[2].v) / 2.0);
			PointUV arc2Center = new PointUV((controlPts[0].u + controlPts[3].u) / 2.0, (controlPts[0].v + controlPts[3].v) / 2.0);
			// Halfway between the two flat midpoints, which is the rotated shape origin. Each
			// corner is length/2 from it, which is 5 in the example.
			PointUV origin = new PointUV((arc1Center.u + arc2Center.u) / 2.0, (arc1Center.v + arc2Center.v) / 2.0);
			// Each arc joins the two ends of one short side: corners 0 to 1 and corners 2 to 3.
			CircularArcUV arc1 = new CircularArcUV(origin, controlPts[0], controlPts[1], true);
			CircularArcUV arc2 = new CircularArcUV(origin, controlPts[2], controlPts[3], true);
			
			returnValue.addFigure(line1);
			returnValue.addFigure(line2);
			returnValue.addFigure(arc1);
			returnValue.addFigure(arc2);
			
			return returnValue;
		}
		public override void setIndexedParameters(HashMap indexedParameters)
		{
			// The base parameters are applied before length and width.
			base.setIndexedParameters(indexedParameters);
			
			System.Object lengthValue;
			lengthValue = indexedParameters.get(DOUBLED_SHAPE_LENGTH_KEY);
			// A null lookup result leaves the field unchanged. A non-null value that is not an
			// IDoubleParameter makes the cast throw InvalidCastException.
			IDoubleParameter lengthParameter = (IDoubleParameter) lengthValue;
			if (lengthParameter != null)
				length = lengthParameter.getDoubleValue();
			
			System.Object widthValue;
			widthValue = indexedParameters.get(DOUBLED_SHAPE_WIDTH_KEY);
			IDoubleParameter widthParameter = (IDoubleParameter) widthValue;
			if (widthParameter != null)
				width = widthParameter.getDoubleValue();
		}
	}
}
