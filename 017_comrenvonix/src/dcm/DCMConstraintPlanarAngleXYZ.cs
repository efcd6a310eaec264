/*
 * Models a planar angle between two axes in 3D as three cooperating constraint pairs: two pairs
 * tie each axis to a shared reference plane, and one pair holds the angle between the axes.
 * Queries such as status, alignment, dimension and halfspaces are answered by the angle pair
 * alone. Setters, removal and reapplication are fanned out to all three pairs. Angles are
 * converted between the value the user sees and the value the solver stores, using the bits in
 * angleStatus. Reference figures are exchanged as six-element sequences ordered angle pair, first
 * coincident pair, second coincident pair.
 */
using System;

namespace com.renvonix.dcm
{
	using com.renvonix.constraint;
	using com.renvonix.constraint.server;
	using com.ms.vjsharp.cor;

	[JavaInterfaces("2;com/renvonix/constraint/IConstraintPlanarAngleXYZ;com/renvonix/dcm/IDCM3Constants;")]
	public class DCMConstraintPlanarAngleXYZ : com.renvonix.constraint.server.ConstraintPlanarAngleXYZ, com.renvonix.constraint.IConstraintPlanarAngleXYZ, IDCM3Constants
	{
		/// <summary>
		/// Bit flags: the low two bits and bit 4 pick how display angles map to stored angles in
		/// the two conversion methods.
		/// </summary>
		private int angleStatus;
		private DCMConstraintPairXYZ coincidentPair1;
		private DCMConstraintPairXYZ coincidentPair2;
		private DCMConstraintPairXYZ anglePair;

		/// <summary>
		/// The angle is converted before the pairs are built, so the angle pair starts with the
		/// stored value in radians, and the two coincident pairs start at 0.0.
		/// </summary>
		public DCMConstraintPlanarAngleXYZ(DimensionSystemAdapterXYZ context, com.renvonix.geometry.AngleUV angle, int angleStatus)
		{
			// angleStatus must be assigned before displayToConstraint runs, because that method
			// reads bit 4 from the field.
			DCMConstraintPlanarAngleXYZ self = this;
			this.angleStatus = angleStatus;
			angle = self.displayToConstraint(angle,angleStatus);
			coincidentPair1 = new DCMConstraintPairXYZ(context,6,0,0,0.0);
			coincidentPair2 = new DCMConstraintPairXYZ(context,6,0,0,0.0);
			anglePair = new DCMConstraintPairXYZ(context,1,0,0,angle.getRadians());
		}

		/// <summary>
		/// Wraps pairs that already exist and applies no angle conversion.
		/// </summary>
		public DCMConstraintPlanarAngleXYZ(DCMConstraintPairXYZ coincidentPair1, DCMConstraintPairXYZ coincidentPair2, DCMConstraintPairXYZ anglePair, int angleStatus)
		{
			this.coincidentPair1 = coincidentPair1;
			this.coincidentPair2 = coincidentPair2;
			this.anglePair = anglePair;
			this.angleStatus = angleStatus;
		}

		public override com.renvonix.geometry.AngleUV getAngle()
		{
			DCMConstraintPlanarAngleXYZ self = this;
			// Converts the angle pair's stored angle back into the value shown to the user.
			return self.constraintToDisplay(anglePair.getAngle(),angleStatus);
		}

		public override double getDistance()
		{
			return 0.0;
		}

		public override com.fenvovio.jgl.Sequence getReferenceFigures()
		{
			// Appends the coincident pairs' figures onto the sequence the angle pair returns,
			// giving the same angle, first, second order that constrain expects.
			com.fenvovio.jgl.Sequence figures = anglePair.getReferenceFigures();
			com.fenvovio.jgl.Sequence firstCoincidentFigures = coincidentPair1.getReferenceFigures();
			com.fenvovio.jgl.Sequence secondCoincidentFigures = coincidentPair2.getReferenceFigures();
			for(com.fenvovio.jgl.ForwardIterator firstIterator = firstCoincidentFigures.start();!firstIterator.atEnd();)
			{
				figures.add(firstIterator.nextElement());
			}
			for(com.fenvovio.jgl.ForwardIterator secondIterator = secondCoincidentFigures.start();!secondIterator.atEnd();)
			{
				figures.add(secondIterator.nextElement());
			}
			return figures;
		}

		public override int getStatus()
		{
			return anglePair.getStatus();
		}

