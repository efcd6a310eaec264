/*
 * Places copies of one 2D shape around a circle of the given radius and returns them in a map. The
 * i-th copy sits at the start angle plus i pitch angles. Its position is the shape's origin-move
 * vector plus the point on the circle at that angle, and the copy is turned by that angle only
 * when the angle-vector flag is set. setIndexedParameters lets parameter entries replace the
 * radius and pitch.
 */
using com.renvonix.geometry;
using com.renvonix.net.collaboration;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using java.lang;
namespace com.renvonix.engineering
{
	public class ArcShapePattern : Standard2DShapePattern
	{
		private double radius;

		private AngleUV pitchAngle;

		private bool applyAngleVector;

		public ArcShapePattern(Standard2DShape shape, double radius, AngleUV startAngle, AngleUV pitchAngle, int shapeCount, bool applyAngleVector) : base(shape, startAngle, shapeCount)
		{
			this.pitchAngle = pitchAngle;
			this.radius = radius;
			this.applyAngleVector = applyAngleVector;
		}

		public override HashMap getPatternShapes()
		{
			HashMap hashMap = new HashMap();
			int numShapes = getNumShapes();
			double radius = getRadius();
			AngleUV angleUV = getStartAngle();
			AngleUV angleUV2 = getPitchAngle();
			AngleUV angleUV3 = null;
			Standard2DShape shape = getShape();
			VectorUV vectorUV = shape.computeShapeOriginMoveVector();
			// Angles build up by adding the pitch at each step. With start 0°, pitch 90°, radius
			// 10 and four shapes, the circle offsets are (10,0), (0,10), (-10,0) and (0,-10). A
			// count of zero or less returns an empty map.
			for (int i = 0; i < numShapes; i++)
			{
				if (i == 0)
				{
					angleUV3 = angleUV;
				}
				else
				{
					angleUV3 = angleUV3.add(angleUV2);
				}
				VectorUV vectorUV2 = new VectorUV(angleUV3.getCosine() * radius, angleUV3.getSine() * radius);
				AngleUV angleUV4 = getAngleVector() ? angleUV3 : AngleUV.ZERO;
				// Keys are Pair(0, i), so every copy sits in row 0 and is found by its index.
				hashMap.add(new Pair(new Integer(0), new Integer(i)), shape.transform(vectorUV.add(vectorUV2), angleUV4));
			}
			return hashMap;
		}

		public virtual AngleUV getPitchAngle()
		{
			return pitchAngle;
		}

		public virtual double getRadius()
		{
			return radius;
		}

		public virtual AngleUV getStartAngle()
		{
			return getAngle();
		}

		public virtual bool getAngleVector()
		{
			return applyAngleVector;
		}

		public virtual void setPitchAngle(AngleUV pitchAngle)
		{
			this.pitchAngle = pitchAngle;
		}

		public virtual void setRadius(double radius)
		{
			this.radius = radius;
		}

		public virtual void setStartAngle(AngleUV startAngle)
		{
			setAngle(startAngle);
		}

		public virtual void setAngleVector(bool applyAngleVector)
		{
			this.applyAngleVector = applyAngleVector;
		}

		public override void setIndexedParameters(HashMap indexedParameters)
		{
			// The base call runs first; radius and pitch change only when their entries are
			// present, and otherwise keep their current values.
			base.setIndexedParameters(indexedParameters);
			IDoubleParameter doubleParameter = (IDoubleParameter)indexedParameters.get(ARC_PATTERN_RADIUS_KEY);
			if (doubleParameter != null)
			{
				radius = doubleParameter.getDoubleValue();
			}
			IAngleParameter angleParameter = (IAngleParameter)indexedParameters.get(ARC_PATTERN_PITCH_ANGLE_KEY);
			if (angleParameter != null)
			{
				pitchAngle = angleParameter.getAngle();
			}
		}
	}
}
