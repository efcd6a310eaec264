using com.renvonix.geometry;
using com.renvonix.parametrics;
namespace com.renvonix.engineering
{
	/// <summary> The OB Round hole shape definition.
	/// </summary>
	public class ObRoundShape : Standard2DShape
	{
		private double length;
		private double width;
		public ObRoundShape(PointUV shapeOrigin, AngleUV angle, int offsetType, double length, double width)
			: base(shapeOrigin, angle, offsetType)
		{
			this.length = length;
			this.width = width;
		}
		/// <summary> Get the length of this OB shape.
		/// </summary>
		/// <returns> Length
		/// </returns>
		public virtual double getLength()
		{
			return length;
		}
		/// <summary> Get the maximum width of this OB shape.
		/// </summary>
		/// <returns> Width
		/// </returns>
		public virtual double getWidth()
		{
			return width;
		}
		public override double getShapeLength()
		{
			return length;
		}
		public override double getShapeWidth()
		{
			return width;
		}
		/// <summary>
		/// Valid only when both sizes are positive and length is at least width; otherwise the arc
		/// centers would cross.
		/// </summary>
		public override bool isValid()
		{
			int validFlag;

			if (length > 0.0 && width > 0.0 && length >= width)
			{
				validFlag = 1;
			}
			else
			{
				validFlag = 0;
			}
			return validFlag != 0;
		}
		/// <summary> Set the length of this OB shape.
		/// </summary>
		/// <param name="length">The length of this shape.
		/// </param>
		public virtual void  setLength(double length)
		{
			this.length = length;
		}
		/// <summary> Set the maximum width of this OB shape.
		/// </summary>
		/// <param name="width">Width of this shape.
		/// </param>
		public virtual void  setWidth(double width)
		{
			this.width = width;
		}
		public override FigureUV getFigure()
		{
			CompositeFigureUV obround = new CompositeFigureUV();
			PointUV origin_Renamed = getShapeOrigin();
			// Distance from the origin to each arc center, e.g. length 10 and width 4 give centers
			// 3 from the origin with radius 2.
			double cenDist = length / 2.0 - width / 2.0;
			double r = width / 2.0;
			PointUV[] original;
			TransformUV aTS;
			LineUV line1, line2;
			PointUV cen1, cen2;
			CircularArcUV a1, a2;
			original = new PointUV[4];
			// Corners are laid out unrotated around the origin and rotated together, so the lines
			// and arcs stay tangent at any angle.
			original[0] = new PointUV(origin_Renamed.u - cenDist, origin_Renamed.v + r);
			original[1] = new PointUV(origin_Renamed.u - cenDist, origin_Renamed.v - r);
			original[2] = new PointUV(origin_Renamed.u + cenDist, origin_Renamed.v - r);
			original[3] = new PointUV(origin_Renamed.u + cenDist, origin_Renamed.v + r);
				
			aTS = TransformUV.newRotationAboutPoint(getAngle(), origin_Renamed);
			original = aTS.transform(original);
			/* now link the end points */
			line1 = new LineUV(original[0], original[3]);
			line2 = new LineUV(original[1], original[2]);
			/* now do the arcs */
			cen1 = new PointUV(PointUV.midPoint(original[0], original[1]));
			cen2 = new PointUV(PointUV.midPoint(original[2], original[3]));
			a1 = new CircularArcUV(cen1, original[0], original[1], true);
			a2 = new CircularArcUV(cen2, original[2], original[3], true);
			obround.addFigure(line1);
			obround.addFigure(line2);
			obround.addFigure(a1);
			obround.addFigure(a2);
			return obround;
		}
		/// <summary>
		/// Base parameters are applied first; a missing length or width key keeps the current
		/// value.
		/// </summary>
		public override void  setIndexedParameters(com.fenvovio.jgl.HashMap indexedParameters)
		{
			base.setIndexedParameters(indexedParameters);
			
			IDoubleParameter length_param = (IDoubleParameter) indexedParameters.get(OBROUND_SHAPE_LENGTH_KEY);
            if (length_param != null)
            {
                this.length = length_param.getDoubleValue();
            }
			IDoubleParameter width_param = (IDoubleParameter) indexedParameters.get(OBROUND_SHAPE_WIDTH_KEY);
            if (width_param != null)
            {
                this.width = width_param.getDoubleValue();
            }
		}
	}
}