		public override int getType()
		{
			return 1004;
		}

		public override bool isUnspecified()
		{
			return anglePair.isUnspecified();
		}

		public override bool isAligned()
		{
			return anglePair.isAligned();
		}

		public override bool isAntiAligned()
		{
			return anglePair.isAntiAligned();
		}

		public override bool isApplied()
		{
			int applied;
			// Counts as applied only when all three pairs are applied.
			if(coincidentPair1.isApplied() && coincidentPair2.isApplied() && anglePair.isApplied())
			{
				applied = 1;
			} else {
				applied = 0;
			}
			return applied != 0;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureXYZ figureA, com.renvonix.constraint.IReferenceFigureXYZ figureB)
		{
			int matched;
			// Matches when any one of the three pairs matches.
			if(coincidentPair1.matches(figureA,figureB) || coincidentPair2.matches(figureA,figureB) || anglePair.matches(figureA,figureB))
			{
				matched = 1;
			} else {
				matched = 0;
			}
			return matched != 0;
		}

		public override bool matches(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			int matched;
			if(coincidentPair1.matches(figure) || coincidentPair2.matches(figure) || anglePair.matches(figure))
			{
				matched = 1;
			} else {
				matched = 0;
			}
			return matched != 0;
		}

		public override int check(com.renvonix.constraint.IReferenceFigureXYZ figureA, com.renvonix.constraint.IReferenceFigureXYZ figureB)
		{
			return anglePair.check(figureA,figureB);
		}

		public override System.Object getHelpData(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			return anglePair.getHelpData(figure);
		}

		public override void constrain(com.renvonix.constraint.IReferenceFigureXYZ figureA, com.renvonix.constraint.IReferenceFigureXYZ figureB)
		{
			// Only two axes that lie in a common plane are constrained; any other input leaves
			// everything unchanged and nothing is registered.
			if(figureA is com.renvonix.constraint.IReferenceAxisXYZ  &&  figureB is com.renvonix.constraint.IReferenceAxisXYZ )
			{
				com.renvonix.geometry.AxisXYZ firstAxis = ((com.renvonix.constraint.IReferenceAxisXYZ)figureA).getAxis();
				com.renvonix.geometry.AxisXYZ secondAxis = ((com.renvonix.constraint.IReferenceAxisXYZ)figureB).getAxis();
				if(firstAxis.isPlanarWith(secondAxis))
				{
					com.renvonix.geometry.PlaneXYZ plane;
					com.renvonix.constraint.IReferencePlaneXYZ referencePlane = null;
					// When the axes are parallel, the cross product of their directions would be
					// zero, so the offset between their origins is used to span the plane instead.
					if(firstAxis.isParallel(secondAxis))
					{
						com.renvonix.geometry.VectorXYZ offset = new com.renvonix.geometry.VectorXYZ(firstAxis.origin,secondAxis.origin);
						plane = new com.renvonix.geometry.PlaneXYZ(firstAxis.origin,firstAxis.direction.crossProduct(offset),offset);
					} else {
						plane = new com.renvonix.geometry.PlaneXYZ(firstAxis.origin,firstAxis.direction.crossProduct(secondAxis.direction),firstAxis.direction);
					}
					// One new reference plane is shared: each coincident pair ties one axis to it,
					// then the angle pair constrains the two axes directly.
					referencePlane = coincidentPair1.getOwner().newReferencePlane(plane);
					coincidentPair1.primitiveConstrain(referencePlane,figureA);
					coincidentPair2.primitiveConstrain(referencePlane,figureB);
					anglePair.primitiveConstrain(figureA,figureB);
					anglePair.getOwner().rememberConstraint(this);
				}
			}
		}

