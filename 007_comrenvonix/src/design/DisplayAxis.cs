/*
 * Draws an axis as an arrow mesh placed at an origin along a direction. The arrow is created at
 * unit size and then scaled, rotated and moved by one combined transform built in
 * getArrowTransform. That transform reads the current origin and direction through the getters, so
 * both fields must be set before it is computed.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class DisplayAxis : com.renvonix.utils.IMeshProducer
	{
		/// <summary>
		/// Scale passed to getArrowTransform. With 0.01 the arrow tip lands 0.08 along the unit
		/// direction from the origin.
		/// </summary>
		public const double DEFAULT_SCALE = 0.01;
		private com.renvonix.geometry.VectorXYZ directionVector;
		private com.renvonix.geometry.PointXYZ origin;
		private com.renvonix.geometry.ArrowXYZ arrow;
		
		public DisplayAxis(com.renvonix.geometry.PointXYZ origin, com.renvonix.geometry.VectorXYZ directionVector)
			: this(origin, directionVector, 1.0)
		{
		}
		
		public DisplayAxis(com.renvonix.geometry.PointXYZ origin, com.renvonix.geometry.VectorXYZ directionVector, double lengthToWidthScale)
		{
			this.directionVector = com.renvonix.geometry.VectorXYZ.UNIT_NORMAL_X;
			this.origin = com.renvonix.geometry.PointXYZ.ORIGIN_XYZ;
			arrow = new com.renvonix.geometry.ArrowXYZ(new com.renvonix.geometry.OwnedPointHolderXYZ(), this.directionVector, 1.0, 1.0, 1.0, 1.0, 1.0);
			// The origin and direction are assigned before the transform is applied, because
			// getArrowTransform reads them.
			this.origin = origin;
			this.directionVector = directionVector;
			arrow.applyTransform(getArrowTransform(DEFAULT_SCALE, lengthToWidthScale));
		}
		
		public virtual com.renvonix.geometry.VectorXYZ getDirectionVector()
		{
			return directionVector;
		}
		
		public virtual com.renvonix.geometry.PointXYZ getEnd()
		{
			// The end is the origin plus the raw direction vector, so it is not normalized. Its
			// distance from the origin follows the vector's length, unlike the arrow tip.
			return origin.asVector().add(directionVector).asPoint();
		}
		
		public virtual com.renvonix.geometry.PointXYZ getOrigin()
		{
			return origin;
		}
		
		public virtual com.renvonix.geometry.FigureXYZ getFigure()
		{
			return arrow;
		}
		
		public virtual com.renvonix.geometry.PointXYZ getStart()
		{
			return origin;
		}
		
		public virtual void setDirectionVector(com.renvonix.geometry.VectorXYZ directionVector)
		{
			this.directionVector = directionVector;
			arrow = new com.renvonix.geometry.ArrowXYZ(new com.renvonix.geometry.OwnedPointHolderXYZ(), directionVector, 1.0, 1.0, 1.0, 1.0, 1.0);
			// The new arrow is scaled with a length-to-width ratio of 1.0, whatever ratio the
			// constructor received.
			arrow.applyTransform(getArrowTransform(DEFAULT_SCALE));
		}
		
		public virtual void setOrigin(com.renvonix.geometry.PointXYZ origin)
		{
			// Only the field changes here. The arrow keeps the placement it received when it was
			// last built.
			this.origin = origin;
		}
		
		private com.renvonix.geometry.TransformXYZ getArrowTransform(double arrowScale)
		{
			return getArrowTransform(arrowScale, 1.0);
		}
		
		private com.renvonix.geometry.TransformXYZ getArrowTransform(double arrowScale, double lengthToWidthRatio)
		{
			// The arrow's base orientation is taken to point along negative Y. The rotation below
			// turns this vector onto the axis direction.
			com.renvonix.geometry.VectorXYZ arrowDirection = new com.renvonix.geometry.VectorXYZ(0.0, -1.0, 0.0);
			com.renvonix.geometry.PointXYZ zeroPoint = new com.renvonix.geometry.PointXYZ(0.0, 0.0, 0.0);
			com.renvonix.geometry.VectorXYZ direction = getDirectionVector();
			// The tip sits 8 × arrowScale along the normalized direction, so the length of the
			// direction does not affect where the arrow is placed.
			com.renvonix.geometry.PointXYZ tip = getOrigin().asVector().add(direction.normalize().scale(8.0 * arrowScale)).asPoint();
			com.renvonix.geometry.TransformXYZ rotation = com.renvonix.geometry.TransformXYZ.IDENTITY_TRANSFORM;
			com.renvonix.geometry.TransformXYZ translation = com.renvonix.geometry.TransformXYZ.newTranslation(new com.renvonix.geometry.VectorXYZ(zeroPoint, tip));
			// The ratio narrows only X and Z. For example, scale 0.01 with ratio 2 gives 0.005,
			// 0.01, 0.005.
			com.renvonix.geometry.TransformXYZ scale = com.renvonix.geometry.TransformXYZ.newScale(arrowScale / lengthToWidthRatio, arrowScale, arrowScale / lengthToWidthRatio);
			// An exactly equal direction keeps the identity rotation. A parallel but unequal
			// direction, such as (0, 1, 0), gets a half turn about X.
			if (!arrowDirection.Equals(direction))
			{
				if (arrowDirection.isParallel(direction))
				{
					rotation = com.renvonix.geometry.TransformXYZ.newRotationAboutX(com.renvonix.geometry.AngleUV.PI);
				}
				else
				{
					// Example: for direction (1, 0, 0) the cross product gives the axis (0, 0, 1),
					// and the cosine is 0, giving an angle of π/2.
					com.renvonix.geometry.VectorXYZ rotationAxis = arrowDirection.crossProduct(direction);
					double cosine = arrowDirection.dotProduct(direction) / (arrowDirection.getLength() * direction.getLength());
					double angle = System.Math.Acos(cosine);
					rotation = com.renvonix.geometry.TransformXYZ.newRotationAboutAxis(com.renvonix.geometry.AngleUV.fromRadians(angle), new com.renvonix.geometry.AxisXYZ(zeroPoint, rotationAxis));
				}
			}
			// The three transforms are combined in the order scale, rotation, translation.
			com.renvonix.geometry.TransformXYZ[] transforms = new com.renvonix.geometry.TransformXYZ[3];
			transforms[0] = scale;
			transforms[1] = rotation;
			transforms[2] = translation;
			return com.renvonix.geometry.TransformXYZ.newConcatenation(transforms);
		}
	}
}