		public override void constrain(com.fenvovio.jgl.Sequence refFigures)
		{
			// Expects exactly six figures, in pairs: angle, first coincident, second coincident. A
			// null sequence or any other size is ignored.
			if(refFigures != null  &&  refFigures.size() == 6)
			{
				com.renvonix.constraint.IReferenceFigureXYZ angleFigureA = (com.renvonix.constraint.IReferenceFigureXYZ)refFigures.at(0);
				com.renvonix.constraint.IReferenceFigureXYZ angleFigureB = (com.renvonix.constraint.IReferenceFigureXYZ)refFigures.at(1);
				com.renvonix.constraint.IReferenceFigureXYZ firstCoincidentA = (com.renvonix.constraint.IReferenceFigureXYZ)refFigures.at(2);
				com.renvonix.constraint.IReferenceFigureXYZ firstCoincidentB = (com.renvonix.constraint.IReferenceFigureXYZ)refFigures.at(3);
				com.renvonix.constraint.IReferenceFigureXYZ secondCoincidentA = (com.renvonix.constraint.IReferenceFigureXYZ)refFigures.at(4);
				com.renvonix.constraint.IReferenceFigureXYZ secondCoincidentB = (com.renvonix.constraint.IReferenceFigureXYZ)refFigures.at(5);
				anglePair.primitiveConstrain(angleFigureA,angleFigureB);
				coincidentPair1.primitiveConstrain(firstCoincidentA,firstCoincidentB);
				coincidentPair2.primitiveConstrain(secondCoincidentA,secondCoincidentB);
				anglePair.getOwner().rememberConstraint(this);
			}
		}

		public virtual com.renvonix.constraint.server.ConstraintXYZ copy(com.renvonix.constraint.server.ConstraintContextXYZ target)
		{
			// Passes the angle pair's stored angle without the constraintToDisplay conversion that
			// getAngle applies.
			return target.newPlanarAngleConstraint(anglePair.getAngle(),angleStatus);
		}

		public override com.renvonix.constraint.IReferenceFigureXYZ getAngleAxis()
		{
			return anglePair.getAngleAxis();
		}

		public virtual int getAngleStatus()
		{
			return angleStatus;
		}

		public override com.renvonix.constraint.server.ConstraintContextXYZ getContext()
		{
			return anglePair.getContext();
		}

		public virtual DCMConstraintPairXYZ getCoincidentPair1()
		{
			return coincidentPair1;
		}

		public virtual DCMConstraintPairXYZ getCoincidentPair2()
		{
			return coincidentPair2;
		}

		public override int getFirstHalfspace()
		{
			return anglePair.getFirstHalfspace();
		}

		public override ApplicationDimensionXYZ getDimension()
		{
			return anglePair.getDimension();
		}

		public override int getOrientation()
		{
			return anglePair.getOrientation();
		}

		public override int getSecondHalfspace()
		{
			return anglePair.getSecondHalfspace();
		}

		public virtual DCMConstraintPairXYZ getAnglePair()
		{
			return anglePair;
		}

		public virtual void preApplyReferenceFigures(com.fenvovio.jgl.Sequence refFigures)
		{
			// Splits the six figures into three two-element arrays, using the same layout as
			// constrain; any other size is ignored.
			if(refFigures != null  &&  refFigures.size() == 6)
			{
				object[] angleFigures = new object[2];
				angleFigures[0] = refFigures.at(0);
				angleFigures[1] = refFigures.at(1);
				com.fenvovio.jgl.Array angleArray = new com.fenvovio.jgl.Array(angleFigures);
				object[] firstCoincidentFigures = new object[2];
				firstCoincidentFigures[0] = refFigures.at(2);
				firstCoincidentFigures[1] = refFigures.at(3);
				com.fenvovio.jgl.Array firstCoincidentArray = new com.fenvovio.jgl.Array(firstCoincidentFigures);
				object[] secondCoincidentFigures = new object[2];
				secondCoincidentFigures[0] = refFigures.at(4);
				secondCoincidentFigures[1] = refFigures.at(5);
				com.fenvovio.jgl.Array secondCoincidentArray = new com.fenvovio.jgl.Array(secondCoincidentFigures);
				anglePair.preApplyReferenceFigures(angleArray);
				coincidentPair1.preApplyReferenceFigures(firstCoincidentArray);
				coincidentPair2.preApplyReferenceFigures(secondCoincidentArray);
			}
		}

		public override void remove()
		{
			// Unregisters from the owner before the three pairs are removed.
			anglePair.getOwner().forgetConstraint(this);
			anglePair.primitiveRemove();
			coincidentPair1.primitiveRemove();
			coincidentPair2.primitiveRemove();
		}

		public override void setAlignment(bool aligned)
		{
			anglePair.setAlignment(aligned);
			coincidentPair1.setAlignment(aligned);
			coincidentPair2.setAlignment(aligned);
		}

		public override void setAngleAxis(com.renvonix.constraint.IReferenceFigureXYZ figure)
		{
			// Only the angle pair holds the angle axis.
			anglePair.setAngleAxis(figure);
		}

		public override void setFirstHalfspace(int halfspace)
		{
			anglePair.setFirstHalfspace(halfspace);
			coincidentPair1.setFirstHalfspace(halfspace);
			coincidentPair2.setFirstHalfspace(halfspace);
		}

		public override void setOrientation(int orientation)
		{
			anglePair.setOrientation(orientation);
			coincidentPair1.setOrientation(orientation);
			coincidentPair2.setOrientation(orientation);
		}

		public override void setSecondHalfspace(int halfspace)
		{
			anglePair.setSecondHalfspace(halfspace);
			coincidentPair1.setSecondHalfspace(halfspace);
			coincidentPair2.setSecondHalfspace(halfspace);
		}

		public override void setUnspecified()
		{
			anglePair.setUnspecified();
			coincidentPair1.setUnspecified();
			coincidentPair2.setUnspecified();
		}

		public override void setValue(System.Object value)
		{
			DCMConstraintPlanarAngleXYZ self = this;
			// A value that is not an AngleUV falls back to zero once the assertion has returned.
			com.renvonix.utils.ErrorHandling.assert(value is com.renvonix.geometry.AngleUV);
			com.renvonix.geometry.AngleUV angle = !(value is com.renvonix.geometry.AngleUV ) ? com.renvonix.geometry.AngleUV.ZERO : (com.renvonix.geometry.AngleUV)value;
			angle = self.displayToConstraint(angle,angleStatus);
			// Only the angle pair's dimension changes; the coincident pairs keep their values.
			anglePair.getDimension().setValue(angle.getRadians());
		}

		[JavaFlags(4)]
		public override com.fenvovio.jgl.Sequence internalReApply(com.renvonix.constraint.server.ConstraintContextXYZ context)
		{
			// Collects the reapplied figures into a new array in the angle, first, second order.
			com.fenvovio.jgl.Sequence figures = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Sequence angleFigures = anglePair.internalReApply(context);
			com.fenvovio.jgl.Sequence firstCoincidentFigures = coincidentPair1.internalReApply(context);
			com.fenvovio.jgl.Sequence secondCoincidentFigures = coincidentPair2.internalReApply(context);
			for(com.fenvovio.jgl.ForwardIterator angleIterator = angleFigures.start();!angleIterator.atEnd();)
			{
				figures.add(angleIterator.nextElement());
			}
			for(com.fenvovio.jgl.ForwardIterator firstIterator = firstCoincidentFigures.start();!firstIterator.atEnd();)
			{
				figures.add(firstIterator.nextElement());
			}
			for(com.fenvovio.jgl.ForwardIterator secondIterator = secondCoincidentFigures.start();!secondIterator.atEnd();)
			{
				figures.add(secondIterator.nextElement());
			}
			return figures;
		}

		private com.renvonix.geometry.AngleUV displayToConstraint(com.renvonix.geometry.AngleUV displayAngle, int status)
		{
			com.renvonix.geometry.AngleUV result;
			// When the low two bits are both set or both clear, bit 4 set keeps the angle (30°
			// stays 30°) and bit 4 clear mirrors it (30° becomes 330°). Otherwise bit 4 set gives
			// π plus the angle (30° becomes 210°) and bit 4 clear gives π minus it (30° becomes
			// 150°).
			if((status & 3) == 3  ||  (status & 3) == 0)
			{
				result = (angleStatus & 4) == 4?displayAngle:com.renvonix.geometry.AngleUV.TWO_PI.subtract(displayAngle);
			} else {
				result = (angleStatus & 4) == 4?com.renvonix.geometry.AngleUV.PI.add(displayAngle):com.renvonix.geometry.AngleUV.PI.subtract(displayAngle);
			}
			return result;
		}

		private com.renvonix.geometry.AngleUV constraintToDisplay(com.renvonix.geometry.AngleUV constraintAngle, int status)
		{
			com.renvonix.geometry.AngleUV result;
			if((status & 3) == 3  ||  (status & 3) == 0)
			{
				result = (angleStatus & 4) == 4?constraintAngle:com.renvonix.geometry.AngleUV.TWO_PI.subtract(constraintAngle);
			} else {
				// In the mixed-bit case, |π − angle| maps both 150° and 210° back to 30°, which
				// inverts either branch of displayToConstraint.
				result = com.renvonix.geometry.AngleUV.fromRadians(System.Math.Abs(3.141592653589793 - constraintAngle.getRadians()));
			}
			return result;
		}
	}
}
